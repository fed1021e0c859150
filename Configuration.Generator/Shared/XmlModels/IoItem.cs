/*
 * Maps one IoItem XML element for XmlSerializer. The id, names, units, SMS event id and hardware
 * list come from attributes. The row's controls come from child elements named after each
 * property, such as PriorityUiControl, and a missing one stays null.
 */
using System.Xml.Serialization;

namespace Configuration.Generator.Shared.XmlModels
{
    /// <summary>
    /// One IO element and the controls of its row. Hardware lists the devices that have it; empty
    /// means all.
    /// </summary>
    public class IoItem
    {
        [XmlAttribute]
        public int IoId { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Units { get; set; }

        [XmlAttribute]
        public string CustomIoItemName { get; set; }

        /// <summary>
        /// A missing attribute leaves the int default 0.
        /// </summary>
        [XmlAttribute]
        public int SmsEventId { get; set; }

        /// <summary>
        /// VisibilityDependence splits this on commas, trims and drops empty entries, then compares
        /// each to the device header case-sensitively: "HW1, HW2" shows the row for HW1 but not for
        /// hw1, and null or "" shows it for any device.
        /// </summary>
        [XmlAttribute]
        public string Hardware { get; set; }

        public UiControl PriorityUiControl { get; set; }

        public UiControl OperandUiControl { get; set; }

        public UiControl EventOnlyUiControl { get; set; }

        public UiControl PhoneUiControl { get; set; }

        public UiControl TextUiControl { get; set; }

        public UiControl LowLevelUiControl { get; set; }

        public UiControl HighLevelUiControl { get; set; }

        public UiControl AveragingConstantUiControl { get; set; }

        public UiControl CanTypeControl { get; set; }

        public UiControl DataMaskControl { get; set; }

        public UiControl CanIdControl { get; set; }

        public UiControl CanSrcControl { get; set; }

        public UiControl TimeIntervalControl { get; set; }
    }
}
