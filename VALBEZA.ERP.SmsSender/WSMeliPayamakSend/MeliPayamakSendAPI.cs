/*
 * Declares one completion delegate per remote operation, each taking the raising object and an
 * argument type named after that operation. Numbered variants such as SendOtp and SendOtp2, or
 * SendByBaseNumber through SendByBaseNumber4, get separate delegates and separate argument types.
 * A handler written for one variant does not bind to another's event, even though the parameter
 * lists look alike. Several short names here also exist in sibling namespaces.
 */
namespace VALBEZA.ERP.SmsSender.WSMeliPayamakSend {
    /// <summary>
    /// Handlers receive SendOtpCompletedEventArgs. The SendOtp2 delegate below has the same shape
    /// but is a distinct type, and C# does not convert between delegate types of the same shape.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendOtpCompletedEventHandler(object sender, SendOtpCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendOtp2CompletedEventHandler(object sender, SendOtp2CompletedEventArgs e);

    /// <summary>
    /// SendSimpleSMS and SendSimpleSMS2 are separate delegates. Keep each handler paired with the
    /// event of the same name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendSimpleSMSCompletedEventHandler(object sender, SendSimpleSMSCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendSimpleSMS2CompletedEventHandler(object sender, SendSimpleSMS2CompletedEventArgs e);

    /// <summary>
    /// The handler gets SendSmsCompletedEventArgs, which is unrelated to the SendSms2 argument type
    /// declared further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendSmsCompletedEventHandler(object sender, SendSmsCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendWithDomainCompletedEventHandler(object sender, SendWithDomainCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetSmsPriceCompletedEventHandler(object sender, GetSmsPriceCompletedEventArgs e);

    /// <summary>
    /// GetCreditCompletedEventHandler is also declared in three other namespaces. Inside this
    /// namespace the short name resolves here, and code importing several of them must qualify it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetCreditCompletedEventHandler(object sender, GetCreditCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetDeliveryCompletedEventHandler(object sender, GetDeliveryCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetDelivery2CompletedEventHandler(object sender, GetDelivery2CompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetMultiDeliveryCompletedEventHandler(object sender, GetMultiDeliveryCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetMultiDelivery2CompletedEventHandler(object sender, GetMultiDelivery2CompletedEventArgs e);

    /// <summary>
    /// GetDeliveries, GetDeliveries2 and GetDeliveries3 each have their own delegate and argument
    /// type, so a handler signature names exactly one of them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetDeliveriesCompletedEventHandler(object sender, GetDeliveriesCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetDeliveries2CompletedEventHandler(object sender, GetDeliveries2CompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetDeliveries3CompletedEventHandler(object sender, GetDeliveries3CompletedEventArgs e);

    /// <summary>
    /// This name is also declared in another namespace, so qualify it wherever both are imported.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetInboxCountCompletedEventHandler(object sender, GetInboxCountCompletedEventArgs e);

    /// <summary>
    /// The lower-case first letter is part of the name. C# identifiers are case-sensitive, so
    /// references to this delegate and to getMessagesCompletedEventArgs must match it exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getMessagesCompletedEventHandler(object sender, getMessagesCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendByBaseNumberCompletedEventHandler(object sender, SendByBaseNumberCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendByBaseNumber2CompletedEventHandler(object sender, SendByBaseNumber2CompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendByBaseNumber3CompletedEventHandler(object sender, SendByBaseNumber3CompletedEventArgs e);

    /// <summary>
    /// This is the fourth of four SendByBaseNumber delegates, and each of them takes its own
    /// numbered argument type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendByBaseNumber4CompletedEventHandler(object sender, SendByBaseNumber4CompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendSms2CompletedEventHandler(object sender, SendSms2CompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetSMSQueueDeliveriesCompletedEventHandler(object sender, GetSMSQueueDeliveriesCompletedEventArgs e);

    /// <summary>
    /// SendMultipleSMS and SendMultipleSMS2 are distinct delegate types with distinct argument
    /// types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendMultipleSMSCompletedEventHandler(object sender, SendMultipleSMSCompletedEventArgs e);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void SendMultipleSMS2CompletedEventHandler(object sender, SendMultipleSMS2CompletedEventArgs e);

    /// <summary>
    /// Handlers receive GetReceptionsRecIDCompletedEventArgs. No other delegate in this namespace
    /// shares that argument type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void GetReceptionsRecIDCompletedEventHandler(object sender, GetReceptionsRecIDCompletedEventArgs e);
}
