/*
 * Holds one IO table view: its rows, a flat list of controls, and one flag per column that decides
 * whether that column is shown.
 */
using System.Collections.Generic;

namespace UI.Core.Factory.Controls.Models
{
    /// <summary>
    /// The IO table: its rows, its controls, and which columns are shown.
    /// </summary>
    public class IoModel
    {
        public string Name { get; set; }

        /// <summary>
        /// Starts null, unlike IoTrackItems.
        /// </summary>
        public List<object> Controls { get; set; }

        /// <summary>
        /// Starts empty, so rows can be added without setup.
        /// </summary>
        public List<IoTrackItem> IoTrackItems { get; set; } = new List<IoTrackItem>();

        /// <summary>
        /// Every Show flag starts false, hiding its column until set.
        /// </summary>
        public bool ShowUnits { get; set; }

        public bool ShowPriority { get; set; }

        public bool ShowOperand { get; set; }

        public bool ShowEvent { get; set; }

        public bool ShowPhone { get; set; }

        public bool ShowSmsText { get; set; }

        public bool ShowLevels { get; set; }

        public bool ShowAvaragingConstant { get; set; }

        public bool ShowCanType { get; set; }

        public bool ShowDataMask { get; set; }

        public bool ShowCanId { get; set; }

        public bool ShowCanSrc { get; set; }

        public bool ShowTimeInterval { get; set; }

        public bool ShowValues { get; set; }

        public bool ProgramNumberScanEnabled { get; set; }
    }
}
