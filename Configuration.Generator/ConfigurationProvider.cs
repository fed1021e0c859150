using System.Collections.Generic;

namespace Configuration.Generator
{
    /// <summary>
    /// A configuration of the values given when it is made, by parameter id.
    /// </summary>
    public class ConfigurationProvider : IConfigurationProvider
    {
        private readonly Dictionary<int, object> _values;

        public ConfigurationProvider(Dictionary<int, object> values)
        {
            _values = values;
        }

        public object GetValue(int id)
        {
            _values.TryGetValue(id, out var value);
            return value;
        }
    }
}
