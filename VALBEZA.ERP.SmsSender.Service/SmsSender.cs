/*
 * Runs one sending pass for a single operator. It initialises ServiceLocator, loads the operator's
 * SmsConfig through SmsSenderService, and lets CreateAccount pick the IAccount adapter from the
 * config's SmsOperator. The adapter's credit is read first and written back into the config only
 * on a clean reply; a credit failure is logged and sending goes on. Each pending message is then
 * sent in turn through the same adapter. UpdateSendId stores the gateway id on success or marks
 * the message failed, and the failure is logged.
 */
using System;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.Model;
using VALBEZA.ERP.SmsSender.Repository;

namespace VALBEZA.ERP.SmsSender.Service
{
    /// <summary>
    /// One run of the sender for the operator named wsName (SmsConfig.SmsOperator): the operator's
    /// adapter reports its credit, then every pending message is sent and its result recorded.
    /// </summary>
    public class SmsSender
    {
        /// <summary>
        /// The operator name loads the config and filters the pending messages. The adapter itself
        /// is chosen from the loaded config's SmsOperator, not from this value.
        /// </summary>
        private readonly string wsName;

        public SmsSender(string wsName)
        {
            this.wsName = wsName;
        }

        public void Start()
        {
            ServiceLocator.Init();
            SmsSenderService service = ServiceLocator.SmsSenderService;
            SmsConfig config = service.GetAllConfigByOperatorId(wsName);
            // A missing config ends the run before any adapter is built or any message is read.
            if (config == null)
                throw new Exception("SmsConfig of operator " + wsName + " not found");
            // An SmsOperator with no matching case throws here, so neither the credit lookup nor
            // any send happens.
            IAccount account = CreateAccount(config);

            try
            {
                // GetCredit may throw directly, as adapters without a try around the client do, or
                // its task may fault, which Result wraps in an AggregateException. The catch below
                // logs both cases.
                GetCreditResult credit = account.GetCredit().Result;
                // The stored balance stays as it was on an error or a missing credit. For example,
                // a panel reply of 0 comes back with HasError and is not saved.
                if (credit != null && !credit.HasError && credit.Credit != null)
                {
                    config.RemainBalance = credit.Credit;
                    service.SaveSmsConfig(config);
                }
            }
            catch (Exception ex)
            {
                WriteLog(wsName + " credit: " + ex.Message);
            }

            // Messages are sent one at a time, and a failure on one does not stop the rest.
            foreach (SmsMessage message in service.GetSMSMessages(wsName))
            {
                SendMessageResult result;
                try
                {
                    // Adapters ignore the template arguments unless they support them. Any
                    // exception, thrown or through Result, becomes an error result, so every
                    // message reaches UpdateSendId.
                    result = account.SendMessage(message.RecipientNumber, message.MessageText, message.PanelTemplateID, message.VarJson).Result;
                }
                catch (Exception ex)
                {
                    result = new SendMessageResult { HasError = true, ErrorMessage = ex.Message };
                }
                // A reply without an id counts as a failure even when HasError is false. In that
                // case ErrorMessage is null and the log line ends with an empty reason.
                if (!result.HasError && result.MessageId != null)
                    service.UpdateSendId(message.MessageId, result.MessageId, true);
                else
                {
                    service.UpdateSendId(message.MessageId, null, false);
                    WriteLog(wsName + " message " + message.MessageId + " to " + message.RecipientNumber + ": " + result.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// The adapter whose class name is the operator's name; SmsDomain carries the one extra
        /// argument an adapter takes (a domain, a URL, or SmartWeb's "server:port").
        /// </summary>
        private static IAccount CreateAccount(SmsConfig config)
        {
            // A null SmsDomain becomes "", so the checks and the Split below never see null.
            string user = config.SmsUsername, password = config.SmsPassword, number = config.SmsNumber, domain = config.SmsDomain ?? "";
            switch (config.SmsOperator)
            {
                // An empty domain selects the three-argument constructor, which keeps that
                // adapter's own default.
                case "KavenegarSms": return domain == "" ? new KavenegarSms(user, password, number) : new KavenegarSms(user, password, number, domain);
                case "AsanakSms": return new AsanakSms(user, password, number, domain);
                case "AsanakSms_Old": return new AsanakSms_Old(user, password, number);
                case "SmartWeb":
                    // "host:8080" gives host "host" and port "8080". "host" alone, or an empty
                    // domain, gives one part, so the port is "80".
                    string[] server = domain.Split(':');
                    return new SmartWeb(server[0], server.Length > 1 ? server[1] : "80", user, password) { SenderNumber = number };
                case "ssmssIR": return new ssmssIR(user, password, domain, number);
                case "MeliSMS": return new MeliSMS(user, password, number);
                case "RazSms": return new RazSms(user, password, number);
                case "SitesazSMS": return new SitesazSMS(user, password, number);
                case "ParsaSMS": return new ParsaSMS(user, password, number);
                case "NavandSms": return new NavandSms(user, password, number);
                case "MagfaSms": return new MagfaSms(user, password, domain, number);
                case "HostIran": return new HostIran(user, password, number);
                case "FarazSMS": return new FarazSMS(user, password, number);
                case "NiazPardazSMS": return new NiazPardazSMS(user, password, number);
                case "MediaWorldSms": return new MediaWorldSms(user, password, number);
                case "WebSms": return new WebSms(user, password, number);
                // Operator names match exactly, including case.
                default: throw new Exception("No SMS adapter for operator " + config.SmsOperator);
            }
        }

        /// <summary>
        /// Appends to SmsErrLog.txt beside the program when the Log setting is 1, as MISRepository does.
        /// </summary>
        public static void WriteLog(string p)
        {
            MISRepository.WriteLog(p);
        }
    }
}
