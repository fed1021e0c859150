/*
 * One selectable value of a parameter, read from XML. Each of its label, tooltip and description
 * lists holds repeated elements, one for each device variant.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UI.Core.Localization
{
    [XmlRoot]
    public class Option
    {
        [XmlAttribute]
        public string Value { get; set; }

        [XmlElement("Label")]
        public List<Text> Labels { get; set; }

        [XmlElement("Tooltip")]
        public List<Text> Tooltips { get; set; }

        [XmlElement]
        public List<Text> Description { get; set; }
    }
}
