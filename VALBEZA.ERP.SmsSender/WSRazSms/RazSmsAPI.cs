/*
 * Declares completion delegates for one SMS service's operations. Each delegate takes the raising
 * object and an argument type named after its operation, so a handler fits only the event of that
 * operation. Several names repeat ones from sibling namespaces and need qualifying when those
 * namespaces are imported together.
 */
namespace VALBEZA.ERP.SmsSender.WSRazSms {
    /// <summary>
    /// SendSimpleSMS and SendSimpleSMS2 have the same delegate shape but are distinct types that C#
    /// will not convert between.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendSimpleSMSCompletedEventHandler(object sender, SendSimpleSMSCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendSimpleSMS2CompletedEventHandler(object sender, SendSimpleSMS2CompletedEventArgs e);

    /// <summary>
    /// This SendSmsCompletedEventHandler is a different type from the delegate of the same name in
    /// another namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendSmsCompletedEventHandler(object sender, SendSmsCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendWithDomainCompletedEventHandler(object sender, SendWithDomainCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetSmsPriceCompletedEventHandler(object sender, GetSmsPriceCompletedEventArgs e);

    /// <summary>
    /// GetCredit handlers are declared in several namespaces, and the short name here resolves only
    /// within this one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCreditCompletedEventHandler(object sender, GetCreditCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDeliveryCompletedEventHandler(object sender, GetDeliveryCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDelivery2CompletedEventHandler(object sender, GetDelivery2CompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMultiDeliveryCompletedEventHandler(object sender, GetMultiDeliveryCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMultiDelivery2CompletedEventHandler(object sender, GetMultiDelivery2CompletedEventArgs e);

    /// <summary>
    /// GetDeliveries has its own argument type, separate from the GetDelivery and GetMultiDelivery
    /// delegates above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDeliveriesCompletedEventHandler(object sender, GetDeliveriesCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetInboxCountCompletedEventHandler(object sender, GetInboxCountCompletedEventArgs e);

    /// <summary>
    /// The lower-case name is kept as declared. C# is case-sensitive, so references must spell it
    /// exactly this way.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getMessagesCompletedEventHandler(object sender, getMessagesCompletedEventArgs e);
}
