/*
 * Builds the IO tracking table for a configuration, then keeps its status column updated from the
 * device. CreateControls must run first: it stores the command mask and external flag, adds the
 * model's controls and rows, and turns on each Show* column flag that some row uses. InfiniteScan
 * uses those stored fields and the model name to choose which status query to poll. It writes
 * converted values into the matching rows until cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Configuration.Generator;
using Configuration.Generator.Shared.XmlModels;
using Jalterex.Functional;
using log4net;
using Jalterex.WPF.Base.UserControls.StateSwitch;
using Jalterex.Wpf.Localization;
using Unity;
using UI.Core.Communication.Responses.AdvancedResponses;
using UI.Core.Container;
using UI.Core.Factory.Controls;
using UI.Core.Factory.Controls.Models;
using UI.Core.Conventions;
using UI.Core.Controls.Dependencies;
using UI.Core.Device;

namespace UI.Core.Utils
{
    public class IoGenerator
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly CurrentDevice _currentDevice = ResourceLocator.Find<CurrentDevice>("CurrentDevice");

        private readonly IConfigurationProvider _configurationProvider;
        /// <summary>
        /// Resolved from the container when the generator is created; it applies visibility rules
        /// to each new row.
        /// </summary>
        private readonly IVisibilityDependence _visibilityDependence = DependencyFactory.Container.Resolve<IVisibilityDependence>();
        private readonly IInternalStatus _commandExecutor;
        private readonly IoModel _model;
        /// <summary>
        /// A hex string selecting extended status groups, set by CreateControls and read on each
        /// scan pass.
        /// </summary>
        private string _commandMask;
        /// <summary>
        /// Marks external data, which is polled as OBD or LVCAN status depending on the model name.
        /// </summary>
        private bool _external;
        public IoGenerator(IoModel model, IConfigurationProvider configurationProvider)
        {
            // Looked up by resource key and used only through the IInternalStatus queries in
            // InfiniteScan.
            _commandExecutor = ResourceLocator.Find<CommandExecutor>("CommandExecutor");
            _configurationProvider = configurationProvider;
            _model = model;
        }

        public Result CreateControls(IoConfiguration configuration,
            Action<StateItemBase, IoItem, IoTrackItem> onItemMouseUpPredicate = null, bool customControl = true)
        {
            _commandMask = configuration.CommandMask;
            _external = configuration.ExternalData;
            // Controls are generated before the empty check, so an empty configuration still
            // replaces the model's controls before failing.
            _model.Controls = Generators.GenerateControls(configuration.UiControls, _configurationProvider);
            if (configuration.IoItems.Count == 0)
                return Result.Fail("Empty io configuration");

            // Custom tables get an empty name, so InfiniteScan's checks for "can" and "obd" in the
            // name never match them.
            _model.Name = customControl
                ? string.Empty
                : configuration.Name;

            // Non-custom tables keep only items without a custom item name; custom tables take
            // every item.
            var items = customControl
                ? configuration.IoItems
                : configuration.IoItems.FindAll(x => string.IsNullOrEmpty(x.CustomIoItemName));

            // Rows are appended to the model's list; existing rows are not cleared here.
            foreach (var ioItem in items)
            {
                var trackItem = new IoTrackItem
                {
                    Name = LabelControl.Create(ioItem.IoId, ioItem.Name),
                    StatusValue = "-",
                };

                _visibilityDependence.OnIoElement(ioItem, trackItem);

                if (!string.IsNullOrEmpty(ioItem.Units))
                {
                    // The unit is translated under a key with a "units." prefix, e.g. "units.km".
                    trackItem.Units = LabelControl.Create(ioItem.Units, LanguageDictionary.Current.Translate($"units.{ioItem.Units}", null, ioItem.Units));
                    _model.ShowUnits = true;
                }

                if (ioItem.PriorityUiControl != null)
                {
                    // The callback captures this row's ioItem and trackItem, so each priority
                    // switch reports its own row. A null predicate makes clicks do nothing.
                    trackItem.Priority = StateSwitchControl.CreateIo(ioItem.PriorityUiControl, 4, stateItem =>
                    {
                        onItemMouseUpPredicate?.Invoke(stateItem, ioItem, trackItem);
                    });
                    _model.ShowPriority = true;
                }

                if (ioItem.OperandUiControl != null)
                {
                    trackItem.Operand = ComboBoxControl.Create(ioItem.OperandUiControl);
                    _model.ShowOperand = true;
                }
                if (ioItem.EventOnlyUiControl != null)
                {
                    trackItem.EventOnly = StateSwitchControl.CreateIo(ioItem.EventOnlyUiControl, 3);
                    _model.ShowEvent = true;
                }

                if (ioItem.SmsEventId > 0)
                {
                    // The phone selector gets the SMS event id minus 1000, e.g. 1050 gives 50. The
                    // text box below uses the id unchanged and needs both a text control and a
                    // positive id.
                    trackItem.Phone = ComboBoxControl.Create(ioItem.SmsEventId - 1000, ioItem.PhoneUiControl, 0);
                    _model.ShowPhone = true;
                }

                if (ioItem.TextUiControl != null && ioItem.SmsEventId > 0)
                {
                    trackItem.Text = TextBoxControl.Create(ioItem.SmsEventId, ioItem.TextUiControl, string.Empty);
                    _model.ShowSmsText = true;
                }

                if (ioItem.LowLevelUiControl != null)
                {
                    // Level and averaging controls take ids offset from the IO id: +3 for low, +2
                    // for high, +5 for averaging. The CAN id box below also uses +2.
                    trackItem.LowLevel = DoubleUpDownControl.Create(ioItem.IoId + 3, ioItem.LowLevelUiControl, 0, "LowLevel");
                    _model.ShowLevels = true;
                }
                if (ioItem.HighLevelUiControl != null)
                {
                    trackItem.HighLevel = DoubleUpDownControl.Create(ioItem.IoId + 2, ioItem.HighLevelUiControl, 0, "HighLevel");
                    _model.ShowLevels = true;
                }
                if (ioItem.AveragingConstantUiControl != null)
                {
                    trackItem.AveragingConstant = DoubleUpDownControl.Create(ioItem.IoId + 5, ioItem.AveragingConstantUiControl, 0, "AveragingConstant");
                    _model.ShowAvaragingConstant = true;
                }

                if (ioItem.CanTypeControl != null)
                {
                    trackItem.CanType = StateSwitchControl.CreateIo(ioItem.IoId, ioItem.CanTypeControl,0 , 3);
                    _model.ShowCanType = true;
                }

                if (ioItem.DataMaskControl != null)
                {
                    trackItem.DataMask = BitMaskControl.Create(ioItem.DataMaskControl);
                    _model.ShowDataMask = true;
                }

                if (ioItem.CanIdControl != null)
                {
                    // The CAN id text starts as eight zeros.
                    trackItem.CanId = TextBoxControl.Create(ioItem.IoId + 2, ioItem.CanIdControl, "00000000");
                    _model.ShowCanId = true;
                }

                if (ioItem.CanSrcControl != null)
                {
                    trackItem.CanSrc = StateSwitchControl.CreateIo(ioItem.CanSrcControl, 2);
                    _model.ShowCanSrc = true;
                }

                if (ioItem.TimeIntervalControl != null)
                {
                    trackItem.TimeInterval = DoubleUpDownControl.Create(ioItem.TimeIntervalControl, "");
                    _model.ShowTimeInterval = true;
                }

                _model.IoTrackItems.Add(trackItem);
            }

            return Result.Ok();
        }

        public async Task InfiniteScan(CancellationToken cancellationToken)
        {
            // Program number scanning turns on for online devices with auto-scan support whose
            // table name contains "can", e.g. "CAN Adapter".
            if (_currentDevice.ConfigurationType == ConfigurationType.Online &&
                (_currentDevice.StatusProtocolFeatures & StatusProtocolFeatures.CanAutoScanEnabled) == StatusProtocolFeatures.CanAutoScanEnabled &&
                _model.Name.ToLowerInvariant().Contains("can"))
            {
                _model.ProgramNumberScanEnabled = true;
            }

            while (!cancellationToken.IsCancellationRequested)
            {
                Result<List<ResponseValue>> result;
                // Extended status groups take precedence when a mask is set and the device
                // supports extended data. The mask is hex: "1A" gives the flag value 26.
                if (!string.IsNullOrEmpty(_commandMask) &&
                    (_currentDevice.StatusProtocolFeatures & StatusProtocolFeatures.ExtendedStatusData) == StatusProtocolFeatures.ExtendedStatusData)
                {
                    var mask = (ExtendedStatusDataGroups)Convert.ToInt64(_commandMask, 16);
                    result = await _commandExecutor.OnGetExtendedStatusGroup(mask, cancellationToken);
                }
                else switch (_external)
                {
                    case false:
                        result = await _commandExecutor.OnGetIoStatus(cancellationToken);
                        break;
                    default:
                        if (_model.Name.ToLowerInvariant().Contains("obd"))
                        {
                            result = await _commandExecutor.OnGetObdStatus(cancellationToken);
                        }
                        else if (_model.Name.ToLowerInvariant().Contains("can"))
                        {
                            result = await _commandExecutor.OnGetLvcanStatus(cancellationToken);
                        }
                        else
                        {
                            return;
                        }

                        break;
                }

                if (result.IsFailure)
                {
                    // After a failed query, wait 30 seconds before retrying. The continuation
                    // keeps a cancelled delay from throwing here, so the loop condition ends the
                    // scan.
                    await Task.Delay(30000, cancellationToken).ContinueWith((task) =>
                    {
                        Log.Info("Canceled during execution");
                    }).ConfigureAwait(false);
                }
                else
                {
                    foreach (var rawValue in result.Value)
                    {
                        // A row matches by its priority switch's property id when it has one,
                        // otherwise by its name label's property id as an unsigned number; e.g.
                        // key 240 matches a label with property id 240.
                        var item = _model.IoTrackItems.FirstOrDefault(
                            x => x.Priority == null ? Convert.ToUInt32(x.Name.PropertyId) == rawValue.Key : x.Priority.Property.Id == rawValue.Key);

                        if (item != null)
                        {
                            item.StatusValue = ((StatusData)rawValue.Value).ConvertedValue;
                            // External rows are marked as having status once a value arrives.
                            if (_external)
                            {
                                item.StatusAvaliable = true;
                            }

                            // The values column becomes visible on the first matched value.
                            if (!_model.ShowValues)
                            {
                                _model.ShowValues = true;
                            }
                        }
                    }

                    // Successful polls are spaced 5 seconds apart, with the same cancellation
                    // handling as the retry wait.
                    await Task.Delay(5000, cancellationToken).ContinueWith((task) =>
                    {
                        Log.Info("Canceled during delay");
                    }).ConfigureAwait(false);
                }
            }
        }
    }
}
