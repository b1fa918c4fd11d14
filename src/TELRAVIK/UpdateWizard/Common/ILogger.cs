/*
 * StructureMap builds a single shared logger from this contract for the whole program.
 */
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default", IsSingleton = true)]
    public interface ILogger
    {
        bool Enabled { get; set; }
        void Open(string path);
        void Log(string title, string text);
        void LogError(string text);
        void Close();
    }
}
