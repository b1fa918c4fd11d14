/*
 * Acts as the view side of startup: it resolves its presenter, registers itself with it, and
 * forwards StartUpdateService. The presenter then calls back into the Display methods to show
 * message boxes, the toast dialog, or the main window. Each display call blocks until the user
 * closes the box. The toast methods build their text from counts and turn the dialog result into a
 * return value plus a checkLater flag.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using StructureMap;

using TELRAVIK.UpdateWizard.UpdatePresentation;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    [Pluggable("Default")]
    public class UpdateServiceStarter:
        IUpdateServiceStarterView
    {
        private IUpdateServiceStarterPresenter presenter;

        public UpdateServiceStarter()
        {
            presenter = ObjectFactory.GetInstance<IUpdateServiceStarterPresenter>();
            // Set at construction, so the presenter can call back into this view as soon as
            // StartUpdateService runs.
            presenter.View = this;
        }

        #region IUpdateServiceStarterView Members

        public void DisplayAnotherInstanceRunningMessage()
        {
            MessageBox.Show(Properties.Resources.AnotherInstanceRunning, Properties.Resources.GeneralTitle, MessageBoxButtons.OK);
        }

        public void DisplayUnableToChangeDisabledStateMessage()
        {
            MessageBox.Show(Properties.Resources.UnableToChangeDisabled, Properties.Resources.GeneralTitle, MessageBoxButtons.OK);
        }

        public void DisplayUnableToChangeCacheStateMessage()
        {
            MessageBox.Show(Properties.Resources.UnableToChangeCache, Properties.Resources.GeneralTitle, MessageBoxButtons.OK);
        }

        public bool DisplayToastForNewAndOldUpdates(int newUpdates, int totalUpdates, out bool checkLater)
        {
            string message = string.Empty;
            // Only counts above 1 use the plural text with both numbers, as (3, 5) does; 1, 0 or a
            // negative count uses the one-new text with the total only.
            if(newUpdates > 1)
            {
                message = string.Format(Properties.Resources.UpdateToastWithOld, newUpdates, totalUpdates);
            }
            else
            {
                message = string.Format(Properties.Resources.UpdateToastWithOldOneNew, totalUpdates);
            }

            return DisplayToastForUpdates(message, out checkLater);
        }

        public bool DisplayToastForNewUpdates(int newUpdates, out bool checkLater)
        {
            string message = string.Empty;
            // Only exactly 1 uses the fixed text; any other count, 0 included, is formatted in, so
            // 4 gives UpdateToastNew with 4.
            if (newUpdates == 1)
            {
                message = Properties.Resources.UpdateToastNewSingle;
            }
            else
            {
                message = string.Format(Properties.Resources.UpdateToastNew, newUpdates);
            }

            return DisplayToastForUpdates(message, out checkLater);
        }

        public void RunMainWindow()
        {
            IUpdateServiceView mainWindow = ObjectFactory.GetInstance<IUpdateServiceView>();
            // Runs the message loop and blocks until this form closes; the cast throws
            // InvalidCastException if the resolved view is not a Form.
            Application.Run((Form)mainWindow);
        }

        public void StartUpdateService(ICommandLine line, bool isPrimary)
        {
            presenter.StartUpdateService(line, isPrimary);
        }

        public void DisplayUnknownErrorMessage()
        {
            // Calls the same method the crash handlers use, so both show identical texts.
            UpdateService.DisplayUnknownErrorMessage();
        }

        public bool DisplayNewInstallMessage()
        {
            // Button1 is the default, so Enter answers Yes; the method returns true only for Yes.
            DialogResult result = MessageBox.Show(Properties.Resources.NewInstallToastBody,
                                                  Properties.Resources.UpdateServiceDialogTitle,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button1);
            return result == DialogResult.Yes;
        }

        public void DisplayFailedCacheRemovalWarningMessage(List<string> undeletedDirectories)
        {
            StringBuilder directoriesToRemoveString = new StringBuilder(Properties.Resources.CachedDirectoriesFailedRemoval);
            foreach (string directory in undeletedDirectories)
            {
                // Each directory goes on its own line after the resource header; an empty list
                // shows only the header.
                directoriesToRemoveString.AppendFormat("\n{0}", directory);
            }

            MessageBox.Show(directoriesToRemoveString.ToString(), Properties.Resources.GeneralTitle, MessageBoxButtons.OK);
        }

        #endregion

        private static bool DisplayToastForUpdates(string toastBody, out bool checkLater)
        {
            ToastDialog toastDlg = new ToastDialog(toastBody);
            // Blocks until the dialog closes; the explicit Dispose is needed because a form shown
            // with ShowDialog is not disposed when it closes.
            DialogResult result = toastDlg.ShowDialog();
            toastDlg.Dispose();

            // Only Ignore sets checkLater, and only OK returns true; any other result, such as
            // Cancel, gives false for both.
            checkLater = (result == DialogResult.Ignore);

            return result == DialogResult.OK;
        }

        public void DisplayNewConfigureSuccessMessage()
        {
            // The two-argument overload shows an OK button and no icon, unlike the three messages
            // below, which add an exclamation icon.
            MessageBox.Show(Properties.Resources.NewInstallConfigureSuccess, Properties.Resources.UpdateServiceDialogTitle);
        }

        public void DisplayUpdateServiceDisabledMessage()
        {
            MessageBox.Show(Properties.Resources.UpdateServiceDisabledMessage,
                            Properties.Resources.UpdateServiceDialogTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
        }

        public void DisplayInformationalOnlyMessage()
        {
            MessageBox.Show(Properties.Resources.UserMessage_EnabledForInfoOnly,
                            Properties.Resources.UpdateServiceDialogTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
        }

        public void DisplayCriticalOnlyMessage()
        {
            MessageBox.Show(Properties.Resources.UserMessage_CriticalEnabledOnly,
                            Properties.Resources.UpdateServiceDialogTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
        }
    }
}
