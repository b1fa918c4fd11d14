/*
 * Builds a fixed-size about dialog showing the product title, the running application's product
 * version, and lines for the last update check and the last install. The constructor lays out the
 * controls and fills in the title and version. It then sets both dates to DateTime.MinValue
 * through their properties. Each date setter rewrites its own label by passing the value through
 * DateText into a resource format string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// About box: product title and version, and the dates of the last check and last install.
    /// </summary>
    public class UpdateServiceAboutBox : XtraForm
    {
        private LabelControl titleLabelControl;
        private LabelControl versionLabelControl;
        private LabelControl lastUpdateLabelControl;
        private LabelControl lastInstallLabelControl;
        private SimpleButton okButton;
        private DateTime lastUpdateDate;
        private DateTime lastInstallDate;

        public UpdateServiceAboutBox()
        {
            this.InitializeComponent();
            this.Text = Resources.UpdateServiceDialogTitle;
            this.titleLabelControl.Text = Resources.UpdateServiceDialogTitle;
            this.versionLabelControl.Text = Application.ProductVersion;
            // Going through the setters rather than the fields fills both date labels now, so an
            // unset date reads as Never instead of staying blank.
            this.LastUpdateDate = DateTime.MinValue;
            this.LastInstallDate = DateTime.MinValue;
        }

        /// <summary>
        /// Date of the last check for updates; DateTime.MinValue when there was none.
        /// </summary>
        public DateTime LastUpdateDate
        {
            get
            {
                return this.lastUpdateDate;
            }
            set
            {
                this.lastUpdateDate = value;
                this.lastUpdateLabelControl.Text = string.Format(Resources.AboutLastCheck, DateText(value));
            }
        }

        /// <summary>
        /// Date of the last install; DateTime.MinValue when there was none.
        /// </summary>
        public DateTime LastInstallDate
        {
            get
            {
                return this.lastInstallDate;
            }
            set
            {
                this.lastInstallDate = value;
                this.lastInstallLabelControl.Text = string.Format(Resources.AboutLastInstall, DateText(value));
            }
        }

        private static string DateText(DateTime date)
        {
            // MinValue marks a date that never happened. Any other value is shown with the current
            // culture's short date and short time pattern ("g").
            return date == DateTime.MinValue ? Resources.Never : date.ToString("g");
        }

        /// <summary>
        /// okButton is both AcceptButton and CancelButton and returns DialogResult.OK, so Enter,
        /// Escape and a click all close the dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLabelControl = new LabelControl();
            this.versionLabelControl = new LabelControl();
            this.lastUpdateLabelControl = new LabelControl();
            this.lastInstallLabelControl = new LabelControl();
            this.okButton = new SimpleButton();
            this.SuspendLayout();
            //
            // titleLabelControl
            //
            this.titleLabelControl.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.titleLabelControl.Location = new Point(15, 15);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Size = new Size(310, 20);
            //
            // versionLabelControl
            //
            this.versionLabelControl.Location = new Point(15, 40);
            this.versionLabelControl.Name = "versionLabelControl";
            this.versionLabelControl.Size = new Size(310, 16);
            //
            // lastUpdateLabelControl
            //
            this.lastUpdateLabelControl.Location = new Point(15, 70);
            this.lastUpdateLabelControl.Name = "lastUpdateLabelControl";
            this.lastUpdateLabelControl.Size = new Size(310, 16);
            //
            // lastInstallLabelControl
            //
            this.lastInstallLabelControl.Location = new Point(15, 90);
            this.lastInstallLabelControl.Name = "lastInstallLabelControl";
            this.lastInstallLabelControl.Size = new Size(310, 16);
            //
            // okButton
            //
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(250, 120);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            //
            // UpdateServiceAboutBox
            //
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(340, 155);
            this.Controls.Add(this.titleLabelControl);
            this.Controls.Add(this.versionLabelControl);
            this.Controls.Add(this.lastUpdateLabelControl);
            this.Controls.Add(this.lastInstallLabelControl);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateServiceAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
