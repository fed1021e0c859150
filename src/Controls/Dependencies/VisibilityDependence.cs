/*
 * Sets an IO row's IsVisible from its IoItem's Hardware list and the header of the device stored
 * under "CurrentDevice". The parser comes in through the constructor, which DependencyFactory's
 * container fills with HardwareVersionInterpreter.
 */
using System.Linq;
using Configuration.Generator.Interpreters;
using Configuration.Generator.Shared.XmlModels;
using UI.Core.Device;
using UI.Core.Factory.Controls.Models;

namespace UI.Core.Controls.Dependencies
{
    /// <summary>
    /// Shows a row when its IO item lists no hardware, or lists the connected device's.
    /// </summary>
    public class VisibilityDependence : IVisibilityDependence
    {
        private readonly IHardwareVersionInterpreter _hardwareVersionInterpreter;

        public VisibilityDependence(IHardwareVersionInterpreter hardwareVersionInterpreter)
        {
            _hardwareVersionInterpreter = hardwareVersionInterpreter;
        }

        public void OnIoElement(IoItem ioItem, IoTrackItem trackItem)
        {
            var header = ResourceLocator.Find<CurrentDevice>("CurrentDevice").HardwareVersion?.Header;
            // A device without HardwareVersion gives a null header, which no parsed entry equals,
            // so then only rows with empty Hardware show.
            trackItem.IsVisible = string.IsNullOrEmpty(ioItem.Hardware) || _hardwareVersionInterpreter.ParseHardwareVersions(ioItem.Hardware).Contains(header);
        }
    }
}
