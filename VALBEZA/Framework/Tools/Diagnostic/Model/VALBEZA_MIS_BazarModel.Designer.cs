namespace VALBEZA.Framework.Tools.Diagnostic.Model
{
    using System;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="VALBEZA_MIS_BazarModel", Name="tblExceptionDetail")]
    public class tblExceptionDetail : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblExceptionDetail object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static tblExceptionDetail CreatetblExceptionDetail(int id)
        {
            tblExceptionDetail tblExceptionDetail = new tblExceptionDetail();
            tblExceptionDetail.Id = id;
            return tblExceptionDetail;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                ReportPropertyChanging("Message");
                _Message = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Message");
            }
        }
        private string _Message;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TargetSiteName
        {
            get
            {
                return _TargetSiteName;
            }
            set
            {
                ReportPropertyChanging("TargetSiteName");
                _TargetSiteName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TargetSiteName");
            }
        }
        private string _TargetSiteName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string StackTrace
        {
            get
            {
                return _StackTrace;
            }
            set
            {
                ReportPropertyChanging("StackTrace");
                _StackTrace = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StackTrace");
            }
        }
        private string _StackTrace;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Source
        {
            get
            {
                return _Source;
            }
            set
            {
                ReportPropertyChanging("Source");
                _Source = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Source");
            }
        }
        private string _Source;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string InnerExceptionMessage
        {
            get
            {
                return _InnerExceptionMessage;
            }
            set
            {
                ReportPropertyChanging("InnerExceptionMessage");
                _InnerExceptionMessage = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("InnerExceptionMessage");
            }
        }
        private string _InnerExceptionMessage;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="VALBEZA_MIS_BazarModel", Name="tblLogging")]
    [DataContractAttribute(IsReference=true)]
    public class tblLogging : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblLogging object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblLogging CreatetblLogging(int id)
        {
            tblLogging tblLogging = new tblLogging();
            tblLogging.ID = id;
            return tblLogging;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string AssemblyName
        {
            get
            {
                return _AssemblyName;
            }
            set
            {
                ReportPropertyChanging("AssemblyName");
                _AssemblyName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AssemblyName");
            }
        }
        private string _AssemblyName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Level
        {
            get
            {
                return _Level;
            }
            set
            {
                ReportPropertyChanging("Level");
                _Level = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Level");
            }
        }
        private string _Level;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ApplicationName
        {
            get
            {
                return _ApplicationName;
            }
            set
            {
                ReportPropertyChanging("ApplicationName");
                _ApplicationName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ApplicationName");
            }
        }
        private string _ApplicationName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
            }
        }
        private Nullable<int> _UserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                ReportPropertyChanging("Message");
                _Message = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Message");
            }
        }
        private string _Message;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string LoggerName
        {
            get
            {
                return _LoggerName;
            }
            set
            {
                ReportPropertyChanging("LoggerName");
                _LoggerName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LoggerName");
            }
        }
        private string _LoggerName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExceptionMessage
        {
            get
            {
                return _ExceptionMessage;
            }
            set
            {
                ReportPropertyChanging("ExceptionMessage");
                _ExceptionMessage = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ExceptionMessage");
            }
        }
        private string _ExceptionMessage;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ExceptionDetailId
        {
            get
            {
                return _ExceptionDetailId;
            }
            set
            {
                ReportPropertyChanging("ExceptionDetailId");
                _ExceptionDetailId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExceptionDetailId");
            }
        }
        private Nullable<int> _ExceptionDetailId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LogTime
        {
            get
            {
                return _LogTime;
            }
            set
            {
                ReportPropertyChanging("LogTime");
                _LogTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LogTime");
            }
        }
        private Nullable<global::System.DateTime> _LogTime;

        #endregion

    }
}
