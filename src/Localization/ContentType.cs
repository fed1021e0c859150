namespace UI.Core.Localization
{
    /// <summary>
    /// Whether a uid asks for a label or a tooltip.
    /// </summary>
    public enum ContentType
    {
        Label,
        Tooltip
    }
}
