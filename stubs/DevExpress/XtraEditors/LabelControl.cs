// Stands in for the outside UI library's LabelControl, built on Windows Forms.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        None,
        Default,
        Horizontal,
        Vertical
    }

    public enum ImageAlignToText
    {
        None,
        LeftTop,
        LeftCenter,
        LeftBottom,
        RightTop,
        RightCenter,
        RightBottom,
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>Where the label draws its parts.</summary>
    public class LabelControlViewInfo
    {
        private readonly LabelControl owner;

        internal LabelControlViewInfo(LabelControl owner)
        {
            this.owner = owner;
        }

        /// <summary>The rectangle the text is drawn in.</summary>
        public Rectangle TextRect
        {
            get
            {
                Rectangle image, text;
                owner.Arrange(owner.ContentArea, out image, out text);
                return text;
            }
        }
    }

    /// <summary>
    /// A label drawn with its Appearance (font, colours, image beside the text per ImageAlignToText,
    /// alignment). With AllowHtmlString, tags are not shown. AutoSizeMode sizes it to its text;
    /// Vertical keeps the width and grows the height to the wrapped text. ImageAlignToText.None
    /// places the image as LeftCenter does.
    /// </summary>
    public class LabelControl : Control
    {
        private const int ImageGap = 4;
        private static readonly Regex Tags = new Regex("<[^<>]*>");
        private bool allowHtmlString, sizing;
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        private ImageAlignToText imageAlignToText;

        public LabelControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { UpdateView(); };
            ViewInfo = new LabelControlViewInfo(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelControlViewInfo ViewInfo { get; private set; }

        public bool AllowHtmlString
        {
            get { return allowHtmlString; }
            set { allowHtmlString = value; UpdateView(); }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; UpdateView(); }
        }

        public ImageAlignToText ImageAlignToText
        {
            get { return imageAlignToText; }
            set { imageAlignToText = value; UpdateView(); }
        }

        /// <summary>The text as shown: without tags when AllowHtmlString is set.</summary>
        internal string DisplayText
        {
            // Tags are removed along with their formatting. DevExpress instead renders the tags it
            // supports, such as bold, as formatting.
            get { return allowHtmlString ? Tags.Replace(Text ?? string.Empty, string.Empty) : Text; }
        }

        internal Rectangle ContentArea
        {
            get
            {
                Rectangle r = ClientRectangle;
                return new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, Math.Max(0, r.Width - Padding.Horizontal), Math.Max(0, r.Height - Padding.Vertical));
            }
        }

        private bool Wrap
        {
            get { return autoSizeMode == LabelAutoSizeMode.Vertical || autoSizeMode == LabelAutoSizeMode.None; }
        }

        private TextFormatFlags Flags
        {
            get
            {
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | (Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
                HorzAlignment h = Appearance.HAlignment;
                return flags | (h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
            }
        }

        /// <summary>Places the image and the text in <paramref name="area"/>; returns the size they need.</summary>
        internal Size Arrange(Rectangle area, out Rectangle imageRect, out Rectangle textRect)
        {
            Image image = Appearance.Image;
            Size imageSize = image == null ? Size.Empty : image.Size;
            int gap = image == null ? 0 : ImageGap;
            // When ImageAlignToText is None, DevExpress places the image by Appearance.ImageAlign.
            // This stub has no ImageAlign, so None falls back to LeftCenter.
            string pos = imageAlignToText == ImageAlignToText.None ? "LeftCenter" : imageAlignToText.ToString();
            bool beside = pos.StartsWith("Left") || pos.StartsWith("Right");
            int textWidth = beside ? area.Width - imageSize.Width - gap : area.Width;
            Size textSize = TextRenderer.MeasureText(DisplayText, Appearance.GetFont(Font), new Size(Wrap ? Math.Max(1, textWidth) : int.MaxValue, int.MaxValue), Flags);
            if (Wrap)
            {
                textSize.Width = Math.Min(textSize.Width, Math.Max(1, textWidth));
            }
            Size need = beside
                ? new Size(imageSize.Width + gap + textSize.Width, Math.Max(imageSize.Height, textSize.Height))
                : new Size(Math.Max(imageSize.Width, textSize.Width), imageSize.Height + gap + textSize.Height);
            Rectangle block = new Rectangle(Align(area.X, area.Width, need.Width, (int)Appearance.HAlignment - 1), Align(area.Y, area.Height, need.Height, (int)Appearance.VAlignment - 1), need.Width, need.Height);
            int cross = pos.EndsWith("Top") || pos.EndsWith("Left") ? 0 : pos.EndsWith("Center") ? 1 : 2;
            if (beside)
            {
                bool left = pos.StartsWith("Left");
                imageRect = new Rectangle(left ? block.X : block.Right - imageSize.Width, Align(block.Y, block.Height, imageSize.Height, cross), imageSize.Width, imageSize.Height);
                textRect = new Rectangle(left ? block.X + imageSize.Width + gap : block.X, Align(block.Y, block.Height, textSize.Height, 1), textSize.Width, textSize.Height);
            }
            else
            {
                bool top = pos.StartsWith("Top");
                imageRect = new Rectangle(Align(block.X, block.Width, imageSize.Width, cross), top ? block.Y : block.Bottom - imageSize.Height, imageSize.Width, imageSize.Height);
                textRect = new Rectangle(Align(block.X, block.Width, textSize.Width, 1), top ? block.Y + imageSize.Height + gap : block.Y, textSize.Width, textSize.Height);
            }
            return need;
        }

        /// <summary>Start of a length placed near (0, or -1 for default), centred (1) or far (2) in a span.</summary>
        private static int Align(int start, int span, int length, int alignment)
        {
            return alignment == 1 ? start + (span - length) / 2 : alignment == 2 ? start + span - length : start;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int width = Wrap ? (proposedSize.Width > 1 && proposedSize.Width < int.MaxValue / 2 ? proposedSize.Width : Width) : int.MaxValue / 2;
            Rectangle image, text;
            Size need = Arrange(new Rectangle(0, 0, width - Padding.Horizontal, int.MaxValue / 2), out image, out text);
            need += Padding.Size;
            return new Size(Wrap ? width : need.Width, Math.Max(need.Height, MinimumSize.Height));
        }

        private void UpdateView()
        {
            if (!sizing && autoSizeMode != LabelAutoSizeMode.None)
            {
                sizing = true;
                try
                {
                    Size preferred = GetPreferredSize(Size.Empty);
                    if (autoSizeMode == LabelAutoSizeMode.Default)
                    {
                        Size = preferred;
                    }
                    else if (autoSizeMode == LabelAutoSizeMode.Horizontal)
                    {
                        Width = preferred.Width;
                    }
                    else if (Height != preferred.Height)
                    {
                        Height = preferred.Height;
                    }
                }
                finally
                {
                    sizing = false;
                }
            }
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            UpdateView();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            UpdateView();
            base.OnFontChanged(e);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            UpdateView();
            base.OnPaddingChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                UpdateView();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(Appearance.BackColor))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            Rectangle imageRect, textRect;
            Arrange(ContentArea, out imageRect, out textRect);
            if (Appearance.Image != null)
            {
                e.Graphics.DrawImage(Appearance.Image, imageRect);
            }
            Color color = !Enabled ? SystemColors.GrayText : Appearance.ForeColor.IsEmpty ? ForeColor : Appearance.ForeColor;
            TextRenderer.DrawText(e.Graphics, DisplayText, Appearance.GetFont(Font), textRect, color, Flags);
            base.OnPaint(e);
        }
    }
}
