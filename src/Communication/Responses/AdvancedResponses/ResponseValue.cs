namespace UI.Core.Communication.Responses.AdvancedResponses
{
    /// <summary>
    /// One value of a status answer: Key is the IO id, Value a StatusData.
    /// </summary>
    public class ResponseValue
    {
        public uint Key { get; set; }

        public object Value { get; set; }
    }
}
