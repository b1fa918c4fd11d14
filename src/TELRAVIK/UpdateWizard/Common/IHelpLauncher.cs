/*
 * Opens help from a control, either at a named topic or at the help file's default page.
 */
using System.Windows.Forms;
using StructureMap;
 
namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface IHelpLauncher
    {
        void LaunchHelp(Control control, string topic);
        void LaunchHelp(Control control);
    }
}
