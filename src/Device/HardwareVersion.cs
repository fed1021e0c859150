namespace UI.Core.Device
{
    /// <summary>
    /// The connected device's hardware; Header names it, as the Hardware attributes do.
    /// </summary>
    public class HardwareVersion
    {
        public string Header { get; set; }
    }
}
