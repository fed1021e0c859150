using System;

namespace UI.Core.Device
{
    /// <summary>
    /// What the device's status protocol supports.
    /// </summary>
    [Flags]
    public enum StatusProtocolFeatures
    {
        None = 0,
        ExtendedStatusData = 1,
        CanAutoScanEnabled = 2
    }
}
