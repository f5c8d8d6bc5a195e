using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace CommonUserControl
{
    /// <summary>
    /// DataTable 轉實體列表
    /// </summary>
    public static class DataTableHelper
    {
        /// <summary>
        /// 每行生成一個 T，同名（不分大小寫）的列寫入可寫屬性，空值跳過
        /// </summary>
        public static List<T> ToDataList<T>(this DataTable dt)
        {
            // The column-to-property map is built once per table, so reflection runs per column
            // and not per row. Columns with no public instance property of that name, or with a
            // read-only one, are ignored.
            List<T> list = new List<T>();
            List<KeyValuePair<DataColumn, PropertyInfo>> map = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            foreach (DataColumn column in dt.Columns)
            {
                PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite)
                    map.Add(new KeyValuePair<DataColumn, PropertyInfo>(column, property));
            }
            foreach (DataRow row in dt.Rows)
            {
                // Passing true allows a non-public parameterless constructor. T must still have
                // one, or CreateInstance throws.
                T item = (T)Activator.CreateInstance(typeof(T), true);
                foreach (KeyValuePair<DataColumn, PropertyInfo> pair in map)
                {
                    object value = row[pair.Key];
                    // A DBNull cell leaves the property at whatever the constructor set.
                    if (value == DBNull.Value) continue;
                    // A Nullable<X> property is filled as X. A value already of the target type is
                    // set as is; anything else goes through Convert.ChangeType, which throws when
                    // it cannot convert, for example "abc" into int.
                    Type target = Nullable.GetUnderlyingType(pair.Value.PropertyType) ?? pair.Value.PropertyType;
                    pair.Value.SetValue(item, target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target), null);
                }
                list.Add(item);
            }
            return list;
        }
    }
}
