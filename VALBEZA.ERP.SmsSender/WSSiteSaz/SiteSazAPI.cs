/*
 * Declares a single completion delegate whose handlers receive a sender and
 * GetCreditCompletedEventArgs.
 */
namespace VALBEZA.ERP.SmsSender.WSSiteSaz {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCreditCompletedEventHandler(object sender, GetCreditCompletedEventArgs e);
}
