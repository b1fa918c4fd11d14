namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Basic stacks the update list above its description; Advanced shows them side by side.
    /// </summary>
    public enum UXMode
    {
        Basic,
        Advanced
    }
}
