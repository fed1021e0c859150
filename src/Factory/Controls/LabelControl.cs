namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// A text cell; PropertyId is what it names.
    /// </summary>
    public class LabelControl
    {
        public object PropertyId { get; set; }

        public object Content { get; set; }

        public static LabelControl Create(object propertyId, object content)
        {
            return new LabelControl { PropertyId = propertyId, Content = content };
        }
    }
}
