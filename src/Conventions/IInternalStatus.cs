/*
 * Declares the asynchronous status requests, each giving a Result with the values of one answer or
 * a failure text. CommandExecutor implements them over the serial link, and the extended request
 * takes the mask of groups to ask for.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jalterex.Functional;
using UI.Core.Communication.Responses.AdvancedResponses;

namespace UI.Core.Conventions
{
    /// <summary>
    /// The device's status requests.
    /// </summary>
    public interface IInternalStatus
    {
        Task<Result<List<ResponseValue>>> OnGetIoStatus(CancellationToken cancellationToken);

        Task<Result<List<ResponseValue>>> OnGetObdStatus(CancellationToken cancellationToken);

        Task<Result<List<ResponseValue>>> OnGetLvcanStatus(CancellationToken cancellationToken);

        Task<Result<List<ResponseValue>>> OnGetExtendedStatusGroup(ExtendedStatusDataGroups groups, CancellationToken cancellationToken);
    }
}
