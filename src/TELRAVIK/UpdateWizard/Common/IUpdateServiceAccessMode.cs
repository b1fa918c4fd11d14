/*
 * StructureMap plug-in contract with one yes/no query.
 */
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface IUpdateServiceAccessMode
    {
        bool IsEnabled();
    }
}
