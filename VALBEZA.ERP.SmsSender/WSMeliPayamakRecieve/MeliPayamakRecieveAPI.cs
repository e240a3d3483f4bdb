/*
 * Declares the enum of message locations that travels in XML messages, plus delegate types whose
 * handlers take a sender and an argument object specific to one operation.
 */
namespace VALBEZA.ERP.SmsSender.WSMeliPayamakRecieve {
    
    
    /// <summary>
    /// XmlSerializer writes these members by name, so renaming one changes the text sent or
    /// expected. Reordering only shifts the implicit integers, which are Received 0, Sent 1,
    /// Removed 2 and Deleted 3.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum MessageLocation {
        
        Received,
        
        Sent,
        
        Removed,
        
        Deleted,
    }
    
    /// <summary>
    /// Every delegate here has the same shape and differs only in its argument type. A handler for
    /// one operation therefore cannot be attached where another operation's delegate is expected.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessagesCompletedEventHandler(object sender, GetMessagesCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessageStrCompletedEventHandler(object sender, GetMessageStrCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessagesReceptionsCompletedEventHandler(object sender, GetMessagesReceptionsCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessagesWithChangeIsReadCompletedEventHandler(object sender, GetMessagesWithChangeIsReadCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void ChangeMessageIsReadCompletedEventHandler(object sender, ChangeMessageIsReadCompletedEventArgs e);
    
    /// <summary>
    /// A GetInboxCountCompletedEventHandler is also declared in another namespace. Code that
    /// imports both must qualify the name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetInboxCountCompletedEventHandler(object sender, GetInboxCountCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetUsersMessagesByDateCompletedEventHandler(object sender, GetUsersMessagesByDateCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessagesByDateCompletedEventHandler(object sender, GetMessagesByDateCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void RemoveMessagesCompletedEventHandler(object sender, RemoveMessagesCompletedEventArgs e);
}
