/*
 * Holds one IO table row: a label for the name and units, one control per editable column, and the
 * last polled status with its visibility. Column cells stay null when the row has no such control.
 */
namespace UI.Core.Factory.Controls.Models
{
    /// <summary>
    /// One row of the IO table: its cells and its last status value.
    /// </summary>
    public class IoTrackItem
    {
        /// <summary>
        /// Program reads Name without a null check, unlike Units.
        /// </summary>
        public LabelControl Name { get; set; }

        public LabelControl Units { get; set; }

        public StateSwitchControl Priority { get; set; }

        public ComboBoxControl Operand { get; set; }

        public StateSwitchControl EventOnly { get; set; }

        public ComboBoxControl Phone { get; set; }

        public TextBoxControl Text { get; set; }

        public DoubleUpDownControl LowLevel { get; set; }

        public DoubleUpDownControl HighLevel { get; set; }

        public DoubleUpDownControl AveragingConstant { get; set; }

        public StateSwitchControl CanType { get; set; }

        public BitMaskControl DataMask { get; set; }

        public TextBoxControl CanId { get; set; }

        public StateSwitchControl CanSrc { get; set; }

        public DoubleUpDownControl TimeInterval { get; set; }

        /// <summary>
        /// Holds a reading as text, as StatusData.ConvertedValue gives it.
        /// </summary>
        public string StatusValue { get; set; }

        public bool StatusAvaliable { get; set; }

        /// <summary>
        /// False until VisibilityDependence sets it from the Hardware list.
        /// </summary>
        public bool IsVisible { get; set; }
    }
}
