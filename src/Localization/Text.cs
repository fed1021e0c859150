/*
 * One localized string variant read from XML. Its Hardware, Version and SpecId attributes limit
 * which devices it applies to. The Has* flags tell the picker which of these limits are set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Configuration.Generator.Interpreters;
using Unity;

namespace UI.Core.Localization
{
    public class Text
    {
        private System.Version _version;
        /// <summary>
        /// Resolved from the container on every construction, including each instance created
        /// during XML deserialization.
        /// </summary>
        private readonly IHardwareVersionInterpreter _hardwareVersionInterpreter = Container.DependencyFactory.Container.Resolve<IHardwareVersionInterpreter>();
        private static readonly System.Version DefaultVersion = new System.Version(0, 0);
        public Text()
        {
            // Starts empty, so an element without the attribute has no hardware limit.
            Hardware = string.Empty;
        }
        [XmlAttribute]
        public string Hardware { get; set; }

        [XmlIgnore]
        public IEnumerable<string> HardwareVersions
        {
            get
            {
                if (string.IsNullOrEmpty(Hardware))
                {
                    return new List<string>();
                }

                // The interpreter parses the attribute on every read; the result is not cached.
                return _hardwareVersionInterpreter.ParseHardwareVersions(Hardware);
            }
        }

        [XmlAttribute("Version")]
        public string VersionString { get; set; }

        [XmlAttribute("SpecId")]
        public int SpecDependant { get; set; }

        [XmlIgnore]
        public System.Version Version
        {
            get
            {
                if (_version != null)
                {
                    return _version;
                }

                // Only a successful parse is cached. A missing or unparsable string yields
                // DefaultVersion on every read and so counts as no version limit.
                if (System.Version.TryParse(VersionString, out var version))
                {
                    _version = version;
                    return _version;
                }

                return DefaultVersion;
            }
        }

        [XmlText]
        public string Value { get; set; }

        public override string ToString()
        {
            return $"Hardware: {Hardware}, Version: {Version}, Spec: {SpecDependant}";
        }

        public bool HasSpec => SpecDependant != 0;
        public bool HasHardware => !string.IsNullOrEmpty(Hardware);
        /// <summary>
        /// Version comparison is by value, so an explicit "0.0" also reads as no version limit.
        /// </summary>
        public bool HasVersion => Version != DefaultVersion;
    }
}
