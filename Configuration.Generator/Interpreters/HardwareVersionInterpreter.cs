using System;
using System.Collections.Generic;

namespace Configuration.Generator.Interpreters
{
    /// <summary>
    /// A comma-separated list of hardware headers, such as "HW1, HW2".
    /// </summary>
    public class HardwareVersionInterpreter : IHardwareVersionInterpreter
    {
        public IEnumerable<string> ParseHardwareVersions(string hardware)
        {
            return hardware.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }
    }
}
