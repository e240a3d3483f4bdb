/*
 * Defines three change-tracked Entity Framework entities for the "ErpSmsSender" model: outgoing
 * messages (Sms), provider account settings (SmsConfig) and received messages (SmsReceive). Every
 * scalar setter brackets its write with ReportPropertyChanging and ReportPropertyChanged, so an
 * ObjectContext holding the entity records the old and new value before SaveChanges. Sms and
 * SmsReceive each point to one SmsConfig through a separate named relationship, and SmsConfig
 * exposes the opposite ends as collections. Both ends of a relationship read the same
 * RelationshipManager entry, so setting Sms.SmsConfig also shows the message in that config's Sms
 * collection. The static Create methods fill only the non-nullable columns before the entity is
 * added to a context.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace VALBEZA.ERP.SmsSender.Model
{
    #region Sms
    /// <summary>
    /// Outgoing message row, keyed by Sms_ID. DataContract with IsReference set keeps object
    /// identity when serialized, so the Sms → SmsConfig → Sms collection cycle is written once
    /// instead of recursing.
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "ErpSmsSender", Name = "Sms")]
    [DataContract(IsReference = true)]
    public class Sms : EntityObject
    {
        /// <summary>
        /// Relationship name shared with SmsConfig.SmsRelationship. The two strings must stay
        /// identical, or the two navigation ends resolve to different relationships and stop
        /// reflecting each other.
        /// </summary>
        private const string ConfigRelationship = "ErpSmsSender.FK_CRM_Sms_CRM_SmsConfig_8010";

        /// <summary>
        /// Backing fields hold the values the entity properties expose. They are changed only
        /// through the setters, because a direct write skips change reporting and SaveChanges would
        /// not persist it.
        /// </summary>
        private long _Sms_ID;
        private bool _IsDeleted;
        private long? _CreateUserID;
        private DateTime? _CreateDate;
        private long? _UpdateUserID;
        private DateTime? _UpdateDate;
        private long? _Contacts_ID;
        private string _SmsText;
        private string _SmsNumber;
        private DateTime? _SendDate;
        private DateTime? _ExpDate;
        private bool _IsSended;
        private bool _IsEditable;
        private string _SmsKey;
        /// <summary>
        /// Plain foreign-key column for the SmsConfig relationship. It is non-nullable here, so
        /// every Sms must belong to a config.
        /// </summary>
        private long _SmsConfig_ID;
        private long? _SendID;

        public Sms()
        {
        }

        /// <summary>
        /// Builds an Sms with only the non-nullable columns set. Nullable ones such as SmsNumber,
        /// SendDate and SendID stay null until assigned. A null smsText throws from the SmsText
        /// setter before the object is returned.
        /// </summary>
        public static Sms CreateSms(long sms_ID, bool isDeleted, string smsText, bool isSended, bool isEditable, long smsConfig_ID)
        {
            Sms sms = new Sms();
            sms.Sms_ID = sms_ID;
            sms.IsDeleted = isDeleted;
            sms.SmsText = smsText;
            sms.IsSended = isSended;
            sms.IsEditable = isEditable;
            sms.SmsConfig_ID = smsConfig_ID;
            return sms;
        }

        /// <summary>
        /// Entity key. It must be unique per context, because ObjectContext identifies tracked
        /// entities by this value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public long Sms_ID
        {
            get { return _Sms_ID; }
            set
            {
                // Only the key setter compares first. Assigning 5 when the field already holds 5
                // reports nothing, while assigning 7 reports a change. This check avoids touching
                // the key of an attached entity, which the context rejects, when the value is
                // unchanged.
                if (_Sms_ID != value)
                {
                    ReportPropertyChanging("Sms_ID");
                    // For a long, SetValidValue returns the value as is. The call keeps the
                    // pattern uniform with the nullable and string overloads.
                    _Sms_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Sms_ID");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsDeleted
        {
            get { return _IsDeleted; }
            set
            {
                // Non-key setters report a change even when the new value equals the old one.
                // Setting IsDeleted from false to false still marks the property as modified in
                // the state manager.
                ReportPropertyChanging("IsDeleted");
                _IsDeleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsDeleted");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? CreateUserID
        {
            get { return _CreateUserID; }
            set
            {
                ReportPropertyChanging("CreateUserID");
                _CreateUserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateUserID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? CreateDate
        {
            get { return _CreateDate; }
            set
            {
                ReportPropertyChanging("CreateDate");
                _CreateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? UpdateUserID
        {
            get { return _UpdateUserID; }
            set
            {
                ReportPropertyChanging("UpdateUserID");
                _UpdateUserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateUserID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? UpdateDate
        {
            get { return _UpdateDate; }
            set
            {
                ReportPropertyChanging("UpdateDate");
                _UpdateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? Contacts_ID
        {
            get { return _Contacts_ID; }
            set
            {
                ReportPropertyChanging("Contacts_ID");
                _Contacts_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Contacts_ID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string SmsText
        {
            get { return _SmsText; }
            set
            {
                ReportPropertyChanging("SmsText");
                // The false argument makes SetValidValue throw a ConstraintException on null.
                // ReportPropertyChanging has already run by then, and the field keeps its old
                // text.
                _SmsText = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SmsText");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string SmsNumber
        {
            get { return _SmsNumber; }
            set
            {
                ReportPropertyChanging("SmsNumber");
                // The true argument allows null, matching IsNullable = true on the attribute
                // above.
                _SmsNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SmsNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? SendDate
        {
            get { return _SendDate; }
            set
            {
                ReportPropertyChanging("SendDate");
                _SendDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? ExpDate
        {
            get { return _ExpDate; }
            set
            {
                ReportPropertyChanging("ExpDate");
                _ExpDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExpDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsSended
        {
            get { return _IsSended; }
            set
            {
                ReportPropertyChanging("IsSended");
                _IsSended = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSended");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsEditable
        {
            get { return _IsEditable; }
            set
            {
                ReportPropertyChanging("IsEditable");
                _IsEditable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsEditable");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string SmsKey
        {
            get { return _SmsKey; }
            set
            {
                ReportPropertyChanging("SmsKey");
                _SmsKey = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SmsKey");
            }
        }

        /// <summary>
        /// Also set indirectly: when SmsConfig is assigned and the context applies the
        /// relationship, this value follows the related config's key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public long SmsConfig_ID
        {
            get { return _SmsConfig_ID; }
            set
            {
                ReportPropertyChanging("SmsConfig_ID");
                _SmsConfig_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SmsConfig_ID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? SendID
        {
            get { return _SendID; }
            set
            {
                ReportPropertyChanging("SendID");
                _SendID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendID");
            }
        }

        /// <summary>
        /// Navigation to the owning config, resolved through the relationship manager rather than a
        /// field. XmlIgnore and SoapIgnore keep XML and SOAP serializers from walking into the
        /// config and its message collections.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("ErpSmsSender", "FK_CRM_Sms_CRM_SmsConfig_8010", "SmsConfig")]
        public SmsConfig SmsConfig
        {
            // Reads the reference end's Value. It returns null when the related config is not
            // loaded or attached, even if SmsConfig_ID holds a number; load it through
            // SmsConfigReference first.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig").Value; }
            // Assigning a config changes the relationship on both ends. Assigning null detaches
            // this message from its config in the relationship, not in the database row, until
            // saved.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, so callers can call Load or inspect whether it is
        /// loaded. Browsable(false) hides it from designer property grids.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<SmsConfig> SmsConfigReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig"); }
            set
            {
                // A null assignment is ignored. A non-null one, typically a deserialized
                // reference, is installed as this entity's reference end through
                // InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig", value);
                }
            }
        }
    }
    #endregion

    #region SmsConfig
    /// <summary>
    /// Provider account settings keyed by SmsConfig_ID. It is the principal end of two
    /// relationships, one to sent messages and one to received messages.
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "ErpSmsSender", Name = "SmsConfig")]
    [DataContract(IsReference = true)]
    public class SmsConfig : EntityObject
    {
        /// <summary>
        /// Must equal Sms.ConfigRelationship, because both ends look up the same relationship by
        /// this full name.
        /// </summary>
        private const string SmsRelationship = "ErpSmsSender.FK_CRM_Sms_CRM_SmsConfig_8010";
        /// <summary>
        /// Must equal SmsReceive.ConfigRelationship for the same reason. It is a separate
        /// relationship, so received messages never appear in the Sms collection.
        /// </summary>
        private const string SmsReceiveRelationship = "ErpSmsSender.FK_CRM_SmsReceive_CRM_SmsConfig_8028";

        private long _SmsConfig_ID;
        private bool _IsDeleted;
        private bool _IsEditable;
        private long? _CreateUserID;
        /// <summary>
        /// Unlike Sms, the audit dates here are non-nullable. A config created with the
        /// parameterless constructor holds default(DateTime) until assigned.
        /// </summary>
        private DateTime _CreateDate;
        private long? _UpdateUserID;
        private DateTime _UpdateDate;
        private string _SmsUsername;
        private decimal _SmsCredit;
        private string _SmsOperator;
        private string _SmsPassword;
        private string _SmsNumber;
        private string _SmsDomain;
        /// <summary>
        /// The only nullable amount on this entity. SmsCredit is required, while this one may be
        /// absent.
        /// </summary>
        private decimal? _RemainBalance;

        public SmsConfig()
        {
        }

        /// <summary>
        /// Sets every non-nullable column, including both dates and all six required strings. Any
        /// null string argument throws a ConstraintException from its setter, leaving the object
        /// unreturned.
        /// </summary>
        public static SmsConfig CreateSmsConfig(long smsConfig_ID, bool isDeleted, bool isEditable, DateTime createDate, DateTime updateDate, string smsUsername, decimal smsCredit, string smsOperator, string smsPassword, string smsNumber, string smsDomain)
        {
            SmsConfig config = new SmsConfig();
            config.SmsConfig_ID = smsConfig_ID;
            config.IsDeleted = isDeleted;
            config.IsEditable = isEditable;
            config.CreateDate = createDate;
            config.UpdateDate = updateDate;
            config.SmsUsername = smsUsername;
            config.SmsCredit = smsCredit;
            config.SmsOperator = smsOperator;
            config.SmsPassword = smsPassword;
            config.SmsNumber = smsNumber;
            config.SmsDomain = smsDomain;
            return config;
        }

        /// <summary>
        /// Key of the config, referenced by Sms.SmsConfig_ID and SmsReceive.SmsConfig_ID.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public long SmsConfig_ID
        {
            get { return _SmsConfig_ID; }
            set
            {
                // Same equality guard as Sms_ID: an unchanged key value raises no change
                // notifications.
                if (_SmsConfig_ID != value)
                {
                    ReportPropertyChanging("SmsConfig_ID");
                    _SmsConfig_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SmsConfig_ID");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsDeleted
        {
            get { return _IsDeleted; }
            set
            {
                ReportPropertyChanging("IsDeleted");
                _IsDeleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsDeleted");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsEditable
        {
            get { return _IsEditable; }
            set
            {
                ReportPropertyChanging("IsEditable");
                _IsEditable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsEditable");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? CreateUserID
        {
            get { return _CreateUserID; }
            set
            {
                ReportPropertyChanging("CreateUserID");
                _CreateUserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateUserID");
            }
        }

        /// <summary>
        /// Non-nullable: SetValidValue receives a plain DateTime, so no null check applies.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set
            {
                ReportPropertyChanging("CreateDate");
                _CreateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? UpdateUserID
        {
            get { return _UpdateUserID; }
            set
            {
                ReportPropertyChanging("UpdateUserID");
                _UpdateUserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateUserID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set
            {
                ReportPropertyChanging("UpdateDate");
                _UpdateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string SmsUsername
        {
            get { return _SmsUsername; }
            set
            {
                ReportPropertyChanging("SmsUsername");
                _SmsUsername = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SmsUsername");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public decimal SmsCredit
        {
            get { return _SmsCredit; }
            set
            {
                ReportPropertyChanging("SmsCredit");
                _SmsCredit = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SmsCredit");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string SmsOperator
        {
            get { return _SmsOperator; }
            set
            {
                ReportPropertyChanging("SmsOperator");
                _SmsOperator = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SmsOperator");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string SmsPassword
        {
            get { return _SmsPassword; }
            set
            {
                ReportPropertyChanging("SmsPassword");
                _SmsPassword = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SmsPassword");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string SmsNumber
        {
            get { return _SmsNumber; }
            set
            {
                ReportPropertyChanging("SmsNumber");
                _SmsNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SmsNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string SmsDomain
        {
            get { return _SmsDomain; }
            set
            {
                ReportPropertyChanging("SmsDomain");
                _SmsDomain = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SmsDomain");
            }
        }

        /// <summary>
        /// The nullable decimal overload lets null pass through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? RemainBalance
        {
            get { return _RemainBalance; }
            set
            {
                ReportPropertyChanging("RemainBalance");
                _RemainBalance = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RemainBalance");
            }
        }

        /// <summary>
        /// Messages that reference this config. The getter returns the manager's collection, which
        /// holds only the related Sms entities already loaded or attached, not every matching row.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("ErpSmsSender", "FK_CRM_Sms_CRM_SmsConfig_8010", "Sms")]
        public EntityCollection<Sms> Sms
        {
            // "Sms" is the role name of the far end. It must match the role in the navigation
            // attribute above and in Sms.ConfigRelationship's model definition.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sms>(SmsRelationship, "Sms"); }
            set
            {
                // A null assignment is ignored, so the collection cannot be cleared by setting
                // null. A non-null collection, as produced by deserialization, is installed
                // through InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sms>(SmsRelationship, "Sms", value);
                }
            }
        }

        /// <summary>
        /// Received messages linked through the second relationship. They are loaded and tracked
        /// independently of the Sms collection.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("ErpSmsSender", "FK_CRM_SmsReceive_CRM_SmsConfig_8028", "SmsReceive")]
        public EntityCollection<SmsReceive> SmsReceives
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SmsReceive>(SmsReceiveRelationship, "SmsReceive"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SmsReceive>(SmsReceiveRelationship, "SmsReceive", value);
                }
            }
        }
    }
    #endregion

    #region SmsReceive
    /// <summary>
    /// Incoming message row keyed by SmsReceive_ID. Its link to SmsConfig is optional, unlike Sms.
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "ErpSmsSender", Name = "SmsReceive")]
    [DataContract(IsReference = true)]
    public class SmsReceive : EntityObject
    {
        /// <summary>
        /// Shared with SmsConfig.SmsReceiveRelationship. Both strings name the same relationship,
        /// so the values must match exactly.
        /// </summary>
        private const string ConfigRelationship = "ErpSmsSender.FK_CRM_SmsReceive_CRM_SmsConfig_8028";

        private long _SmsReceive_ID;
        private bool _IsDeleted;
        private bool _IsEditable;
        private long? _CreateUserID;
        private DateTime _CreateDate;
        private long? _UpdateUserID;
        private DateTime _UpdateDate;
        private string _MobileNumber;
        private string _SmsText;
        /// <summary>
        /// Nullable foreign key, so a received message may exist without any config. SmsConfig then
        /// reads null.
        /// </summary>
        private long? _SmsConfig_ID;
        private long? _SmsInboxId;

        public SmsReceive()
        {
        }

        /// <summary>
        /// Requires a mobile number but not text: MobileNumber is non-nullable, while SmsText here
        /// may be null. A null mobileNumber throws a ConstraintException during construction.
        /// </summary>
        public static SmsReceive CreateSmsReceive(long smsReceive_ID, bool isDeleted, bool isEditable, DateTime createDate, DateTime updateDate, string mobileNumber)
        {
            SmsReceive receive = new SmsReceive();
            receive.SmsReceive_ID = smsReceive_ID;
            receive.IsDeleted = isDeleted;
            receive.IsEditable = isEditable;
            receive.CreateDate = createDate;
            receive.UpdateDate = updateDate;
            receive.MobileNumber = mobileNumber;
            return receive;
        }

        /// <summary>
        /// Entity key for received messages, unique within the context.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public long SmsReceive_ID
        {
            get { return _SmsReceive_ID; }
            set
            {
                // Skips notifications when the assigned key equals the current one, as the other
                // two key setters do.
                if (_SmsReceive_ID != value)
                {
                    ReportPropertyChanging("SmsReceive_ID");
                    _SmsReceive_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SmsReceive_ID");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsDeleted
        {
            get { return _IsDeleted; }
            set
            {
                ReportPropertyChanging("IsDeleted");
                _IsDeleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsDeleted");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsEditable
        {
            get { return _IsEditable; }
            set
            {
                ReportPropertyChanging("IsEditable");
                _IsEditable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsEditable");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? CreateUserID
        {
            get { return _CreateUserID; }
            set
            {
                ReportPropertyChanging("CreateUserID");
                _CreateUserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateUserID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set
            {
                ReportPropertyChanging("CreateDate");
                _CreateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? UpdateUserID
        {
            get { return _UpdateUserID; }
            set
            {
                ReportPropertyChanging("UpdateUserID");
                _UpdateUserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateUserID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set
            {
                ReportPropertyChanging("UpdateDate");
                _UpdateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string MobileNumber
        {
            get { return _MobileNumber; }
            set
            {
                ReportPropertyChanging("MobileNumber");
                // Passing false rejects null with a ConstraintException after
                // ReportPropertyChanging has already been raised.
                _MobileNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MobileNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string SmsText
        {
            get { return _SmsText; }
            set
            {
                ReportPropertyChanging("SmsText");
                // Nullable here, whereas Sms.SmsText passes false and rejects null.
                _SmsText = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SmsText");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? SmsConfig_ID
        {
            get { return _SmsConfig_ID; }
            set
            {
                ReportPropertyChanging("SmsConfig_ID");
                _SmsConfig_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SmsConfig_ID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public long? SmsInboxId
        {
            get { return _SmsInboxId; }
            set
            {
                ReportPropertyChanging("SmsInboxId");
                _SmsInboxId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SmsInboxId");
            }
        }

        /// <summary>
        /// Reads and writes the reference end of FK_..._8028. With no related config attached or
        /// loaded, the getter returns null.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("ErpSmsSender", "FK_CRM_SmsReceive_CRM_SmsConfig_8028", "SmsConfig")]
        public SmsConfig SmsConfig
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig").Value = value; }
        }

        /// <summary>
        /// Gives access to the EntityReference for loading or checking IsLoaded before reading
        /// SmsConfig.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<SmsConfig> SmsConfigReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig"); }
            set
            {
                // A null assignment is ignored. A non-null reference replaces the end through
                // InitializeRelatedReference, mirroring Sms.SmsConfigReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SmsConfig>(ConfigRelationship, "SmsConfig", value);
                }
            }
        }
    }
    #endregion
}
