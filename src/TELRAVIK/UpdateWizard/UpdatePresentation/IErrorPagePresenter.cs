using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Shows ErrorType on its page when the page is displayed (UpdateServicePagePresenterBase.Display).
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface IErrorPagePresenter
    {
        IErrorPageView View { get; set; }
        ErrorType ErrorType { get; set; }
    }
}
