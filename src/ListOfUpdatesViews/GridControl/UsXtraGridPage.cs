/*
 * Implements the list-of-updates page view as a user control that holds a grid of updates, a
 * description panel and a no-updates message inside one layout. A presenter, fetched from the
 * StructureMap ObjectFactory, fills the page in order: StartUpdate hides and clears it, AddUpdate
 * adds rows and records that there is something to show, and EndUpdate swaps in either the list
 * group or the no-updates item. Check changes from the grid reach ItemChecked, which forwards them
 * to the presenter unless the ignoreCheckEvent counter is above zero. Bulk or programmatic changes
 * raise that counter. The enforcement methods ask the user before checking required updates or
 * unchecking disallowed and dependent ones, and put earlier states back if the user declines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using StructureMap;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using TELRAVIK.UpdateWizard.Common.Controls;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    [Pluggable("Default")]
    public partial class UsXtraGridPage : XtraUserControl, IListOfUpdatesPageView
    {
        /// <summary>
        /// Set lazily by the Presenter getter, and set again by ItemChecked each time it forwards a
        /// check.
        /// </summary>
        private IListOfUpdatesPagePresenter presenter;
        /// <summary>
        /// StartUpdate resets this to false and AddUpdate sets it to true, so EndUpdate shows the
        /// no-updates message when no update was added in between.
        /// </summary>
        private bool showingUpdates;
        private List<LayoutControlItem> chainedUpdateItems;
        private List<LayoutControlItem> notificationItems;

        public UsXtraGridPage()
        {
            InitializeComponent();

            // The designer code sets ParentPage to null, so the back reference is set here, after
            // InitializeComponent has built the grid.
            usXtraGridView1.ParentPage = this;
            chainedUpdateItems = new List<LayoutControlItem>();
            notificationItems = new List<LayoutControlItem>();
            // Runs after InitializeComponent, so all child controls already exist when
            // localization is applied.
            Localizer.Localize(this);
        }

        #region Basic view stuff

        /// <summary>
        /// Set up for an update list, hide the update list and clear it.
        /// </summary>
        public void StartUpdate()
        {
            // Hides the whole page while it is being filled. EndUpdate makes it visible again
            // through ShowListOfUpdates.
            showingUpdates = false;
            ListOfUpdatesVisible = false;
            usXtraGridView1.Reset();
        }

        /// <summary>
        /// End of the update list, just set up the page.
        /// </summary>
        public void EndUpdate()
        {
            ShowListOfUpdates(showingUpdates);
        }

        /// <summary>
        /// Sets up the view either for showing updates or no updates.
        /// </summary>
        private void ShowListOfUpdates(bool show)
        {
            // Remove is called without a check, but Add is guarded by Contains, so calling this
            // repeatedly never adds an item twice. For example, StartUpdate followed directly by
            // EndUpdate removes the list group and adds the no-updates item.
            if (show)
            {
                layoutControlGroup1.Remove(noUpdatesLayoutControlItem);
                if (!layoutControlGroup1.Contains(listViewLayoutControlGroup))
                {
                    layoutControlGroup1.Add(listViewLayoutControlGroup);
                }
            }
            else
            {
                layoutControlGroup1.Remove(listViewLayoutControlGroup);
                if (!layoutControlGroup1.Contains(noUpdatesLayoutControlItem))
                    layoutControlGroup1.Add(noUpdatesLayoutControlItem);
            }

            // This call needed because the layout is in a hidden window and needs to be drawn after the reset.
            if (show)
                usXtraGridView1.DisplayUpdates();

            // In Basic UI mode the list group's DefaultLayoutType is set to Vertical. In other
            // modes it is left unchanged.
            ICommandLine commandLine = ObjectFactory.GetInstance<ICommandLine>();
            if (commandLine.UIMode == UXMode.Basic)
                listViewLayoutControlGroup.DefaultLayoutType = LayoutType.Vertical;

            // Both branches end with the page visible, which undoes the hide done in StartUpdate.
            ListOfUpdatesVisible = true;
        }

        /// <summary>
        /// Displays the updated update in the UpdateDescription panel.
        /// </summary>
        /// <param name="update"></param>
        public void DisplayUpdateInformation(UpdateBase update)
        {
            usXtraUpdateDescription1.DisplayUpdate(update);
        }

        #endregion

        #region IListOfUpdatesPageView Members

        /// <summary>
        /// On first access this resolves the presenter, points the presenter's View back at this
        /// page once, and returns it cast to the base presenter type.
        /// </summary>
        public UpdateServicePagePresenterBase Presenter
        {
            get
            {
                if (presenter == null)
                {
                    presenter = ObjectFactory.GetInstance<IListOfUpdatesPagePresenter>();
                    presenter.View = this;
                }
                return (UpdateServicePagePresenterBase)presenter;
            }
        }

        /// <summary>
        /// Maps straight onto the Visible property of the whole control, not just the grid.
        /// </summary>
        public bool ListOfUpdatesVisible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        // Don't fire ItemChecked event if we are modifying the list.
        private int ignoreCheckEvent = 0;

        /// <summary>
        /// An item in the list has been checked, probably by the gui.
        /// </summary>
        /// <param name="update">The update that was checked.</param>
        public void ItemChecked(UpdateBase update)
        {
            // A counter is used instead of a flag so guarded sections can nest. For example,
            // EnforceRequiredUpdates raises it to 1, SetUpdateChecked raises it to 2 and drops it
            // back to 1, and events stay ignored until the outer finally brings it to 0.
            if (ignoreCheckEvent > 0)
            {
                return;
            }

            // The presenter takes a list, so the single checked update is wrapped in a one-item
            // list.
            List<UpdateBase> checkedUpdates = new List<UpdateBase>();
            checkedUpdates.Add(update);
            presenter = ObjectFactory.GetInstance<IListOfUpdatesPagePresenter>();
            presenter.UpdateChecked(checkedUpdates);
        }

        /// <summary>
        /// Empty the list.
        /// </summary>
        public void Clear()
        {
            usXtraGridView1.Reset();
        }

        /// <summary>
        /// Add an update as a list item.
        /// </summary>
        public void AddUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate)
        {
            // Marks that the list has content, so EndUpdate shows the grid instead of the
            // no-updates message.
            showingUpdates = true;
            usXtraGridView1.AddUpdate(update, updateChecked, userEntitledToUpdate);
        }

        /// <summary>
        /// Find which updates have been checked and return them.
        /// </summary>
        public IEnumerable<UpdateBase> GetCheckedUpdates()
        {
            return usXtraGridView1.GetCheckedUpdates();
        }

        /// <summary>
        /// Return whether or not any update is currently checked.
        /// </summary>
        public bool IsAnyUpdateChecked()
        {
            return usXtraGridView1.IsAnyUpdateChecked();
        }

        /// <summary>
        /// Displaying warning messages is not done in the grid control, so do nothing and return false.
        /// </summary>
        public bool DisplayWarningMessages(IEnumerable<Notification> notifications)
        {
            return false;
        }

        #endregion

        #region Button Handlers

        /// <summary>
        /// Check all updates in list.
        /// </summary>
        public void SelectAll()
        {
            // Raising the counter stops each row's check change from being forwarded one by one.
            // The total size is then recomputed once, and the finally block restores the counter
            // even if checking throws.
            ignoreCheckEvent++;
            try
            {
                usXtraGridView1.CheckAllUpdates(true);
                presenter.UpdateTotalSizeOfSelectedUpdates();
            }
            finally
            {
                ignoreCheckEvent--;
            }
        }

        /// <summary>
        /// Uncheck all updates in list.
        /// </summary>
        public void SelectNone()
        {
            // Same pattern as SelectAll, but it clears every check.
            ignoreCheckEvent++;
            try
            {
                usXtraGridView1.CheckAllUpdates(false);
                presenter.UpdateTotalSizeOfSelectedUpdates();
            }
            finally
            {
                ignoreCheckEvent--;
            }
        }

        #endregion

        #region Writing list of updates to file

        public void SaveUpdateList(IEnumerable<UpdateBase> updates)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // FileInfo.Extension includes the leading dot and the switch compares
                    // case-sensitively. So "list.pdf" uses PdfWriter, while "list.PDF" or a name
                    // with no extension falls to the plaintext default.
                    switch (new FileInfo(saveFileDialog1.FileName).Extension)
                    {
                        case ".txt":
                            UpdateListWriter.WriteFile(saveFileDialog1.FileName, updates, new PlaintextWriter());
                            break;

                        case ".pdf":
                            UpdateListWriter.WriteFile(saveFileDialog1.FileName, updates, new PdfWriter());
                            break;

                        default:
                            UpdateListWriter.WriteFile(saveFileDialog1.FileName, updates, new PlaintextWriter());
                            break;
                    }
                }
                #region File Not Saved Exceptions
                catch (IOException)
                {
                    // An IOException gets its own message, and any other exception shows the
                    // general save error. A cancelled dialog does nothing.
                    MessageBox.Show(Resources.SaveErrorString, Resources.SaveErrorTitle, MessageBoxButtons.OK);
                }
                catch
                {
                    MessageBox.Show(Resources.SaveGeneralError, Resources.SaveErrorTitle, MessageBoxButtons.OK);
                }
                #endregion
            }
        }

        #endregion

        #region Adding notifications to specific updates.

        /// <summary>
        /// Adds a notification to an update indicating that while an update cannot
        /// be downloaded the SSP must be renewed to receive further updates.
        /// </summary>
        public void AddSspExpiredWarningToUpdate(UpdateBase update, DateTime sspExpiration)
        {
            // Adds the warning to the update's own Notifications collection, not to the grid. The
            // expiry date is formatted with ToShortDateString, so it follows the current culture.
            Notification notification = new Notification();
            notification.Severity = NotificationSeverity.Warning;
            notification.Title = string.Format(Resources.SspServiceExpired, sspExpiration.ToShortDateString());
            notification.Url = Resources.SspServiceExpiredMoreInfoURL;
            update.Notifications.Add(notification);
        }

        public void AddSspNotFoundWarningToUpdate(UpdateBase update)
        {
            Notification notification = new Notification();
            notification.Severity = NotificationSeverity.Warning;
            notification.Title = Resources.SspServiceNotFound;
            notification.Url = Resources.SspServiceNotFoundMoreInfoURL;
            update.Notifications.Add(notification);
        }

        #endregion

        /// <summary>
        /// Alert the user that elevation is required to install the available updates.
        /// </summary>
        public bool DisplayElevationMessage()
        {
            return MessageBox.Show(this, Resources.UpdateServiceElevationRequiredMessage, ParentForm.Text, MessageBoxButtons.OKCancel) == DialogResult.OK;
        }

        /// <summary>
        /// Disable updates that are included by checked updates.
        /// </summary>
        public void DisableIncludedUpdates()
        {
            // Visits every row in the grid, and each visit may recurse through that row's
            // inclusive updates.
            foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
            {
                DisableIfIncluded(updateControl);
            }
        }

        /// <summary>
        /// A row is disabled when any of its InclusiveUpdates that has a row in the grid is checked
        /// or is itself disabled. The recursion first brings that row's flag up to date. For
        /// example, if B's inclusive list holds C and C's holds a checked D, then C and B are both
        /// disabled. Inclusive updates with no row in the grid are skipped, and the search stops at
        /// the first match.
        /// </summary>
        private void DisableIfIncluded(DisplayUpdate updateControl)
        {
            bool included = false;
            DisplayUpdate inclusiveControl;

            foreach (UpdateBase inclusiveUpdate in updateControl.UpdateBase.InclusiveUpdates)
            {
                inclusiveControl = GetControlForUpdate(inclusiveUpdate);

                if (inclusiveControl != null)
                {
                    DisableIfIncluded(inclusiveControl);
                    if (inclusiveControl.Checked || inclusiveControl.DisabledDueToInclusion)
                    {
                        included = true;
                        break;
                    }
                }
            }

            // The grid is refreshed only when the flag actually changes, and AlreadyIncluded on
            // the model is kept equal to the row flag.
            if (updateControl.DisabledDueToInclusion != included)
            {
                updateControl.DisabledDueToInclusion = included;
                updateControl.UpdateBase.AlreadyIncluded = included;
                usXtraGridView1.RefreshData();
            }
        }

        /// <summary>
        /// Get the DisplayUpdate control in the grid for the given update.
        /// </summary>
        private DisplayUpdate GetControlForUpdate(UpdateBase update)
        {
            // Rows are matched by Id, not by reference. The first match is returned, or null when
            // no row matches.
            foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
            {
                if (updateControl.UpdateBase.Id.Equals(update.Id))
                {
                    return updateControl;
                }
            }
            return null;
        }

        /// <summary>
        /// Display a message that there were no updates available.
        /// </summary>
        public void DisplayNoUpdatesAvailable()
        {
            ShowListOfUpdates(false);
        }

        public void DisplayView(bool showList, bool showInfo)
        {
            // Not needed by advanced view
        }

        /// <summary>
        /// Check/uncheck updates to fit the requirements.
        /// </summary>
        public void EnforceRequiredUpdates(List<UpdateBase> updates)
        {
            // Snapshots the checked set before any change. On the first update the user declines,
            // rows whose update is in the list are toggled back, every other row is restored to
            // the snapshot, and the loop stops. For example, if checking X needs Y and the user
            // cancels, X is unchecked again and Y gets back its earlier state.
            ignoreCheckEvent++;
            try
            {
                List<UpdateBase> alreadyChecked = new List<UpdateBase>(GetCheckedUpdates());

                foreach (UpdateBase update in updates)
                {
                    bool eval = EnforceRequiredUpdates(update);
                    if (!eval)
                    {
                        // Recalculate after each toggle since neither the wizard's state
                        // nor the list is neccessarily the same as it was.
                        foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
                        {
                            // This uses List.Contains on the UpdateBase objects, unlike the Id
                            // comparison used in the other lookups.
                            if (updates.Contains(updateControl.UpdateBase))
                            {
                                updateControl.Checked = !updateControl.Checked;
                            }
                            else
                            {
                                updateControl.Checked = alreadyChecked.Contains(updateControl.UpdateBase);
                            }
                        }
                        break;
                    }
                }
            }
            finally
            {
                ignoreCheckEvent--;
            }
        }

        /// <summary>
        /// Check/uncheck updates to fit the requirements.
        /// </summary>
        public bool EnforceRequiredUpdates(UpdateBase update)
        {
            // For a checked update, its required updates must be checked and then its disallowed
            // ones unchecked. For an unchecked update, its dependent updates must be unchecked. A
            // decline at any stage returns false right away, so later stages are skipped.
            if (IsUpdateChecked(update))
            {
                //enforce required updates.
                string message = string.Format(Properties.Resources.RequiredUpdatesMessage, update.GetDisplayName());
                bool eval = EnforceRequiredUpdates(update.RequiredUpdates, true, message);
                if (!eval)
                {
                    return false;
                }

                //enforce disallowed updates.
                message = string.Format(Properties.Resources.DisallowedUpdatesMessage, update.GetDisplayName());
                eval = EnforceRequiredUpdates(update.DisallowedUpdates, false, message);
                if (!eval)
                {
                    return false;
                }
            }
            else
            {
                //enforce dependent updates.
                string message = string.Format(Properties.Resources.DependentUpdatesMessage, update.GetDisplayName());
                bool eval = EnforceRequiredUpdates(update.DependentUpdates, false, message);
                if (!eval)
                {
                    return false;
                }
            }
            return true;
        }

        private bool EnforceRequiredUpdates(List<UpdateBase> requiredUpdates, bool shouldBeChecked, string message)
        {
            // Only updates whose current state differs from the target are collected. For example,
            // with required [Y checked, Z unchecked] and a target of checked, only Z is listed and
            // later checked. An empty list passes without a dialog.
            List<UpdateBase> updatesToBeSet = new List<UpdateBase>();
            foreach (UpdateBase requiredUpdate in requiredUpdates)
            {
                if (IsUpdateChecked(requiredUpdate) != shouldBeChecked)
                {
                    updatesToBeSet.Add(requiredUpdate);
                }
            }

            if (ShowRequiredUpdatesMessage(message, updatesToBeSet))
            {
                foreach (UpdateBase updateToBeSet in updatesToBeSet)
                {
                    SetUpdateChecked(updateToBeSet, shouldBeChecked);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets every row whose Id matches, without stopping at the first one, while check events
        /// are suppressed.
        /// </summary>
        public void SetUpdateChecked(UpdateBase update, bool checkState)
        {
            ignoreCheckEvent++;
            try
            {
                foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
                {
                    if (updateControl.UpdateBase.Id.Equals(update.Id))
                    {
                        updateControl.Checked = checkState;
                    }
                }
            }
            finally
            {
                ignoreCheckEvent--;
            }
        }

        public bool ShowRequiredUpdatesMessage(string message, List<UpdateBase> requiredUpdates)
        {
            // With nothing to change, no dialog is shown and the change is treated as accepted.
            if (requiredUpdates.Count <= 0)
            {
                return true;
            }

            // The dialog is owned by the parent form and uses its title. It is disposed after
            // ShowDialog returns, and only OK counts as acceptance.
            RequiredUpdatesMessage messageBox = new RequiredUpdatesMessage(message, ParentForm.Text, requiredUpdates);
            DialogResult result = messageBox.ShowDialog(ParentForm);
            messageBox.Dispose();

            return result == DialogResult.OK;
        }

        private bool IsUpdateChecked(UpdateBase update)
        {
            // A null update, or one with no row in the grid, counts as unchecked. Such a required
            // update is therefore listed in the dialog, but SetUpdateChecked then finds no row to
            // change.
            if (update != null)
            {
                foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
                {
                    if (updateControl.UpdateBase.Id.Equals(update.Id))
                    {
                        return updateControl.Checked;
                    }
                }
            }
            return false;
        }

        public bool DisplayNewNotificationsMessage(bool critical)
        {
            // A critical notice shows an error box and always returns false. Otherwise this
            // returns true only when the user answers No to the warning.
            if (critical)
            {
                MessageBox.Show(
                    Resources.IncompatibilitiesPrompt_Critical,
                    ParentForm.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            else
            {
                DialogResult result =
                    MessageBox.Show(
                    Resources.IncompatibilitiesPrompt_Warning,
                    ParentForm.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                return result == DialogResult.No;
            }
        }

        /// <summary>
        /// Refreshes both the grid and the description panel, and always reports true.
        /// </summary>
        public bool RefreshShownUpdates()
        {
            usXtraGridView1.RefreshData();
            usXtraUpdateDescription1.RefreshData();
            return true;
        }
    }
}
