using System;
using System.Collections.Generic;
using System.Reflection;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 寄存明细与销售流水之间的转换
    /// </summary>
    public static class ExtForJc
    {
        /// <summary>
        /// 按同名、可赋值的公共属性逐行复制成另一种类型的列表
        /// </summary>
        public static List<TTo> To<TFrom, TTo>(List<TFrom> list) where TTo : new()
        {
            if (list == null)
                return null;
            List<TTo> result = new List<TTo>(list.Count);
            PropertyInfo[] props = typeof(TFrom).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (TFrom from in list)
            {
                TTo to = new TTo();
                foreach (PropertyInfo p in props)
                {
                    PropertyInfo target = typeof(TTo).GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance);
                    if (p.CanRead && target != null && target.CanWrite && p.GetIndexParameters().Length == 0
                        && target.PropertyType.IsAssignableFrom(p.PropertyType))
                        target.SetValue(to, p.GetValue(from, null), null);
                }
                result.Add(to);
            }
            return result;
        }
    }
}
