/*
 * Tests program startup: the second-instance check, the built program run as a separate mono
 * process, the unhandled-exception handler and command-line parsing. Start copies how Main hands a
 * parsed command line to the starter view taken from the container, and the other test classes
 * call it too.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using Xunit;

namespace UpdateService.Tests
{
    public class StartTests
    {
        /// <summary>As Main starts; the command line is a new one, as the container's single one keeps earlier flags.</summary>
        internal static void Start(bool primary, params string[] args)
        {
            ICommandLine line = new CommandLine();
            line.Parse(args);
            Harness.Get<IUpdateServiceStarterView>().StartUpdateService(line, primary);
        }

        [Fact]
        public void ASecondCopySaysAnotherInstanceIsRunning()
        {
            // primary is false, so the program must report another running instance.
            Ui.Run(() => Start(false), Ui.Answer(Resources.AnotherInstanceRunning, DialogResult.OK));
        }

        [Fact]
        public void TheProgramWritesItsLogAndHoldsOffASecondCopy()
        {
            // A unique directory keeps this run's log and lock file apart from other runs.
            string tmp = Path.Combine(Harness.Work, Guid.NewGuid().ToString("N")), log = Path.Combine(tmp, "run.log");
            Directory.CreateDirectory(tmp);
            // UseShellExecute must be false for EnvironmentVariables to be used.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + UpdateConstants.UpdateServiceExe + "\" -log " + log) { UseShellExecute = false };
            info.EnvironmentVariables["TMPDIR"] = tmp;
            // Points the child process at the harness update server.
            info.EnvironmentVariables["UPDATE_SERVER_URL"] = Harness.ServerUrl;
            using (Process p = Process.Start(info))
            {
                try
                {
                    // Polls every 100 ms, up to 150 times, which is about 15 seconds, for the
                    // first check to be logged.
                    for (int i = 0; i < 150 && !(File.Exists(log) && File.ReadAllText(log).Contains("Check for updates: ")); i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Contains("Check for updates: ", File.ReadAllText(log));
                    // The copy's lock file is in its TMPDIR; an absolute name puts this one there too.
                    Assert.False(new SingleInstance(Path.Combine(tmp, "ZenbeNix"), SingleInstance.Uniqueness.Host).IsPrimaryInstance());
                }
                finally
                {
                    // Killed in finally, so the child process does not outlive the test.
                    p.Kill();
                }
            }
        }

        [Fact]
        public void AnUnhandledErrorIsShownLoggedAndReported()
        {
            string log = Path.Combine(Harness.Work, "error.log");
            ILogger logger = Harness.Get<ILogger>();
            logger.Enabled = true;
            // The logger is opened on a file of its own, so its contents can be asserted.
            logger.Open(log);
            // The private static handler is found by reflection and called with a null sender, the
            // same shape as an Application.ThreadException handler.
            MethodInfo handler = typeof(TELRAVIK.UpdateWizard.UpdateView.UpdateService).GetMethod("ThreadHandler", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                Ui.Run(() => handler.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("boom 42")) }),
                    Ui.Answer(Resources.Error_Unknown_Title, DialogResult.OK));
                // A message loop takes the quit that Application.Exit left, or it would end the next test's loop.
                Ui.Run(() => Application.Run(new Form()), Ui.Do(() => { }));
            }
            finally
            {
                // Closing and disabling the logger keeps later tests from writing to this file.
                logger.Close();
                logger.Enabled = false;
            }
            Assert.Contains("ERROR: boom 42", File.ReadAllText(log));
            // The handler must also file a report under its own name.
            Assert.Contains("UpdateUIMain:ThreadHandler", File.ReadAllText(Path.Combine(Harness.Work, "reports.log")));
        }

        [Theory]
        [InlineData("", "False||Advanced|False|False|False|False")]
        [InlineData("-LOG a b.log -Basic", "True|a|Basic|False|False|False|False")]
        [InlineData("x -background -newInstall -log", "False||Advanced|True|True|False|False")]
        [InlineData("-changeGlobalState -CHANGECACHESTATE", "False||Advanced|False|False|True|True")]
        public void CommandLineReadsItsFlags(string args, string expected)
        {
            CommandLine line = new CommandLine();
            // Splitting with RemoveEmptyEntries turns the empty row into an empty argument array.
            line.Parse(args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(expected, string.Join("|", line.IsLogging, line.LogfilePath, line.UIMode, line.IsBackground, line.IsNewInstall, line.ChangeGlobalState, line.ChangeCacheState));
        }
    }
}
