/*
 * Checks whether a path names a compiled resource in the Brand assembly by scanning that
 * assembly's ".g" resource set. When the path is missing, it logs an error and sends a failure
 * notification; an empty path returns false without either.
 */
using System.Collections;
using System.Reflection;
using System.Resources;
using log4net;
using UI.Core.Communication.Events.Notification;

namespace UI.Core.Resources
{
    public static class ResourceValidator
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static bool ResourceExists(string resourcePath)
        {
            if (string.IsNullOrEmpty(resourcePath))
            {
                return false;
            }

            var resourcesAssembly = Assembly.Load("Brand");
            var resourcesName = resourcesAssembly.GetName().Name;
            var resourcesManager = new ResourceManager(resourcesName + ".g", resourcesAssembly);
            try
            {
                // Asks for the invariant-culture set, creating it if needed and trying parent
                // cultures.
                var resourceSet = resourcesManager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true);

                foreach (DictionaryEntry item in resourceSet)
                {
                    // Keys are compared with the lower-cased path, so "Images/Logo.png" matches
                    // the key "images/logo.png".
                    if (item.Key.Equals(resourcePath.ToLowerInvariant()))
                    {
                        return true;
                    }
                }

                Log.Error("Unable to load resource from path: " + resourcePath);
                EventMessenger.Messenger.Instance.Send(MessageNotificationEventArgs.Failure("load_resource_path_fail", "Unable to load resource from path", resourcePath));
                return false;
            }
            finally
            {
                // Runs on every exit, including the early true return, so the loaded sets are
                // released.
                resourcesManager.ReleaseAllResources();
            }
        }
    }
}
