/*
 * Declares thirteen AsyncCompletedEventArgs subclasses, one per operation name. Their internal
 * constructors pass the error, the cancelled flag and the caller's state unchanged to the base
 * class. Because the constructors are internal, only code in this assembly can create these
 * objects, while outside code can only receive them.
 */
namespace VALBEZA.ERP.SmsSender.WSRazSms {
    // Event arguments of the asynchronous operations the delegates of this service name; the adapters
    // call the operations synchronously and read none of them.
    public partial class GetCreditCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Through the base class, Error returns exception and UserState returns userState.
        /// RaiseExceptionIfNecessary throws a TargetInvocationException wrapping exception when it
        /// is set, and otherwise InvalidOperationException when cancelled is true. userState is the
        /// token a caller passes when starting an asynchronous call, so that several pending calls
        /// can be told apart.
        /// </summary>
        internal GetCreditCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDeliveriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDeliveriesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDelivery2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDelivery2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDeliveryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDeliveryCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetInboxCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetInboxCountCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMultiDelivery2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMultiDelivery2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMultiDeliveryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMultiDeliveryCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetSmsPriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetSmsPriceCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSimpleSMS2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendSimpleSMS2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSimpleSMSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendSimpleSMSCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendSmsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendWithDomainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendWithDomainCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class getMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal getMessagesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
