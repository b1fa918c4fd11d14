/*
 * Rebuilds a vertical stack of labels, notification banners and links for one update on each
 * DisplayUpdate call, disposing whatever was shown before. Every new control docks to the top and
 * is brought to front, so the controls stack in the order they are added. The update is kept so
 * that RefreshData can rebuild from the same object after its data changes. Banner buttons and
 * links open the notification URL through the launcher resolved from the container.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Controls;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    /// <summary>
    /// Details of the selected update: its section title and icon, name, description, size, and a
    /// banner for each of its notifications with a link to the notification's page.
    /// </summary>
    public class UsXtraUpdateDescription : XtraUserControl
    {
        private UpdateBase update;
        private Font boldFont;

        /// <summary>
        /// Shows the update; null leaves the panel empty.
        /// </summary>
        public void DisplayUpdate(UpdateBase update)
        {
            this.update = update;
            this.SuspendLayout();
            // Disposing a child also removes it from Controls, so index 0 is always the next old
            // control and the loop ends once none remain.
            while (this.Controls.Count > 0)
            {
                this.Controls[0].Dispose();
            }
            if (update != null)
            {
                // The bold font is made once from the control's font on first use and reused by
                // every later rebuild.
                Font bold = this.boldFont = this.boldFont ?? new Font(this.Font, FontStyle.Bold);
                LabelControl section = this.AddLabel(UpdateSeverityResources.GetSectionTitleForUpdate(update), bold);
                section.Appearance.Image = UpdateSeverityResources.GetSectionIconForUpdate(update);
                section.ImageAlignToText = ImageAlignToText.LeftCenter;
                this.AddLabel(update.GetDisplayName(), bold);
                this.AddLabel(ResourceUtils.GetUpdateDisplayDescription(update), null);
                this.AddLabel(update.Downloaded ? Resources.Downloaded
                    : string.Format(Resources.DownloadSize, StringUtils.BytesToFormattedString(update.GetSizeForDisplay())), null);

                // Working on a copy lets the severity notification go first without changing the
                // update's own Notifications collection.
                List<Notification> notifications = new List<Notification>(update.Notifications);
                Notification severityNotification = UpdateSeverityResources.GetNotificationForUpdateSeverity(update);
                if (severityNotification != null)
                {
                    notifications.Insert(0, severityNotification);
                }
                foreach (Notification notification in notifications)
                {
                    UsXtraNotificationControl banner = new UsXtraNotificationControl(notification);
                    this.AddTop(banner);
                    if (!string.IsNullOrEmpty(notification.Url))
                    {
                        // Both handlers capture this local, so each one opens its own
                        // notification's address.
                        string url = notification.Url;
                        banner.OnButtonClick = sender => LaunchUrl(url);
                        HyperlinkControl link = new HyperlinkControl();
                        link.AutoSizeMode = LabelAutoSizeMode.Vertical;
                        link.Text = url;
                        link.ClickHyperlink += (sender, e) => LaunchUrl(url);
                        this.AddTop(link);
                    }
                }
            }
            // Layout runs once, for the whole new stack, after every control has been added.
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Shows the current update again, with any change to its data.
        /// </summary>
        public void RefreshData()
        {
            this.DisplayUpdate(this.update);
        }

        private static void LaunchUrl(string url)
        {
            ObjectFactory.GetInstance<IUrlLauncher>().LaunchUrl(url);
        }

        private LabelControl AddLabel(string text, Font font)
        {
            LabelControl label = new LabelControl();
            label.AutoSizeMode = LabelAutoSizeMode.Vertical;
            label.Padding = new Padding(0, 0, 0, 6);
            label.Text = text;
            if (font != null)
            {
                label.Appearance.Font = font;
            }
            this.AddTop(label);
            return label;
        }

        /// <summary>
        /// Docks the control below those added before it.
        /// </summary>
        private void AddTop(Control control)
        {
            control.Dock = DockStyle.Top;
            this.Controls.Add(control);
            // With top docking, the control at the front of the z-order is placed last, so
            // bringing each new control to front puts it below those added before it.
            control.BringToFront();
        }
    }
}
