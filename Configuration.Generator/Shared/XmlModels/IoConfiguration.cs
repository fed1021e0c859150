using System.Collections.Generic;
using System.Xml.Serialization;

namespace Configuration.Generator.Shared.XmlModels
{
    /// <summary>
    /// One IO table: its controls and its IO items. CommandMask is a hex mask of extended status
    /// groups; ExternalData marks OBD or LVCAN data.
    /// </summary>
    public class IoConfiguration
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string CommandMask { get; set; }

        [XmlAttribute]
        public bool ExternalData { get; set; }

        [XmlElement("UiControl")]
        public List<UiControl> UiControls { get; set; } = new List<UiControl>();

        [XmlElement("IoItem")]
        public List<IoItem> IoItems { get; set; } = new List<IoItem>();
    }
}
