/*
 * Keeps the ObjectContext it is given and never disposes it; Save calls SaveChanges there, so
 * pending changes of other entity types are committed too.
 */
using System.Data.Entity.Core.Objects;

namespace VALBEZA.Base.Common.DDD
{
    public class Repository<T> : IRepository<T> where T : class
    {
        private readonly ObjectContext context;

        public Repository(ObjectContext context)
        {
            this.context = context;
        }

        public void Save()
        {
            context.SaveChanges();
        }
    }
}
