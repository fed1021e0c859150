/*
 * Turns UiControl definitions into control objects. For each one it reads the configuration value
 * of the control's id and converts that value to the type the control holds.
 */
using System;
using System.Collections.Generic;
using Configuration.Generator;
using Configuration.Generator.Shared.XmlModels;

namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// Makes the controls of a configuration.
    /// </summary>
    public static class Generators
    {
        /// <summary>
        /// One control per UiControl, by its Type, holding the configuration's value of its id. An
        /// unknown Type makes none.
        /// </summary>
        public static List<object> GenerateControls(List<UiControl> uiControls, IConfigurationProvider configurationProvider)
        {
            // Controls keep the input order; a Type the switch does not name is skipped, and Type
            // matching is case-sensitive.
            var controls = new List<object>();
            foreach (var uiControl in uiControls)
            {
                // Null when the configuration has no value for the id.
                var value = configurationProvider.GetValue(uiControl.Id);
                switch (uiControl.Type)
                {
                    case "StateSwitch":
                        // Convert.ToInt32(null) is 0, so a missing value gives state 0; with the
                        // provider {11: 2}, id 11 gives 2. The states count is always 0 here.
                        controls.Add(StateSwitchControl.CreateIo(uiControl.Id, uiControl, Convert.ToInt32(value), 0));
                        break;
                    case "ComboBox":
                        controls.Add(ComboBoxControl.Create(uiControl.Id, uiControl, Convert.ToInt32(value)));
                        break;
                    case "TextBox":
                        // Convert.ToString on null gives an empty string.
                        controls.Add(TextBoxControl.Create(uiControl.Id, uiControl, Convert.ToString(value)));
                        break;
                    case "DoubleUpDown":
                        // A missing value becomes 0.0.
                        controls.Add(DoubleUpDownControl.Create(uiControl.Id, uiControl, Convert.ToDouble(value), string.Empty));
                        break;
                    case "BitMask":
                        var bitMask = BitMaskControl.Create(uiControl);
                        // The raw value is kept without conversion, so a missing one stays null.
                        bitMask.Property.Value = value;
                        controls.Add(bitMask);
                        break;
                }
            }

            return controls;
        }
    }
}
