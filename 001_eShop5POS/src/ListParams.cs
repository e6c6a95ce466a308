using System.Collections.Generic;
using System.Data.SqlClient;

namespace eShop5POS
{
    /// <summary>
    /// 查询条件：每个参数是一个"字段=@字段"的条件
    /// </summary>
    public class ListParams : List<SqlParameter>
    {
        /// <summary>
        /// 条件参数
        /// </summary>
        public SqlParameter[] SqlParms
        {
            get { return ToArray(); }
        }

        /// <summary>
        /// 条件语句（带前导 where），无条件时为空串
        /// </summary>
        public string GetWhereSentence()
        {
            List<string> list = new List<string>();
            foreach (SqlParameter p in this)
            {
                string name = p.ParameterName.TrimStart('@');
                list.Add(name + "=@" + name);
            }
            return list.Count == 0 ? string.Empty : " where " + string.Join(" and ", list.ToArray());
        }
    }
}
