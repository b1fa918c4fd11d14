using System;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default", IsSingleton = true)]
    public interface IReport
    {
        bool IsErrorReportingEnabled { get; }
        void LogError(string location, string message, Exception exception);
        /// <summary>
        /// Sends the gathered errors to the update server and clears them.
        /// </summary>
        void Submit();
    }
}
