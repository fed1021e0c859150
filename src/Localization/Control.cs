/*
 * Holds one control's layout values read from XML attributes: its identifier, a text width and
 * integer width bounds.
 */
using System.Xml.Serialization;

namespace UI.Core.Localization
{
    [XmlRoot]
    public class Control
    {
        [XmlAttribute]
        public string Uid { get; set; }

        [XmlAttribute]
        public string Width { get; set; }

        [XmlAttribute]
        public int MinWidth { get; set; }

        [XmlAttribute]
        public int MaxWidth { get; set; }
    }
}
