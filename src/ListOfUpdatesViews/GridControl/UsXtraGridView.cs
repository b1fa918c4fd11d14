using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    /// <summary>
    /// The update list: one row a DisplayUpdate (check box, severity icon, title, size) under a
    /// header row for each Severity caption. Rows hold their DisplayUpdate in Tag; header rows hold null.
    /// </summary>
    public class UsXtraGridView : XtraUserControl
    {
        private const int CheckColumn = 0;
        private const int TitleColumn = 2;
        // Group order; DisplayUpdate.Severity gives no other captions.
        private static readonly string[] GroupCaptions = { "Urgent Updates", "Critical Updates", "Upgrades and Service Packs" };
        // RTF markup of DisplayTitle. Control words take at most one digit, so a title starting with
        // digits right after \cf1 keeps them.
        private static readonly Regex RtfMarkup = new Regex(@"\{\\colortbl[^}]*\}|\\[a-z]+-?\d? ?|[{}]");
        private readonly List<DisplayUpdate> updates = new List<DisplayUpdate>();
        private DataGridView grid;
        private Font headerFont;
        private DisplayUpdate shownUpdate;
        private bool filling;

        public UsXtraGridView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The page told of user checks and of the selected update.
        /// </summary>
        public UsXtraGridPage ParentPage { get; set; }

        public void Reset()
        {
            this.updates.Clear();
            this.filling = true;
            this.grid.Rows.Clear();
            this.filling = false;
        }

        public void AddUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate)
        {
            this.updates.Add(new DisplayUpdate(update, updateChecked, userEntitledToUpdate));
        }

        /// <summary>
        /// Rebuilds the rows from the added updates and selects the first update.
        /// </summary>
        public void DisplayUpdates()
        {
            this.filling = true;
            this.shownUpdate = null;
            try
            {
                this.grid.Rows.Clear();
                foreach (string caption in GroupCaptions)
                {
                    List<DisplayUpdate> group = this.updates.Where(u => u.Severity == caption).ToList();
                    if (group.Count == 0)
                    {
                        continue;
                    }
                    DataGridViewRow header = this.grid.Rows[this.grid.Rows.Add(false, null, caption, null)];
                    header.ReadOnly = true;
                    header.DefaultCellStyle.Font = this.headerFont = this.headerFont ?? new Font(this.grid.Font, FontStyle.Bold);
                    header.DefaultCellStyle.BackColor = header.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
                    header.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    foreach (DisplayUpdate update in group)
                    {
                        DataGridViewRow row = this.grid.Rows[this.grid.Rows.Add()];
                        row.Tag = update;
                        FillRow(row);
                        this.shownUpdate = this.shownUpdate ?? update;
                    }
                }
                this.SelectShownUpdate();
            }
            finally
            {
                this.filling = false;
            }
            this.ShowInformation(this.shownUpdate);
        }

        /// <summary>
        /// Shows the current check and disabled state of every DisplayUpdate.
        /// </summary>
        public void RefreshData()
        {
            this.filling = true;
            try
            {
                foreach (DataGridViewRow row in this.grid.Rows)
                {
                    if (row.Tag != null)
                    {
                        FillRow(row);
                    }
                }
            }
            finally
            {
                this.filling = false;
            }
        }

        /// <summary>
        /// Sets every row (a check leaves out the rows disabled by inclusion); the page is not told of each row.
        /// </summary>
        public void CheckAllUpdates(bool check)
        {
            foreach (DisplayUpdate update in this.updates.Where(u => !check || !u.DisabledDueToInclusion))
            {
                update.Checked = check;
            }
            this.RefreshData();
        }

        public IEnumerable<UpdateBase> GetCheckedUpdates()
        {
            return this.updates.Where(u => u.Checked).Select(u => u.UpdateBase).ToList();
        }

        public bool IsAnyUpdateChecked()
        {
            return this.updates.Any(u => u.Checked);
        }

        public IEnumerable<DisplayUpdate> GetDisplayUpdates()
        {
            return this.updates;
        }

        private static void FillRow(DataGridViewRow row)
        {
            DisplayUpdate update = (DisplayUpdate)row.Tag;
            bool disabled = update.DisabledDueToInclusion || update.SspLocked;
            row.Cells[CheckColumn].Value = update.Checked;
            row.Cells[CheckColumn].ReadOnly = disabled;
            row.Cells[1].Value = UpdateSeverityResources.GetSectionIconForUpdate(update.UpdateBase);
            row.Cells[TitleColumn].Value = RtfMarkup.Replace(update.DisplayTitle ?? string.Empty, string.Empty).Trim();
            row.Cells[3].Value = update.DisplaySize;
            row.DefaultCellStyle.ForeColor = update.DisabledDueToInclusion ? SystemColors.GrayText : SystemColors.ControlText;
        }

        /// <summary>
        /// Commits a check box change at once. Mono raises no dirty-state event for a check box, so a
        /// content click (mouse or space) commits as well. The edit then ends without a second commit:
        /// the cell shows what the page made of the check, not the click that a prompt may have undone.
        /// </summary>
        private void grid_CommitCheck(object sender, EventArgs e)
        {
            if (this.grid.IsCurrentCellInEditMode && this.grid.CurrentCell.ColumnIndex == CheckColumn)
            {
                this.grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.grid.CancelEdit();
            }
        }

        /// <summary>
        /// A user check: the model decides (a locked or included row keeps its state), then the page
        /// is told and every row shows what the page made of it.
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.filling || e.RowIndex < 0 || e.ColumnIndex != CheckColumn)
            {
                return;
            }
            DataGridViewRow row = this.grid.Rows[e.RowIndex];
            DisplayUpdate update = row.Tag as DisplayUpdate;
            bool value = true.Equals(row.Cells[CheckColumn].Value);
            if (update == null || value == update.Checked)
            {
                return;
            }
            if (!update.DisabledDueToInclusion && !update.SspLocked)
            {
                update.Checked = value;
                if (this.ParentPage != null)
                {
                    this.ParentPage.ItemChecked(update.UpdateBase);
                }
            }
            this.RefreshData();
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            DisplayUpdate update = this.grid.CurrentRow == null ? null : this.grid.CurrentRow.Tag as DisplayUpdate;
            if (!this.filling && update != null && update != this.shownUpdate)
            {
                this.ShowInformation(update);
            }
        }

        private void SelectShownUpdate()
        {
            // Mono cannot move the current cell of a hidden grid; VisibleChanged selects it later.
            if (!this.grid.Visible || !this.grid.IsHandleCreated)
            {
                return;
            }
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if (row.Tag != null && row.Tag == this.shownUpdate)
                {
                    this.grid.CurrentCell = row.Cells[TitleColumn];
                    return;
                }
            }
        }

        /// <summary>
        /// Mono moves the current cell to the first row once the handle exists; select the shown
        /// update again after that, and whenever the hidden grid is shown.
        /// </summary>
        private void grid_HandleCreated(object sender, EventArgs e)
        {
            if (this.grid.IsHandleCreated)
                this.grid.BeginInvoke(new MethodInvoker(this.SelectShownUpdate));
        }

        private void ShowInformation(DisplayUpdate update)
        {
            this.shownUpdate = update;
            if (this.ParentPage != null)
            {
                this.ParentPage.DisplayUpdateInformation(update == null ? null : update.UpdateBase);
            }
        }

        /// <summary>
        /// Header rows show no check box, and no icon shows as an empty cell (not Mono's error image).
        /// </summary>
        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && ((e.ColumnIndex == 1 && e.Value == null) || (e.ColumnIndex == CheckColumn && this.grid.Rows[e.RowIndex].Tag == null)))
            {
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                using (Brush brush = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
                {
                    e.Graphics.FillRectangle(brush, e.CellBounds);
                }
                e.Handled = true;
            }
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
            DataGridViewImageColumn iconColumn = new DataGridViewImageColumn();
            DataGridViewTextBoxColumn titleColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn sizeColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
            this.SuspendLayout();
            //
            // columns
            //
            checkColumn.Width = 24;
            iconColumn.Width = 24;
            iconColumn.DefaultCellStyle.NullValue = null;
            titleColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            titleColumn.ReadOnly = true;
            sizeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            sizeColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sizeColumn.ReadOnly = true;
            //
            // grid
            //
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BackgroundColor = SystemColors.Window;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grid.ColumnHeadersVisible = false;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { checkColumn, iconColumn, titleColumn, sizeColumn });
            this.grid.Dock = DockStyle.Fill;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.TabIndex = 0;
            this.grid.HandleCreated += new EventHandler(this.grid_HandleCreated);
            this.grid.VisibleChanged += new EventHandler(this.grid_HandleCreated);
            this.grid.CellPainting += new DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.grid_CellValueChanged);
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.grid_CommitCheck);
            this.grid.CurrentCellDirtyStateChanged += new EventHandler(this.grid_CommitCheck);
            this.grid.SelectionChanged += new EventHandler(this.grid_SelectionChanged);
            //
            // UsXtraGridView
            //
            this.Controls.Add(this.grid);
            this.Name = "UsXtraGridView";
            this.Size = new Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
            this.ResumeLayout(false);
        }
    }
}
