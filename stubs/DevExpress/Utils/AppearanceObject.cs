// Stands in for the outside UI library's appearance classes (AppearanceObject, its options, alignments).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// Font, colours and image of a control part. A value not set here comes from the parent appearance.
    /// Changed is raised on every change so the owner repaints.
    /// </summary>
    public class AppearanceObject
    {
#pragma warning disable 0649 // set by reflection (HyperlinkControl)
        private AppearanceObject parentAppearance;
#pragma warning restore 0649
        private Font font;
        private Color foreColor, backColor, borderColor;
        private Image image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return GetFont(Control.DefaultFont); }
            // Setting Font here only stores it and raises Changed, because this stub has no
            // UseFont option. In DevExpress, assigning Font also turns on Options.UseFont.
            set { font = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor.IsEmpty && parentAppearance != null ? parentAppearance.ForeColor : foreColor; }
            // Setting ForeColor here only stores it and raises Changed, because this stub has no
            // UseForeColor option. In DevExpress, assigning ForeColor also turns on
            // Options.UseForeColor.
            set { foreColor = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor.IsEmpty && parentAppearance != null ? parentAppearance.BackColor : backColor; }
            set { backColor = value; Options.UseBackColor = true; }
        }

        public Color BorderColor
        {
            get { return borderColor.IsEmpty && parentAppearance != null ? parentAppearance.BorderColor : borderColor; }
            set { borderColor = value; Options.UseBorderColor = true; }
        }

        public Image Image
        {
            get { return image ?? (parentAppearance != null ? parentAppearance.Image : null); }
            set { image = value; OnChanged(); }
        }

        /// <summary>The font set here or on a parent, else <paramref name="fallback"/>.</summary>
        public Font GetFont(Font fallback)
        {
            return font ?? (parentAppearance != null ? parentAppearance.GetFont(fallback) : fallback);
        }

        internal HorzAlignment HAlignment
        {
            get { return TextOptions.HAlignment == HorzAlignment.Default && parentAppearance != null ? parentAppearance.HAlignment : TextOptions.HAlignment; }
        }

        internal VertAlignment VAlignment
        {
            get { return TextOptions.VAlignment == VertAlignment.Default && parentAppearance != null ? parentAppearance.VAlignment : TextOptions.VAlignment; }
        }

        internal void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Which appearance colours are in use.</summary>
    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useBackColor, useBorderColor;

        internal AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; owner.OnChanged(); }
        }

        public bool UseBorderColor
        {
            get { return useBorderColor; }
            set { useBorderColor = value; owner.OnChanged(); }
        }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; owner.OnChanged(); }
        }

        public VertAlignment VAlignment
        {
            get { return vAlignment; }
            set { vAlignment = value; owner.OnChanged(); }
        }
    }
}
