namespace VALBEZA.ERP.SmsSender.Base
{
    /// <summary>
    /// MessageId is the gateway's id of an accepted message; Status is the gateway's own code where
    /// the adapter reads one.
    /// </summary>
    public class SendMessageResult
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public long? MessageId { get; set; }
        public int Status { get; set; }
    }
}
