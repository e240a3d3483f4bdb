/*
 * Declares one completion argument type for each asynchronous operation of the send service.
 * Numbered variants such as GetDelivery and GetDelivery2, or SendSms and SendSms2, each get a type
 * of their own. Every class only forwards the exception, the cancelled flag and the caller's state
 * to AsyncCompletedEventArgs and adds no result member, so a handler sees just Error, Cancelled
 * and UserState. The types live in this namespace, so GetInboxCountCompletedEventArgs here is a
 * different type from the receive service's one of the same name, and the two cannot be swapped.
 */
namespace VALBEZA.ERP.SmsSender.WSMeliPayamakSend {
    // Event arguments of the asynchronous operations the delegates of this service name; the adapters
    // call the operations synchronously and read none of them.
    public partial class GetCreditCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so code outside this assembly can receive these arguments
        /// but cannot create them.
        /// </summary>
        internal GetCreditCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDeliveries2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDeliveries2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDeliveries3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDeliveries3CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDeliveriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// GetDeliveries, GetDeliveries2 and GetDeliveries3 each have their own type, although all
        /// three have the same shape.
        /// </summary>
        internal GetDeliveriesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDelivery2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDelivery2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetDeliveryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDeliveryCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetInboxCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// This shares its name with the receive service's GetInboxCountCompletedEventArgs and is
        /// told apart only by namespace; with using directives for both namespaces, the bare name
        /// becomes ambiguous.
        /// </summary>
        internal GetInboxCountCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMultiDelivery2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMultiDelivery2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMultiDeliveryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// GetMultiDelivery and GetMultiDelivery2 get separate types although their shapes match,
        /// so a handler typed for one does not take the other.
        /// </summary>
        internal GetMultiDeliveryCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetReceptionsRecIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetReceptionsRecIDCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetSMSQueueDeliveriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// userState is handed back unchanged as UserState, which lets a handler match a completion
        /// to the call that started it when several run at once.
        /// </summary>
        internal GetSMSQueueDeliveriesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetSmsPriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Like the rest, this type has no result member, so a price asked for through the
        /// asynchronous path cannot be read from these arguments.
        /// </summary>
        internal GetSmsPriceCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendByBaseNumber2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendByBaseNumber2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendByBaseNumber3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendByBaseNumber3CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendByBaseNumber4CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Each of the four SendByBaseNumber forms, the plain one and 2 to 4, has its own type.
        /// </summary>
        internal SendByBaseNumber4CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendByBaseNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendByBaseNumberCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendMultipleSMS2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendMultipleSMS2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendMultipleSMSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// SendMultipleSMS and SendMultipleSMS2 each keep a type, just as they have separate
        /// request and response contracts in WSMeliPayamak.
        /// </summary>
        internal SendMultipleSMSCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendOtp2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// RaiseExceptionIfNecessary throws on these when Error is set or Cancelled is true, so
        /// calling it first keeps a handler from treating a failed send as done.
        /// </summary>
        internal SendOtp2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendOtpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendOtpCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSimpleSMS2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendSimpleSMS2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSimpleSMSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendSimpleSMSCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSms2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendSms2CompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// A null exception with cancelled false marks a call that finished without error, but the
        /// arguments still give no way to see what the service returned.
        /// </summary>
        internal SendSmsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendWithDomainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendWithDomainCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class getMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// This name starts with a lower-case g, and C# names are case-sensitive, so it must be
        /// spelled exactly so.
        /// </summary>
        internal getMessagesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
