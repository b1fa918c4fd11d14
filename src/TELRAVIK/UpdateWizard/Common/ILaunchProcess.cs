using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface ILaunchProcess
    {
        /// <summary>
        /// Returns the exit code when waiting, 0 when not, and -1 when the process could not run.
        /// </summary>
        int Launch(string exe, string arguments, bool wait, bool elevated);
    }
}
