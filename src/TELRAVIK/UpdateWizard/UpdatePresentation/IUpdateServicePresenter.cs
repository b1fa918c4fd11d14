using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Drives the main window. Every member is called on the window's UI thread.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface IUpdateServicePresenter
    {
        /// <summary>Set by the window in its constructor; must not touch the window's controls.</summary>
        IUpdateServiceView View { get; set; }

        void CheckForUpdatesPressed();
        void InstallPressed();
        /// <summary>Stops the running work, or closes the window when nothing runs.</summary>
        void CancelPressed();
        void FinishPressed();
        /// <summary>Installs the newer update service that the last check offered.</summary>
        void UpdateUpdateService();
        void Reboot();
        void SelectAllPressed();
        void SelectNonePressed();
        void SaveUpdatesPressed();
        void RefreshListOfUpdates(bool showHidden);
        void DisplayOptionsDialog();
        void DisplayAboutBox();
        void HelpPressed();
        void DisplayPrivacyPolicy();
        void LaunchDriversAndUpdatesWebpage();
        /// <summary>Called when the window has closed: stops running work and sends the report.</summary>
        void SubmitReport();
    }
}
