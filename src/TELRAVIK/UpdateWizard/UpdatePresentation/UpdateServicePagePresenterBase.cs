namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The presenter of a page; the page calls Display on its UI thread when it is shown.
    /// </summary>
    public abstract class UpdateServicePagePresenterBase
    {
        public abstract void Display();
    }
}
