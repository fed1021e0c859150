using Configuration.Generator.Shared.XmlModels;

namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// A set of bits, one check box each.
    /// </summary>
    public class BitMaskControl
    {
        public Property Property { get; set; }

        public static BitMaskControl Create(UiControl uiControl)
        {
            return new BitMaskControl { Property = new Property { Id = uiControl.Id } };
        }
    }
}
