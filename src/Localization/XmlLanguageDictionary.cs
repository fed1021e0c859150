/*
 * Serves translated texts and control sizes from a localization XML document, loaded either from
 * an embedded resource of the Brand assembly or from a file. OnLoad fills two case-insensitive
 * tables, parameters by Id and controls by Uid, and OnUnload clears them. OnTranslate parses each
 * key with SearchKey and routes it to control sizing, a plain label, an option or collection
 * label, or a ToolTipObject. Every text lookup passes the current device's hardware header,
 * configuration version and spec id to LocalizationTextPicker, so the chosen variant follows the
 * device as it is at the time of translation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using FMB.Portation;
using Jalterex.Functional;
using Jalterex.Wpf.Localization;
using UI.Core.Device;
using UI.Core.Helpers.Extensions;

namespace UI.Core.Localization
{
    public sealed class XmlLanguageDictionary : LanguageDictionary
    {
        private readonly CurrentDevice _currentDevice = ResourceLocator.Find<CurrentDevice>("CurrentDevice");

        private readonly CultureInfo _culture;
        private readonly string _path;
        private readonly Dictionary<string, Parameter> _parametersHashtable;
        private readonly Dictionary<string, Control> _controlsHashtable;
        private readonly LocalizationTextPicker _textPicker;
        private readonly bool _loadedFromAssembly;

        public XmlLanguageDictionary(CultureInfo culture, string localizationDir, bool loadedFromAssembly)
        {
            // With an empty directory or culture name this returns early and leaves every field
            // unset.
            if (string.IsNullOrEmpty(localizationDir) || string.IsNullOrEmpty(culture.Name)) return;

            _loadedFromAssembly = loadedFromAssembly;
            _culture = culture;
            _path = localizationDir;
            // Both tables ignore case, so "Units" and "units" find the same entry.
            _parametersHashtable = new Dictionary<string, Parameter>(StringComparer.OrdinalIgnoreCase);
            _controlsHashtable = new Dictionary<string, Control>(StringComparer.OrdinalIgnoreCase);
            _textPicker = new LocalizationTextPicker();
        }

        public override string CultureName => _culture.NativeName;

        public override string EnglishName => _culture.EnglishName;

        protected override void OnLoad()
        {
            Result<LocalizationRoot> localizationRootResult;

            // When loading from the assembly, _path is a manifest resource name; otherwise it is a
            // file path.
            if (_loadedFromAssembly)
            {
                using (var localizationRoot = Assembly.Load("Brand").GetManifestResourceStream(_path))
                {
                    localizationRootResult = FileStore.Instance.XmlDeserialize<LocalizationRoot>(localizationRoot);
                }
            }
            else
            {
                localizationRootResult = FileStore.Instance.XmlDeserialize<LocalizationRoot>(_path);
            }

            // The tables are filled only inside the success callback of the deserialization
            // result.
            localizationRootResult.OnSuccess(localizationRoot =>
            {
                foreach (var parameter in localizationRoot.Parameters)
                {
                    // For a duplicated Id the first entry is kept and later ones are skipped;
                    // controls below follow the same rule by Uid.
                    if (!_parametersHashtable.ContainsKey(parameter.Id))
                    {
                        _parametersHashtable.Add(parameter.Id, parameter);
                    }
                }

                foreach (var control in localizationRoot.Controls)
                {
                    if (!_controlsHashtable.ContainsKey(control.Uid))
                    {
                        _controlsHashtable.Add(control.Uid, control);
                    }
                }
            });
        }

        protected override void OnUnload()
        {
            _parametersHashtable.Clear();
            _controlsHashtable.Clear();
        }

        protected override object OnTranslate(string uid, string vid, object fallbackValue, Type type, params object[] parameters)
        {
            // An empty uid skips parsing, because SearchKey throws on it.
            if (string.IsNullOrEmpty(uid)) return fallbackValue;
            var searchKey = new SearchKey(uid);
            // Control keys look up the controls table with the whole uid, e.g. "Control.Grid1",
            // not just the first part.
            if (searchKey.ParameterType == ParameterType.Control) return TranslateControl(uid, vid, fallbackValue, type);

            _parametersHashtable.TryGetValue(searchKey.PrimaryKey, out var parameter);

            // When the primary key is unknown, a collection key such as "7.2.coll" borrows the
            // parameter stored under "coll".
            if (parameter == null)
            {
                if (searchKey.CollectionKey != null)
                {
                    _parametersHashtable.TryGetValue(searchKey.CollectionKey, out parameter);
                }

                if (parameter == null)
                {
                    return fallbackValue;
                }

                // A copy carries the requested primary key, so the shared collection entry in the
                // table keeps its own Id.
                parameter = new Parameter { Id = searchKey.PrimaryKey, Labels = parameter.Labels, Tooltips = parameter.Tooltips, Description = parameter.Description, Options = parameter.Options };
            }

            // A bare key with labels returns the best label directly, e.g. "12" gives parameter
            // 12's label. A bare key without labels goes on to the paths below.
            if (!searchKey.HaveParams && parameter.Labels.Count > 0)
            {
                return GetText(parameter.Labels, fallbackValue);
            }

            return searchKey.ContentType == ContentType.Label ?
                TranslateLabel(searchKey, parameter, fallbackValue, parameters) :
                TranslateToolTip(searchKey, parameter, vid, parameters);
        }

        object TranslateToolTip(SearchKey searchKey, Parameter parameter, object defaultValue, object[] parameters)
        {
            // Options are matched on the second key part ignoring case, so "12.3.Tooltip" picks
            // the option whose Value is "3".
            var option = parameter.Options.FirstOrDefault(x => string.Equals(x.Value, searchKey.SecondaryKey, StringComparison.OrdinalIgnoreCase));
            if (option != null)
            {
                var tooltip = ReplaceTooltip(GetText(option.Tooltips, defaultValue), parameters);
                // A missing label becomes "". The description defaults to "", so a help entry
                // appears only when a description text is found.
                return new ToolTipObject(parameter.Id, GetText(option.Labels, defaultValue) ?? "", tooltip, GetText(option.Description, ""));
            }

            // A non-collection key with no matching option falls back to the parameter's own
            // texts.
            if (searchKey.ParameterType != ParameterType.Collection)
            {
                var tooltip = ReplaceTooltip(GetText(parameter.Tooltips, defaultValue), parameters);
                return new ToolTipObject(parameter.Id, GetText(parameter.Labels, defaultValue) ?? "", tooltip, GetText(parameter.Description, ""));
            }

            // For a collection key, the options of the shared collection entry are tried next.
            if (searchKey.CollectionKey != null && _parametersHashtable.TryGetValue(searchKey.CollectionKey, out Parameter collection) && collection != null)
            {
                var collectionOption = collection.Options.FirstOrDefault(x => string.Equals(x.Value, searchKey.SecondaryKey, StringComparison.OrdinalIgnoreCase));
                if (collectionOption != null)
                {
                    var tooltip = ReplaceTooltip(GetText(collectionOption.Tooltips, defaultValue), parameters);
                    return new ToolTipObject(parameter.Id, GetText(collectionOption.Labels, defaultValue) ?? "", tooltip, GetText(collectionOption.Description, ""));
                }
            }

            // When nothing matches, a label-only tooltip shows the default.
            return new ToolTipObject(parameter.Id, (string)defaultValue);
        }

        /// <summary>
        /// Fills {Min}, {Max}, {Default}, {StartId} and {EndId} in any letter case from parameters
        /// 0 to 4, and a null becomes "Unknown". For example, [0, 100, null, null, null] turns
        /// "{min}-{MAX}, default {Default}" into "0-100, default Unknown".
        /// </summary>
        private string ReplaceTooltip(string tooltip, object[] parameters)
        {
            if (parameters != null && parameters.Length > 0 && tooltip != null)
            {
                string minValue = parameters.TryGetValue(0) != null ? parameters.TryGetValue(0).ToString() : "Unknown";
                string maxValue = parameters.TryGetValue(1) != null ? parameters.TryGetValue(1).ToString() : "Unknown";
                string defaultValue = parameters.TryGetValue(2) != null ? parameters.TryGetValue(2).ToString() : "Unknown";
                string startId = parameters.TryGetValue(3) != null ? parameters.TryGetValue(3).ToString() : "Unknown";
                string endId = parameters.TryGetValue(4) != null ? parameters.TryGetValue(4).ToString() : "Unknown";


                tooltip = Regex.Replace(tooltip, @"\{Min\}", minValue, RegexOptions.IgnoreCase);
                tooltip = Regex.Replace(tooltip, @"\{Max\}", maxValue, RegexOptions.IgnoreCase);
                tooltip = Regex.Replace(tooltip, @"\{Default\}", defaultValue, RegexOptions.IgnoreCase);
                tooltip = Regex.Replace(tooltip, @"\{StartId\}", startId, RegexOptions.IgnoreCase);
                tooltip = Regex.Replace(tooltip, @"\{EndId\}", endId, RegexOptions.IgnoreCase);
            }
            return tooltip;
        }

        /// <summary>
        /// Looks for an option by the second key part, then for collection keys in the collection
        /// entry's options, otherwise returns the default. The chosen result then gets placeholders
        /// filled when parameters are given.
        /// </summary>
        object TranslateLabel(SearchKey searchKey, Parameter parameter, object defaultValue, object[] parameters)
        {
            object result;

            var option = parameter.Options.FirstOrDefault(x => string.Equals(x.Value, searchKey.SecondaryKey, StringComparison.OrdinalIgnoreCase));
            if (option == null)
            {
                if (searchKey.ParameterType == ParameterType.Collection)
                {
                    Parameter collection = null;
                    if (!string.IsNullOrEmpty(searchKey.CollectionKey))
                    {
                        _parametersHashtable.TryGetValue(searchKey.CollectionKey, out collection);
                    }

                    if (collection != null)
                    {
                        var collectionOption = collection.Options.FirstOrDefault(x => string.Equals(x.Value, searchKey.SecondaryKey, StringComparison.OrdinalIgnoreCase));
                        result = collectionOption != null ? GetText(collectionOption.Labels, defaultValue) : defaultValue;
                    }
                    else
                    {
                        result = defaultValue;
                    }
                }
                else
                {
                    result = defaultValue;
                }
            }
            else
            {
                result = GetText(option.Labels, defaultValue);
            }

            // Labels use the same placeholders as tooltips, so a label can also show {Min} or
            // {Max}.
            return parameters == null || parameters.Length == 0 ? result : AssignParameters(result, parameters);
        }

        /// <summary>
        /// If substitution throws, the target is returned unformatted, and a null target stays
        /// null.
        /// </summary>
        object AssignParameters(object target, params object[] parameters)
        {
            if (target == null)
            {
                return null;
            }

            try
            {
                return ReplaceTooltip(target.ToString(), parameters);
            }
            catch (Exception)
            {
                return target;
            }
        }

        object TranslateControl(string uid, string vid, object defaultValue, Type type)
        {
            if (!_controlsHashtable.TryGetValue(uid, out Control element) || element == null) return defaultValue;

            object propertyValue;

            // vid selects the property, in any letter case: minwidth, maxwidth or width. Any other
            // vid returns the default.
            if (string.Equals(vid, "minwidth", StringComparison.OrdinalIgnoreCase))
            {
                propertyValue = element.MinWidth;
            }
            else if (string.Equals(vid, "maxwidth", StringComparison.OrdinalIgnoreCase))
            {
                propertyValue = element.MaxWidth;
            }
            else if (string.Equals(vid, "width", StringComparison.OrdinalIgnoreCase))
            {
                propertyValue = element.Width;
            }
            else
            {
                return defaultValue;
            }

            // Only Width, a string, can be null here; the integer bounds are boxed and never null.
            if (propertyValue == null) return defaultValue;

            try
            {
                // The value's text goes through the target type's TypeConverter, e.g. Width "120"
                // becomes 120.0 for a double target. A failed conversion returns the default.
                return type == typeof(object)
                    ? propertyValue
                    : System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromString(propertyValue.ToString());
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        private string GetText(List<Text> texts, object defaultValue)
        {
            // With no hardware version the header passed is null, which removes variants limited
            // to specific hardware.
            return _textPicker.GetLocalizedText(texts, defaultValue, _currentDevice.HardwareVersion?.Header, _currentDevice.ConfigurationVersion, _currentDevice.SpecId);
        }
    }
}
