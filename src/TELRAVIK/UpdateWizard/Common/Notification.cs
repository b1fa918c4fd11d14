/*
 * Plain data for one notification: identifier, severity, title and link.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public class Notification
    {
        public string Id { get; set; }
        public NotificationSeverity Severity { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
    }
}
