/*
 * Builds a DataTable named after T from a sequence of objects, with one column for each public
 * instance property and one row for each item. Values are read by reflection in the same property
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace VALBEZA.Framework.Tools.Data
{
    public static class DataTableHelper
    {
        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            var tb = new DataTable(typeof(T).Name);

            System.Reflection.PropertyInfo[] props = typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var prop in props)
            {
                var t = prop.PropertyType;
                // DataColumn does not accept Nullable<T> as a column type, so an int? property
                // becomes an int column.
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
                    t = new System.ComponentModel.NullableConverter(t).UnderlyingType;

                tb.Columns.Add(prop.Name, t);
            }

            foreach (var item in items)
            {
                // Values are filled in props order, which is the order the columns were added
                // above, because Rows.Add matches array positions to columns.
                var values = new object[props.Length];
                for (int i = 0; i < props.Length; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }

            return tb;
        }
    }
}
