// Stands in for the outside UI library's LayoutControl: the items of the Root tree are stacked and sized in proportion.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutType
    {
        Horizontal,
        Vertical
    }

    /// <summary>Inner spacing of a layout item, in the order left, right, top, bottom.</summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        internal Rectangle Deflate(Rectangle r)
        {
            return new Rectangle(r.X + Left, r.Y + Top, Math.Max(0, r.Width - Left - Right), Math.Max(0, r.Height - Top - Bottom));
        }
    }
}

namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    public enum SizeConstraintsType
    {
        Default,
        SupportHorzAlignment,
        Custom
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    /// <summary>An item of a layout tree; Location and Size are its designer bounds, Bounds where it is placed.</summary>
    public abstract class BaseLayoutItem : ISupportInitialize
    {
        protected BaseLayoutItem()
        {
            TextVisible = true;
            Padding = new Padding(5, 5, 5, 5);
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public string CustomizationFormText { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public Padding Padding { get; set; }

        public Size TextSize { get; set; }

        public bool TextVisible { get; set; }

        public int TextToControlDistance { get; set; }

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public LayoutControlGroup Parent { get; internal set; }

        internal Rectangle Bounds { get; set; }

        internal bool Initializing { get; private set; }

        internal virtual LayoutControl Owner
        {
            get { return Parent == null ? null : Parent.Owner; }
        }

        internal virtual void Arrange(Rectangle bounds)
        {
            Bounds = bounds;
        }

        void ISupportInitialize.BeginInit()
        {
            Initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            Initializing = false;
            if (Owner != null)
            {
                Owner.Arrange();
            }
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    /// <summary>An item that places its control inside its bounds less its padding and caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        public LayoutControlItem()
        {
            AppearanceItemCaption = new AppearanceObject();
        }

        public Control Control { get; set; }

        public AppearanceObject AppearanceItemCaption { get; private set; }

        internal Rectangle CaptionBounds
        {
            get
            {
                Rectangle r = Padding.Deflate(Bounds);
                return TextVisible && TextSize.Width > 0 ? new Rectangle(r.X, r.Y, TextSize.Width, r.Height) : Rectangle.Empty;
            }
        }

        internal override void Arrange(Rectangle bounds)
        {
            base.Arrange(bounds);
            Rectangle r = Padding.Deflate(bounds);
            int caption = CaptionBounds.Width == 0 ? 0 : CaptionBounds.Width + TextToControlDistance;
            if (Control != null)
            {
                Control.SetBounds(r.X + caption, r.Y, Math.Max(0, r.Width - caption), r.Height);
            }
        }
    }

    /// <summary>The items of a group; adding or removing one re-arranges the layout control.</summary>
    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;

        internal LayoutGroupItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            base.InsertItem(index, item);
            item.Parent = group;
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void SetItem(int index, BaseLayoutItem item)
        {
            this[index].Parent = null;
            base.SetItem(index, item);
            item.Parent = group;
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (BaseLayoutItem item in this)
            {
                item.Parent = null;
            }
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (group.Owner != null && !group.Initializing)
            {
                group.Owner.Arrange();
            }
        }
    }

    /// <summary>
    /// A group that stacks its items (ordered by Location) in DefaultLayoutType. Along the stack, items
    /// with a Custom MaxSize keep their designer size within MinSize..MaxSize; the others share the
    /// rest in proportion to their designer sizes.
    /// </summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        internal LayoutControl RootOwner;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            AppearanceGroup = new AppearanceObject();
            OptionsItemText = new OptionsItemText();
            DefaultLayoutType = LayoutType.Vertical;
            GroupBordersVisible = true;
            EnableIndentsWithoutBorders = DefaultBoolean.Default;
            Padding = new Padding();
        }

        public LayoutGroupItemCollection Items { get; private set; }

        public LayoutType DefaultLayoutType { get; set; }

        public AppearanceObject AppearanceGroup { get; private set; }

        public Padding Spacing { get; set; }

        public bool GroupBordersVisible { get; set; }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public OptionsItemText OptionsItemText { get; private set; }

        internal override LayoutControl Owner
        {
            get { return RootOwner ?? base.Owner; }
        }

        public void Add(BaseLayoutItem item)
        {
            Items.Add(item);
        }

        public void Remove(BaseLayoutItem item)
        {
            Items.Remove(item);
        }

        public bool Contains(BaseLayoutItem item)
        {
            return Items.Contains(item);
        }

        internal IEnumerable<BaseLayoutItem> Tree()
        {
            return Items.SelectMany(i => i is LayoutControlGroup ? new[] { i }.Concat(((LayoutControlGroup)i).Tree()) : new[] { i });
        }

        internal override void Arrange(Rectangle bounds)
        {
            base.Arrange(bounds);
            Rectangle r = Spacing.Deflate(Padding.Deflate(bounds));
            bool vertical = DefaultLayoutType == LayoutType.Vertical;
            List<BaseLayoutItem> items = Items.OrderBy(i => vertical ? i.Location.Y : i.Location.X).ToList();
            Func<Size, int> along = s => vertical ? s.Height : s.Width;
            Func<BaseLayoutItem, bool> isFixed = i => i.SizeConstraintsType == SizeConstraintsType.Custom && along(i.MaxSize) > 0;
            Func<BaseLayoutItem, int> fixedSize = i => Math.Max(along(i.MinSize), Math.Min(along(i.MaxSize), along(i.Size)));
            int space = Math.Max(0, along(r.Size) - items.Where(isFixed).Sum(fixedSize));
            List<BaseLayoutItem> flexible = items.Where(i => !isFixed(i)).ToList();
            int weights = flexible.Sum(i => along(i.Size));
            int position = vertical ? r.Y : r.X, given = 0, index = 0;
            foreach (BaseLayoutItem item in items)
            {
                int length;
                if (isFixed(item))
                {
                    length = fixedSize(item);
                }
                else
                {
                    index++;
                    length = index == flexible.Count ? space - given
                        : weights > 0 ? (int)((long)space * along(item.Size) / weights) : space / flexible.Count;
                    given += length;
                }
                item.Arrange(vertical ? new Rectangle(r.X, position, r.Width, length) : new Rectangle(position, r.Y, length, r.Height));
                position += length;
            }
        }
    }

    /// <summary>
    /// Places the controls of the items in its Root tree when laid out; a control of an item that is
    /// not in the tree is hidden, and shown again when its item is put back.
    /// </summary>
    public class LayoutControl : Control, ISupportInitialize
    {
        private LayoutControlGroup root;
        private bool initializing, arranging;

        public LayoutControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            LookAndFeel = new UserLookAndFeel();
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                {
                    root.RootOwner = null;
                }
                root = value;
                if (root != null)
                {
                    root.RootOwner = this;
                }
                Arrange();
            }
        }

        /// <summary>Places every item of the Root tree in the client area and shows only their controls.</summary>
        internal void Arrange()
        {
            if (initializing || arranging || root == null)
            {
                return;
            }
            arranging = true;
            try
            {
                root.Arrange(ClientRectangle);
                List<Control> shown = root.Tree().OfType<LayoutControlItem>().Where(i => i.Control != null).Select(i => i.Control).ToList();
                foreach (Control control in shown.Where(c => c.Parent != this))
                {
                    Controls.Add(control);
                }
                foreach (Control control in Controls)
                {
                    control.Visible = shown.Contains(control);
                }
            }
            finally
            {
                arranging = false;
            }
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Arrange();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root == null)
            {
                return;
            }
            foreach (LayoutControlGroup group in new[] { root }.Concat(root.Tree().OfType<LayoutControlGroup>()))
            {
                if (group.AppearanceGroup.Options.UseBackColor && !group.AppearanceGroup.BackColor.IsEmpty)
                {
                    using (SolidBrush brush = new SolidBrush(group.AppearanceGroup.BackColor))
                    {
                        e.Graphics.FillRectangle(brush, group.Bounds);
                    }
                }
            }
            foreach (LayoutControlItem item in root.Tree().OfType<LayoutControlItem>().Where(i => !i.CaptionBounds.IsEmpty))
            {
                AppearanceObject a = item.AppearanceItemCaption;
                TextRenderer.DrawText(e.Graphics, item.Text, a.GetFont(Font), item.CaptionBounds, a.ForeColor.IsEmpty ? ForeColor : a.ForeColor,
                    a.Options.UseBackColor ? a.BackColor : Color.Empty, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            Arrange();
        }
    }
}
