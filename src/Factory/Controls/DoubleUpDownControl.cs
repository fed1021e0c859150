/*
 * Wraps the Property of a number field and the name shown with it.
 */
using Configuration.Generator.Shared.XmlModels;

namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// A number field with up and down buttons.
    /// </summary>
    public class DoubleUpDownControl
    {
        public Property Property { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The id argument, not uiControl.Id, sets the property; Generators passes an empty name.
        /// </summary>
        public static DoubleUpDownControl Create(int id, UiControl uiControl, double defaultValue, string name)
        {
            return new DoubleUpDownControl { Property = new Property { Id = id, Value = defaultValue }, Name = name };
        }

        public static DoubleUpDownControl Create(UiControl uiControl, string name)
        {
            // Property.Value stays null, unlike the overload above.
            return new DoubleUpDownControl { Property = new Property { Id = uiControl.Id }, Name = name };
        }
    }
}
