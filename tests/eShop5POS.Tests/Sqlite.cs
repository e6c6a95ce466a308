using System.Data;
using System.Data.SQLite;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Reads and sets up the SQLite files beside a test's POS process: the till's sale.db and the
    /// back office's own database (backoffice/backoffice.db), as its staff would.
    /// </summary>
    public static class Sqlite
    {
        public const string Sale = "sale.db", BackOffice = "backoffice/backoffice.db";

        static SQLiteConnection Open(string file)
        {
            var c = new SQLiteConnection("Data Source=" + file + ";NewDatabase=False;Emulator=True;Encoding=UTF8;Default Timeout=10;");
            c.Open();
            return c;
        }

        public static DataTable Query(string file, string sql)
        {
            var dt = new DataTable();
            using (var c = Open(file))
                new SQLiteDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        public static object Scalar(string file, string sql)
        {
            using (var c = Open(file))
                return new SQLiteCommand(sql, c).ExecuteScalar();
        }

        /// <summary>Runs sql with values bound to @p0, @p1 ...</summary>
        public static void Exec(string file, string sql, params object[] values)
        {
            using (var c = Open(file))
            {
                var cmd = new SQLiteCommand(sql, c);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// What the uploader (EVMETOR.bakbsTransfer.exe, not in this source) does: the till's sale and
        /// pay lines reach the back office.
        /// </summary>
        public static void Upload()
        {
            const string sale = "flow_no,flow_id,branch_no,item_no,sale_price,source_price,sale_qnty,sale_money,sell_way,oper_id,oper_date,card_id,sale_man";
            const string pay = "flow_no,flow_id,branch_no,sell_way,sale_amount,pay_way,coin_no,coin_rate,pay_amount,card_id,oper_date,oper_id,memo,voucher_no";
            Exec(BackOffice, "attach database '" + Sale + "' as s; insert into t_rm_saleflow(" + sale + ") select " + sale + " from s.t_rm_saleflow; " +
                "insert into t_rm_payflow(" + pay + ") select " + pay + " from s.t_rm_payflow; detach database s");
        }

        /// <summary>
        /// A system parameter (t_sys_system) or, with branch, a branch option (t_sys_branch_option) of
        /// branch 0001, as the back office serves it, for this test's run only (before the POS downloads it).
        /// </summary>
        public static void HeadOffice(string id, string value, bool branch = false) =>
            Exec(BackOffice, branch ? "insert or replace into t_sys_branch_option(branch_no,var_id,var_value) values ('0001',@p0,@p1)"
                : "insert or replace into t_sys_system(sys_var_id,sys_var_value) values (@p0,@p1)", id, value);
    }
}
