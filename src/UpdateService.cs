/*
 * Serves as the program entry point. It hooks handlers for unhandled exceptions, configures the
 * StructureMap container by scanning four assemblies instead of reading a config file, prepares
 * Windows Forms rendering, parses the command line, and opens the log on request. It then hands
 * control to the starter view resolved from the container and closes the log after that call
 * returns. Both exception handlers record the error, show the generic unknown-error box, and exit
 * the application.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    public class UpdateService
    {
        /// <summary>
        /// Created when the class initializes, before Main runs; IsPrimaryInstance tells the
        /// starter whether another instance is already running on this host.
        /// </summary>
        private static readonly SingleInstance singleInstanceControl = new SingleInstance("ZenbeNix", SingleInstance.Uniqueness.Host);

        [STAThread]
        static void Main(string[] args)
        {
            // Hooked before any other step, so failures during container setup also reach a
            // handler.
            AppDomain.CurrentDomain.UnhandledException += UnhandledHandler;
            Application.ThreadException += ThreadHandler;

            // Configuration must finish before the first ObjectFactory.GetInstance call, because
            // every later resolve, including those in page constructors, depends on it.
            StructureMapConfiguration.UseDefaultStructureMapConfigFile = false;
            StructureMapConfiguration.ScanAssemblies().IncludeTheCallingAssembly();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateConfig>();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdatePresentation.CommandLine>();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateEngine.UpdateEngine>();

            // These calls must come before any window is created;
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            DevExpress.Skins.SkinManager.EnableFormSkins();
            Application.SetCompatibleTextRenderingDefault(false);

            ICommandLine commandLine =
                ObjectFactory.GetInstance<ICommandLine>();
            commandLine.Parse(args);

            ILogger logger = ObjectFactory.GetInstance<ILogger>();
            // Enabled is set even when logging is off, so RecordException sees it and skips
            // writing to the log.
            logger.Enabled = commandLine.IsLogging;
            if (commandLine.IsLogging)
            {
                logger.Open(commandLine.LogfilePath);
            }

            IUpdateServiceStarterView usApp =
                ObjectFactory.GetInstance<IUpdateServiceStarterView>();
            usApp.StartUpdateService(commandLine, singleInstanceControl.IsPrimaryInstance());

            logger.Close();
        }

        private static void UnhandledHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // The cast yields null when the thrown object is not an Exception; any failure that
            // causes inside RecordException is absorbed by its empty catch.
            Exception e = args.ExceptionObject as Exception;
            RecordException("UpdateUIMain:UnhandledHandler", e);
            DisplayUnknownErrorMessage();
            Application.Exit();
        }

        private static void ThreadHandler(object sender, ThreadExceptionEventArgs args)
        {
            RecordException("UpdateUIMain:ThreadHandler", args.Exception);
            DisplayUnknownErrorMessage();
            Application.Exit();
        }

        public static void DisplayUnknownErrorMessage()
        {
            // The unknown-error text is formatted with the support link text as {0}, the same pair
            // ErrorPage uses, but it appears here as plain text with no link.
            MessageBox.Show(
                    string.Format(
                            UpdateView.Properties.Resources.Error_Unknown_Description,
                            UpdateView.Properties.Resources.ErrorContactSupportLinkText), 
                    UpdateView.Properties.Resources.Error_Unknown_Title,
                    MessageBoxButtons.OK);

        }

        /// <summary>
        /// The empty catch keeps a failure inside an exception handler from throwing again; if
        /// reporting throws, the log steps after it are skipped.
        /// </summary>
        private static void RecordException(string location, Exception e)
        {
            try
            {
                IReport report = ObjectFactory.GetInstance<IReport>();
                if (report.IsErrorReportingEnabled)
                {
                    report.LogError(location, String.Empty, e);
                    // Sent now: the program ends after this, and no window may close to submit it.
                    report.Submit();
                }

                ILogger logger = ObjectFactory.GetInstance<ILogger>();
                if (logger.Enabled)
                {
                    logger.LogError(e.Message);
                    logger.Log("Stack Trace", e.StackTrace);
                    // Closed here because Application.Exit follows, and Main's own Close may never
                    // run.
                    logger.Close();
                }
            }
            catch { }
        }
    }
}
