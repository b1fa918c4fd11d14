using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpdateService.Tests
{
    /// <summary>
    /// One machine for all tests: the stand-ins of stubs/ first on PATH, a registry of its own with the
    /// catalogue's products seeded, the update server stand-in on a free loopback port, and
    /// ObjectFactory configured as UpdateService.Main configures it.
    /// </summary>
    public static class Harness
    {
        public static readonly string Root = FindRoot();
        public static readonly string Work = Path.Combine(Path.GetTempPath(), "us-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string StubsLog = Path.Combine(Work, "stubs.log");
        public static readonly string Catalogue = Path.Combine(Work, "catalogue.xml");
        public static readonly string ServerUrl;
        private static Process server;

        static Harness()
        {
            Directory.CreateDirectory(Work);
            File.Copy(Path.Combine(Root, "stubs", "UpdateServer", "catalogue.xml"), Catalogue);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "helpviewer");
            Environment.SetEnvironmentVariable("STUBS_LOG", StubsLog);
            Environment.SetEnvironmentVariable("SCHTASKS_DIR", Path.Combine(Work, "tasks"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Work, "registry"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Work);
            Registry.CurrentUser.DeleteSubKeyTree(UpdateConstants.RegistryKey, false);
            Run("msiexec", "/seed \"" + Catalogue + "\"");

            int port = FreePort();
            ServerUrl = "http://127.0.0.1:" + port + "/";
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --catalogue \"{2}\" --reports \"{3}\"",
                Path.Combine(Root, "stubs", "UpdateServer", "bin", "Debug", "net48", "UpdateServer.exe"), port, Catalogue, Work))
                { UseShellExecute = false });
            EventHandler stop = (s, e) => { try { server.Kill(); } catch { } };
            AppDomain.CurrentDomain.ProcessExit += stop;
            AppDomain.CurrentDomain.DomainUnload += stop;
            UpdateConfig.ServerUrl = ServerUrl;
            WaitForServer();

            StructureMapConfiguration.UseDefaultStructureMapConfigFile = false;
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateServiceWindow>();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateConfig>();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<CommandLine>();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<TELRAVIK.UpdateWizard.UpdateEngine.UpdateEngine>();
        }

        public static T Get<T>()
        {
            return ObjectFactory.GetInstance<T>();
        }

        /// <summary>The stand-ins' calls so far, one line each.</summary>
        public static string Log()
        {
            return File.Exists(StubsLog) ? File.ReadAllText(StubsLog) : string.Empty;
        }

        public static int Run(string exe, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(exe, arguments) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>The value of a private field of the program's own classes (a control of a form).</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                {
                    return (T)f.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "start")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static void WaitForServer()
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", new Uri(ServerUrl).Port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("update server did not start");
        }
    }

    /// <summary>
    /// Runs program code on a UI thread of its own and works through steps from a timer on that
    /// thread, so modal dialogs are answered as a user would answer them.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Mono binds its WinForms synchronization context to the first UI thread, so every test
        /// runs its UI on this one thread.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            // Every UI run needs the configured ObjectFactory and the stand-ins.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Harness).TypeHandle);
            Thread thread = new Thread(() =>
            {
                foreach (Action action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs start (which may block in Application.Run or a modal dialog) and the steps; each step
        /// returns true when done, false to be tried again on the next tick. Open forms are closed
        /// when the steps are done.
        /// </summary>
        public static void Run(Action start, params Func<bool>[] steps)
        {
            Exception error = null;
            int step = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            Work.Add(() =>
            {
                DateTime deadline = DateTime.Now.AddSeconds(90);
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        while (error == null && step < steps.Length && steps[step]())
                        {
                            step++;
                        }
                        if (error == null && step < steps.Length && DateTime.Now > deadline)
                        {
                            throw new TimeoutException("step " + step + " did not finish");
                        }
                    }
                    catch (Exception ex)
                    {
                        error = error ?? ex;
                    }
                    if (error != null || step == steps.Length)
                    {
                        // One form a tick, the top one first: Mono does not close a form under an open modal dialog.
                        Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                        if (top == null)
                        {
                            timer.Stop();
                        }
                        else
                        {
                            top.Close();
                        }
                    }
                };
                timer.Start();
                try
                {
                    start();
                    while (timer.Enabled && DateTime.Now < deadline.AddSeconds(10))
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                }
                timer.Dispose();
                done.Set();
            });
            done.WaitOne();
            if (error != null)
            {
                throw new Exception("UI step " + step + ": " + error.Message, error);
            }
        }

        /// <summary>The main window as UpdateServiceStarter.RunMainWindow shows it.</summary>
        public static void Window(params Func<bool>[] steps)
        {
            Run(() => Application.Run((Form)Harness.Get<IUpdateServiceView>()), steps);
        }

        public static Func<bool> Do(Action action)
        {
            return () => { action(); return true; };
        }

        public static Func<bool> Until(Func<bool> condition)
        {
            return condition;
        }

        /// <summary>Answers the open dialog whose text holds the given words; keeps its text in seen.</summary>
        public static Func<bool> Answer(string words, DialogResult answer, List<string> seen = null)
        {
            return () =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && AllText(f).Contains(words));
                if (dialog == null)
                {
                    return false;
                }
                if (seen != null)
                {
                    seen.Add(AllText(dialog));
                }
                dialog.DialogResult = answer;
                dialog.Close();
                return true;
            };
        }

        public static T Main<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().First();
        }

        /// <summary>The text of a control and its children; Mono's message box draws its text from a field.</summary>
        public static string AllText(Control control)
        {
            FieldInfo boxText = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return control.Text + "\n" + (boxText == null ? "" : boxText.GetValue(control) + "\n") + string.Join("\n", control.Controls.Cast<Control>().Select(AllText));
        }
    }
}
