/*
 * Tests the preferences dialog: saving and reading back the schedule, its help button, the prompt
 * shown when changes are cancelled, the service check box under site admin modes, and the
 * scheduled task round trip. C finds a control by field name in the last visible
 * UpdateOptionsDialog. Press queues a button click on the main form's message loop, so a prompt
 * raised by the click can be answered by a later step. Schedule selects combo box items by their
 * Number and returns the three shown numbers joined by spaces. Each test restores the options, the
 * registry mode or the admin flag in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using Xunit;
using static UpdateService.Tests.CheckForUpdatesTests;
using static UpdateService.Tests.ExportTests;
using static UpdateService.Tests.HelpAndErrorPageTests;

namespace UpdateService.Tests
{
    public class PreferencesTests
    {
        private const string Service = "optionsEnableUpdateServiceCheckBox";
        /// <summary>
        /// Built once and reused as steps in the tests below.
        /// </summary>
        private static readonly Func<bool> Ok = Ui.Do(() => Press("okButton")), Cancel = Ui.Do(() => Press("cancelButton"));

        /// <summary>
        /// Last(d =&gt; d.Visible) takes the most recently opened visible dialog and throws if none
        /// is open.
        /// </summary>
        private static T C<T>(string name) => Harness.Field<T>(Application.OpenForms.OfType<UpdateOptionsDialog>().Last(d => d.Visible), name);

        private static bool Closed() => !Application.OpenForms.OfType<UpdateOptionsDialog>().Any(d => d.Visible);

        /// <summary>
        /// The button is looked up when Press runs, but the click itself runs later on the main
        /// form's message loop.
        /// </summary>
        private static void Press(string button) => Ui.Main<Form>().BeginInvoke((Action)C<Button>(button).PerformClick);

        /// <summary>
        /// Shows the dialog on its own, without the main window.
        /// </summary>
        private static void Open(params Func<bool>[] steps) => Ui.Run(() => new UpdateOptionsDialog(Harness.Get<IUpdateOptions>()).Display(), steps);

        // The day, hour and type shown after picking the given ones.
        private static string Schedule(params int[] pick)
        {
            string[] boxes = { "dayDropDown", "hourDropDown", "updateActionsDropDown" };
            // Picks apply to the boxes in order, and boxes without a pick keep their value. For
            // example, Schedule(5, 6, 1) selects day 5, hour 6 and action 1 and returns "5 6 1".
            // First throws if no item has the requested number.
            for (int i = 0; i < pick.Length; i++)
            {
                ComboBox box = C<ComboBox>(boxes[i]);
                box.SelectedItem = box.Items.Cast<DropDownItem>().First(item => item.Number == pick[i]);
            }
            return string.Join(" ", boxes.Select(b => ((DropDownItem)C<ComboBox>(b).SelectedItem).Number));
        }

        // Mono misses another process's registry writes while a key stays open.
        private static void SiteMode(SiteAdminModes mode)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UpdateConstants.RegistryKey))
            {
                // The mode is stored as its integer value.
                key.SetValue("SiteAdminMode", (int)mode);
            }
        }

        [Fact]
        public void PreferencesSaveAndDeleteSchedule()
        {
            var options = Harness.Get<IUpdateOptions>();
            // Seeds Wednesday at 15:00, which the dialog first shows as "3 15 0".
            Harness.Get<IBackgroundChecker>().ScheduleBackgroundChecking(true, OptionsScheduleDays.Wednesday, 15);
            List<string> shown = new List<string>(), seen = new List<string>();
            // open posts the menu click, and opened waits until a dialog is visible.
            Func<bool> open = Post(() => Menu("preferencesBarButtonItem")), opened = () => !Closed();
            try
            {
                // The first opening shows the seeded schedule, picks 5 6 1 and saves it. The
                // second opening logs the help topic and shows 5 6 1 again. Scheduled checking is
                // then unchecked and Cancel raises the change prompt, which is answered No. The Ok
                // that follows is the last step.
                Ui.Window(Ui.Until(Listed), open, opened,
                    Ui.Do(() => shown.AddRange(new[] { Schedule(), Schedule(5, 6, 1) })), Ok, Closed, open, opened,
                    Ui.Do(() => Press("helpButton")),
                    Logged("::/US_UpdateOptionsDialog.html"), Ui.Do(() => shown.Add(Schedule())),
                    Ui.Do(() => C<CheckBox>("optionsEnableScheduledChecking").Checked = false), Cancel,
                    Ui.Answer(Resources.PreferencesChangeDetectedMessage, DialogResult.No, seen), NextTick(), Ok, Closed);
                Assert.Equal(new[] { "3 15 0", "5 6 1", "5 6 1" }, shown);
                Assert.Single(seen);
                // Day 5 and hour 6 reach the scheduler as a weekly Friday task at 06:00.
                Assert.Contains("/SC WEEKLY /D FRI /ST 06:00", Harness.Log());
                // The final Ok saved with scheduled checking off, so the task file must be gone.
                Assert.False(File.Exists(Path.Combine(Harness.Work, "tasks", UpdateOptions.TaskName + ".task")));
            }
            finally
            {
                options.UpdateSelection = OptionsUpdateSelection.All;
                options.ScheduledChecking = true;
            }
        }

        [Fact]
        public void SystemTabTogglesServiceUnlessLockedAndPeriodicCheckingFollows()
        {
            var seen = new List<string>();
            Func<bool> open = Post(() => Menu("preferencesBarButtonItem")), opened = () => !Closed();
            Func<bool> periodic = () => C<CheckBox>("optionsEnableScheduledChecking").Enabled;
            // The lock must be in the registry before the standalone dialog opens.
            SiteMode(SiteAdminModes.LockedPreferences);
            try
            {
                // While preferences are locked, the service check box is disabled.
                Open(Ui.Do(() => Assert.False(C<CheckBox>(Service).Enabled)));
                SiteMode(SiteAdminModes.None);
                // Unchecking the service and pressing Ok raises the disable warning. After that,
                // LocalAdminDisable must be set and periodic checking disabled. Checking the
                // service again must reverse both.
                Ui.Window(Ui.Until(Listed), open, opened, Ui.Do(() => C<CheckBox>(Service).Checked = false), Ok,
                    Ui.Answer(Resources.UpdateServiceDisableWarning, DialogResult.OK, seen), Closed, NextTick(), open, opened,
                    Ui.Do(() => Assert.True(UpdateConstants.LocalAdminDisable && !periodic())), Ui.Do(() => C<CheckBox>(Service).Checked = true), Ok, Closed, NextTick(),
                    open, opened, Ui.Do(() => Assert.True(!UpdateConstants.LocalAdminDisable && periodic())));
                Assert.Single(seen);
            }
            finally
            {
                SiteMode(SiteAdminModes.None);
                // Reset directly, in case the test stopped before the re-enable step.
                UpdateConstants.LocalAdminDisable = false;
            }
        }

        [Theory]
        [InlineData(OptionsScheduleDays.EveryDay, 0)]
        [InlineData(OptionsScheduleDays.Sunday, 12)]
        [InlineData(OptionsScheduleDays.Saturday, 23)]
        public void TaskReadsBackDailyOrWeekly(OptionsScheduleDays day, int hour)
        {
            Harness.Get<IBackgroundChecker>().ScheduleBackgroundChecking(true, day, hour);
            ScheduledTaskInfo info = Harness.Get<ITaskScheduler>().GetScheduledTaskInfo(UpdateOptions.TaskName);
            // The task is removed before the assertions, so a failing assertion does not leave it
            // behind.
            Harness.Get<IBackgroundChecker>().ScheduleBackgroundChecking(false, day, hour);
            // EveryDay must read back as Daily and any single day as Weekly.
            Assert.Equal(day == OptionsScheduleDays.EveryDay ? ScheduledExecutionFrequency.Daily : ScheduledExecutionFrequency.Weekly, info.Frequency);
            Assert.Equal(hour, info.ExecutionDate.Hour);
            // For a weekly task, the enum's integer must match DayOfWeek, for example Sunday and
            // 0.
            Assert.True(day == OptionsScheduleDays.EveryDay || (int)day == (int)info.ExecutionDate.DayOfWeek);
        }
    }
}
