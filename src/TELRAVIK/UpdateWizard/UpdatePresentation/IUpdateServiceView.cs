using System;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The main window. Every member must be called on the window's UI thread.
    /// </summary>
    [PluginFamily("Default")]
    public interface IUpdateServiceView
    {
        /// <summary>Replaces the list and banner with the progress view (marquee or continuous bar).</summary>
        void ShowProgressView(bool marquee);
        void UpdateProgressText(ProgressStatus status);
        void SetCurrentProgress(int max, int value);
        void SetOverallLabelDownloading(int current, int overall, TimeSpan currentTime);
        void SetCurrentLabelDownloading(string name, ulong sizeDownloaded, ulong sizeTotal);
        void SetCurrentLabelUncompressing(int current, int total);
        void EnableUIElements(UIElements elements);
        void SetStatusLabel(int count, ulong size);
        /// <summary>Refills the update list through its presenter and shows it.</summary>
        void RefreshListOfUpdates();
        void SelectAllUpdates();
        void SelectNoUpdates();
        /// <summary>Shows the banner offering a newer update service.</summary>
        void ShowSelfUpdateAvailable(bool required);
        /// <summary>Shows the banner whose button asks for the restart.</summary>
        void ShowRebootRequired();
        void DisplayConnectionError();
        void DisplayDisabledWithUpdateServiceUpdateMessage();
        void DisplayOptionsDialog();
        void DisplayAboutBox(DateTime lastUpdateDate, DateTime lastInstallDate);
        /// <summary>Null opens the help contents.</summary>
        void DisplayHelp(string page);
        void DisplayPrivacyPolicy();
        void LaunchDriversAndUpdatesWebpage();
        void Close();
    }
}
