/*
 * Tests the main update window end to end: the progress texts and the listing that a check
 * produces, the menu commands, and the error banner shown when the server cannot be reached. Each
 * test drives the window through Ui steps on the shared UI thread. The static helpers at the end
 * reach the window's controls through their private fields and are imported by other test classes.
 * Tests that change shared state (the recorded products, the server URL, the update selection
 * option) put it back in a finally block, so later tests see the seeded catalogue again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Controls;
using TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using Xunit;

namespace UpdateService.Tests
{
    public class CheckForUpdatesTests
    {
        /// <summary>
        /// Expected titles, in grid order, of the leading rows up to the last critical one. The
        /// default listing appends the upgrade rows after these, and the critical-only option lists
        /// exactly these.
        /// </summary>
        private static readonly string[] Critical = { "Urgent Updates", "Vision Toolkit 2.1", "Critical Updates", "DAQ Driver Patch 1.0.1", "Analysis Runtime 3.2", "Motion Module Hotfix 1.2.1" };

        [Fact]
        public void StartShowsProgressThenListBySeverityAndSelectedDescription()
        {
            // Filled on the UI thread and read only after Ui.Run returns, which waits for the run
            // to finish.
            List<string> texts = new List<string>();
            Ui.Run(() =>
                {
                    // The window is built here instead of through Ui.Window so the progress
                    // handler is attached before Application.Run starts the check; otherwise the
                    // first progress texts would be missed.
                    Form w = (Form)Harness.Get<IUpdateServiceView>();
                    Harness.Field<Control>(Harness.Field<Control>(w, "usXtraProgressControl"), "progressLabelControl").TextChanged += (s, e) => texts.Add(((Control)s).Text);
                    Application.Run(w);
                },
                Ui.Until(Listed),
                Ui.Do(() =>
                {
                    // The whole default listing: the critical rows first, then the upgrade rows.
                    Assert.Equal(Critical.Concat(new[] { "Upgrades and Service Packs", "DAQ Driver 2.0", "Motion Module Service Pack 1 1.3" }), Titles());
                    // At first, the description shows the first row's notifications, including the
                    // urgent notice.
                    Assert.Contains("Closes a security hole", Description());
                    Assert.Contains(Resources.Notification_UrgentUpdate, Description());
                    // Setting CurrentCell selects that row, and the description follows the
                    // selection.
                    Grid().CurrentCell = Row("Analysis Runtime 3.2").Cells[2];
                    Assert.Contains("Corrects rounding", Description());
                    // OnMouseUp is protected, so it is invoked through reflection, one pixel
                    // inside the link's text rectangle so that it lands on the link text. The next
                    // step waits until the log holds the xdg-open call for that notification's
                    // address.
                    HyperlinkControl link = Descendants(Harness.Field<Control>(Page(), "usXtraUpdateDescription1")).OfType<HyperlinkControl>().First();
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, link.ViewInfo.TextRect.X + 1, link.ViewInfo.TextRect.Y + 1, 0) });
                }),
                Ui.Until(() => Harness.Log().Contains("xdg-open https://updates.example/notifications/analysis-rounding")));
            // Every stage appears once and in this order; a missing, repeated or extra label text
            // fails the test.
            Assert.Equal(new[] { Resources.CheckingForUpdates_CheckingWeb, Resources.CheckingForUpdates_CollectingInformation, Resources.CheckingForUpdates_ProcessingResults }, texts);
        }

        [Fact]
        public void CheckMenuShowsNoUpdatesTextWhenAllIsCurrent()
        {
            // The finally block seeds the catalogue's products again, so the recorded installs do
            // not hide updates from later tests.
            try
            {
                Ui.Window(
                    Ui.Until(Listed),
                    Ui.Do(() =>
                    {
                        // Records each offered product at its offered version, so a new check
                        // finds nothing newer to offer.
                        foreach (string p in new[] { "DAQDriver 2.0", "VisionToolkit 2.1", "AnalysisRuntime 3.2", "MotionModule 1.3" })
                        {
                            Harness.Run("msiexec", "/record " + p);
                        }
                        // This starts a fresh check; the wait ends when the no-updates control
                        // shows in place of the grid.
                        Menu("checkForUpdatesBarButtonItem");
                    }),
                    Ui.Until(() => Harness.Field<Control>(Page(), "usXtraNoUpdatesFoundControl1").Visible && !Grid().Visible));
            }
            finally
            {
                Harness.Run("msiexec", "/seed \"" + Harness.Catalogue + "\"");
            }
        }

        [Fact]
        public void UnreachableServerShowsConnectionErrorBanner()
        {
            // Port 0 lets the system pick a free port. The listener is stopped again, so
            // connections to the URL built from it are refused.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            UpdateConfig.ServerUrl = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/";
            closed.Stop();
            try
            {
                Ui.Window(Ui.Until(() =>
                {
                    // The banner belongs to the main window, not to the list page, and the page
                    // must be hidden while it shows.
                    Control banner = W<Control>("usXtraNotificationControl");
                    return banner.Visible && !Page().Visible && Ui.AllText(banner).Contains(Resources.Error_CheckingForUpdatesError_Description);
                }));
            }
            finally
            {
                UpdateConfig.ServerUrl = Harness.ServerUrl;
            }
        }

        [Fact]
        public void CriticalOnlyOptionListsOnlyUrgentAndCritical()
        {
            // The option is set before the window opens, so the first check already uses it; the
            // previous value is put back afterwards.
            IUpdateOptions options = Harness.Get<IUpdateOptions>();
            OptionsUpdateSelection old = options.UpdateSelection;
            options.UpdateSelection = OptionsUpdateSelection.Critical;
            try
            {
                Ui.Window(Ui.Until(Listed), Ui.Do(() => Assert.Equal(Critical, Titles())));
            }
            finally
            {
                options.UpdateSelection = old;
            }
        }

        [Fact]
        public void ShowHiddenUpdatesAddsAndRemovesHiddenUpdate()
        {
            Ui.Window(
                Ui.Until(Listed),
                Ui.Do(() =>
                {
                    // The check item toggles: the first click adds the hidden update's row, and
                    // the second click removes it.
                    Menu("showHiddenUpdatesBarCheckItem");
                    Assert.Contains("Analysis Runtime Examples 3.1.1", Titles());
                    Menu("showHiddenUpdatesBarCheckItem");
                    Assert.DoesNotContain("Analysis Runtime Examples 3.1.1", Titles());
                }));
        }

        /// <summary>
        /// Used as the first step of most tests to wait until a check has filled the grid.
        /// </summary>
        internal static bool Listed()
        {
            return Grid().Rows.Count > 0;
        }

        internal static UsXtraGridPage Page()
        {
            return W<UsXtraGridPage>("usXtraGridPage");
        }

        internal static DataGridView Grid()
        {
            // The grid view control wraps a DataGridView, and the tests read and click that inner
            // grid directly.
            return Harness.Field<UsXtraGridView>(Page(), "usXtraGridView1").Controls.OfType<DataGridView>().First();
        }

        /// <summary>The row titles without their (NEW) or (Urgent) mark.</summary>
        internal static string[] Titles()
        {
            // Column 2 holds the title. The pattern strips one leading parenthesised word and the
            // space after it.
            return Grid().Rows.Cast<DataGridViewRow>().Select(r => Regex.Replace((string)r.Cells[2].Value, @"^\(\w+\) ", "")).ToArray();
        }

        internal static DataGridViewRow Row(string title)
        {
            // EndsWith lets a title match a row that carries a mark in front of it. First throws
            // if no row matches.
            return Grid().Rows.Cast<DataGridViewRow>().First(r => ((string)r.Cells[2].Value).EndsWith(title));
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Depth first: each child comes before its own descendants, and the control itself is
            // left out.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        internal static string Description()
        {
            return Ui.AllText(Harness.Field<Control>(Page(), "usXtraUpdateDescription1"));
        }

        internal static void Menu(string item)
        {
            // PerformClick raises the item's click handlers as a user's click would.
            W<BarItem>(item).PerformClick();
        }

        internal static T W<T>(string field)
        {
            // Reads a private field of the first open UpdateServiceWindow; this throws if no such
            // window is open.
            return Harness.Field<T>(Ui.Main<UpdateServiceWindow>(), field);
        }
    }
}
