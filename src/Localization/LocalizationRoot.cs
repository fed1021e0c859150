using System.Collections.Generic;
using System.Xml.Serialization;

namespace UI.Core.Localization
{
    /// <summary>
    /// The root element of a localization file.
    /// </summary>
    [XmlRoot]
    public class LocalizationRoot
    {
        [XmlElement("Parameter")]
        public List<Parameter> Parameters { get; set; }

        [XmlElement("Control")]
        public List<Control> Controls { get; set; }
    }
}
