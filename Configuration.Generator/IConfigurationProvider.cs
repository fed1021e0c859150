namespace Configuration.Generator
{
    /// <summary>
    /// The open configuration.
    /// </summary>
    public interface IConfigurationProvider
    {
        /// <summary>
        /// A parameter's current value, or null when the configuration has none.
        /// </summary>
        object GetValue(int id);
    }
}
