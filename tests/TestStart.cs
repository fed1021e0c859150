/*
 * Rebuilds the shared start-up state for each test: a new device at HW1 and version 3.27, an open
 * SerialPort behind the registered CommandExecutor, and the Brand English dictionary. Because this
 * state is static and global, parallel test runs are turned off.
 */
using System;
using System.Globalization;
using Jalterex.Wpf.Localization;
using SerialPortWrapper;
using UI.Core;
using UI.Core.Device;
using UI.Core.Localization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UI.Core.Tests
{
    /// <summary>
    /// Does what the program's start does: the device and its link in ResourceLocator, and the
    /// Brand localization current.
    /// </summary>
    public static class TestStart
    {
        public static CurrentDevice Device { get; private set; }

        public static SerialPort SerialPort { get; private set; }

        public static void Run()
        {
            Device = new CurrentDevice { HardwareVersion = new HardwareVersion { Header = "HW1" }, ConfigurationVersion = new Version(3, 27) };
            SerialPort = new SerialPort();
            // The port is opened so that SendAsync returns readings; FailedPollWaitsUntilCancelled
            // closes it again.
            SerialPort.Open();
            ResourceLocator.Add("CurrentDevice", Device);
            ResourceLocator.Add("CommandExecutor", new CommandExecutor(SerialPort));
            LanguageDictionary.Current = new XmlLanguageDictionary(new CultureInfo("en"), "Brand.Localization.en.xml", true);
        }
    }
}
