using System;
using System.Data.SQLite;

namespace eShop5POS.DAL
{
    /// <summary>
    /// SQL Server 的 getdate()：本地库的部分 SQL（PosDal 的租借、归还流水）按它写，SQLite 没有此函数；
    /// SqlLiteHelper 首次使用时注册，返回本地当前时间（与 datetime('now','localtime') 同格式）
    /// </summary>
    [SQLiteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class SqlLiteGetDate : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
