/*
 * Declares an enum of send modes carried in XML messages, plus completion delegates that each take
 * a sender and an argument type for one operation.
 */
namespace VALBEZA.ERP.SmsSender.WSParsa {
    /// <summary>
    /// XmlSerializer writes members by name. The implicit values are AllNumbers 0, RandomNumbers 1
    /// and SortingNumbers 2, so code that casts integers to SendType must change if members are
    /// reordered.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SendType {
        
        AllNumbers,
        
        RandomNumbers,
        
        SortingNumbers,
    }
    
    /// <summary>
    /// GetCreditCompletedEventHandler also exists in sibling namespaces, so code importing more
    /// than one of them must qualify the name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCreditCompletedEventHandler(object sender, GetCreditCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendSMSCompletedEventHandler(object sender, SendSMSCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetReceiveMessagesCompletedEventHandler(object sender, GetReceiveMessagesCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void CheckMessageIDsCompletedEventHandler(object sender, CheckMessageIDsCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetNewsListCompletedEventHandler(object sender, GetNewsListCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMessageStatusCompletedEventHandler(object sender, GetMessageStatusCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCountForPostalCodeCompletedEventHandler(object sender, GetCountForPostalCodeCompletedEventArgs e);
    
    /// <summary>
    /// Handlers receive SendBulkSmsToPostalCodeCompletedEventArgs. This type is separate from the
    /// GetCountForPostalCode delegate's arguments.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SendBulkSmsToPostalCodeCompletedEventHandler(object sender, SendBulkSmsToPostalCodeCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetBulkRequestInfoCompletedEventHandler(object sender, GetBulkRequestInfoCompletedEventArgs e);
}
