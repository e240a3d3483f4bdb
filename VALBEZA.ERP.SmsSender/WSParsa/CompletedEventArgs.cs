/*
 * Supplies one completion argument type for each asynchronous operation of this service, covering
 * sending, bulk sends by postal code, message status and id checks, credit, news and received
 * messages. Each type only forwards the exception, the cancelled flag and the caller's state to
 * AsyncCompletedEventArgs and declares no result member.
 */
namespace VALBEZA.ERP.SmsSender.WSParsa {
    // Event arguments of the asynchronous operations the delegates of this service name; the adapters
    // call the operations synchronously and read none of them.
    public partial class CheckMessageIDsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only this assembly creates these arguments.
        /// </summary>
        internal CheckMessageIDsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetBulkRequestInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetBulkRequestInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetCountForPostalCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetCountForPostalCodeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetCreditCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// This is a separate type from the GetCreditCompletedEventArgs in WSMeliPayamakSend, and
        /// only the namespace tells them apart.
        /// </summary>
        internal GetCreditCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessageStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMessageStatusCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetNewsListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetNewsListCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetReceiveMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetReceiveMessagesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendBulkSmsToPostalCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// SendBulkSmsToPostalCode and GetCountForPostalCode each have their own type, so neither
        /// handler takes the other's arguments.
        /// </summary>
        internal SendBulkSmsToPostalCodeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSMSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// A null exception with cancelled false is the only sign of success these arguments give.
        /// </summary>
        internal SendSMSCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
