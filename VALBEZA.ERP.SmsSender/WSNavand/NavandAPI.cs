/*
 * Declares completion delegates for the operations of one SMS web service. Each delegate takes the
 * raising object and an argument type named after its operation. Every send operation comes in a
 * plain form and a Scheduled form, and the two forms get separate delegates and argument types. A
 * handler therefore has to be written for the exact form whose event it subscribes to.
 */
namespace VALBEZA.ERP.SmsSender.WSNavand {
    /// <summary>
    /// The OneByOne delegate and the OneByOneScheduled delegate that follows share a parameter
    /// shape but are distinct types, so one cannot be passed where the other is expected.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendOneByOneCompletedEventHandler(object sender, SendOneByOneCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendOneByOneScheduledCompletedEventHandler(object sender, SendOneByOneScheduledCompletedEventArgs e);
    
    /// <summary>
    /// SendToAll and SendToAllScheduled form another such pair, with one delegate and argument type
    /// for each.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendToAllCompletedEventHandler(object sender, SendToAllCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendToAllScheduledCompletedEventHandler(object sender, SendToAllScheduledCompletedEventArgs e);
    
    /// <summary>
    /// SendAllToAll and its Scheduled counterpart follow the same pairing rule.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendAllToAllCompletedEventHandler(object sender, SendAllToAllCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendAllToAllScheduledCompletedEventHandler(object sender, SendAllToAllScheduledCompletedEventArgs e);
    
    /// <summary>
    /// SendSingle has its own handler type, and SendSingleScheduled has a separate one below it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendSingleCompletedEventHandler(object sender, SendSingleCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendSingleScheduledCompletedEventHandler(object sender, SendSingleScheduledCompletedEventArgs e);
    
    /// <summary>
    /// The delivery-report delegates for a group, for groups, for messages and for a single message
    /// all use different argument types and cannot be swapped.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetGroupDeliveryCompletedEventHandler(object sender, GetGroupDeliveryCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessagesDeliveryReportCompletedEventHandler(object sender, GetMessagesDeliveryReportCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRemainedTicketsCompletedEventHandler(object sender, GetRemainedTicketsCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetUnreadMessagesCompletedEventHandler(object sender, GetUnreadMessagesCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetUnreadMessagesCountCompletedEventHandler(object sender, GetUnreadMessagesCountCompletedEventArgs e);
    
    /// <summary>
    /// Handlers receive GetClientVersionCompletedEventArgs. Like every delegate here, the type is
    /// bound to one operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetClientVersionCompletedEventHandler(object sender, GetClientVersionCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetGroupsDeliveryReportCompletedEventHandler(object sender, GetGroupsDeliveryReportCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessageDeliveryReportCompletedEventHandler(object sender, GetMessageDeliveryReportCompletedEventArgs e);
}
