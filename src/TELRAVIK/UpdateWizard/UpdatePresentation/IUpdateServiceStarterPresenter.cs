using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    [PluginFamily("Default", IsSingleton = true)]
    public interface IUpdateServiceStarterPresenter
    {
        IUpdateServiceStarterView View { get; set; }

        /// <summary>
        /// Does what the command line asks; isPrimary is false in a second copy of the program.
        /// </summary>
        void StartUpdateService(ICommandLine line, bool isPrimary);
    }
}
