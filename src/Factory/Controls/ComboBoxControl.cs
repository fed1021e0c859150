/*
 * Wraps the Property of a list choice.
 */
using Configuration.Generator.Shared.XmlModels;

namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// A choice from a list.
    /// </summary>
    public class ComboBoxControl
    {
        public Property Property { get; set; }

        public static ComboBoxControl Create(UiControl uiControl)
        {
            // Property.Value stays null here.
            return new ComboBoxControl { Property = new Property { Id = uiControl.Id } };
        }

        /// <summary>
        /// The id argument sets the property and uiControl is unused; Generators passes
        /// uiControl.Id, so both agree there.
        /// </summary>
        public static ComboBoxControl Create(int id, UiControl uiControl, int defaultValue)
        {
            return new ComboBoxControl { Property = new Property { Id = id, Value = defaultValue } };
        }
    }
}
