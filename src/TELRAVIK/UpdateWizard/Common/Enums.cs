/*
 * Named values shared across the update wizard: notification severities, software kinds, banner
 * types, progress stages, error kinds, administrator modes, schedule settings and writer styles.
 */
using System;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Members without explicit values are numbered from 0 in declared order, so inserting or
    /// moving one renumbers those after it wherever values are stored or compared as numbers.
    /// </summary>
    public enum NotificationSeverity
    {
        FYI,
        Alert,
        Suspect,
        Bulletin,
        UpdateAdvisory,
        Security,
        Warning,
        Error,
        Critical,
        Urgent
    }

    public enum UpdateSoftwareType
    {
        None,
        Application,
        ApplicationInstaller,
        InstallerUpdate,
        FPGA,
        Firmware,
        Module,
        ReferenceSoftware,
        Runtime,
        Toolkit,
        Utility
    }

    /// <summary>
    /// The window names the banners after the update service and the system; the banner control
    /// names them SelfUpdate and Reboot. Both names stand for one value.
    /// </summary>
    public enum UserNotificationType
    {
        /// <summary>
        /// With aliases present, Enum.ToString on an aliased value may return either name, and a
        /// switch cannot list both names of one pair.
        /// </summary>
        SummaryScreen,
        NetworkFailure,
        SelfUpdateRequired,
        UpdateServiceUpdateRequired = SelfUpdateRequired,
        SelfUpdateOptional,
        UpdateServiceUpdateAvailable = SelfUpdateOptional,
        RebootRequired,
        SystemRebootRequired = RebootRequired
    }

    public enum ProgressStatus
    {
        Downloading_CheckingWeb,
        Downloading_CollectingInformation,
        Downloading_ProcessingResults,
        Downloading_CheckNotifications,
        Installing_Initializing
    }

    public enum ErrorType
    {
        Unknown,
        CheckingForUpdatesError
    }

    public enum SiteAdminModes
    {
        None,
        LockedPreferences,
        InformationalOnly,
        CriticalOnly
    }

    public enum ScheduledExecutionFrequency
    {
        Daily,
        Weekly
    }

    /// <summary>
    /// Sunday through Saturday use 0 to 6, the same numbers as System.DayOfWeek; BackgroundChecker
    /// turns EveryDay (7) into a daily task and any other day into a weekly one.
    /// </summary>
    public enum OptionsScheduleDays
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        EveryDay = 7
    }

    public enum OptionsUpdateSelection
    {
        All = 0,
        Critical = 1
    }

    public enum FileWriterStyle
    {
        Heading,
        NormalText,
        ParagraphText,
        ListItemText
    }
}
