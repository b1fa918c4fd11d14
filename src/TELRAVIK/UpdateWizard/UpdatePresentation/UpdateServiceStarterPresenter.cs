/*
 * Picks one action per run from the command line and the machine settings, in a fixed order: the
 * two setting toggles, then the single-instance check, the local disable flag and first-run
 * configuration, then either a background check or the main window. Only a background run whose
 * toast asks for it, or a plain interactive run, reaches RunMainWindow. An exception not handled
 * lower down is recorded and turned into the unknown-error message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Decides from the command line what a run does: change a machine-wide setting, configure
    /// a new install, check in the background, or open the main window.
    /// </summary>
    [Pluggable("Default")]
    public class UpdateServiceStarterPresenter : IUpdateServiceStarterPresenter
    {
        public IUpdateServiceStarterView View { get; set; }

        public void StartUpdateService(ICommandLine line, bool isPrimary)
        {
            try
            {
                // The options dialog runs -changeGlobalState while the main window is open, so
                // the state changes come before the second-instance check.
                if (line.ChangeGlobalState)
                {
                    ChangeGlobalState();
                    return;
                }
                if (line.ChangeCacheState)
                {
                    ChangeCacheState();
                    return;
                }
                if (!isPrimary)
                {
                    View.DisplayAnotherInstanceRunningMessage();
                    return;
                }
                // A disabled service neither configures, checks in the background nor opens.
                if (UpdateConstants.LocalAdminDisable)
                {
                    View.DisplayUpdateServiceDisabledMessage();
                    return;
                }
                if (line.IsNewInstall)
                {
                    ConfigureNewInstall();
                    return;
                }
                if (line.IsBackground)
                {
                    if (!CheckInBackground())
                    {
                        return;
                    }
                }
                else
                {
                    DisplaySiteModeMessage();
                }
                // Reached for an interactive run after any site mode message, or for a background
                // run whose toast answered true.
                View.RunMainWindow();
            }
            catch (Exception e)
            {
                PresenterLog.Record("UpdateServiceStarterPresenter:StartUpdateService", e);
                View.DisplayUnknownErrorMessage();
            }
        }

        private void ChangeGlobalState()
        {
            try
            {
                // The new value is written through the UpdateConstants setter. Only access,
                // security and I/O failures are handled here; any other exception reaches the
                // catch in StartUpdateService and shows the unknown-error message.
                UpdateConstants.LocalAdminDisable = !UpdateConstants.LocalAdminDisable;
                PresenterLog.Log("Service disabled", UpdateConstants.LocalAdminDisable.ToString());
            }
            catch (Exception e) when (IsStateWriteFailure(e))
            {
                PresenterLog.Log("Unable to change the service state", e.Message);
                View.DisplayUnableToChangeDisabledStateMessage();
            }
        }

        /// <summary>
        /// Turning caching off also removes the cached packages; folders that stay are listed.
        /// </summary>
        private void ChangeCacheState()
        {
            try
            {
                UpdateConstants.CacheDownloads = !UpdateConstants.CacheDownloads;
            }
            catch (Exception e) when (IsStateWriteFailure(e))
            {
                PresenterLog.Log("Unable to change the cache state", e.Message);
                View.DisplayUnableToChangeCacheStateMessage();
                // The setting did not change, so no cached folder may be removed.
                return;
            }

            string cache = UpdateConstants.CacheDirectory;
            // Example: caching was on and is now off, so CacheDownloads reads false and, if the
            // folder exists, its subfolders are removed. Turning caching on deletes nothing.
            if (UpdateConstants.CacheDownloads || !Directory.Exists(cache))
            {
                return;
            }

            List<string> undeleted = new List<string>();
            foreach (string directory in Directory.GetDirectories(cache))
            {
                try
                {
                    // Recursive delete of one subfolder at a time, so one failure does not stop
                    // the others. Files lying directly in the cache folder are not touched.
                    Directory.Delete(directory, true);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    PresenterLog.Log("Unable to remove " + directory, e.Message);
                }
                // Checked after every attempt, failed or not, so any folder still present is
                // reported, whatever kept it.
                if (Directory.Exists(directory))
                {
                    undeleted.Add(directory);
                }
            }
            if (undeleted.Count > 0)
            {
                View.DisplayFailedCacheRemovalWarningMessage(undeleted);
            }
        }

        /// <summary>
        /// The failures treated as "could not write the setting"; the caller shows its own message
        /// for them.
        /// </summary>
        private static bool IsStateWriteFailure(Exception e)
        {
            return e is UnauthorizedAccessException || e is SecurityException || e is IOException;
        }

        private void ConfigureNewInstall()
        {
            // A declined prompt leaves the options and the schedule as they were.
            if (!View.DisplayNewInstallMessage())
            {
                return;
            }

            IUpdateOptions options = ObjectFactory.GetInstance<IUpdateOptions>();
            // Scheduled checking is switched on and registered with the day and hour already
            // stored in the options.
            options.ScheduledChecking = true;
            ObjectFactory.GetInstance<IBackgroundChecker>()
                .ScheduleBackgroundChecking(true, options.ScheduleDay, options.ScheduleHour);
            View.DisplayNewConfigureSuccessMessage();
        }

        /// <summary>
        /// Checks without a window and offers the updates in a toast. Returns true when the user
        /// asks for the main window; a failed check ends the run silently.
        /// </summary>
        private bool CheckInBackground()
        {
            List<UpdateBase> shown;
            try
            {
                UpdateEngine.UpdateEngine engine = ObjectFactory.GetInstance<UpdateEngine.UpdateEngine>();
                // Progress text is discarded since no window exists, and hidden updates are never
                // counted because showHidden is false.
                shown = UpdateFilter.Shown(engine.CheckForUpdates(status => { }), false);
            }
            catch (Exception e)
            {
                PresenterLog.Record("UpdateServiceStarterPresenter:CheckInBackground", e);
                // A failed check opens no window and shows no message; the failure only goes to
                // the log and the error report.
                return false;
            }

            // An update counts as new until the main list has shown it, since
            // ListOfUpdatesPagePresenter marks every listed update displayed.
            int newUpdates = shown.FindAll(update => !update.Displayed).Count;
            PresenterLog.Log("Background check", string.Format("{0} updates, {1} new", shown.Count, newUpdates));
            // Updates the user has already been shown are not offered again on their own.
            if (newUpdates == 0)
            {
                return false;
            }

            bool checkLater;
            // Example: 3 shown, all new, gives the new-only toast with 3; 3 shown with 1 new gives
            // the mixed toast with 1 and 3.
            if (newUpdates == shown.Count)
            {
                // The toast's answer decides whether StartUpdateService goes on to open the main
                // window.
                return View.DisplayToastForNewUpdates(newUpdates, out checkLater);
            }
            return View.DisplayToastForNewAndOldUpdates(newUpdates, shown.Count, out checkLater);
        }

        private void DisplaySiteModeMessage()
        {
            // Any other site mode opens the window without a message.
            switch (UpdateConstants.SiteAdminDisable)
            {
                case SiteAdminModes.InformationalOnly:
                    View.DisplayInformationalOnlyMessage();
                    break;
                case SiteAdminModes.CriticalOnly:
                    View.DisplayCriticalOnlyMessage();
                    break;
            }
        }
    }
}
