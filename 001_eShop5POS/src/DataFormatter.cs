using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace eShop5POS
{
    /// <summary>
    /// DataTable 与实体的转换
    /// </summary>
    public static class DataFormatter
    {
        /// <summary>
        /// DataTable 转实体列表：按列名(不分大小写)给同名可写属性赋值，DBNull 保持默认值
        /// </summary>
        public static List<T> ToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            if (dt == null)
            {
                return list;
            }
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (DataRow row in dt.Rows)
            {
                T model = new T();
                foreach (PropertyInfo p in props)
                {
                    if (!p.CanWrite || !dt.Columns.Contains(p.Name) || row[p.Name] == DBNull.Value)
                    {
                        continue;
                    }
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    object value = row[p.Name];
                    p.SetValue(model, type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(value)) : Convert.ChangeType(value, type), null);
                }
                list.Add(model);
            }
            return list;
        }
    }
}
