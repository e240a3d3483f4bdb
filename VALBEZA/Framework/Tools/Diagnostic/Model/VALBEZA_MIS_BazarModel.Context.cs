/*
 * Entity Framework ObjectContext over the logging model. It exposes the tblLogging and
 * tblExceptionDetail entity sets and methods that queue new rows for them. Every constructor names
 * the same default container, against which set names such as "tblLoggings" resolve, and turns on
 * lazy loading.
 */
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;

namespace VALBEZA.Framework.Tools.Diagnostic.Model
{
    public class VALBEZA_MIS_BazarEntities : ObjectContext
    {
        /// <summary>
        /// This reads the connection string named VALBEZA_MIS_BazarEntities from the configuration
        /// file.
        /// </summary>
        public VALBEZA_MIS_BazarEntities()
            : base("name=VALBEZA_MIS_BazarEntities", "VALBEZA_MIS_BazarEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Accepts either a full entity connection string or a "name=..." reference; the entity
        /// string includes the model metadata as well as the provider connection.
        /// </summary>
        public VALBEZA_MIS_BazarEntities(string connectionString)
            : base(connectionString, "VALBEZA_MIS_BazarEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public VALBEZA_MIS_BazarEntities(EntityConnection connection)
            : base(connection, "VALBEZA_MIS_BazarEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Each entity set is created on first access and then cached for the life of this context.
        /// </summary>
        private ObjectSet<tblLogging> _tblLoggings;
        public ObjectSet<tblLogging> tblLoggings
        {
            get
            {
                if ((_tblLoggings == null))
                {
                    _tblLoggings = base.CreateObjectSet<tblLogging>("tblLoggings");
                }
                return _tblLoggings;
            }
        }
        private ObjectSet<tblExceptionDetail> _tblExceptionDetails;
        public ObjectSet<tblExceptionDetail> tblExceptionDetails
        {
            get
            {
                if ((_tblExceptionDetails == null))
                {
                    _tblExceptionDetails = base.CreateObjectSet<tblExceptionDetail>("tblExceptionDetails");
                }
                return _tblExceptionDetails;
            }
        }

        /// <summary>
        /// AddObject only marks the entity as Added; nothing reaches the database until SaveChanges
        /// runs on this context.
        /// </summary>
        public void AddTotblLoggings(tblLogging tblLogging)
        {
            base.AddObject("tblLoggings", tblLogging);
        }

        public void AddTotblExceptionDetails(tblExceptionDetail tblExceptionDetail)
        {
            base.AddObject("tblExceptionDetails", tblExceptionDetail);
        }
    }
}
