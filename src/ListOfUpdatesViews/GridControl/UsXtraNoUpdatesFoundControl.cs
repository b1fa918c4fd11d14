/*
 * Holds a single label with the no-updates message, docked to fill so the message takes the whole
 * area the update list would use.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    /// <summary>
    /// Shown in place of the update list when the check found no updates.
    /// </summary>
    public class UsXtraNoUpdatesFoundControl : XtraUserControl
    {
        private LabelControl messageLabelControl;

        public UsXtraNoUpdatesFoundControl()
        {
            this.messageLabelControl = new LabelControl();
            this.messageLabelControl.Dock = DockStyle.Fill;
            this.messageLabelControl.Name = "messageLabelControl";
            // The text is read once, when the control is built, so a later change of resource
            // culture does not reach this label.
            this.messageLabelControl.Text = Resources.NoUpdatesAvailable;
            this.Controls.Add(this.messageLabelControl);
            this.Name = "UsXtraNoUpdatesFoundControl";
        }
    }
}
