/*
 * The form is the view side of a presenter pair. It registers itself as the presenter's View and
 * forwards menu, button and banner clicks to presenter methods. The presenter calls back into its
 * public methods to decide what is shown. Content sits in a three-row table: the notification
 * banner in row 0, the progress control in row 1 and the update list in row 2. Each area is shown
 * or hidden by setting the control's Visible and either collapsing its row to an absolute height
 * of zero or restoring a percent or auto size, so the visible row takes the free space. Services
 * are resolved from StructureMap's ObjectFactory each time they are needed.
 */
using System;

namespace TELRAVIK.UpdateWizard.UpdateView
{
	[StructureMap.Pluggable("Default")]
	public partial class UpdateServiceWindow : DevExpress.XtraEditors.XtraForm, TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServiceView, TELRAVIK.UpdateWizard.UpdatePresentation.IView
	{
		/// <summary>
		/// Set once in the constructor and returned by the Presenter property; every UI event below
		/// goes through it.
		/// </summary>
		private TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServicePresenter presenter;
		/// <summary>
		/// Created on the first successful DisplayOptionsDialog call and reused after that; if
		/// construction throws it stays null, so the next call tries again.
		/// </summary>
		private UpdateOptionsDialog optionsDialog;
		/// <summary>
		/// Created once and reused; the two dates are overwritten before each ShowDialog, so stale
		/// values never show.
		/// </summary>
		private UpdateServiceAboutBox aboutBox;
		/// <summary>
		/// Written only by ShowSelfUpdateAvailable and ShowRebootRequired, and read by
		/// OnNotificationClick to route a banner click. DisplayConnectionError leaves it unchanged.
		/// </summary>
		private Common.UserNotificationType currentNotification;

		#region Class Constructors

		/// <summary>
		/// Initializes a new instance of the UpdateServiceWindow class.
		/// </summary>
		public UpdateServiceWindow(TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServicePresenter presenter)
		{
			// The view is handed to the presenter before InitializeComponent runs, so anything the
			// presenter calls on the view during this assignment would find the controls still
			// null.
			this.presenter = presenter;
			presenter.View = this;
			// This call is required by the Windows Form Designer.
			InitializeComponent();

            // Must follow InitializeComponent, because it overwrites the captions the designer
            // code assigned.
            Localize();
            usXtraNotificationControl.OnButtonClick += OnNotificationClick;
            // The designer gives rows 1 and 2 fifty percent each; these three calls collapse all
            // rows, so nothing shows until the Shown handler starts the first check.
            HideUserNotification();
            HideProgressView();
            HideListOfUpdates();           
		}

	    private void Localize()
	    {
	        // The menu captions are set after this call, so the resource strings below are the
	        // final captions whatever this call assigns.
	        Localizer.Localize(this);
	        // Drop down menu items
            this.fileBarSubItem.Caption = Properties.Resources.Control_fileBarSubItem;
            this.checkForUpdatesBarButtonItem.Caption = Properties.Resources.Control_checkForUpdatesBarButtonItem;
            this.preferencesBarButtonItem.Caption = Properties.Resources.Control_preferencesBarButtonItem;
            this.exitBarButtonItem.Caption = Properties.Resources.Control_exitBarButtonItem;
            this.editBarSubItem.Caption = Properties.Resources.Control_editBarSubItem;
            this.selectAllBarButtonItem.Caption = Properties.Resources.Control_selectAllBarButtonItem;
            this.selectNoneBarButtonItem.Caption = Properties.Resources.Control_selectNoneBarButtonItem;
            this.exportListBarButtonItem.Caption = Properties.Resources.Control_exportListBarButtonItem;
            this.showHiddenUpdatesBarCheckItem.Caption = Properties.Resources.Control_showHiddenUpdatesBarCheckItem;
            this.helpBarSubItem.Caption = Properties.Resources.Control_helpBarSubItem;
            this.helpContentsBarButtonItem.Caption = Properties.Resources.Control_helpContentsBarButtonItem;
            this.privacyPolicyBarButtonItem.Caption = Properties.Resources.Control_privacyPolicyBarButtonItem;
            this.aboutBarButtonItem.Caption = Properties.Resources.Control_aboutBarButtonItem;
            this.driversAndUpdatesBarButtonItem.Caption = Properties.Resources.Control_driversAndUpdatesBarButtonItem;
        }

	    #endregion 

