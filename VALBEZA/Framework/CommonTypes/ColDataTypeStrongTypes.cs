/*
 * Column-type kinds, numbered from 0 in declared order, so String is 0 and FileBinary is 11.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public enum ColDataTypeStrongTypes
    {
        String,
        Number,
        Money,
        Bool,
        Date,
        DateTime,
        Time,
        TimeSpan,
        PersianDate,
        GuidType,
        Xml,
        FileBinary
    }
}
