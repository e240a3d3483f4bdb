using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using VALBEZA.ERP.SmsSender.Model;

// The assembly attributes of the model's generated code: this assembly holds EDM types, and the two
// associations the entity classes navigate.
[assembly: EdmSchema]
[assembly: EdmRelationship("ErpSmsSender", "FK_CRM_Sms_CRM_SmsConfig_8010", "SmsConfig", RelationshipMultiplicity.One, typeof(SmsConfig), "Sms", RelationshipMultiplicity.Many, typeof(Sms), true)]
[assembly: EdmRelationship("ErpSmsSender", "FK_CRM_SmsReceive_CRM_SmsConfig_8028", "SmsConfig", RelationshipMultiplicity.ZeroOrOne, typeof(SmsConfig), "SmsReceive", RelationshipMultiplicity.Many, typeof(SmsReceive), true)]
