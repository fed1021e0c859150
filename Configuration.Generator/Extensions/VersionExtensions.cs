using System;

namespace Configuration.Generator.Extensions
{
    /// <summary>
    /// Helpers for comparing versions.
    /// </summary>
    public static class VersionExtensions
    {
        /// <summary>
        /// Undefined (-1) build and revision become 0, so 3.27 equals 3.27.0.0.
        /// </summary>
        public static Version ZeroOutUndefinedNumbers(this Version version)
        {
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }
    }
}
