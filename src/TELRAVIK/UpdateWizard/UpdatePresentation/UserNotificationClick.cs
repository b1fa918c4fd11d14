namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Raised by a notification banner when its action button is clicked.
    /// </summary>
    public delegate void UserNotificationClick(object sender);
}
