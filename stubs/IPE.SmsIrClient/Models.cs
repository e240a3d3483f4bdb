// Stand-in for the IPE.SmsIrClient package: the request and result types ssmssIR reads.
namespace IPE.SmsIrClient.Models.Requests
{
    public class VerifySendParameter
    {
        public VerifySendParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }
}

namespace IPE.SmsIrClient.Models.Results
{
    /// <summary>
    /// Status 1 is success; Message is the gateway's text.
    /// </summary>
    public class SmsIrResult<T>
    {
        public int Status { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }

    public class BulkSendResult
    {
        public long[] MessageIds { get; set; }
    }

    public class VerifySendResult
    {
        public long MessageId { get; set; }
    }
}
