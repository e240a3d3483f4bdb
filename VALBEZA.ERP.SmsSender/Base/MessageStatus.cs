/*
 * Result of a status query: an error flag and a status code.
 */
namespace VALBEZA.ERP.SmsSender.Base
{
    public class MessageStatus
    {
        public bool HasError { get; set; }
        public int Status { get; set; }
    }
}
