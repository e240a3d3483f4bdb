namespace VALBEZA.Base.Common.DDD
{
    /// <summary>
    /// Repository of one entity type over a shared context.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        /// <summary>
        /// Writes every change pending in the context.
        /// </summary>
        void Save();
    }
}
