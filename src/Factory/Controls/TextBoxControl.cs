/*
 * Wraps the Property of a text field.
 */
using Configuration.Generator.Shared.XmlModels;

namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// A text field.
    /// </summary>
    public class TextBoxControl
    {
        public Property Property { get; set; }

        public static TextBoxControl Create(int id, UiControl uiControl, string defaultValue)
        {
            // The id argument sets the property; uiControl is unused.
            return new TextBoxControl { Property = new Property { Id = id, Value = defaultValue } };
        }
    }
}
