namespace TELRAVIK.UpdateWizard.UpdateView.Properties {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TELRAVIK.UpdateWizard.UpdateView.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap AlertIcon { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlertIcon", resourceCulture); } }
        internal static string AnotherInstanceRunning { get { return ResourceManager.GetString("AnotherInstanceRunning", resourceCulture); } }
        internal static string CachedDirectoriesFailedRemoval { get { return ResourceManager.GetString("CachedDirectoriesFailedRemoval", resourceCulture); } }
        internal static string CheckingForNotifications { get { return ResourceManager.GetString("CheckingForNotifications", resourceCulture); } }
        internal static string CheckingForUpdates_CheckingWeb { get { return ResourceManager.GetString("CheckingForUpdates_CheckingWeb", resourceCulture); } }
        internal static string CheckingForUpdates_CollectingInformation { get { return ResourceManager.GetString("CheckingForUpdates_CollectingInformation", resourceCulture); } }
        internal static string CheckingForUpdates_ProcessingResults { get { return ResourceManager.GetString("CheckingForUpdates_ProcessingResults", resourceCulture); } }
        internal static string Control_aboutBarButtonItem { get { return ResourceManager.GetString("Control_aboutBarButtonItem", resourceCulture); } }
        internal static string Control_checkForUpdatesBarButtonItem { get { return ResourceManager.GetString("Control_checkForUpdatesBarButtonItem", resourceCulture); } }
        internal static string Control_driversAndUpdatesBarButtonItem { get { return ResourceManager.GetString("Control_driversAndUpdatesBarButtonItem", resourceCulture); } }
        internal static string Control_editBarSubItem { get { return ResourceManager.GetString("Control_editBarSubItem", resourceCulture); } }
        internal static string Control_exitBarButtonItem { get { return ResourceManager.GetString("Control_exitBarButtonItem", resourceCulture); } }
        internal static string Control_exportListBarButtonItem { get { return ResourceManager.GetString("Control_exportListBarButtonItem", resourceCulture); } }
        internal static string Control_fileBarSubItem { get { return ResourceManager.GetString("Control_fileBarSubItem", resourceCulture); } }
        internal static string Control_helpBarSubItem { get { return ResourceManager.GetString("Control_helpBarSubItem", resourceCulture); } }
        internal static string Control_helpContentsBarButtonItem { get { return ResourceManager.GetString("Control_helpContentsBarButtonItem", resourceCulture); } }
        internal static string Control_preferencesBarButtonItem { get { return ResourceManager.GetString("Control_preferencesBarButtonItem", resourceCulture); } }
        internal static string Control_privacyPolicyBarButtonItem { get { return ResourceManager.GetString("Control_privacyPolicyBarButtonItem", resourceCulture); } }
        internal static string Control_selectAllBarButtonItem { get { return ResourceManager.GetString("Control_selectAllBarButtonItem", resourceCulture); } }
        internal static string Control_selectNoneBarButtonItem { get { return ResourceManager.GetString("Control_selectNoneBarButtonItem", resourceCulture); } }
        internal static string Control_showHiddenUpdatesBarCheckItem { get { return ResourceManager.GetString("Control_showHiddenUpdatesBarCheckItem", resourceCulture); } }
        internal static global::System.Drawing.Bitmap CriticalIcon { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CriticalIcon", resourceCulture); } }
        internal static string CurrentDownloadStatus { get { return ResourceManager.GetString("CurrentDownloadStatus", resourceCulture); } }
        internal static string CurrentUncompressingStatus { get { return ResourceManager.GetString("CurrentUncompressingStatus", resourceCulture); } }
        internal static string DayDropDownEveryDay { get { return ResourceManager.GetString("DayDropDownEveryDay", resourceCulture); } }
        internal static string DayDropDownFriday { get { return ResourceManager.GetString("DayDropDownFriday", resourceCulture); } }
        internal static string DayDropDownMonday { get { return ResourceManager.GetString("DayDropDownMonday", resourceCulture); } }
        internal static string DayDropDownSaturday { get { return ResourceManager.GetString("DayDropDownSaturday", resourceCulture); } }
        internal static string DayDropDownSunday { get { return ResourceManager.GetString("DayDropDownSunday", resourceCulture); } }
        internal static string DayDropDownThursday { get { return ResourceManager.GetString("DayDropDownThursday", resourceCulture); } }
        internal static string DayDropDownTuesday { get { return ResourceManager.GetString("DayDropDownTuesday", resourceCulture); } }
        internal static string DayDropDownWednesday { get { return ResourceManager.GetString("DayDropDownWednesday", resourceCulture); } }
        internal static string DependentUpdatesMessage { get { return ResourceManager.GetString("DependentUpdatesMessage", resourceCulture); } }
        internal static string DisabledWithUpdateServiceUpdateMessage { get { return ResourceManager.GetString("DisabledWithUpdateServiceUpdateMessage", resourceCulture); } }
        internal static string DisallowedUpdatesMessage { get { return ResourceManager.GetString("DisallowedUpdatesMessage", resourceCulture); } }
        internal static string Downloaded { get { return ResourceManager.GetString("Downloaded", resourceCulture); } }
        internal static string Downloading_Initializing { get { return ResourceManager.GetString("Downloading_Initializing", resourceCulture); } }
        internal static string DownloadSize { get { return ResourceManager.GetString("DownloadSize", resourceCulture); } }
        internal static string DriversAndUpdatesUrl { get { return ResourceManager.GetString("DriversAndUpdatesUrl", resourceCulture); } }
        internal static string Error_CheckingForUpdatesError_Description { get { return ResourceManager.GetString("Error_CheckingForUpdatesError_Description", resourceCulture); } }
        internal static string Error_CheckingForUpdatesError_Title { get { return ResourceManager.GetString("Error_CheckingForUpdatesError_Title", resourceCulture); } }
        internal static string Error_Unknown_Description { get { return ResourceManager.GetString("Error_Unknown_Description", resourceCulture); } }
        internal static string Error_Unknown_Title { get { return ResourceManager.GetString("Error_Unknown_Title", resourceCulture); } }
        internal static string ErrorContactSupportLinkText { get { return ResourceManager.GetString("ErrorContactSupportLinkText", resourceCulture); } }
        internal static string GeneralTitle { get { return ResourceManager.GetString("GeneralTitle", resourceCulture); } }
        internal static string Gigabyte { get { return ResourceManager.GetString("Gigabyte", resourceCulture); } }
        internal static string HelpDocumentNotFoundBody { get { return ResourceManager.GetString("HelpDocumentNotFoundBody", resourceCulture); } }
        internal static string HelpDocumentNotFoundTitle { get { return ResourceManager.GetString("HelpDocumentNotFoundTitle", resourceCulture); } }
        internal static string HelpFileName { get { return ResourceManager.GetString("HelpFileName", resourceCulture); } }
        internal static string HourDropDown1 { get { return ResourceManager.GetString("HourDropDown1", resourceCulture); } }
        internal static string HourDropDown10 { get { return ResourceManager.GetString("HourDropDown10", resourceCulture); } }
        internal static string HourDropDown11 { get { return ResourceManager.GetString("HourDropDown11", resourceCulture); } }
        internal static string HourDropDown12 { get { return ResourceManager.GetString("HourDropDown12", resourceCulture); } }
        internal static string HourDropDown13 { get { return ResourceManager.GetString("HourDropDown13", resourceCulture); } }
        internal static string HourDropDown14 { get { return ResourceManager.GetString("HourDropDown14", resourceCulture); } }
        internal static string HourDropDown15 { get { return ResourceManager.GetString("HourDropDown15", resourceCulture); } }
        internal static string HourDropDown16 { get { return ResourceManager.GetString("HourDropDown16", resourceCulture); } }
        internal static string HourDropDown17 { get { return ResourceManager.GetString("HourDropDown17", resourceCulture); } }
        internal static string HourDropDown18 { get { return ResourceManager.GetString("HourDropDown18", resourceCulture); } }
        internal static string HourDropDown19 { get { return ResourceManager.GetString("HourDropDown19", resourceCulture); } }
        internal static string HourDropDown2 { get { return ResourceManager.GetString("HourDropDown2", resourceCulture); } }
        internal static string HourDropDown20 { get { return ResourceManager.GetString("HourDropDown20", resourceCulture); } }
        internal static string HourDropDown21 { get { return ResourceManager.GetString("HourDropDown21", resourceCulture); } }
        internal static string HourDropDown22 { get { return ResourceManager.GetString("HourDropDown22", resourceCulture); } }
        internal static string HourDropDown23 { get { return ResourceManager.GetString("HourDropDown23", resourceCulture); } }
        internal static string HourDropDown24 { get { return ResourceManager.GetString("HourDropDown24", resourceCulture); } }
        internal static string HourDropDown3 { get { return ResourceManager.GetString("HourDropDown3", resourceCulture); } }
        internal static string HourDropDown4 { get { return ResourceManager.GetString("HourDropDown4", resourceCulture); } }
        internal static string HourDropDown5 { get { return ResourceManager.GetString("HourDropDown5", resourceCulture); } }
        internal static string HourDropDown6 { get { return ResourceManager.GetString("HourDropDown6", resourceCulture); } }
        internal static string HourDropDown7 { get { return ResourceManager.GetString("HourDropDown7", resourceCulture); } }
        internal static string HourDropDown8 { get { return ResourceManager.GetString("HourDropDown8", resourceCulture); } }
        internal static string HourDropDown9 { get { return ResourceManager.GetString("HourDropDown9", resourceCulture); } }
        internal static string IncompatibilitiesPrompt_Critical { get { return ResourceManager.GetString("IncompatibilitiesPrompt_Critical", resourceCulture); } }
        internal static string IncompatibilitiesPrompt_Warning { get { return ResourceManager.GetString("IncompatibilitiesPrompt_Warning", resourceCulture); } }
        internal static string Kilobyte { get { return ResourceManager.GetString("Kilobyte", resourceCulture); } }
        internal static global::System.Drawing.Bitmap LockIcon { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LockIcon", resourceCulture); } }
        internal static string Megabyte { get { return ResourceManager.GetString("Megabyte", resourceCulture); } }
        internal static string MultipleItemsSelectedNoSizeStatus { get { return ResourceManager.GetString("MultipleItemsSelectedNoSizeStatus", resourceCulture); } }
        internal static string MultipleItemsSelectedStatus { get { return ResourceManager.GetString("MultipleItemsSelectedStatus", resourceCulture); } }
        internal static string NewInstallConfigureSuccess { get { return ResourceManager.GetString("NewInstallConfigureSuccess", resourceCulture); } }
        internal static string NewInstallToastBody { get { return ResourceManager.GetString("NewInstallToastBody", resourceCulture); } }
        internal static global::System.Drawing.Bitmap ni_logo { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ni_logo", resourceCulture); } }
        internal static string NoItemsSelectedStatus { get { return ResourceManager.GetString("NoItemsSelectedStatus", resourceCulture); } }
        internal static string Notification_UrgentUpdate { get { return ResourceManager.GetString("Notification_UrgentUpdate", resourceCulture); } }
        internal static string OverallDownloadStatus { get { return ResourceManager.GetString("OverallDownloadStatus", resourceCulture); } }
        internal static string OverallDownloadStatusNoTime { get { return ResourceManager.GetString("OverallDownloadStatusNoTime", resourceCulture); } }
        internal static string OverallUncompressStatus { get { return ResourceManager.GetString("OverallUncompressStatus", resourceCulture); } }
        internal static string PreferencesChangeDetectedMessage { get { return ResourceManager.GetString("PreferencesChangeDetectedMessage", resourceCulture); } }
        internal static string PrivacyPolicyUrl { get { return ResourceManager.GetString("PrivacyPolicyUrl", resourceCulture); } }
        internal static string RequiredUpdatesMessage { get { return ResourceManager.GetString("RequiredUpdatesMessage", resourceCulture); } }
        internal static string SaveErrorString { get { return ResourceManager.GetString("SaveErrorString", resourceCulture); } }
        internal static string SaveErrorTitle { get { return ResourceManager.GetString("SaveErrorTitle", resourceCulture); } }
        internal static string SaveGeneralError { get { return ResourceManager.GetString("SaveGeneralError", resourceCulture); } }
        internal static string SingleItemSelectedNoSizeStatus { get { return ResourceManager.GetString("SingleItemSelectedNoSizeStatus", resourceCulture); } }
        internal static string SingleItemSelectedStatus { get { return ResourceManager.GetString("SingleItemSelectedStatus", resourceCulture); } }
        internal static string SspServiceExpired { get { return ResourceManager.GetString("SspServiceExpired", resourceCulture); } }
        internal static string SspServiceExpiredMoreInfoURL { get { return ResourceManager.GetString("SspServiceExpiredMoreInfoURL", resourceCulture); } }
        internal static string SspServiceNotFound { get { return ResourceManager.GetString("SspServiceNotFound", resourceCulture); } }
        internal static string SspServiceNotFoundMoreInfoURL { get { return ResourceManager.GetString("SspServiceNotFoundMoreInfoURL", resourceCulture); } }
        internal static string Terabyte { get { return ResourceManager.GetString("Terabyte", resourceCulture); } }
        internal static string UnableToChangeCache { get { return ResourceManager.GetString("UnableToChangeCache", resourceCulture); } }
        internal static string UnableToChangeDisabled { get { return ResourceManager.GetString("UnableToChangeDisabled", resourceCulture); } }
        internal static string AboutLastCheck { get { return ResourceManager.GetString("AboutLastCheck", resourceCulture); } }
        internal static string AboutLastInstall { get { return ResourceManager.GetString("AboutLastInstall", resourceCulture); } }
        internal static string Never { get { return ResourceManager.GetString("Never", resourceCulture); } }
        internal static string NoUpdatesAvailable { get { return ResourceManager.GetString("NoUpdatesAvailable", resourceCulture); } }
        internal static string UnknownSize { get { return ResourceManager.GetString("UnknownSize", resourceCulture); } }
        internal static string UpdateActionsDropDown_All { get { return ResourceManager.GetString("UpdateActionsDropDown_All", resourceCulture); } }
        internal static string UpdateActionsDropDown_Critical { get { return ResourceManager.GetString("UpdateActionsDropDown_Critical", resourceCulture); } }
        internal static string UpdateListSectionTitle_Critical { get { return ResourceManager.GetString("UpdateListSectionTitle_Critical", resourceCulture); } }
        internal static string UpdateListSectionTitle_Other { get { return ResourceManager.GetString("UpdateListSectionTitle_Other", resourceCulture); } }
        internal static string UpdateListSectionTitle_ServicePack { get { return ResourceManager.GetString("UpdateListSectionTitle_ServicePack", resourceCulture); } }
        internal static string UpdateListSectionTitle_Upgrade { get { return ResourceManager.GetString("UpdateListSectionTitle_Upgrade", resourceCulture); } }
        internal static string UpdateListSectionTitle_Urgent { get { return ResourceManager.GetString("UpdateListSectionTitle_Urgent", resourceCulture); } }
        internal static string UpdateServiceDialogTitle { get { return ResourceManager.GetString("UpdateServiceDialogTitle", resourceCulture); } }
        internal static string UpdateServiceDisabledMessage { get { return ResourceManager.GetString("UpdateServiceDisabledMessage", resourceCulture); } }
        internal static string UpdateServiceDisableWarning { get { return ResourceManager.GetString("UpdateServiceDisableWarning", resourceCulture); } }
        internal static string UpdateServiceElevationRequiredMessage { get { return ResourceManager.GetString("UpdateServiceElevationRequiredMessage", resourceCulture); } }
        internal static string UpdateServiceUpdateRequiredTitle { get { return ResourceManager.GetString("UpdateServiceUpdateRequiredTitle", resourceCulture); } }
        internal static string UpdateToastNew { get { return ResourceManager.GetString("UpdateToastNew", resourceCulture); } }
        internal static string UpdateToastNewSingle { get { return ResourceManager.GetString("UpdateToastNewSingle", resourceCulture); } }
        internal static string UpdateToastWithOld { get { return ResourceManager.GetString("UpdateToastWithOld", resourceCulture); } }
        internal static string UpdateToastWithOldOneNew { get { return ResourceManager.GetString("UpdateToastWithOldOneNew", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Urgent { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Urgent", resourceCulture); } }
        internal static string UserMessage_CriticalEnabledOnly { get { return ResourceManager.GetString("UserMessage_CriticalEnabledOnly", resourceCulture); } }
        internal static string UserMessage_EnabledForInfoOnly { get { return ResourceManager.GetString("UserMessage_EnabledForInfoOnly", resourceCulture); } }
        internal static string UserNotification_Button_Reboot { get { return ResourceManager.GetString("UserNotification_Button_Reboot", resourceCulture); } }
        internal static string UserNotification_Button_TryAgain { get { return ResourceManager.GetString("UserNotification_Button_TryAgain", resourceCulture); } }
        internal static string UserNotification_Button_Update { get { return ResourceManager.GetString("UserNotification_Button_Update", resourceCulture); } }
        internal static string UserNotification_NetworkError { get { return ResourceManager.GetString("UserNotification_NetworkError", resourceCulture); } }
        internal static string UserNotification_RebootRequired { get { return ResourceManager.GetString("UserNotification_RebootRequired", resourceCulture); } }
        internal static string UserNotification_SelfUpdateOptional { get { return ResourceManager.GetString("UserNotification_SelfUpdateOptional", resourceCulture); } }
        internal static string UserNotification_SelfUpdateRequired { get { return ResourceManager.GetString("UserNotification_SelfUpdateRequired", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Warning { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Warning", resourceCulture); } }
        internal static string Warning_disableUpdateService { get { return ResourceManager.GetString("Warning_disableUpdateService", resourceCulture); } }
        internal static string Warning_enableUpdateService { get { return ResourceManager.GetString("Warning_enableUpdateService", resourceCulture); } }
        internal static string Warning_launchOptionsDialog { get { return ResourceManager.GetString("Warning_launchOptionsDialog", resourceCulture); } }
        internal static global::System.Drawing.Bitmap WarningIcon { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WarningIcon", resourceCulture); } }
    }
}
