namespace UI.Core.Localization
{
    /// <summary>
    /// What a uid names; see SearchKey.
    /// </summary>
    public enum ParameterType
    {
        Control,
        Parameter,
        Collection,
        Other
    }
}
