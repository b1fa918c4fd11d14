// Stands in for the outside UI library's XtraForm, XtraUserControl, SimpleButton and PanelControl, built on Windows Forms.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }
}

namespace DevExpress.XtraEditors
{
    internal static class AppearanceBinder
    {
        /// <summary>Applies the appearance's back colour to the control whenever it changes, and repaints it.</summary>
        public static AppearanceObject Bind(Control control)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Changed += delegate
            {
                Color color = appearance.BackColor;
                if (appearance.Options.UseBackColor && !color.IsEmpty && (color.A == 255 || !(control is Form)))
                {
                    control.BackColor = color;
                }
                control.Invalidate();
            };
            return appearance;
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = AppearanceBinder.Bind(this);
            // The look and feel object is only stored, and nothing paints by it here. DevExpress
            // paints the form with the skin it names.
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = AppearanceBinder.Bind(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    /// <summary>A push button; an image is shown before the text.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }

    /// <summary>A panel with an appearance and a one-line border in the appearance's border colour.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            Appearance = AppearanceBinder.Bind(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int border = borderStyle == BorderStyles.NoBorder ? 0 : 2;
                r.Inflate(-border, -border);
                return r;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every style except NoBorder draws the same one-pixel rectangle, and DisplayRectangle
            // insets 2 pixels for each of them. DevExpress draws each BorderStyles value in its
            // own way.
            if (borderStyle != BorderStyles.NoBorder)
            {
                Color color = Appearance.Options.UseBorderColor && !Appearance.BorderColor.IsEmpty ? Appearance.BorderColor : SystemColors.ControlDark;
                using (Pen pen = new Pen(color))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
            SuspendLayout();
        }

        void ISupportInitialize.EndInit()
        {
            ResumeLayout(false);
        }
    }
}
