namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Marks a class as a view of the presentation layer.
    /// </summary>
    public interface IView
    {
    }
}
