/*
 * Tests start-up modes that run before, or instead of, the main window: the background check
 * toast, new-install scheduling, the state-switching flags and the machine registry states. Each
 * test starts the program through StartTests.Start inside Ui.Run and answers the message boxes it
 * expects. Set writes or deletes a value under the program's key in a given hive and returns the
 * old value, so callers here and in the install tests can restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using Xunit;

namespace UpdateService.Tests
{
    public class ServiceStateTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test in the class.
        /// </summary>
        public ServiceStateTests()
        {
            // Mono binds LocalMachine at its first use: the harness must point it at its own store first.
            RuntimeHelpers.RunClassConstructor(typeof(Harness).TypeHandle);
        }

        [Fact]
        public void BackgroundCheckToastsNewAndTotalAndOkOpensTheWindow()
        {
            // One update is marked as already displayed, so the toast is expected to be formatted
            // with 5 and 6.
            object displayed = Set(Registry.CurrentUser, "DisplayedUpdates", "VIS-2.1");
            try
            {
                // OK on the toast must open the main window.
                Ui.Run(() => StartTests.Start(true, "-background"),
                    Ui.Answer(string.Format(Resources.UpdateToastWithOld, 5, 6), DialogResult.OK),
                    Ui.Until(() => Application.OpenForms.OfType<UpdateServiceWindow>().Any()));
            }
            finally
            {
                Set(Registry.CurrentUser, "DisplayedUpdates", displayed);
            }
        }

        [Fact]
        public void BackgroundCheckWithoutNewUpdatesShowsNoToast()
        {
            // All six updates are marked as displayed, so there is nothing new to show.
            object displayed = Set(Registry.CurrentUser, "DisplayedUpdates", "DAQ-1.0.1;DAQ-2.0;VIS-2.1;ANA-3.2;MOT-SP1;MOT-1.2.1");
            int forms = -1;
            try
            {
                // The step counts open forms once startup has been handed to the message loop; 0
                // means no toast and no window.
                Ui.Run(() => StartTests.Start(true, "-background"), Ui.Do(() => forms = Application.OpenForms.Count));
            }
            finally
            {
                Set(Registry.CurrentUser, "DisplayedUpdates", displayed);
            }
            Assert.Equal(0, forms);
        }

        [Fact]
        public void NewInstallSchedulesTheBackgroundCheckOnYes()
        {
            string task = "/TN \"" + UpdateOptions.TaskName + "\"";
            // An exit code of 0 means the task already existed, so the test deletes the task only
            // if it created it.
            bool had = Harness.Run("schtasks", "/Query " + task) == 0;
            int before = Harness.Log().Length;
            // Yes on the new-install prompt schedules the check, and then the success message is
            // acknowledged.
            Ui.Run(() => StartTests.Start(true, "-newInstall"),
                Ui.Answer(Resources.NewInstallToastBody, DialogResult.Yes),
                Ui.Answer(Resources.NewInstallConfigureSuccess, DialogResult.OK));
            string log = Harness.Log().Substring(before);
            if (!had)
            {
                Harness.Run("schtasks", "/Delete /F " + task);
            }
            Assert.Contains("schtasks /Create /F /TN " + UpdateOptions.TaskName, log);
            Assert.Contains("-background", log);
        }

        [Fact]
        public void StateSwitchesFlipTheServiceAndEmptyTheCache()
        {
            // Both settings are saved so they can be restored afterward.
            bool disabled = UpdateConstants.LocalAdminDisable, cache = UpdateConstants.CacheDownloads;
            string gone = Path.Combine(UpdateConstants.CacheDirectory, "t-gone"), kept = Path.Combine(UpdateConstants.CacheDirectory, "t-kept");
            Directory.CreateDirectory(gone);
            Directory.CreateDirectory(Path.Combine(kept, "x"));
            UpdateConstants.CacheDownloads = true;
            // Tries to make x undeletable with chattr +i, falling back to chmod 555 on its parent.
            // locked is true only if the rmdir that follows then fails.
            bool locked = Harness.Run("sh", "-c \"cd '" + kept + "' && { chattr +i x || chmod 555 .; } 2>/dev/null; ! rmdir x 2>/dev/null\"") == 0;
            List<string> seen = new List<string>();
            try
            {
                // Running the flag twice must first flip LocalAdminDisable and then restore it.
                Ui.Run(() => StartTests.Start(true, "-changeGlobalState"));
                Assert.NotEqual(disabled, UpdateConstants.LocalAdminDisable);
                Ui.Run(() => StartTests.Start(true, "-changeGlobalState"));
                Assert.Equal(disabled, UpdateConstants.LocalAdminDisable);
                // The failed-removal message is expected only when a directory could not be
                // deleted.
                Ui.Run(() => StartTests.Start(true, "-changeCacheState"),
                    locked ? new[] { Ui.Answer(Resources.CachedDirectoriesFailedRemoval, DialogResult.OK, seen) } : new Func<bool>[0]);
                Assert.False(UpdateConstants.CacheDownloads);
                Assert.False(Directory.Exists(gone));
                // If the directory was locked, exactly one message naming it must appear;
                // otherwise there must be none.
                Assert.Equal(locked, seen.Count == 1 && seen[0].Contains(kept));
            }
            finally
            {
                // The immutable flag and the permissions are undone first, so rm can remove the
                // directory.
                Harness.Run("sh", "-c \"chattr -i '" + kept + "/x'; chmod 755 '" + kept + "'; rm -rf '" + kept + "'\"");
                UpdateConstants.CacheDownloads = cache;
            }
        }

        /// <summary>
        /// Each row gives the registry value, the resource name of the expected message and whether
        /// the main window should still open.
        /// </summary>
        [Theory]
        [InlineData("Disabled", 1, "UpdateServiceDisabledMessage", false)]
        [InlineData("SiteAdminMode", 2, "UserMessage_EnabledForInfoOnly", true)]
        [InlineData("SiteAdminMode", 3, "UserMessage_CriticalEnabledOnly", true)]
        public void MachineStateShowsItsMessage(string name, int value, string message, bool opens)
        {
            bool done = false, opened = false;
            object old = Set(Registry.LocalMachine, name, value);
            try
            {
                // done is set when Start returns, so the wait ends either on the window opening or
                // on startup finishing without it.
                Ui.Run(() => { StartTests.Start(true); done = true; },
                    Ui.Answer(Resources.ResourceManager.GetString(message), DialogResult.OK),
                    Ui.Until(() => (opened = Application.OpenForms.OfType<UpdateServiceWindow>().Any()) || done));
            }
            finally
            {
                // The old value is written back, or deleted if there was none.
                Set(Registry.LocalMachine, name, old);
            }
            Assert.Equal(opens, opened);
        }

        /// <summary>Sets (null: deletes) a value under the program's key; returns the old one.</summary>
        internal static object Set(RegistryKey hive, string name, object value)
        {
            using (RegistryKey key = hive.CreateSubKey(UpdateConstants.RegistryKey))
            {
                object old = key.GetValue(name);
                if (value == null)
                {
                    // The false argument means a missing value does not throw.
                    key.DeleteValue(name, false);
                }
                else
                {
                    key.SetValue(name, value);
                }
                return old;
            }
        }
    }
}
