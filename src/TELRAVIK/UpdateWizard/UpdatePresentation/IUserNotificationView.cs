using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// A banner that shows one user notification and forwards clicks on its action button.
    /// </summary>
    public interface IUserNotificationView
    {
        UserNotificationClick OnButtonClick { get; set; }
        void SetNotificationToDisplay(UserNotificationType type);
    }
}
