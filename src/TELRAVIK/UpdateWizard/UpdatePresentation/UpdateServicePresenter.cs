using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateEngine;
using TaskScheduler = System.Threading.Tasks.TaskScheduler;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Drives the main window. Every public member runs on the window's UI thread. A check or an
    /// install runs on a worker task; its progress and its end are posted back through the
    /// SynchronizationContext captured when it started, so the view is only touched on the UI
    /// thread. One piece of work runs at a time (running is set meanwhile), and whatever arrives
    /// after the window has closed is dropped.
    /// </summary>
    [Pluggable("Default")]
    public class UpdateServicePresenter : IUpdateServicePresenter
    {
        private const UIElements Idle = UIElements.InstallButton | UIElements.StatusLabel | UIElements.CancelButton |
            UIElements.CheckForUpdatesButton | UIElements.PreferencesButton | UIElements.EditMenu |
            UIElements.ExportListButton | UIElements.SelectAll | UIElements.SelectNone;
        private const UIElements Failed =
            UIElements.CheckForUpdatesButton | UIElements.PreferencesButton | UIElements.CancelButton;

        private CancellationTokenSource running;
        private bool installing;
        private bool checkSucceeded;
        private bool rebootRequested;
        private bool closed;
        private IUpdateServiceView view;

        /// <summary>
        /// A new window starts afresh: work begun for an earlier window no longer reaches it.
        /// </summary>
        public IUpdateServiceView View
        {
            get { return view; }
            set
            {
                view = value;
                running = null;
                closed = false;
            }
        }

        private static UpdateEngine.UpdateEngine Engine
        {
            get { return ObjectFactory.GetInstance<UpdateEngine.UpdateEngine>(); }
        }

        private static IListOfUpdatesPagePresenter ListPresenter
        {
            get { return ObjectFactory.GetInstance<IListOfUpdatesPagePresenter>(); }
        }

        public void CheckForUpdatesPressed()
        {
            if (running != null)
            {
                return;
            }

            Action<Action> post = CaptureUiThread();
            Start(false);
            checkSucceeded = false;
            View.ShowProgressView(true);
            View.EnableUIElements(UIElements.CancelButton);
            UpdateEngine.UpdateEngine engine = Engine;
            Task.Run(() => engine.CheckForUpdates(status => post(() => View.UpdateProgressText(status))))
                .ContinueWith(task => post(() => CheckCompleted(task)), TaskScheduler.Default);
        }

        private void CheckCompleted(Task<List<UpdateBase>> task)
        {
            running = null;
            if (task.IsFaulted)
            {
                Exception e = task.Exception.GetBaseException();
                if (e is UpdateServerException)
                {
                    PresenterLog.Log("Check for updates failed", e.Message);
                }
                else
                {
                    PresenterLog.Record("UpdateServicePresenter:CheckForUpdates", e);
                }
                View.DisplayConnectionError();
                View.EnableUIElements(Failed);
                return;
            }

            checkSucceeded = true;
            PresenterLog.Log("Check for updates", string.Format("{0} updates", task.Result.Count));
            // The list is shown even when a required update service update is pending, so the
            // user sees what waits for it; InstallPressed then explains why nothing installs.
            ShowUpdates();
            UpdateEngine.UpdateEngine engine = Engine;
            if (rebootRequested)
            {
                View.ShowRebootRequired();
            }
            else if (engine.UpdateServiceUpdate != null)
            {
                View.ShowSelfUpdateAvailable(engine.UpdateServiceUpdateRequired);
            }
        }

        private void ShowUpdates()
        {
            View.RefreshListOfUpdates();
            View.EnableUIElements(ListPresenter.ListedUpdates.Count > 0 ? Idle | UIElements.ItemsDisplayed : Idle);
            ListPresenter.UpdateTotalSizeOfSelectedUpdates();
        }

        /// <summary>
        /// Installs the checked updates, leaving out those another checked update includes.
        /// </summary>
        public void InstallPressed()
        {
            if (running != null)
            {
                return;
            }

            UpdateEngine.UpdateEngine engine = Engine;
            if (engine.UpdateServiceUpdate != null && engine.UpdateServiceUpdateRequired)
            {
                View.DisplayDisabledWithUpdateServiceUpdateMessage();
                return;
            }

            List<UpdateBase> updates = new List<UpdateBase>();
            foreach (UpdateBase update in ListPresenter.View.GetCheckedUpdates())
            {
                if (!update.AlreadyIncluded)
                {
                    updates.Add(update);
                }
            }
            if (updates.Count > 0)
            {
                Install(updates);
            }
        }

        public void UpdateUpdateService()
        {
            UpdateBase update = Engine.UpdateServiceUpdate;
            if (running == null && update != null)
            {
                Install(new List<UpdateBase> { update });
            }
        }

        /// <summary>
        /// Asks about notifications the user has not seen (a critical one stops once) and about
        /// elevation, then installs on a worker task and checks again when it ends.
        /// </summary>
        private void Install(List<UpdateBase> updates)
        {
            if (!ObjectFactory.GetInstance<IUpdateServiceAccessMode>().IsEnabled())
            {
                return;
            }

            UpdateEngine.UpdateEngine engine = Engine;
            IListOfUpdatesPageView page = ListPresenter.View;
            List<Notification> notifications = engine.GetNewNotifications(updates);
            if (notifications.Count > 0)
            {
                bool critical = notifications.Exists(
                    notification => notification.Severity == NotificationSeverity.Critical);
                bool goOn = page.DisplayNewNotificationsMessage(critical);
                // The user has now been told of them: the next Install does not ask again.
                engine.MarkNotificationsSeen(notifications);
                if (!goOn)
                {
                    return;
                }
            }
            if (IsElevationNeeded() && !page.DisplayElevationMessage())
            {
                return;
            }

            Action<Action> post = CaptureUiThread();
            CancellationToken token = Start(true);
            View.ShowProgressView(false);
            View.EnableUIElements(UIElements.CancelButton);
            View.UpdateProgressText(ProgressStatus.Installing_Initializing);
            InstallProgress progress = new InstallProgress(View, post);
            PresenterLog.Log("Install", string.Format("{0} updates", updates.Count));
            Task.Run(() => engine.Install(updates, progress, token))
                .ContinueWith(task => post(() => InstallCompleted(task)), TaskScheduler.Default);
        }

        /// <summary>
        /// A finished or cancelled install is followed by a new check, which shows the reboot
        /// banner when an installer asked for a restart.
        /// </summary>
        private void InstallCompleted(Task<bool> task)
        {
            running = null;
            Exception failure = task.IsFaulted ? task.Exception.GetBaseException() : null;
            if (failure != null && !(failure is OperationCanceledException))
            {
                PresenterLog.Record("UpdateServicePresenter:Install", failure);
                View.DisplayConnectionError();
                View.EnableUIElements(Failed);
                return;
            }

            if (task.Status == TaskStatus.RanToCompletion && task.Result)
            {
                rebootRequested = true;
            }
            PresenterLog.Log("Install", failure == null ? "finished" : "cancelled");
            CheckForUpdatesPressed();
        }

        /// <summary>
        /// Under Mono an installer never raises an elevation prompt, so the warning only shows on
        /// Windows, for a process that does not already run with administrator rights.
        /// </summary>
        private static bool IsElevationNeeded()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                return false;
            }
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return !new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// A running install stops at the engine's next cancellation point. A running check
        /// cannot be interrupted and leaves nothing to show, so cancelling it closes the window,
        /// as does Cancel when nothing runs.
        /// </summary>
        public void CancelPressed()
        {
            if (running != null)
            {
                running.Cancel();
                if (installing)
                {
                    return;
                }
            }
            View.Close();
        }

        public void FinishPressed()
        {
            View.Close();
        }

        public void Reboot()
        {
            Engine.Reboot();
        }

        public void SelectAllPressed()
        {
            View.SelectAllUpdates();
            SelectionChanged();
        }

        public void SelectNonePressed()
        {
            View.SelectNoUpdates();
            SelectionChanged();
        }

        /// <summary>
        /// After a bulk change the included updates are disabled again before the size is counted.
        /// </summary>
        private static void SelectionChanged()
        {
            IListOfUpdatesPagePresenter list = ListPresenter;
            list.View.DisableIncludedUpdates();
            list.UpdateTotalSizeOfSelectedUpdates();
        }

        public void SaveUpdatesPressed()
        {
            IListOfUpdatesPagePresenter list = ListPresenter;
            list.View.SaveUpdateList(list.ListedUpdates);
        }

        /// <summary>
        /// While a check or install runs the choice only applies to the list it will show.
        /// </summary>
        public void RefreshListOfUpdates(bool showHidden)
        {
            ListPresenter.ShowHidden = showHidden;
            if (running == null && checkSucceeded)
            {
                ShowUpdates();
            }
        }

        /// <summary>
        /// A changed update selection (all or critical only) refills the list.
        /// </summary>
        public void DisplayOptionsDialog()
        {
            IUpdateOptions options = ObjectFactory.GetInstance<IUpdateOptions>();
            OptionsUpdateSelection selection = options.UpdateSelection;
            View.DisplayOptionsDialog();
            if (options.UpdateSelection != selection && running == null && checkSucceeded)
            {
                ShowUpdates();
            }
        }

        public void DisplayAboutBox()
        {
            UpdateEngine.UpdateEngine engine = Engine;
            View.DisplayAboutBox(engine.LastCheckDate, engine.LastInstallDate);
        }

        public void HelpPressed()
        {
            View.DisplayHelp(null);
        }

        public void DisplayPrivacyPolicy()
        {
            View.DisplayPrivacyPolicy();
        }

        public void LaunchDriversAndUpdatesWebpage()
        {
            View.LaunchDriversAndUpdatesWebpage();
        }

        public void SubmitReport()
        {
            closed = true;
            if (running != null)
            {
                running.Cancel();
            }
            try
            {
                ObjectFactory.GetInstance<IReport>().Submit();
            }
            catch (Exception e)
            {
                PresenterLog.Log("Report not sent", e.Message);
            }
        }

        private CancellationToken Start(bool install)
        {
            running = new CancellationTokenSource();
            installing = install;
            return running.Token;
        }

        /// <summary>
        /// Returns what runs an action on the calling (UI) thread. Without a context, as in a
        /// test that calls the presenter directly, actions run on the thread pool. Mono drops an
        /// exception thrown by a posted action without a trace, so a failure is recorded here and
        /// leaves the window in the failed state rather than stuck in the progress view.
        /// </summary>
        private Action<Action> CaptureUiThread()
        {
            SynchronizationContext ui = SynchronizationContext.Current ?? new SynchronizationContext();
            IUpdateServiceView owner = View;
            return action => ui.Post(state =>
            {
                if (closed || owner != View)
                {
                    return;
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    PresenterLog.Record("UpdateServicePresenter", e);
                    running = null;
                    View.DisplayConnectionError();
                    View.EnableUIElements(Failed);
                }
            }, null);
        }
    }
}