		#region Public Methods
        /// <summary>
        /// Routes the banner button by the banner last set: both self-update kinds start the
        /// self-update, a reboot banner asks for a reboot, and a summary banner starts a new check.
        /// Any other value does nothing.
        /// </summary>
        private void OnNotificationClick(object sender)
        {
            switch (currentNotification)
            {
                case Common.UserNotificationType.UpdateServiceUpdateRequired:
                case Common.UserNotificationType.UpdateServiceUpdateAvailable:
                    presenter.UpdateUpdateService();
                    break;
                case Common.UserNotificationType.SystemRebootRequired:
                    presenter.Reboot();
                    break;
                case Common.UserNotificationType.SummaryScreen:
                    presenter.CheckForUpdatesPressed();
                    break;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            presenter.CancelPressed();
        }

        private void installButton_Click(object sender, EventArgs e)
        {
            presenter.InstallPressed();
        }        

        /// <summary>
        /// The URL launcher is resolved on every call instead of being cached.
        /// </summary>
        public void DisplayPrivacyPolicy()
        {
            Common.IUrlLauncher urlLauncher = StructureMap.ObjectFactory.GetInstance<Common.IUrlLauncher>();
            urlLauncher.LaunchUrl(Properties.Resources.PrivacyPolicyUrl);
        }

        /// <summary>
        /// Buttons in the bottom strip are shown or hidden, while menu items are enabled or
        /// disabled. Each takes its own flag.
        /// </summary>
        public void EnableUIElements(UpdatePresentation.UIElements elements)
        {
            this.installButton.Visible = (elements & UpdatePresentation.UIElements.InstallButton) != 0;
            this.selectedItemStatusLabel.Visible =
                (elements & UpdatePresentation.UIElements.StatusLabel) != 0;
            this.cancelButton.Visible =
                (elements & UpdatePresentation.UIElements.CancelButton) != 0;

            this.checkForUpdatesBarButtonItem.Enabled =
                (elements & UpdatePresentation.UIElements.CheckForUpdatesButton) != 0;
            this.exportListBarButtonItem.Enabled =
                (elements & UpdatePresentation.UIElements.ExportListButton) != 0;
            this.preferencesBarButtonItem.Enabled =
                (elements & UpdatePresentation.UIElements.PreferencesButton) != 0;
            this.selectAllBarButtonItem.Enabled =
                (elements & UpdatePresentation.UIElements.SelectAll) != 0;
            this.selectNoneBarButtonItem.Enabled =
                (elements & UpdatePresentation.UIElements.SelectNone) != 0;

            // The Edit submenu has its own flag. Turning it off leaves the three item flags above
            // in place, but the closed submenu makes them unreachable.
            this.editBarSubItem.Enabled =
                (elements & UpdatePresentation.UIElements.EditMenu) != 0;

            // While Edit is enabled, export, select all and select none are overwritten by the
            // ItemsDisplayed flag alone, so their own flags are discarded. For example, EditMenu |
            // ExportListButton without ItemsDisplayed leaves export disabled. This block must stay
            // after the first assignments for that override to hold.
            if (this.editBarSubItem.Enabled)
            {
                this.exportListBarButtonItem.Enabled =
                    (elements & UpdatePresentation.UIElements.ItemsDisplayed) != 0;
                this.selectAllBarButtonItem.Enabled =
                    (elements & UpdatePresentation.UIElements.ItemsDisplayed) != 0;
                this.selectNoneBarButtonItem.Enabled =
                    (elements & UpdatePresentation.UIElements.ItemsDisplayed) != 0;
            }
        }

        /// <summary>
        /// Updates the install button's state and the selection summary text from the number of
        /// selected updates and their total size in bytes.
        /// </summary>
        public void SetStatusLabel(int count, UInt64 size)
        {
            ResourceUtils.SetShieldIcon(ref this.installButton);
            Common.IUpdateServiceAccessMode accessModeChecker = StructureMap.ObjectFactory.GetInstance<TELRAVIK.UpdateWizard.Common.IUpdateServiceAccessMode>();
            // Install is enabled or disabled only when the access-mode check passes. Otherwise it
            // keeps its previous state, which the designer starts as disabled. Zero selected items
            // disables it.
            if (accessModeChecker.IsEnabled())
            {
                this.installButton.Enabled = count > 0;
            }
            // The branches split on count and size. Count 1 with size 0 gives the single no-size
            // text, count 3 with 2048 bytes gives the multiple text with 3 and the formatted size,
            // and any count of 0 or below falls through to the no-selection text whatever the
            // size.
            if ((count == 1) && (size == 0))
            {
                this.selectedItemStatusLabel.Text =
                    string.Format(Properties.Resources.SingleItemSelectedNoSizeStatus);
            }
            else if ((count == 1) && (size > 0))
            {
                this.selectedItemStatusLabel.Text =
                    string.Format(Properties.Resources.SingleItemSelectedStatus, StringUtils.BytesToFormattedString(size));
            }
            else if ((count > 1) && (size == 0))
            {
                this.selectedItemStatusLabel.Text =
                    string.Format(Properties.Resources.MultipleItemsSelectedNoSizeStatus, count);
            }
            else if ((count > 1) && (size > 0))
            {
                this.selectedItemStatusLabel.Text =
                    string.Format(Properties.Resources.MultipleItemsSelectedStatus, count, StringUtils.BytesToFormattedString(size));
            }
            else
            {
                this.selectedItemStatusLabel.Text = Properties.Resources.NoItemsSelectedStatus;
            }
        }

        /// <summary>
        /// Displays the help page that corresponds to the specified page.  When page is null,
        /// the default help page will be launched.
        /// </summary>
        public void DisplayHelp(string page)  
        {
            // The help launcher is resolved per call; the view passes itself in as the first
            // argument.
            Common.IHelpLauncher helpLauncher = StructureMap.ObjectFactory.GetInstance<Common.IHelpLauncher>();
            if (page == null)
            {
                helpLauncher.LaunchHelp(this);
            }
            else
            {
                helpLauncher.LaunchHelp(this, page);
            }
        }

        public void DisplayOptionsDialog()
        {
            // Any exception while building or showing the options dialog is turned into a warning
            // message box instead of reaching the caller.
            try
            {
                if (optionsDialog == null)
                {
                    optionsDialog = new UpdateOptionsDialog(StructureMap.ObjectFactory.GetInstance<Common.IUpdateOptions>());
                }
                optionsDialog.Display();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.Warning_launchOptionsDialog, Properties.Resources.UpdateServiceDialogTitle, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        public void DisplayAboutBox(DateTime lastUpdateDate, DateTime lastInstallDate)
        {
            // Exceptions from creating or showing the about box are swallowed with no message.
            try
            {
                if (aboutBox == null)
                {
                    aboutBox = new UpdateServiceAboutBox();
                }
                aboutBox.LastUpdateDate = lastUpdateDate;
                aboutBox.LastInstallDate = lastInstallDate;
                aboutBox.ShowDialog();
            }
            catch
            {
            }
        }

        public void LaunchDriversAndUpdatesWebpage()
        {
            Common.IUrlLauncher urlLauncher = StructureMap.ObjectFactory.GetInstance<Common.IUrlLauncher>();
            urlLauncher.LaunchUrl(Properties.Resources.DriversAndUpdatesUrl);
        }

        public TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServicePresenter Presenter
        {
            get { return this.presenter; }
        }
        #endregion

        public void HideUpdateService()
        {
            Hide();
        }

        public void ShowUpdateService()
        {
            Show();
        }

        /// <summary>
        /// Shown fires once, the first time the form is displayed. Setting TopMost on and then off
        /// again brings the window to the front without leaving it pinned above other windows, and
        /// after that the first update check starts.
        /// </summary>
        private void UpdateServiceWindow_Shown(object sender, EventArgs e)
        {
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;

            presenter.CheckForUpdatesPressed();
        }

        /// <summary>
        /// An absolute height of zero removes the row from layout, so the percent-sized list row
        /// gets the space.
        /// </summary>
        public void HideProgressView()
        {
            usXtraProgressControl.Visible = false;
            this.tableLayoutPanel1.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
            this.tableLayoutPanel1.RowStyles[1].Height = 0;
        }

        /// <summary>
        /// Hides the banner and the list first, so the progress row is the only one with a non-zero
        /// size.
        /// </summary>
        public void ShowProgressView(bool marquee)
        {
            HideUserNotification();
            HideListOfUpdates();
            usXtraProgressControl.Visible = true;
            this.tableLayoutPanel1.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
            this.tableLayoutPanel1.RowStyles[1].Height = 100;
            // Marquee is used when no measurable progress exists. Continuous shows the values
            // passed to SetCurrentProgress.
            usXtraProgressControl.Style = (marquee) ? System.Windows.Forms.ProgressBarStyle.Marquee :
                System.Windows.Forms.ProgressBarStyle.Continuous;

            
        }

        public void UpdateProgressText( string text )
        {
            usXtraProgressControl.ProgressText = text;
        }

        /// <summary>
        /// Maps a progress stage to its resource text. A status not listed leaves the text empty,
        /// which clears the progress label.
        /// </summary>
        public void UpdateProgressText(Common.ProgressStatus status)
        {
            string statusText = string.Empty;
            switch (status)
            {
                case Common.ProgressStatus.Downloading_CheckingWeb:
                    statusText = Properties.Resources.CheckingForUpdates_CheckingWeb;
                    break;
                case Common.ProgressStatus.Downloading_CollectingInformation:
                    statusText = Properties.Resources.CheckingForUpdates_CollectingInformation;
                    break;
                case Common.ProgressStatus.Downloading_ProcessingResults:
                    statusText = Properties.Resources.CheckingForUpdates_ProcessingResults;
                    break;
                case Common.ProgressStatus.Installing_Initializing:
                    statusText = Properties.Resources.Downloading_Initializing;
                    break;
                case Common.ProgressStatus.Downloading_CheckNotifications:
                    statusText = Properties.Resources.CheckingForNotifications;
                    break;
            }

            UpdateProgressText(statusText);
        }

        public void SelectAllUpdates()
        {
            this.usXtraGridPage.SelectAll();
        }

        public void SelectNoUpdates()
        {
            this.usXtraGridPage.SelectNone();
        }

        public void DisplayDisabledWithUpdateServiceUpdateMessage()
        {
            System.Windows.Forms.MessageBox.Show(this, Properties.Resources.DisabledWithUpdateServiceUpdateMessage,
                Properties.Resources.UpdateServiceUpdateRequiredTitle);   
        }

        /// <summary>
        /// The required flag only picks the banner type; OnNotificationClick treats both types the
        /// same. The list row is not touched here.
        /// </summary>
        public void ShowSelfUpdateAvailable(bool required)
        {
            
            currentNotification = required ? Common.UserNotificationType.UpdateServiceUpdateRequired : Common.UserNotificationType.UpdateServiceUpdateAvailable;
            this.usXtraNotificationControl.SetNotificationToDisplay(currentNotification);
            HideProgressView();
            ShowUserNotification();
        }

        /// <summary>
        /// Shows the banner whose button asks for the restart.
        /// </summary>
        public void ShowRebootRequired()
        {
            currentNotification = Common.UserNotificationType.SystemRebootRequired;
            this.usXtraNotificationControl.SetNotificationToDisplay(currentNotification);
            HideProgressView();
            ShowUserNotification();
        }

        private void UpdateUpdateService(object sender)
        {
            presenter.UpdateUpdateService();
        }

        /// <summary>
        /// Casts the grid page's presenter to the list presenter interface to reload the rows, then
        /// shows the list.
        /// </summary>
        public void RefreshListOfUpdates()
        {
            ((UpdatePresentation.IListOfUpdatesPagePresenter)usXtraGridPage.Presenter).RefreshListOfUpdates();
            ShowListOfUpdates();
        }

        /// <summary>
        /// Hides the progress row but leaves the banner as it is, so a banner and the list can be
        /// visible together.
        /// </summary>
        public void ShowListOfUpdates()
        {
            HideProgressView();
            this.usXtraGridPage.Visible = true;
            
            this.tableLayoutPanel1.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Percent;
            this.tableLayoutPanel1.RowStyles[2].Height = 100;
            
            ((UpdatePresentation.IListOfUpdatesPagePresenter)this.usXtraGridPage.Presenter).ListOfUpdatesVisible = true;
        }

        /// <summary>
        /// Also tells the grid page's presenter that the list is hidden, keeping its flag in step
        /// with the control.
        /// </summary>
        public void HideListOfUpdates()
        {
            this.tableLayoutPanel1.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
            this.tableLayoutPanel1.RowStyles[2].Height = 0;
            
            this.usXtraGridPage.Visible = false;
            ((UpdatePresentation.IListOfUpdatesPagePresenter)this.usXtraGridPage.Presenter).ListOfUpdatesVisible = false;
        }

        /// <summary>
        /// AutoSize lets the row follow the banner's own height, which is at least the 30-pixel
        /// minimum set in the designer code.
        /// </summary>
        public void ShowUserNotification()
        {
            this.tableLayoutPanel1.RowStyles[0].SizeType = System.Windows.Forms.SizeType.AutoSize;
            this.usXtraNotificationControl.Visible = true;
        }

        public void HideUserNotification()
        {
            this.tableLayoutPanel1.RowStyles[0].SizeType = System.Windows.Forms.SizeType.Absolute;
            this.tableLayoutPanel1.RowStyles[0].Height = 0;
            this.usXtraNotificationControl.Visible = false;
        }

        public void SetTotalProgress(int max, int value)
        {

        }

        /// <summary>
        /// Switches the bar to Continuous before setting the value, so a bar left in marquee style
        /// shows the value passed in.
        /// </summary>
        public void SetCurrentProgress(int max, int value)
        {
            if(this.usXtraProgressControl.Style != System.Windows.Forms.ProgressBarStyle.Continuous)
            {
                usXtraProgressControl.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            }
            this.usXtraProgressControl.SetProgress(max, value);
        }

        /// <summary>
        /// The time parts are not zero-padded: 1 hour, 5 minutes and 7 seconds gives "1:5:7".
        /// </summary>
        public void SetOverallLabelDownloading(int current, int overall, TimeSpan currentTime)
        {
            
            string timeString = String.Format("{0}:{1}:{2}", currentTime.Hours, currentTime.Minutes, currentTime.Seconds);
            UpdateProgressText(String.Format(Properties.Resources.OverallDownloadStatus, current, overall, timeString));
        }

        public void SetOverallLabelDownloading(int current, int overall)
        {
            UpdateProgressText(String.Format(Properties.Resources.OverallDownloadStatusNoTime, current, overall));
        }

        /// <summary>
        /// Both byte counts are turned into readable sizes by StringUtils before formatting.
        /// </summary>
        public void SetCurrentLabelDownloading( string name, ulong sizeDownloaded, ulong sizeTotal )
        {
            UpdateProgressText(String.Format(Properties.Resources.CurrentDownloadStatus, name, 
                    StringUtils.BytesToFormattedString(sizeDownloaded),
                    StringUtils.BytesToFormattedString(sizeTotal)));
        }

        public void SetOverallLabelUncompressing()
        {            
            UpdateProgressText(Properties.Resources.OverallUncompressStatus);
        }

        public void SetCurrentLabelUncompressing(int current, int total)
        {

            UpdateProgressText(String.Format(Properties.Resources.CurrentUncompressingStatus, current, total));
        }

        /// <summary>
        /// Sets the marquee style; the next SetCurrentProgress call switches it back to Continuous.
        /// </summary>
        public void SetCurrentProgressContinuous()
        {
            usXtraProgressControl.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// The error goes through DisplayErrorMessage instead of SetNotificationToDisplay, so
        /// currentNotification still holds the previous banner kind.
        /// </summary>
        public void DisplayConnectionError()
        {
            HideListOfUpdates();
            HideProgressView();
            ShowUserNotification();
            usXtraNotificationControl.DisplayErrorMessage(Properties.Resources.Error_CheckingForUpdatesError_Description, TELRAVIK.UpdateWizard.Common.NotificationSeverity.Error);
        }


        private void UpdateServiceWindow_ResizeBegin(object sender, EventArgs e)
        {
        }

        private void UpdateServiceWindow_ResizeEnd(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exit cancels when the Cancel button is visible, a state set by EnableUIElements, and
        /// otherwise finishes.
        /// </summary>
        private void exitBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.cancelButton.Visible)
            {
                this.presenter.CancelPressed();
                return;
            }
            this.presenter.FinishPressed();
        }

        private void preferencesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.presenter.DisplayOptionsDialog();
        }

        private void checkForUpdatesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.presenter.CheckForUpdatesPressed();
        }

        /// <summary>
        /// Passes the item's new checked state, so the list is rebuilt with or without hidden
        /// updates.
        /// </summary>
        private void showHiddenUpdatesBarCheckItem_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.presenter.RefreshListOfUpdates(((DevExpress.XtraBars.BarCheckItem)e.Item).Checked);
        }

        private void selectNoneBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.presenter.SelectNonePressed();
        }

        private void selectAllBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            presenter.SelectAllPressed();
        }

        private void exportListBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            presenter.SaveUpdatesPressed();
        }

        private void driversAndUpdatesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            presenter.LaunchDriversAndUpdatesWebpage();
        }

        private void aboutBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            presenter.DisplayAboutBox();
        }

        private void privacyPolicyBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            presenter.DisplayPrivacyPolicy();
        }

        private void helpContentsBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            presenter.HelpPressed();
        }

        /// <summary>
        /// Runs after the form has closed, by any route, so the report is submitted once per close.
        /// </summary>
        private void UpdateServiceWindow_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            presenter.SubmitReport();
        }

        #region IUpdateServiceView Members


        /// <summary>
        /// The explicit implementation keeps the interface's Close apart from the form's;
        /// this.Close() inside resolves to Form.Close, not back to this method.
        /// </summary>
        void TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServiceView.Close()
        {
            this.Close();
        }

        #endregion
    }
}
