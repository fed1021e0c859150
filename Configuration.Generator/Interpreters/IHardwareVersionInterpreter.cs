using System.Collections.Generic;

namespace Configuration.Generator.Interpreters
{
    /// <summary>
    /// Reads the hardware headers that a Hardware attribute lists.
    /// </summary>
    public interface IHardwareVersionInterpreter
    {
        IEnumerable<string> ParseHardwareVersions(string hardware);
    }
}
