/*
 * An Entity Framework ObjectContext for the "SmsModel" entity container, exposing the Sms,
 * SmsConfig and SmsReceive entity sets. Every constructor turns on lazy loading, so related
 * entities load when a navigation property is first read. Each set is built on first access and
 * then reused, and the AddTo methods queue new entities under the same set names.
 */
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;

namespace VALBEZA.ERP.SmsSender.Model
{
    public class SmsModel : ObjectContext
    {
    
        /// <summary>
        /// Reads the connection string named "SmsModel" from the application configuration.
        /// </summary>
        public SmsModel()
            : base("name=SmsModel", "SmsModel")
        {
            
            this.ContextOptions.LazyLoadingEnabled = true;

        }

        public SmsModel(string connectionString)
            : base(connectionString, "SmsModel")
        {
            
            this.ContextOptions.LazyLoadingEnabled = true;

        }

        public SmsModel(EntityConnection connection)
            : base(connection, "SmsModel")
        {
            
            this.ContextOptions.LazyLoadingEnabled = true;

        }

        #region ObjectSet Properties


        private ObjectSet<Sms> _Sms;

        public ObjectSet<Sms> Sms
        {
            // The set is cached in its field, so repeated reads return the same ObjectSet
            // instance.
            get { return _Sms  ?? (_Sms = CreateObjectSet<Sms>("Sms")); }
        }

        private ObjectSet<SmsConfig> _SmsConfig;

        public ObjectSet<SmsConfig> SmsConfig
        {
            get { return _SmsConfig  ?? (_SmsConfig = CreateObjectSet<SmsConfig>("SmsConfig")); }
        }

        private ObjectSet<SmsReceive> _SmsReceive;

        public ObjectSet<SmsReceive> SmsReceive
        {
            get { return _SmsReceive  ?? (_SmsReceive = CreateObjectSet<SmsReceive>("SmsReceive")); }
        }


        #endregion


        #region AddTo Methods
    
        public void AddToSms(Sms sms)
        {
            // The entity is only queued as added; it reaches the database when the context saves
            // changes.
            base.AddObject("Sms", sms);
        }

        public void AddToSmsConfig(SmsConfig smsConfig)
        {
            base.AddObject("SmsConfig", smsConfig);
        }

        public void AddToSmsReceive(SmsReceive smsReceive)
        {
            base.AddObject("SmsReceive", smsReceive);
        }


        #endregion

    }

}
