/*
 * Chooses one localized string from its candidate variants by device hardware, configuration
 * version and spec id, or returns the default when none fits.
 */
using System.Collections.Generic;
using System.Linq;
using Configuration.Generator.Extensions;

namespace UI.Core.Localization
{
    public class LocalizationTextPicker
    {
        public string GetLocalizedText(IEnumerable<Text> texts, object defaultValue, string deviceHwVersion, System.Version configurationVersion, int deviceSpecId)
        {
            // The list is reversed so the last matching entry in document order wins: if entries A
            // and B both survive the filters, B is returned.
            var allTexts = texts.Reverse().ToList();
            allTexts.RemoveAll(x => x.HasHardware && !x.HardwareVersions.Contains(deviceHwVersion));
            // A variant is dropped when it requires a higher version than the current
            // configuration.
            allTexts.RemoveAll(x => x.HasVersion && configurationVersion.ZeroOutUndefinedNumbers() < x.Version.ZeroOutUndefinedNumbers());
            allTexts.RemoveAll(x => x.HasSpec && deviceSpecId != x.SpecDependant);
            return allTexts.FirstOrDefault()?.Value ?? (string)defaultValue;
        }
    }
}
