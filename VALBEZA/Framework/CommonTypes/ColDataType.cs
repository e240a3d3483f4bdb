using System;

namespace VALBEZA.Framework.CommonTypes
{
    /// <summary>
    /// A column type the generator offers: its SQL type, title, id, kind and CLR type.
    /// </summary>
    public class ColDataType
    {
        public string TypeTitleInSql { get; set; }
        public string TypeTitle { get; set; }
        public int TypeTitleID { get; set; }
        public ColDataTypeStrongTypes StrongType { get; set; }
        public string TypeHelp { get; set; }
        public Type ClrType { get; set; }
        public bool IsCalculated { get; set; }
    }
}
