/*
 * Tests how IoGenerator turns an IoConfiguration into rows and controls on an IoModel, and how
 * InfiniteScan fills those rows with status readings. Each test gets a new model and generator.
 * TestStart.Run puts a new device and an open SerialPort behind the CommandExecutor that the scan
 * sends through. A test sets readings on that port for one request string, so a row only gets a
 * value when the generator sends exactly that request; with no readings set, or with the port
 * closed, the answer is null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Configuration.Generator;
using Configuration.Generator.Shared.XmlModels;
using Jalterex.WPF.Base.UserControls.StateSwitch;
using UI.Core.Device;
using UI.Core.Factory.Controls;
using UI.Core.Factory.Controls.Models;
using UI.Core.Utils;
using Xunit;

namespace UI.Core.Tests
{
    /// <summary>
    /// The IO table that IoGenerator builds, and its status polling.
    /// </summary>
    public class IoGeneratorTests
    {
        private readonly IoModel _model = new IoModel();
        private readonly IoGenerator _generator;

        public IoGeneratorTests()
        {
            TestStart.Run();
            // The provider holds 3 for key 40, the Id of the ComboBox UiControl in Configuration,
            // and CreateControlsMakesARowPerItem expects that control's value to be 3.
            _generator = new IoGenerator(_model, new ConfigurationProvider(new Dictionary<int, object> { [40] = 3 }));
        }

        /// <summary>
        /// There are three items: Ignition has only a priority control, Voltage is marked HW2 and
        /// has most controls, and User IO has a CustomIoItemName. The default name "IO" is also the
        /// request string the scans are answered on.
        /// </summary>
        private static IoConfiguration Configuration(string name = "IO", bool external = false, string commandMask = null)
        {
            return new IoConfiguration
            {
                Name = name,
                ExternalData = external,
                CommandMask = commandMask,
                UiControls = { new UiControl { Id = 40, Type = "ComboBox" } },
                IoItems =
                {
                    new IoItem { IoId = 1, Name = "Ignition", PriorityUiControl = new UiControl { Id = 10 } },
                    new IoItem
                    {
                        IoId = 200, Name = "Voltage", Units = "mV", SmsEventId = 1105, Hardware = "HW2",
                        TextUiControl = new UiControl(), LowLevelUiControl = new UiControl(), HighLevelUiControl = new UiControl(),
                        AveragingConstantUiControl = new UiControl(), CanIdControl = new UiControl()
                    },
                    new IoItem { IoId = 300, Name = "User IO", CustomIoItemName = "Mine" }
                }
            };
        }

        /// <summary>
        /// The token is cancelled right after the scan starts and before it is awaited, so the
        /// assertions that follow rely on the first poll having written its values before the scan
        /// stops.
        /// </summary>
        private async Task ScanOnce()
        {
            using (var cancellation = new CancellationTokenSource())
            {
                var scan = _generator.InfiniteScan(cancellation.Token);
                cancellation.Cancel();
                await scan;
            }
        }

        [Fact]
        public void CreateControlsMakesARowPerItem()
        {
            (StateItemBase, IoItem, IoTrackItem) clicked = default;
            var result = _generator.CreateControls(Configuration(), (item, ioItem, row) => clicked = (item, ioItem, row), false);

            Assert.True(result.IsSuccess);
            Assert.Equal(3, Assert.IsType<ComboBoxControl>(Assert.Single(_model.Controls)).Property.Value);
            // With customControl false only two rows are expected and User IO is left out, while
            // the default call in CustomTableKeepsEveryItemAndEmptyOneFails keeps all three.
            Assert.Equal(2, _model.IoTrackItems.Count);
            var ignition = _model.IoTrackItems[0];
            var voltage = _model.IoTrackItems[1];
            Assert.Equal("Ignition", ignition.Name.Content);
            Assert.Equal("millivolts", voltage.Units.Content);
            Assert.True(ignition.IsVisible);
            // TestStart sets the device to HW1 and Voltage is marked HW2, and the test expects
            // that row hidden.
            Assert.False(voltage.IsVisible);
            Assert.Equal(new[] { 105, 1105, 203, 202, 205, 202 }, new[] { voltage.Phone.Property.Id, voltage.Text.Property.Id, voltage.LowLevel.Property.Id,
                voltage.HighLevel.Property.Id, voltage.AveragingConstant.Property.Id, voltage.CanId.Property.Id });
            Assert.True(_model.ShowPriority && _model.ShowUnits && _model.ShowPhone && _model.ShowSmsText && _model.ShowLevels && _model.ShowCanId);
            Assert.False(_model.ShowOperand || _model.ShowCanSrc);

            var stateItem = new StateItemBase();
            // Clicking the priority control runs the callback given to CreateControls with the
            // clicked item, the source IoItem and its row.
            ignition.Priority.OnItemMouseUp(stateItem);
            Assert.Same(stateItem, clicked.Item1);
            Assert.Equal(1, clicked.Item2.IoId);
            Assert.Same(ignition, clicked.Item3);
        }

        [Fact]
        public void CustomTableKeepsEveryItemAndEmptyOneFails()
        {
            Assert.True(_generator.CreateControls(Configuration()).IsSuccess);
            Assert.Equal(3, _model.IoTrackItems.Count);
            Assert.Equal(string.Empty, _model.Name);

            var empty = Configuration();
            empty.IoItems.Clear();
            // A configuration with no IoItems gives a failed result with this error.
            Assert.Equal("Empty io configuration", _generator.CreateControls(empty).Error);
        }

        [Fact]
        public async Task InfiniteScanPutsEachValueInItsRow()
        {
            _generator.CreateControls(Configuration(), customControl: false);
            // The test expects Ignition's value from key 10, the Id of its priority control, not
            // from its IoId 1, and Voltage's value from its IoId 200.
            TestStart.SerialPort.SetReadings("IO", new Dictionary<uint, string> { [10] = "On", [200] = "12.5", [1] = "not a row" });

            await ScanOnce();

            Assert.Equal("On", _model.IoTrackItems[0].StatusValue);
            Assert.Equal("12.5", _model.IoTrackItems[1].StatusValue);
            Assert.False(_model.IoTrackItems[1].StatusAvaliable);
            Assert.True(_model.ShowValues);
        }

        /// <summary>
        /// Each case gives the table name, the external flag, the command mask and the device
        /// features. It also gives the one request the generator is expected to send for them and
        /// whether program number scanning is turned on. Readings are set only for that request, so
        /// a wrong request leaves Voltage without "12.5".
        /// </summary>
        [Theory]
        [InlineData("OBD and CAN", true, null, StatusProtocolFeatures.CanAutoScanEnabled, "OBD", true)]
        [InlineData("CAN", true, null, StatusProtocolFeatures.None, "LVCAN", false)]
        [InlineData("CAN", true, "1A", StatusProtocolFeatures.ExtendedStatusData, "EXT 1A", false)]
        public async Task InfiniteScanPollsTheSourceOfTheTable(string name, bool external, string commandMask, StatusProtocolFeatures features, string request, bool programNumberScan)
        {
            TestStart.Device.ConfigurationType = ConfigurationType.Online;
            TestStart.Device.StatusProtocolFeatures = features;
            _generator.CreateControls(Configuration(name, external, commandMask), customControl: false);
            TestStart.SerialPort.SetReadings(request, new Dictionary<uint, string> { [200] = "12.5" });

            await ScanOnce();

            Assert.Equal("12.5", _model.IoTrackItems[1].StatusValue);
            Assert.Equal(external, _model.IoTrackItems[1].StatusAvaliable);
            Assert.Equal(programNumberScan, _model.ProgramNumberScanEnabled);
        }

        [Fact]
        public async Task InfiniteScanEndsAtOnceForAnExternalTableOfNoSource()
        {
            _generator.CreateControls(Configuration("GPS", true), customControl: false);

            // An external table named GPS matches none of the requests above. Since the token is
            // CancellationToken.None, the await only returns because the scan ends by itself, and
            // ShowValues stays false.
            await _generator.InfiniteScan(CancellationToken.None);

            Assert.False(_model.ShowValues);
        }

        [Fact]
        public async Task FailedPollWaitsUntilCancelled()
        {
            _generator.CreateControls(Configuration(), customControl: false);
            TestStart.SerialPort.SetReadings("IO", new Dictionary<uint, string> { [200] = "12.5" });
            // While closed, the port answers null even though readings are set, so every poll
            // fails.
            TestStart.SerialPort.Close();

            using (var cancellation = new CancellationTokenSource())
            {
                var scan = _generator.InfiniteScan(cancellation.Token);
                // After 200 ms the scan must still be running: a failed poll does not end it, only
                // the cancellation does.
                await Task.Delay(200);
                Assert.False(scan.IsCompleted);
                cancellation.Cancel();
                await scan;
            }

            // After failed polls the row shows "-" and ShowValues stays false.
            Assert.Equal("-", _model.IoTrackItems[1].StatusValue);
            Assert.False(_model.ShowValues);
        }
    }
}
