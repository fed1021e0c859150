using System.Collections.Generic;

namespace UI.Core
{
    /// <summary>
    /// The program's shared objects by key, such as "CurrentDevice" and "CommandExecutor". The
    /// program's start adds them.
    /// </summary>
    public static class ResourceLocator
    {
        private static readonly Dictionary<string, object> Resources = new Dictionary<string, object>();

        public static void Add(string key, object resource)
        {
            Resources[key] = resource;
        }

        /// <summary>
        /// The object under the key, or default when there is none.
        /// </summary>
        public static T Find<T>(string key)
        {
            return Resources.TryGetValue(key, out var resource) ? (T)resource : default(T);
        }
    }
}
