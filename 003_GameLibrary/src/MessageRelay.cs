namespace GameLibrary
{
    /// <summary>
    /// Holds one relay message, which starts as an empty string rather than null.
    /// </summary>
    public class MessageRelay
    {
        //the message to be shown
        public string Message = "";
    }
}
