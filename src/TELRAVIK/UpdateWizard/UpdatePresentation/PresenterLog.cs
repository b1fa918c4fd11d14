using System;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Writes to the -log file and records failures in the error report.
    /// </summary>
    internal static class PresenterLog
    {
        public static void Log(string title, string text)
        {
            ILogger logger = ObjectFactory.GetInstance<ILogger>();
            if (logger.Enabled)
            {
                logger.Log(title, text);
            }
        }

        /// <summary>
        /// Logs and reports an unexpected failure. Anything that fails here is swallowed, so that
        /// recording one failure cannot raise another.
        /// </summary>
        public static void Record(string location, Exception e)
        {
            try
            {
                IReport report = ObjectFactory.GetInstance<IReport>();
                if (report.IsErrorReportingEnabled)
                {
                    report.LogError(location, e.Message, e);
                }

                ILogger logger = ObjectFactory.GetInstance<ILogger>();
                if (logger.Enabled)
                {
                    logger.LogError(location + ": " + e.Message);
                    logger.Log("Stack Trace", e.StackTrace);
                }
            }
            catch
            {
            }
        }
    }
}
