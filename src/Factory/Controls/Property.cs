namespace UI.Core.Factory.Controls
{
    /// <summary>
    /// The configuration parameter that a control edits.
    /// </summary>
    public class Property
    {
        public int Id { get; set; }

        public object Value { get; set; }
    }
}
