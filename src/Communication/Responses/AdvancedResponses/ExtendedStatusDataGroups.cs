using System;

namespace UI.Core.Communication.Responses.AdvancedResponses
{
    /// <summary>
    /// A mask of extended status groups, as an IO configuration's hex CommandMask gives it.
    /// </summary>
    [Flags]
    public enum ExtendedStatusDataGroups : long
    {
        None = 0
    }
}
