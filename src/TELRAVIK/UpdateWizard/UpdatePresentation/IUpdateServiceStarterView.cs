using System.Collections.Generic;
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// What the program shows before (or instead of) the main window.
    /// </summary>
    [PluginFamily("Default")]
    public interface IUpdateServiceStarterView
    {
        /// <summary>Blocks until the run is over.</summary>
        void StartUpdateService(ICommandLine line, bool isPrimary);
        /// <summary>Blocks until the main window closes.</summary>
        void RunMainWindow();
        void DisplayAnotherInstanceRunningMessage();
        void DisplayUnableToChangeDisabledStateMessage();
        void DisplayUnableToChangeCacheStateMessage();
        void DisplayFailedCacheRemovalWarningMessage(List<string> undeletedDirectories);
        /// <summary>True when the user agrees to configure periodic checking.</summary>
        bool DisplayNewInstallMessage();
        void DisplayNewConfigureSuccessMessage();
        void DisplayUpdateServiceDisabledMessage();
        void DisplayInformationalOnlyMessage();
        void DisplayCriticalOnlyMessage();
        /// <summary>True when the user wants to see the updates now.</summary>
        bool DisplayToastForNewUpdates(int newUpdates, out bool checkLater);
        /// <summary>True when the user wants to see the updates now.</summary>
        bool DisplayToastForNewAndOldUpdates(int newUpdates, int totalUpdates, out bool checkLater);
        void DisplayUnknownErrorMessage();
    }
}
