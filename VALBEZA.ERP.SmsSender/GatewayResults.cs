using System;
using VALBEZA.ERP.SmsSender.Base;

namespace VALBEZA.ERP.SmsSender
{
    /// <summary>
    /// Turns the replies of the SOAP gateways into results. The panel's post/send.asmx (RazSms,
    /// SitesazSMS, as MeliSMS reads it) answers a credit of 0 for a wrong user or password and a
    /// message id or one of its codes for a send. Navand, Parsa and HostIran answer an id or a
    /// credit, or a negative code.
    /// </summary>
    internal static class GatewayResults
    {
        public static GetCreditResult PanelCredit(double credit)
        {
            if (credit == 0)
                return new GetCreditResult { HasError = true, ErrorMessage = "UserName Or Password Is incorrect" };
            return new GetCreditResult { Credit = Convert.ToDecimal(credit) };
        }

        public static SendMessageResult PanelSend(string reply)
        {
            switch (reply)
            {
                case "0": return Error("Username or Password is incorrect.");
                case "2": return Error("Insufficient account balance.");
                case "16": return Error("No recipient number was found.");
                case "17": return Error("Message text is empty.");
                case "18": return Error("Invalid recipient number.");
                // Any other value is the message id; a non-numeric reply throws here and the
                // adapter's catch reports it.
                default: return new SendMessageResult { MessageId = Int64.Parse(reply) };
            }
        }

        public static GetCreditResult Credit(double credit)
        {
            if (credit < 0)
                return new GetCreditResult { HasError = true, ErrorMessage = CodeMessage((long)credit) };
            return new GetCreditResult { Credit = Convert.ToDecimal(credit) };
        }

        public static SendMessageResult Send(long reply)
        {
            if (reply < 0)
                return Error(CodeMessage(reply));
            return new SendMessageResult { MessageId = reply };
        }

        public static SendMessageResult Failure(Exception ex)
        {
            return Error(ex.InnerException == null ? ex.Message : ex.Message + " - " + ex.InnerException.Message);
        }

        private static string CodeMessage(long code)
        {
            switch (code)
            {
                case -1: return "Username or Password is incorrect.";
                case -2: return "Message text is empty.";
                case -3: return "Invalid recipient number.";
                case -4: return "Insufficient account balance.";
                default: return "Gateway error " + code;
            }
        }

        private static SendMessageResult Error(string message)
        {
            return new SendMessageResult { HasError = true, ErrorMessage = message };
        }
    }
}
