/*
 * Registers a device with hardware header HW1 and a serial command executor in ResourceLocator,
 * makes an English dictionary current, and prints a label, a tooltip and a resource check. It then
 * loads the IO table from the first argument or example/io.xml, builds its controls, feeds the
 * port made-up readings, runs one scan pass and prints each row; a failed load or build returns 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Configuration.Generator;
using Configuration.Generator.Shared.XmlModels;
using FMB.Portation;
using Jalterex.Wpf.Localization;
using SerialPortWrapper;
using UI.Core;
using UI.Core.Device;
using UI.Core.Factory.Controls.Models;
using UI.Core.Localization;
using UI.Core.Resources;
using UI.Core.Utils;

namespace Example
{
    /// <summary>
    /// Starts the library as the program does, then shows a label, a tooltip, a resource check
    /// and one poll of the IO table of the file given.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var serialPort = new SerialPort();
            serialPort.Open();
            // VisibilityDependence reads the header through this key, showing a row only when its
            // Hardware is empty or lists HW1.
            ResourceLocator.Add("CurrentDevice", new CurrentDevice { HardwareVersion = new HardwareVersion { Header = "HW1" }, ConfigurationVersion = new Version(3, 27) });
            ResourceLocator.Add("CommandExecutor", new CommandExecutor(serialPort));
            LanguageDictionary.Current = new XmlLanguageDictionary(new CultureInfo("en"), "Brand.Localization.en.xml", true);

            Console.WriteLine("Label of 150: " + LanguageDictionary.Current.Translate("150", null, "?"));
            var tooltip = (ToolTipObject)LanguageDictionary.Current.Translate("150.Tooltip", "?", null, typeof(object), 0, 3);
            Console.WriteLine($"Tooltip of 150: {tooltip.ToolTipHeader}: {tooltip.ToolTipBody}");
            Console.WriteLine("images/logo.png is a resource: " + ResourceValidator.ResourceExists("images/logo.png"));

            // FileStore turns a missing file or bad XML into a failed Result instead of an
            // exception.
            var configuration = FileStore.Instance.XmlDeserialize<IoConfiguration>(args.Length > 0 ? args[0] : "example/io.xml");
            if (configuration.IsFailure)
            {
                Console.WriteLine(configuration.Error);
                return 1;
            }

            var model = new IoModel();
            // Only parameter 11 has a value, 2; GetValue returns null for every other id.
            var generator = new IoGenerator(model, new ConfigurationProvider(new Dictionary<int, object> { [11] = 2 }));
            var created = generator.CreateControls(configuration.Value, customControl: false);
            if (created.IsFailure)
            {
                Console.WriteLine(created.Error);
                return 1;
            }

            // The device's readings: 12, 24, 36, ... in the order of the IO items.
            var readings = new Dictionary<uint, string>();
            foreach (var ioItem in configuration.Value.IoItems)
            {
                // Count is read before the assignment, so ids 5, 9, 7 get "12", "24", "36", but a
                // repeated id overwrites its own entry without raising Count: ids 5, 5, 9 end as 5
                // → "24" and 9 → "24".
                readings[(uint)ioItem.IoId] = (12 * (readings.Count + 1)).ToString();
            }

            foreach (var request in new[] { "IO", "OBD", "LVCAN" })
            {
                // Gives the same readings to each request name that CommandExecutor sends for IO,
                // OBD and LVCAN status.
                serialPort.SetReadings(request, readings);
            }

            // The first pass polls before the scan waits; cancelling then ends it.
            using (var cancellation = new CancellationTokenSource())
            {
                var scan = generator.InfiniteScan(cancellation.Token);
                cancellation.Cancel();
                scan.Wait();
            }

            foreach (var row in model.IoTrackItems)
            {
                Console.WriteLine($"{row.Name.PropertyId} {row.Name.Content} [{row.Units?.Content}] visible: {row.IsVisible}, status: {row.StatusValue}");
            }

            return 0;
        }
    }
}
