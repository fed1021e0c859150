using System.Xml.Serialization;

namespace Configuration.Generator.Shared.XmlModels
{
    /// <summary>
    /// A control of the configuration: the parameter id it edits and its kind, one of
    /// StateSwitch, ComboBox, TextBox, DoubleUpDown and BitMask.
    /// </summary>
    public class UiControl
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public string Type { get; set; }
    }
}
