namespace UI.Core.Device
{
    /// <summary>
    /// Whether the configuration is edited on its own or on a connected device.
    /// </summary>
    public enum ConfigurationType
    {
        Offline,
        Online
    }
}
