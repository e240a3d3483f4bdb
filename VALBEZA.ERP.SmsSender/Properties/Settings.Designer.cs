namespace VALBEZA.ERP.SmsSender.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://sms.magfa.com/services/urn:SOAPSmsQueue")]
        public string VALBEZA_ERP_SmsSender_WSMagfa_SoapSmsQueuableImplementationService {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSMagfa_SoapSmsQueuableImplementationService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://parsasms.com/webservice/v2.asmx")]
        public string VALBEZA_ERP_SmsSender_WSGhasedak_v2 {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSGhasedak_v2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.navand.ir/Webservices/TextMessage.asmx")]
        public string VALBEZA_ERP_SmsSender_WSNavand_TextMessage {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSNavand_TextMessage"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://sms.hostiran.net/webservice/v1/index.php")]
        public string VALBEZA_ERP_SmsSender_WSHostIran_SmsWebService {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSHostIran_SmsWebService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://87.107.121.54/post/Send.asmx")]
        public string VALBEZA_ERP_SmsSender_WSRazSms_Send {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSRazSms_Send"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://sms.sitesaz.ir/post/send.asmx")]
        public string VALBEZA_ERP_SmsSender_WSSiteSaz_Send {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSSiteSaz_Send"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://websms.ir/webservice/index.php")]
        public string VALBEZA_ERP_SmsSender_WSWebsms_samWSDL {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSWebsms_samWSDL"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.payamak-panel.com/post/receive.asmx")]
        public string VALBEZA_ERP_SmsSender_WSMeliPayamakRecieve_Receive {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSMeliPayamakRecieve_Receive"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.payamak-panel.com/post/send.asmx")]
        public string VALBEZA_ERP_SmsSender_WSMeliPayamakSend_Send {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSMeliPayamakSend_Send"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://parsasms.com/webservice/v2.asmx")]
        public string VALBEZA_ERP_SmsSender_WSParsa_v2 {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WSParsa_v2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://185.13.231.178/SendService.svc")]
        public string VALBEZA_ERP_SmsSender_WsNiazPardaz_SendService {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_WsNiazPardaz_SendService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://ssmss.ir/webservice/soap/smsService.php")]
        public string VALBEZA_ERP_SmsSender_ir_ssmss_SmsPanelWebservice {
            get {
                return ((string)(this["VALBEZA_ERP_SmsSender_ir_ssmss_SmsPanelWebservice"]));
            }
        }
    }
}
