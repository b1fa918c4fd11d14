/*
 * Shows a status line above a progress bar, both docked to the top of the padded control. Callers
 * set the text and bar style directly and move the bar with SetProgress, which clamps its input to
 * the bar's range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TELRAVIK.UpdateWizard.UpdateView.Controls
{
    /// <summary>
    /// Progress view of the main window: a status text above a progress bar.
    /// </summary>
    public class UsXtraProgressControl : XtraUserControl
    {
        private LabelControl progressLabelControl;
        private ProgressBar progressBar;

        public UsXtraProgressControl()
        {
            this.InitializeComponent();
        }

        public string ProgressText
        {
            get
            {
                return this.progressLabelControl.Text;
            }
            set
            {
                this.progressLabelControl.Text = value;
            }
        }

        public ProgressBarStyle Style
        {
            get
            {
                return this.progressBar.Style;
            }
            set
            {
                this.progressBar.Style = value;
            }
        }

        /// <summary>
        /// A value outside 0..max is shown at the nearest end.
        /// </summary>
        public void SetProgress(int max, int value)
        {
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = Math.Max(0, max);
            // Maximum is set first and Value is clamped to it, so Value never falls outside the
            // range that ProgressBar enforces; max 10 with value 15 shows 10, and value -3 shows
            // 0.
            this.progressBar.Value = Math.Min(Math.Max(0, value), this.progressBar.Maximum);
        }

        private void InitializeComponent()
        {
            this.progressLabelControl = new LabelControl();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            //
            // progressLabelControl
            //
            this.progressLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.progressLabelControl.Dock = DockStyle.Top;
            this.progressLabelControl.Name = "progressLabelControl";
            this.progressLabelControl.Padding = new Padding(0, 0, 0, 6);
            this.progressLabelControl.TabIndex = 0;
            //
            // progressBar
            //
            this.progressBar.Dock = DockStyle.Top;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(400, 20);
            this.progressBar.TabIndex = 1;
            //
            // UsXtraProgressControl
            //
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.progressLabelControl);
            this.Name = "UsXtraProgressControl";
            this.Padding = new Padding(20, 40, 20, 0);
            this.Size = new Size(400, 120);
            this.ResumeLayout(false);
        }
    }
}
