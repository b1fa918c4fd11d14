// Stands in for the outside UI library's menu bars (BarManager and bar items): the main menu is a Windows Forms MenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle
    {
        None = 0,
        Floating = 1,
        Left = 2,
        Top = 4,
        Right = 8,
        Bottom = 16,
        Standalone = 32,
        All = 63
    }

    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>A link of an item in a bar or sub menu; BeginGroup puts a separator before it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    /// <summary>A menu command. Its menu entries follow Caption and Enabled as they change.</summary>
    public class BarItem
    {
        private readonly List<ToolStripMenuItem> entries = new List<ToolStripMenuItem>();
        private string caption;
        private bool enabled = true;

        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }

        public string Name { get; set; }

        public BarShortcut ItemShortcut { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; UpdateEntries(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateEntries(); }
        }

        /// <summary>Clicks the item as its menu entry does: nothing when disabled, else raises ItemClick.</summary>
        public void PerformClick()
        {
            if (enabled)
            {
                OnClick();
            }
        }

        protected virtual void OnClick()
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this));
            }
        }

        internal virtual ToolStripMenuItem CreateEntry()
        {
            ToolStripMenuItem entry = new ToolStripMenuItem();
            entry.Name = Name;
            entry.Click += delegate { PerformClick(); };
            if (ItemShortcut != null)
            {
                entry.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(ItemShortcut.Key);
            }
            entries.Add(entry);
            UpdateEntries();
            return entry;
        }

        protected void UpdateEntries()
        {
            foreach (ToolStripMenuItem entry in entries)
            {
                entry.Text = caption;
                entry.Enabled = enabled;
                entry.Checked = IsChecked;
            }
        }

        internal virtual bool IsChecked
        {
            get { return false; }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>An item that toggles Checked on each click and raises CheckedChanged.</summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    UpdateEntries();
                    if (CheckedChanged != null)
                    {
                        CheckedChanged(this, new ItemClickEventArgs(this));
                    }
                }
            }
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        internal override bool IsChecked
        {
            get { return isChecked; }
        }
    }

    /// <summary>An item that opens a drop-down menu of its links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new List<LinkPersistInfo>();
        }

        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }

        internal override ToolStripMenuItem CreateEntry()
        {
            ToolStripMenuItem entry = base.CreateEntry();
            BarManager.AddLinks(entry.DropDownItems, LinksPersistInfo);
            return entry;
        }
    }

    public class BarOptions
    {
        public bool DrawDragBorder { get; set; }

        public bool MultiLine { get; set; }

        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public Bar()
        {
            LinksPersistInfo = new List<LinkPersistInfo>();
            OptionsBar = new BarOptions();
            DockStyle = BarDockStyle.Top;
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// CanDockStyle, DockCol, DockRow, DockStyle and OptionsBar are only stored, and nothing in
        /// this stub places or draws a bar by them. DevExpress docks and draws bars according to
        /// these settings.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }

        public BarOptions OptionsBar { get; private set; }
    }

    /// <summary>A strip along a side of the form that holds docked bars.</summary>
    public class BarDockControl : Control
    {
    }

    /// <summary>
    /// Shows the main menu on its form (in the top dock control) once initialisation ends, and fires
    /// an item when its ItemShortcut key is pressed on the form.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private bool initializing;
        private MenuStrip menu;

        public BarManager(IContainer container)
        {
            Bars = new List<Bar>();
            Items = new List<BarItem>();
            DockControls = new List<BarDockControl>();
            if (container != null)
            {
                container.Add(this);
            }
        }

        public List<Bar> Bars { get; private set; }

        public List<BarItem> Items { get; private set; }

        public List<BarDockControl> DockControls { get; private set; }

        public Bar MainMenu { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>
        /// These Allow flags and ShowFullMenus are stored but never read in this stub. In
        /// DevExpress they control bar customization and menu behaviour.
        /// </summary>
        public bool AllowCustomization { get; set; }

        public bool AllowMoveBarOnToolbar { get; set; }

        public bool AllowQuickCustomization { get; set; }

        public bool AllowShowToolbarsPopup { get; set; }

        public bool ShowFullMenus { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (form != null)
                {
                    form.HandleCreated += delegate { BuildMenu(); };
                }
                BuildMenu();
            }
        }

        internal static void AddLinks(ToolStripItemCollection target, IEnumerable<LinkPersistInfo> links)
        {
            foreach (LinkPersistInfo link in links)
            {
                if (link.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(link.Item.CreateEntry());
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            BuildMenu();
        }

        private void BuildMenu()
        {
            // Only MainMenu becomes a MenuStrip, and only once, because a non-null menu stops any
            // rebuild. Other bars in Bars are therefore never shown, and link changes made
            // afterwards never reach the menu. DevExpress shows every bar and keeps its links
            // current.
            if (initializing || form == null || MainMenu == null || menu != null)
            {
                return;
            }
            menu = new MenuStrip { Dock = DockStyle.Fill };
            AddLinks(menu.Items, MainMenu.LinksPersistInfo);
            BarDockControl top = DockControls.FirstOrDefault(d => d.Dock == DockStyle.Top);
            if (top != null)
            {
                top.Controls.Add(menu);
                top.Height = menu.PreferredSize.Height;
            }
            else
            {
                menu.Dock = DockStyle.Top;
                form.Controls.Add(menu);
            }
            Form f = form as Form;
            if (f != null)
            {
                f.KeyPreview = true;
            }
            form.KeyDown += OnFormKeyDown;
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            BarItem item = Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == e.KeyData && i.Enabled);
            if (item != null)
            {
                e.Handled = true;
                item.PerformClick();
            }
        }
    }
}
