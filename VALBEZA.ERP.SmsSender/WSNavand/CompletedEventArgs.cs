/*
 * Provides one completion argument type for each asynchronous operation of the text message
 * service. The operations range from sending (single, one by one, to all and all to all, each also
 * in a scheduled form) to delivery reports, unread messages and remaining tickets. Each type only
 * forwards the exception, the cancelled flag and the caller's state to AsyncCompletedEventArgs and
 * declares no result member, so Error, Cancelled and UserState are all a handler can read.
 */
namespace VALBEZA.ERP.SmsSender.WSNavand {
    // Event arguments of the asynchronous operations the delegates of this service name; the adapters
    // call the operations synchronously and read none of them.
    public partial class GetClientVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only this assembly creates these; a handler outside it
        /// can only receive them.
        /// </summary>
        internal GetClientVersionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetGroupDeliveryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// GetGroupDelivery and GetGroupsDeliveryReport are separate types with the same shape, so
        /// a handler typed for one does not take the other.
        /// </summary>
        internal GetGroupDeliveryCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetGroupsDeliveryReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetGroupsDeliveryReportCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessageDeliveryReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// GetMessageDeliveryReport and GetMessagesDeliveryReport differ in name by a single
        /// letter, and each is its own type.
        /// </summary>
        internal GetMessageDeliveryReportCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessagesDeliveryReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMessagesDeliveryReportCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetRemainedTicketsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// With no result member, the ticket count is not readable here;
        /// TextMessage.GetRemainedTickets returns it directly as a long.
        /// </summary>
        internal GetRemainedTicketsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetUnreadMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetUnreadMessagesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetUnreadMessagesCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// GetUnreadMessages and GetUnreadMessagesCount likewise stay apart.
        /// </summary>
        internal GetUnreadMessagesCountCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendAllToAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendAllToAllCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendAllToAllScheduledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendAllToAllScheduledCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendOneByOneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// userState comes back unchanged as UserState, which lets a handler tell concurrent calls
        /// apart.
        /// </summary>
        internal SendOneByOneCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendOneByOneScheduledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendOneByOneScheduledCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSingleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// TextMessage.SendSingle returns a long, but these arguments carry no value from the send.
        /// </summary>
        internal SendSingleCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendSingleScheduledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Each Scheduled type is separate from its unscheduled twin, so a handler for one does not
        /// take the other.
        /// </summary>
        internal SendSingleScheduledCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendToAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SendToAllCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class SendToAllScheduledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// RaiseExceptionIfNecessary throws when Error is set or Cancelled is true, which makes it
        /// the check to run before acting on a completion.
        /// </summary>
        internal SendToAllScheduledCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
