/*
 * Bundles one SQLite statement with its SQLiteParameter array; the empty constructor leaves both
 * public fields null.
 */
using System.Windows.Forms;
using System.Data.SQLite;


namespace eShop5POS.DAL
{
    public class SqlLiteTranParam
    {
        public string sql;
        public SQLiteParameter[] param;

        public SqlLiteTranParam()
        {
        }

        public SqlLiteTranParam(string sql, SQLiteParameter[] param)
        {
            this.sql = sql;
            this.param = param;
        }
    }
}
