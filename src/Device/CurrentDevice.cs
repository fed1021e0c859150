/*
 * Holds what is known of the connected device; VisibilityDependence reads HardwareVersion.Header
 * from the instance stored under "CurrentDevice".
 */
namespace UI.Core.Device
{
    /// <summary>
    /// The connected device.
    /// </summary>
    public class CurrentDevice
    {
        public HardwareVersion HardwareVersion { get; set; }

        public System.Version ConfigurationVersion { get; set; }

        public int SpecId { get; set; }

        public ConfigurationType ConfigurationType { get; set; }

        public StatusProtocolFeatures StatusProtocolFeatures { get; set; }
    }
}
