using System;
using System.Collections.Generic;
using System.Reflection;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 对象与Map转换
    /// </summary>
    class MapUtils
    {
        /// <summary>
        /// Object 转 Map
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isIgnoreNull"></param>
        /// <returns></returns>
        public static Dictionary<string, object> ObjectToMap(Object obj, bool isIgnoreNull = false)
        {
            Dictionary<string, object> map = new Dictionary<string, object>();

            // A null obj throws NullReferenceException.
            Type type = obj.GetType();

            // 公共的属性，
            PropertyInfo[] props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            // 包括 Get Set
            MethodInfo methodInfo = null;

            foreach (PropertyInfo prop in props)
            {
                // 获取 Get 方法
                methodInfo = prop.GetGetMethod();

                // 如果是 非公共 则略过
                if (methodInfo != null && methodInfo.IsPublic)
                {
                    // 如果当前属性值为 null 且 IsIgnoreNull为true 则略过
                    if (methodInfo.Invoke(obj, null) != null || (!isIgnoreNull))
                    {
                        // An indexer property throws here, because its getter is invoked with no
                        // arguments.
                        map.Add(prop.Name, methodInfo.Invoke(obj, null));
                    }
                }
            }
            return map;
        }


        /// <summary>
        /// list类型准换
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="lst"></param>
        /// <returns></returns>
        public static List<Dictionary<string, object>> ToDictionaryList<T>(List<T> lst)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();

            Dictionary<string, object> map;
            foreach (var item in lst)
            {
                // isIgnoreNull stays false, so null-valued properties are kept with null values.
                map = ObjectToMap(item);
                list.Add(map);
            }

            return list;
        }

    }
}
