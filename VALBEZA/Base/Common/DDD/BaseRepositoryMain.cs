namespace VALBEZA.Base.Common.DDD
{
    /// <summary>
    /// Root of the repositories' data-access base classes.
    /// </summary>
    public abstract class BaseRepositoryMain
    {
    }
}
