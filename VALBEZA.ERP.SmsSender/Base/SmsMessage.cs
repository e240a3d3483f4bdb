using System;

namespace VALBEZA.ERP.SmsSender.Base
{
    /// <summary>
    /// A pending message. The properties are exactly the columns SmsSenderRepository.GetSMSMessages
    /// returns, since the store query fills them by name.
    /// </summary>
    public class SmsMessage
    {
        public bool IsSended { get; set; }
        public long MessageId { get; set; }
        public long? Contacts_ID { get; set; }
        public string MessageText { get; set; }
        public string RecipientNumber { get; set; }
        public DateTime? ExpDate { get; set; }
        public int PanelTemplateID { get; set; }
        public string VarJson { get; set; }
    }
}
