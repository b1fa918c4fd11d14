/*
 * The page that shows an error of the given type.
 */
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    [PluginFamily("Default")]
    public interface IErrorPageView
    {
        void SetError(ErrorType type);
    }
}
