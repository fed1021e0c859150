/*
 * Splits a dotted localization key and classifies it. The first part names the entry, a trailing
 * "Tooltip" asks for tooltip content, and the shape of the key marks it as a control, a plain
 * parameter, a collection entry or something else.
 */
using System;

namespace UI.Core.Localization
{
    public class SearchKey
    {
        readonly string[] _keys;

        public SearchKey(string defaultKey)
        {
            if (string.IsNullOrEmpty(defaultKey))
            {
                throw new ArgumentNullException(nameof(defaultKey));
            }

            // Empty segments are dropped, so "12..Tooltip" gives the two parts "12" and "Tooltip".
            _keys = defaultKey.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);
        }

        public string PrimaryKey => _keys[0];

        public string SecondaryKey => _keys.Length > 1 ? _keys[1] : null;

        public string CollectionKey
        {
            get
            {
                if (_keys.Length < 3 || ParameterType != ParameterType.Collection) return null;

                // A label key's collection name is its last part. A tooltip key's collection name
                // is the part before "Tooltip": "5.2.coll" and "5.2.coll.Tooltip" both give
                // "coll".
                return ContentType == ContentType.Label ? _keys[_keys.Length - 1] : _keys[_keys.Length - 2];
            }
        }

        public bool HaveParams => _keys.Length > 1;

        public ContentType ContentType =>
            string.Equals(_keys[_keys.Length - 1], "Tooltip", StringComparison.OrdinalIgnoreCase) ?
            ContentType.Tooltip : ContentType.Label;

        public ParameterType ParameterType
        {
            get
            {
                if (string.Equals(_keys[0], "Control", StringComparison.OrdinalIgnoreCase))
                {
                    return ParameterType.Control;
                }

                // A numeric first part on its own is a parameter, and with three or more parts it
                // is a collection. A two-part numeric key such as "5.2", or a lone negative
                // number, counts as Other.
                if (int.TryParse(_keys[0], out int primaryKeyNumber))
                {
                    if (primaryKeyNumber >= 0 && _keys.Length == 1)
                    {
                        return ParameterType.Parameter;
                    }

                    if (_keys.Length >= 3)
                    {
                        return ParameterType.Collection;
                    }
                }

                return ParameterType.Other;
            }
        }
    }
}
