/*
 * Wraps the Property of a multi-state switch with its number of states and an optional click
 * callback. The view forwards clicks to OnItemMouseUp, which runs the callback given at creation.
 */
using System;
using Configuration.Generator.Shared.XmlModels;
using Jalterex.WPF.Base.UserControls.StateSwitch;

namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// A switch between a number of states.
    /// </summary>
    public class StateSwitchControl
    {
        /// <summary>
        /// Set only by the first CreateIo overload; otherwise null.
        /// </summary>
        private Action<StateItemBase> _onItemMouseUp;

        public Property Property { get; set; }

        public int StatesCount { get; set; }

        public static StateSwitchControl CreateIo(UiControl uiControl, int statesCount, Action<StateItemBase> onItemMouseUp = null)
        {
            // Property.Value stays null here.
            return new StateSwitchControl { Property = new Property { Id = uiControl.Id }, StatesCount = statesCount, _onItemMouseUp = onItemMouseUp };
        }

        public static StateSwitchControl CreateIo(int id, UiControl uiControl, int defaultValue, int statesCount)
        {
            // No callback is stored, so clicks do nothing.
            return new StateSwitchControl { Property = new Property { Id = id, Value = defaultValue }, StatesCount = statesCount };
        }

        /// <summary>
        /// The view calls this when an item is clicked.
        /// </summary>
        public void OnItemMouseUp(StateItemBase item)
        {
            // The null check makes a click a no-op when no callback was given.
            _onItemMouseUp?.Invoke(item);
        }
    }
}
