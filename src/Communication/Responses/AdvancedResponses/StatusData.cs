namespace UI.Core.Communication.Responses.AdvancedResponses
{
    /// <summary>
    /// An IO reading as shown to the user.
    /// </summary>
    public class StatusData
    {
        public string ConvertedValue { get; set; }
    }
}
