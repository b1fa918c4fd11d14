// Stands in for the outside UI library's look-and-feel settings and SkinManager; skins are recorded but not drawn.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        WindowsXP,
        Skin
    }

    public class UserLookAndFeel
    {
        /// <summary>The look and feel that the application's DefaultLookAndFeel sets.</summary>
        public static readonly UserLookAndFeel Default = new UserLookAndFeel { UseDefaultLookAndFeel = false };

        private string skinName;
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;

        public UserLookAndFeel()
        {
            UseDefaultLookAndFeel = true;
        }

        public bool UseDefaultLookAndFeel { get; set; }

        public string SkinName
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default.SkinName : skinName; }
            set { skinName = value; }
        }

        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default.Style : style; }
            set { style = value; }
        }
    }

    /// <summary>Component that holds the application-wide look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>Whether forms were asked to draw skinned borders (they are not drawn).</summary>
        public static bool FormSkinsEnabled { get; private set; }

        public static void EnableFormSkins()
        {
            FormSkinsEnabled = true;
        }
    }
}
