/*
 * Builds a fixed-size, topmost dialog with a filling body label above a button row; Enter answers
 * OK and Escape answers Ignore through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Small dialog that a background check shows when updates are available: OK answers
    /// DialogResult.OK (show the updates), the later button DialogResult.Ignore (check later).
    /// </summary>
    public class ToastDialog : XtraForm
    {
        private LabelControl bodyLabelControl;
        private FlowLayoutPanel buttonPanel;
        private SimpleButton okButton;
        private SimpleButton laterButton;

        public ToastDialog(string body)
        {
            // Must run first, since it creates the label whose text is set next.
            this.InitializeComponent();
            this.Text = Resources.UpdateServiceDialogTitle;
            this.bodyLabelControl.Text = body;
        }

        private void InitializeComponent()
        {
            this.bodyLabelControl = new LabelControl();
            this.buttonPanel = new FlowLayoutPanel();
            this.okButton = new SimpleButton();
            this.laterButton = new SimpleButton();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // bodyLabelControl
            //
            this.bodyLabelControl.Dock = DockStyle.Fill;
            this.bodyLabelControl.Name = "bodyLabelControl";
            this.bodyLabelControl.Padding = new Padding(12);
            this.bodyLabelControl.TabIndex = 0;
            //
            // buttonPanel
            //
            this.buttonPanel.Controls.Add(this.laterButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new Padding(6);
            this.buttonPanel.Size = new Size(360, 40);
            this.buttonPanel.TabIndex = 1;
            //
            // okButton
            //
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            //
            // laterButton
            //
            this.laterButton.DialogResult = DialogResult.Ignore;
            this.laterButton.Name = "laterButton";
            this.laterButton.Size = new Size(110, 23);
            this.laterButton.TabIndex = 1;
            this.laterButton.Text = "Remind Me Later";
            //
            // ToastDialog
            //
            this.AcceptButton = this.okButton;
            this.CancelButton = this.laterButton;
            this.ClientSize = new Size(360, 130);
            this.Controls.Add(this.bodyLabelControl);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToastDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
