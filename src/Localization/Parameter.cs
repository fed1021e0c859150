using System.Collections.Generic;
using System.Xml.Serialization;

namespace UI.Core.Localization
{
    /// <summary>
    /// The texts of one parameter and of its options. Repeated Label, Tooltip and Description
    /// elements are variants, as in Option.
    /// </summary>
    [XmlRoot]
    public class Parameter
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement("Label")]
        public List<Text> Labels { get; set; }

        [XmlElement("Tooltip")]
        public List<Text> Tooltips { get; set; }

        [XmlElement]
        public List<Text> Description { get; set; }

        [XmlElement("Option")]
        public List<Option> Options { get; set; }
    }
}
