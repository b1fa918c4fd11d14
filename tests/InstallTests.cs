/*
 * Tests the main update window's install, cancel, notification banner, About and Exit paths. Each
 * test runs the window through Ui.Window with a list of steps, and many of those steps come from
 * Later. Later queues an action on the window's message loop and sets the shared clicked flag once
 * the action returns, so a later step can wait for it. Fresh marks notifications as unread and
 * returns the current log length, and Installs counts the "msiexec /i" lines written after that
 * position. Tests that change products or the restart state call Restore in finally. Grid, Names
 * and Uncheck read and edit the update grid by cell position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Microsoft.Win32;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateEngine;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView;
using Xunit;
using R = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources;

namespace UpdateService.Tests
{
    public class InstallTests
    {
        /// <summary>
        /// False while a Later action is queued and true once it has finished, including any modal
        /// dialogs it opened. Waiting steps such as "() =&gt; clicked" poll this flag.
        /// </summary>
        private static bool clicked;

        static InstallTests()
        {
            // The result is discarded; the call only makes the Harness type initialize before the
            // first test.
            Harness.Log();
        }

        [Fact]
        public void InstallInstallsTheCheckedUpdatesAndTheRebootBannerAsksForTheRestart()
        {
            // The log length now, so installs and commands are counted from this point only.
            int start = Fresh();
            List<string> texts = new List<string>();
            string banner = null, bar = null;
            try
            {
                // The steps wait for the list, then hook the status label and uncheck one row so
                // that three updates remain. They click Install and answer the warning with No,
                // then wait until a named row leaves the grid and the banner shows. Finally they
                // capture the banner and progress bar and press the banner's button.
                Ui.Window(
                    Listed,
                    Ui.Do(() =>
                    {
                        Control label = Harness.Field<Control>(F<Control>("usXtraProgressControl"), "progressLabelControl");
                        // Every status text is captured as it appears, because only the last one
                        // is still visible at the end.
                        label.TextChanged += (s, e) => texts.Add(label.Text);
                        Uncheck("DAQ Driver Patch");
                    }),
                    Click("installButton"),
                    Ui.Answer(R.IncompatibilitiesPrompt_Warning, DialogResult.No),
                    () => !Names().Contains("Vision Toolkit") && Banner().Visible,
                    Ui.Do(() =>
                    {
                        banner = Ui.AllText(Banner());
                        ProgressBar b = Harness.Field<ProgressBar>(F<Control>("usXtraProgressControl"), "progressBar");
                        // Stored as "value/maximum"; with three updates installed it is expected
                        // to be "3/3".
                        bar = b.Value + "/" + b.Maximum;
                        // The banner's action button asks for the restart, which the later
                        // assertion finds as a shutdown command in the log.
                        Harness.Field<Button>(Banner(), "actionButton").PerformClick();
                    }));
            }
            finally
            {
                Restore();
            }
            // Three installs, because one of the four listed updates was unchecked.
            Assert.Equal(3, Installs(start).Count);
            Assert.Contains(R.UserNotification_RebootRequired, banner);
            Assert.Contains("shutdown", Harness.Log().Substring(start));
            Assert.Contains(texts, t => t.StartsWith("Downloading update 1 of 3"));
            // The uncompress status must have been shown formatted with 3 and 3, meaning the last
            // of three.
            Assert.Contains(string.Format(R.CurrentUncompressingStatus, 3, 3), texts);
            Assert.Equal("3/3", bar);
        }

        [Fact]
        public void CancelStopsTheRunningInstall()
        {
            int start = Fresh();
            if (Directory.Exists(UpdateConstants.CacheDirectory))
            {
                // Downloads keep the worker busy until Cancel.
                Directory.Delete(UpdateConstants.CacheDirectory, true);
            }
            // Both button names go into a single queued action, so Cancel is pressed right after
            // Install. The window is done once that action has returned and the named row is still
            // listed.
            Ui.Window(
                Listed,
                Ui.Do(() => Uncheck("DAQ Driver Patch")),
                Click("installButton", "cancelButton"),
                Ui.Answer(R.IncompatibilitiesPrompt_Warning, DialogResult.No),
                () => clicked && Names().Contains("Vision Toolkit"));
            // No "msiexec /i" line may appear after the starting offset.
            Assert.Empty(Installs(start));
        }

        [Fact]
        public void ACriticalNotificationStopsTheFirstInstallOnly()
        {
            int start = Fresh();
            // Both start at values the assertions reject, so a step that never ran fails the test.
            bool progress = true;
            int stopped = -1;
            try
            {
                // The critical prompt answered with OK stops the first install: the progress
                // control stays hidden and nothing is installed. A second Install click then
                // proceeds until the named row leaves the grid.
                Ui.Window(
                    Listed,
                    Click("installButton"),
                    Ui.Answer(R.IncompatibilitiesPrompt_Critical, DialogResult.OK),
                    () => clicked,
                    Ui.Do(() => progress = F<Control>("usXtraProgressControl").Visible),
                    Ui.Do(() => stopped = Installs(start).Count),
                    Click("installButton"),
                    () => clicked && !Names().Contains("DAQ Driver Patch"));
            }
            finally
            {
                Restore();
            }
            Assert.False(progress);
            Assert.Equal(0, stopped);
            // The second run must have logged an install line naming the remaining package.
            Assert.Contains(Installs(start), l => l.Contains("DAQ-1.0.1"));
        }

        [Fact]
        public void AboutShowsTheLastCheckAndInstallDates()
        {
            List<string> seen = new List<string>();
            // Writes a fixed timestamp and keeps the previous value, so the finally block can put
            // it back (null deletes it).
            object old = ServiceStateTests.Set(Registry.CurrentUser, "LastInstallDate", "2021-03-04T05:06:00");
            try
            {
                Ui.Window(
                    Listed,
                    Later(() => F<BarItem>("aboutBarButtonItem").PerformClick()),
                    Ui.Answer(string.Format(R.AboutLastInstall, ""), DialogResult.OK, seen),
                    () => clicked);
            }
            finally
            {
                ServiceStateTests.Set(Registry.CurrentUser, "LastInstallDate", old);
            }
            // The last check is expected as today's short date ("d") and the install date in the
            // general format ("g"), both in the current culture.
            Assert.Contains(string.Format(R.AboutLastCheck, DateTime.Now.ToString("d")), seen[0]);
            Assert.Contains(string.Format(R.AboutLastInstall, new DateTime(2021, 3, 4, 5, 6, 0).ToString("g")), seen[0]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheBannerOffersTheNewerUpdateServiceAndItsButtonInstallsIt(bool required)
        {
            int start = Fresh();
            string catalogue = File.ReadAllText(Harness.Catalogue);
            // Every Required="false" in the catalogue is replaced with the theory's value before
            // the window starts.
            File.WriteAllText(Harness.Catalogue, catalogue.Replace("Required=\"false\"", "Required=\"" + required.ToString().ToLower() + "\""));
            string banner = null;
            try
            {
                Ui.Window(
                    () => W().Controls.Count > 0 && Banner().Visible,
                    Ui.Do(() => banner = Ui.AllText(Banner())),
                    Click("installButton"),
                    Ui.Answer(required ? R.DisabledWithUpdateServiceUpdateMessage : R.IncompatibilitiesPrompt_Critical, DialogResult.OK),
                    () => clicked,
                    Ui.Do(() => Harness.Field<Button>(Banner(), "actionButton").PerformClick()),
                    () => !Banner().Visible && F<Control>("usXtraGridPage").Visible);
            }
            finally
            {
                // The original catalogue text is written back, and the product key added by the
                // install is removed. The false argument stops DeleteSubKeyTree from throwing when
                // the key is missing.
                File.WriteAllText(Harness.Catalogue, catalogue);
                Registry.LocalMachine.DeleteSubKeyTree(UpdateConstants.RegistryKey + @"\Products\UpdateService", false);
            }
            Assert.Contains(required ? R.UserNotification_SelfUpdateRequired : R.UserNotification_SelfUpdateOptional, banner);
            Assert.Contains(Installs(start), l => l.Contains("US-99.0"));
        }

        [Fact]
        public void ExitClosesTheWindowAndSubmitsTheRecordedErrors()
        {
            // A new GUID lets the assertion find this run's entry among earlier reports.
            string marker = Guid.NewGuid().ToString();
            Harness.Get<IReport>().LogError("InstallTests", marker, null);
            int open = -1;
            Ui.Window(Listed, Ui.Do(() =>
            {
                F<BarItem>("exitBarButtonItem").PerformClick();
                // Counted straight after the click, within the same step, and expected to be 0.
                open = Application.OpenForms.Count;
            }));
            Assert.Equal(0, open);
            // Exiting must write the recorded error, as "source: message", to reports.log.
            Assert.Contains("InstallTests: " + marker, File.ReadAllText(Path.Combine(Harness.Work, "reports.log")));
        }

        /// <summary>Notifications count as unread again.</summary>
        private static int Fresh()
        {
            // Passing null deletes the value.
            ServiceStateTests.Set(Registry.CurrentUser, "SeenNotifications", null);
            return Harness.Log().Length;
        }

        /// <summary>The seeded products again, and no restart pending.</summary>
        private static void Restore()
        {
            EngineTests.Seed();
            // The presenter's private rebootRequested field is set back through reflection on the
            // instance held by the container.
            typeof(UpdateServicePresenter).GetField("rebootRequested", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(Harness.Get<IUpdateServicePresenter>(), false);
        }

        private static List<string> Installs(int start)
        {
            // The log is split on '\n', and only lines beginning with "msiexec /i" are kept.
            return Harness.Log().Substring(start).Split('\n').Where(l => l.StartsWith("msiexec /i")).ToList();
        }

        private static bool Listed()
        {
            // The window must have children before the grid is looked up.
            return W().Controls.Count > 0 && Grid().Rows.Count > 0;
        }

        /// <summary>Runs the action from the message loop, so the timer can answer its dialogs.</summary>
        private static Func<bool> Later(Action action)
        {
            return Ui.Do(() =>
            {
                // Reset before queueing, so a waiting step never sees the true left by an earlier
                // action.
                clicked = false;
                // BeginInvoke returns at once, so this step does not block while the action's
                // modal dialogs are open.
                W().BeginInvoke(new Action(() =>
                {
                    action();
                    clicked = true;
                }));
            });
        }

        private static Func<bool> Click(params string[] buttons)
        {
            // The buttons are clicked in the given order inside one queued action.
            return Later(() => Array.ForEach(buttons, b => F<Button>(b).PerformClick()));
        }

        private static UpdateServiceWindow W()
        {
            return Ui.Main<UpdateServiceWindow>();
        }

        private static T F<T>(string name)
        {
            return Harness.Field<T>(W(), name);
        }

        private static Control Banner()
        {
            return F<Control>("usXtraNotificationControl");
        }

        private static DataGridView Grid()
        {
            // The DataGridView is found inside a named child of the grid page; First throws if
            // there is none.
            return Harness.Field<Control>(F<Control>("usXtraGridPage"), "usXtraGridView1").Controls.OfType<DataGridView>().First();
        }

        private static void Uncheck(string name)
        {
            // Column 2 holds the name and column 0 the check box. First throws if no row contains
            // the name.
            Grid().Rows.Cast<DataGridViewRow>().First(r => ((string)r.Cells[2].Value).Contains(name)).Cells[0].Value = false;
        }

        private static string Names()
        {
            // Joined with "|" so that Contains can test whether a name is still listed.
            return string.Join("|", Grid().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
        }
    }
}
