/*
 * A database-first DbContext that maps one table, tblSms, through the "VALBEZA_MIS_BazarEntities"
 * connection string. The model comes from mapping metadata, not code conventions.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.ComponentModel.DataAnnotations.Schema;

namespace VALBEZA.ERP.SmsSender.Model
{
    public class VALBEZA_MIS_BazarEntities : DbContext
    {
        public VALBEZA_MIS_BazarEntities()
            : base("name=VALBEZA_MIS_BazarEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building a model from these classes, so
            // the named connection string must carry the model metadata.
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<tblSms> tblSms { get; set; }
    }

   /// <summary>
   /// Each property maps to a column of the same name; Nullable types stand for columns that allow
   /// NULL.
   /// </summary>
   public class tblSms
    {
        public int ID { get; set; }
        public string THCode { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<System.DateTime> SendDate { get; set; }
        public Nullable<bool> Sended { get; set; }
        public Nullable<System.DateTime> Expire_Date { get; set; }
        public string SMSNumber { get; set; }
        public Nullable<long> SendID { get; set; }
        public Nullable<int> IsDeliver { get; set; }
        public Nullable<int> PhoneID { get; set; }
        public Nullable<short> OperatorID { get; set; }
        public Nullable<long> ReplySmsRecID { get; set; }
        public Nullable<int> SmsType { get; set; }
        public Nullable<int> UserID { get; set; }
        public string HostName { get; set; }
        public Nullable<int> DepCode { get; set; }
        public Nullable<int> DepRowID { get; set; }
        public Nullable<int> SmsGroupTextID { get; set; }
        /// <summary>
        /// IsDeleted and WithOutSendTimeLimit are plain bools, so a NULL in these columns cannot be
        /// read into this class.
        /// </summary>
        public bool IsDeleted { get; set; }
        public string SMSText { get; set; }
        public bool WithOutSendTimeLimit { get; set; }
    }
}
