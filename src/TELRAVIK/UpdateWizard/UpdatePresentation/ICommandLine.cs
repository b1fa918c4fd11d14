using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The parsed command line; one instance for the run, so every reader sees what Main parsed.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface ICommandLine
    {
        void Parse(string[] args);
        bool IsLogging { get; }
        string LogfilePath { get; }
        UXMode UIMode { get; }
        bool IsBackground { get; }
        bool IsNewInstall { get; }
        bool ChangeGlobalState { get; }
        bool ChangeCacheState { get; }
    }
}
