using System;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The parts of the main window that IUpdateServiceView.EnableUIElements shows or enables.
    /// </summary>
    [Flags]
    public enum UIElements
    {
        None = 0,
        InstallButton = 1,
        StatusLabel = 2,
        CancelButton = 4,
        CheckForUpdatesButton = 8,
        ExportListButton = 16,
        PreferencesButton = 32,
        SelectAll = 64,
        SelectNone = 128,
        EditMenu = 256,
        ItemsDisplayed = 512
    }
}
