/*
 * Shows and edits the update-check preferences held in an IUpdateOptions object, along with the
 * machine-wide state of the update service. The constructor fills the three drop-downs with
 * numbered DropDownItem entries. LoadInformation then selects entries from the existing scheduled
 * task, or from the options when no task exists, and sets the checkboxes from the admin flags.
 * Every edit handler goes through ValueModified, whose flag the cancel button reads to decide
 * whether to confirm. On OK, a changed service checkbox first runs the update service executable,
 * and the schedule values are written to the options and passed to the background checker only if
 * the service state then matches the checkbox.
 */
using System;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using StructureMap;
using DisplayResources = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    public partial class UpdateOptionsDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Read by LoadInformation and written only by okButton_Click.
        /// </summary>
        private readonly IUpdateOptions options;
        /// <summary>
        /// True once any edit handler has run since the last LoadInformation. Cancel asks for
        /// confirmation only while it is set.
        /// </summary>
        private bool valueModified;

        public UpdateOptionsDialog(IUpdateOptions options)
        {
            this.options = options;
            // Must run first, since the items and selections below go into controls it creates. It
            // also wires SelectedIndexChanged, so the selections below already call ValueModified
            // until LoadInformation clears that.
            InitializeComponent();

            // The every-day entry sits just past the DayOfWeek range 0 to 6. The numbers are
            // cast straight to OptionsScheduleDays when saving.
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownEveryDay, (int)OptionsScheduleDays.EveryDay));
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownSunday, (int)OptionsScheduleDays.Sunday));
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownMonday, (int)OptionsScheduleDays.Monday));
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownTuesday, (int)OptionsScheduleDays.Tuesday));
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownWednesday, (int)OptionsScheduleDays.Wednesday));
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownThursday, (int)OptionsScheduleDays.Thursday));
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownFriday, (int)OptionsScheduleDays.Friday));
            dayDropDown.Items.Add(new DropDownItem(DisplayResources.DayDropDownSaturday, (int)OptionsScheduleDays.Saturday));
            
            // Each hour item's number is the hour 0 to 23 as DateTime.Hour reports it, so the
            // current hour or a task's execution hour selects its item directly.
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown24, 0));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown1, 1));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown2, 2));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown3, 3));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown4, 4));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown5, 5));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown6, 6));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown7, 7));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown8, 8));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown9, 9));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown10, 10));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown11, 11));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown12, 12));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown13, 13));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown14, 14));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown15, 15));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown16, 16));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown17, 17));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown18, 18));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown19, 19));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown20, 20));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown21, 21));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown22, 22));
            hourDropDown.Items.Add(new DropDownItem(DisplayResources.HourDropDown23, 23));

            updateActionsDropDown.Items.Add(new DropDownItem(DisplayResources.UpdateActionsDropDown_All, (int)OptionsUpdateSelection.All));
            updateActionsDropDown.Items.Add(new DropDownItem(DisplayResources.UpdateActionsDropDown_Critical, (int)OptionsUpdateSelection.Critical));

            // Defaults to now, and they only last until LoadInformation overwrites them; at 14:xx
            // on a Tuesday, the day item numbered 2 and the hour item 14 are picked.
            SetDropDownItem(dayDropDown, (int)DateTime.Now.DayOfWeek);
            SetDropDownItem(hourDropDown, DateTime.Now.Hour);
            SetDropDownItem(updateActionsDropDown, (int)OptionsUpdateSelection.Critical);
            Localizer.Localize(this);
        }

        /// <summary>
        /// Enables or disables the three drop-downs together; the periodic checkbox itself is
        /// handled by SetAdminEnableDisable.
        /// </summary>
        private void ChangeScheduleGroupBoxStatus(bool enabled)
        {
            dayDropDown.Enabled = enabled;
            hourDropDown.Enabled = enabled;
            updateActionsDropDown.Enabled = enabled;
        }

        /// <summary>
        /// Load also happens inside ShowDialog, so a dialog opened through Display runs
        /// LoadInformation twice, both times from the same sources.
        /// </summary>
        private void UpdateOptionsDialog_Load(object sender, EventArgs e)
        {
            LoadInformation();
        }

        private void LoadInformation()
        {
            // Resolved from the StructureMap container on each load, so the task state is read
            // again every time the dialog opens.
            var taskScheduler = ObjectFactory.GetInstance<ITaskScheduler>();
            var taskInfo = taskScheduler.GetScheduledTaskInfo(options.ScheduledTaskName);
            if (taskInfo == null)
            {
                // Task has not been scheduled yet
                SetDropDownItem(dayDropDown, (int) options.ScheduleDay);
                SetDropDownItem(hourDropDown, options.ScheduleHour);
            }
            else
            {
                // Task has already been scheduled, get the scheduled frequency
                switch (taskInfo.Frequency)
                {
                    case ScheduledExecutionFrequency.Daily:
                        SetDropDownItem(dayDropDown, (int)OptionsScheduleDays.EveryDay);
                        break;
                    case ScheduledExecutionFrequency.Weekly:
                        // A weekly task keeps its weekday in the execution date, and DayOfWeek
                        // numbers Sunday as 0, which matches the day items. Any frequency other
                        // than weekly falls back to the every-day item.
                        SetDropDownItem(dayDropDown, (int)taskInfo.ExecutionDate.DayOfWeek);
                        break;
                    default:
                        SetDropDownItem(dayDropDown, (int)OptionsScheduleDays.EveryDay);
                        break;
                }
                // The hour comes from the task's execution time; a task running at 03:00 selects
                // hour item 3.
                SetDropDownItem(hourDropDown, taskInfo.ExecutionDate.Hour);
            }
            SetDropDownItem(updateActionsDropDown, (int)options.UpdateSelection);
            // Periodic checking shows as on exactly when a scheduled task exists, not from
            // options.ScheduledChecking.
            optionsEnableScheduledChecking.Checked = taskInfo != null;
            // Called directly because setting Checked to an unchanged value raises no
            // CheckedChanged.
            ChangeScheduleGroupBoxStatus(optionsEnableScheduledChecking.Checked);

            // Runs after the schedule controls are set so that a disabled service can override
            // their enabled state.
            SetAdminEnableDisable();
            // These resets come last because the selections and Checked changes above can raise
            // handlers that call ValueModified; a freshly loaded dialog thus starts with OK
            // disabled and cancel closing without a prompt.
            okButton.Enabled = false;
            valueModified = false;
        }

        /// <summary>
        /// Reloads state, then shows the dialog modally and returns the ShowDialog result.
        /// </summary>
        public DialogResult Display()
        {
            LoadInformation();
            return ShowDialog();
        }

        private void ValueModified()
        {
            okButton.Enabled = true;
            valueModified = true;
        }

        /// <summary>
        /// Selects the first item whose Number equals itemNumber; when none matches, for example an
        /// hour of 24, the previous selection stays. Every item must be a DropDownItem, as foreach
        /// casts each one.
        /// </summary>
        private static void SetDropDownItem(ComboBox comboBox, int itemNumber)
        {
            foreach (DropDownItem item in comboBox.Items)
            {
                if (item.Number != itemNumber) continue;
                comboBox.SelectedItem = item;
                break;
            }
        }

        private void SetAdminEnableDisable()
        {
            bool enabled = IsUpdateServiceEnabled();
            optionsEnableUpdateServiceCheckBox.Checked = enabled;

            // A disabled service locks the whole schedule group, including the periodic checkbox;
            // an enabled one frees that checkbox again, as the window reuses this dialog.
            optionsEnableScheduledChecking.Enabled = enabled;
            if (!enabled)
            {
                ChangeScheduleGroupBoxStatus(false);
            }

            // Disable the setting if the site admin has set a flag
            optionsEnableUpdateServiceCheckBox.Enabled = !(UpdateConstants.SiteAdminDisable ==
                                                           SiteAdminModes.LockedPreferences);
        }

        /// <summary>
        /// Enabled only when the site admin mode is not LockedPreferences and the local admin flag
        /// is off. okButton_Click calls it again after launching the executable to see whether the
        /// change took hold.
        /// </summary>
        private static bool IsUpdateServiceEnabled()
        {
            return !(UpdateConstants.SiteAdminDisable == SiteAdminModes.LockedPreferences) &&
                   !UpdateConstants.LocalAdminDisable;
        }

        /// <summary>
        /// Any answer other than Yes keeps the dialog open with the edits intact.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (valueModified && 
                MessageBox.Show(DisplayResources.PreferencesChangeDetectedMessage, DisplayResources.UpdateServiceDialogTitle, 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) 
                return;

            Close();
        }

        private void okButton_Click(object sender, EventArgs e)
        {   
            // Only when the checkbox disagrees with the current service state.
            if (optionsEnableUpdateServiceCheckBox.Checked != IsUpdateServiceEnabled())
            {
                // The confirm prompt appears only when the checkbox is unchecked, that is when
                // disabling; enabling launches straight away. A cancelled prompt or a launch
                // result of -1 returns and leaves the dialog open.
                if (!PromptUserAndLaunchProcess(!optionsEnableUpdateServiceCheckBox.Checked, DisplayResources.UpdateServiceDisableWarning,
                                               "-changeGlobalState"))
                    return;

                // Re-checks the flags after the process. If the state still differs, it warns,
                // resets the checkbox to the real state and returns before any schedule value is
                // saved; that reset raises CheckedChanged, so OK stays enabled.
                if (optionsEnableUpdateServiceCheckBox.Checked != IsUpdateServiceEnabled())
                {
                    if (optionsEnableUpdateServiceCheckBox.Checked)
                        ShowWarning(DisplayResources.Warning_enableUpdateService);
                    else
                        ShowWarning(DisplayResources.Warning_disableUpdateService);
                    optionsEnableUpdateServiceCheckBox.Checked = IsUpdateServiceEnabled();                       
                    return;
                }
            }

            // Update the values in options
            options.ScheduledChecking = optionsEnableScheduledChecking.Checked;
            // These casts need a selected DropDownItem in each drop-down, which the constructor
            // and LoadInformation provide as long as a matching number was found.
            options.ScheduleDay = (OptionsScheduleDays) ((DropDownItem) dayDropDown.SelectedItem).Number;
            options.ScheduleHour = ((DropDownItem) hourDropDown.SelectedItem).Number;
            options.UpdateSelection = (OptionsUpdateSelection)((DropDownItem)updateActionsDropDown.SelectedItem).Number;

            // Rehook scheduled checking if needed (if the user has scheduling selected and update service is enabled)
            var checker = ObjectFactory.GetInstance<IBackgroundChecker>();
            // Passes false while the service is off, whatever the user chose, while
            // options.ScheduledChecking still keeps that choice.
            checker.ScheduleBackgroundChecking(options.ScheduledChecking && IsUpdateServiceEnabled(), options.ScheduleDay, options.ScheduleHour);

            Close();
        }

        /// <summary>
        /// Toggling periodic checking enables or disables the drop-downs to match.
        /// </summary>
        private void enableScheduledChecking_CheckedChanged(object sender, EventArgs e)
        {
            ValueModified();
            ChangeScheduleGroupBoxStatus(optionsEnableScheduledChecking.Checked);
        }

        /// <summary>
        /// Also raised when SetAdminEnableDisable or okButton_Click set Checked in code, not only
        /// by the user.
        /// </summary>
        private void enableUpdateServiceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ValueModified();
            AddShieldIcon();
        }

        private void enableCachingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ValueModified();
            AddShieldIcon();
        }

        private void AddShieldIcon()
        {
            // Hands the okButton field by reference to ResourceUtils each time the service
            // checkbox changes.
            ResourceUtils.SetShieldIcon(ref okButton);
        }

        /// <summary>
        /// Returns true only when the prompt is skipped or answered OK and the launch does not
        /// return -1. processFlag is passed as the argument to the update service executable.
        /// </summary>
        private static bool PromptUserAndLaunchProcess(bool showDialog, string dialogMessage, string processFlag)
        {
            var dialogResult = DialogResult.OK;
            if (showDialog)
                dialogResult = MessageBox.Show(dialogMessage, DisplayResources.UpdateServiceDialogTitle, MessageBoxButtons.OKCancel);

            if (dialogResult == DialogResult.OK)
            {
                var processLauncher = ObjectFactory.GetInstance<ILaunchProcess>();
                var result = processLauncher.Launch(UpdateConstants.UpdateServiceExe, processFlag, true, true);
                return result != -1;
            }
            return false;
        }

        private static void ShowWarning(string message)
        {
            MessageBox.Show(message, DisplayResources.UpdateServiceDialogTitle, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Also wired to the form's HelpRequested event, so a help request on the form opens the
        /// same page.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            var helpLauncher = ObjectFactory.GetInstance<IHelpLauncher>();
            helpLauncher.LaunchHelp(this, "US_UpdateOptionsDialog.html");
        }

        private void dayDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueModified();
        }

        private void hourDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueModified();
        }

        private void updateActionsDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueModified();
        }
    }
}
