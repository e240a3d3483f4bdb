/*
 * Holds one completion argument type for each asynchronous operation of the receive service. Each
 * type adds nothing to AsyncCompletedEventArgs but a constructor that forwards the error, the
 * cancelled flag and the caller's state. None declares a result member, so a completion handler
 * can learn only whether the call failed or was cancelled, and which call it was, through Error,
 * Cancelled and UserState.
 */
namespace VALBEZA.ERP.SmsSender.WSMeliPayamakRecieve {
    // Event arguments of the asynchronous operations the delegates of this service name; the adapters
    // call the operations synchronously and read none of them.
    public partial class ChangeMessageIsReadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create these arguments.
        /// </summary>
        internal ChangeMessageIsReadCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetInboxCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetInboxCountCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessageStrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMessageStrCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessagesByDateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// GetMessagesByDate and GetUsersMessagesByDate get separate types, so a handler written
        /// for one does not accept the other.
        /// </summary>
        internal GetMessagesByDateCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMessagesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessagesReceptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetMessagesReceptionsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetMessagesWithChangeIsReadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// RaiseExceptionIfNecessary on any of these throws when the forwarded exception was not
        /// null or cancelled was true.
        /// </summary>
        internal GetMessagesWithChangeIsReadCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class GetUsersMessagesByDateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetUsersMessagesByDateCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    public partial class RemoveMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// A null exception together with a false cancelled flag marks a completion that succeeded.
        /// </summary>
        internal RemoveMessagesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
