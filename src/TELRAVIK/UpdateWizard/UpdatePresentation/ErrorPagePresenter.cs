/*
 * Shows the chosen error on its page: View and ErrorType must be set before Display, which hands
 * the type to the view.
 */
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    [Pluggable("Default")]
    public class ErrorPagePresenter : UpdateServicePagePresenterBase, IErrorPagePresenter
    {
        public IErrorPageView View { get; set; }

        /// <summary>Unknown until set.</summary>
        public ErrorType ErrorType { get; set; }

        public override void Display()
        {
            View.SetError(ErrorType);
        }
    }
}
