/*
 * Forwards each call the sender makes to the SmsSenderRepository passed to the constructor. It
 * adds only a default NumberLength of "11" to GetSMSMessages.
 */
using System.Collections.Generic;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.Model;
using VALBEZA.ERP.SmsSender.Repository;

namespace VALBEZA.ERP.SmsSender.Service
{
    /// <summary>
    /// The calls the sender makes, handed on to the repository ServiceLocator builds it on.
    /// </summary>
    public class SmsSenderService
    {
        /// <summary>
        /// Set once in the constructor with no null check, so a null repository fails on the first
        /// call.
        /// </summary>
        private readonly SmsSenderRepository repository;

        public SmsSenderService(SmsSenderRepository smsSenderRepository)
        {
            repository = smsSenderRepository;
        }

        public SmsConfig GetAllConfigByOperatorId(string WsName)
        {
            return repository.GetAllConfigByOperatorId(WsName);
        }

        public void SaveSmsConfig(SmsConfig obj)
        {
            repository.SaveSmsConfig(obj);
        }

        /// <summary>
        /// Start leaves NumberLength out, so its pass always requests with "11".
        /// </summary>
        public List<SmsMessage> GetSMSMessages(string WsName, string NumberLength = "11")
        {
            return repository.GetSMSMessages(WsName, NumberLength);
        }

        /// <summary>
        /// A null SendId pairs with Success false when Start records a failed send.
        /// </summary>
        public void UpdateSendId(long SmsId, long? SendId, bool Success)
        {
            repository.UpdateSendId(SmsId, SendId, Success);
        }
    }
}
