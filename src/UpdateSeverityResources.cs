/*
 * Maps an update's severity string to a banner notification, a section icon and a section title,
 * using exact case-sensitive comparison.
 */
namespace TELRAVIK.UpdateWizard.UpdateView
{
    using TELRAVIK.UpdateWizard.Common;
    using TELRAVIK.UpdateWizard.UpdateView.Properties;
    using System.Drawing;

    public class UpdateSeverityResources
    {
        /// <summary>
        /// Only "Urgent" produces a notification. Every other severity returns null, so callers
        /// must check before displaying one.
        /// </summary>
        public static Notification GetNotificationForUpdateSeverity(UpdateBase update)
        {
            if (update.Severity == "Urgent")
            {
                return new Notification { Severity = NotificationSeverity.Urgent, Title = Resources.Notification_UrgentUpdate };
            }

            return null;
        }

        public static Image GetSectionIconForUpdate(UpdateBase update)
        {
            return update.Severity == "Urgent" ? Resources.Urgent : null;
        }

        public static string GetSectionTitleForUpdate(UpdateBase update)
        {
            // A null or unlisted severity falls through to the Other section title.
            switch (update.Severity)
            {
                case "Urgent":
                    return Resources.UpdateListSectionTitle_Urgent;

                case "Critical":
                    return Resources.UpdateListSectionTitle_Critical;

                case "Upgrade":
                    return Resources.UpdateListSectionTitle_Upgrade;

                case "ServicePack":
                    return Resources.UpdateListSectionTitle_ServicePack;
            }
            return Resources.UpdateListSectionTitle_Other;
        }
    }
}
