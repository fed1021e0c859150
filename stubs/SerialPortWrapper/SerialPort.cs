// Stand-in for the outside library SerialPortWrapper and the device behind the serial link: it
// answers each status request with the readings set on it for that request. No port is opened.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SerialPortWrapper
{
    /// <summary>
    /// The serial link to the device. While closed, or for a request with no readings set, it
    /// gives no answer (null).
    /// </summary>
    public class SerialPort
    {
        private readonly Dictionary<string, Dictionary<uint, string>> _readings = new Dictionary<string, Dictionary<uint, string>>();

        public bool IsOpen { get; private set; }

        public void Open()
        {
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        /// <summary>
        /// Sets what the device answers to a request: a reading by IO id.
        /// </summary>
        public void SetReadings(string request, Dictionary<uint, string> readings)
        {
            _readings[request] = readings;
        }

        public Task<Dictionary<uint, string>> SendAsync(string request, CancellationToken cancellationToken)
        {
            _readings.TryGetValue(request, out var readings);
            return Task.FromResult(IsOpen ? readings : null);
        }
    }
}
