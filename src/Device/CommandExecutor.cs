using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Jalterex.Functional;
using SerialPortWrapper;
using UI.Core.Communication.Responses.AdvancedResponses;
using UI.Core.Conventions;

namespace UI.Core.Device
{
    /// <summary>
    /// Sends the status requests over the serial link and turns the answers into response values.
    /// A closed link or no answer gives a failed result.
    /// </summary>
    public class CommandExecutor : IInternalStatus
    {
        private readonly SerialPort _serialPort;

        public CommandExecutor(SerialPort serialPort)
        {
            _serialPort = serialPort;
        }

        public Task<Result<List<ResponseValue>>> OnGetIoStatus(CancellationToken cancellationToken)
        {
            return GetStatus("IO", cancellationToken);
        }

        public Task<Result<List<ResponseValue>>> OnGetObdStatus(CancellationToken cancellationToken)
        {
            return GetStatus("OBD", cancellationToken);
        }

        public Task<Result<List<ResponseValue>>> OnGetLvcanStatus(CancellationToken cancellationToken)
        {
            return GetStatus("LVCAN", cancellationToken);
        }

        /// <summary>
        /// The request names the groups by their mask in hex, such as "EXT 1A".
        /// </summary>
        public Task<Result<List<ResponseValue>>> OnGetExtendedStatusGroup(ExtendedStatusDataGroups groups, CancellationToken cancellationToken)
        {
            return GetStatus($"EXT {(long)groups:X}", cancellationToken);
        }

        private async Task<Result<List<ResponseValue>>> GetStatus(string request, CancellationToken cancellationToken)
        {
            var answer = await _serialPort.SendAsync(request, cancellationToken);
            if (answer == null)
            {
                return Result.Fail<List<ResponseValue>>($"No answer to {request} status request");
            }

            return Result.Ok(answer.Select(x => new ResponseValue { Key = x.Key, Value = new StatusData { ConvertedValue = x.Value } }).ToList());
        }
    }
}
