using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The bill jobs of the default sale form (FrmMain): hold and recall, returns, bill query and
    /// reprint, reconciliation and hand-over, lock screen, password change, notices.
    /// </summary>
    public class BillTests
    {
        static DataTable Sales(string sql)
        {
            var dt = new DataTable();
            using (var c = new SQLiteConnection("Data Source=sale.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                new SQLiteDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        static long Count(string sql) => System.Convert.ToInt64(Sales(sql).Rows[0][0]);

        static List<t_rm_saleflow> Lines(FrmMain main) => Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow");

        [Fact]
        public void HoldBill_ThenRecall_BringsTheLinesBack()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmHungBill>(f => Ui.Key(Ui.Field<DataGridView>(f, "gvBillList"), Keys.Return));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                System.Console.WriteLine("typed " + Lines(main).Count);
                Ui.Type(main, "p");
                System.Console.WriteLine("hung " + Lines(main).Count);
                Assert.Empty(Lines(main));
                System.Console.WriteLine("bills " + Count("select count(*) from t_rm_hungbill"));
                Assert.Equal(1, Count("select count(*) from t_rm_hungbill"));
                System.Console.WriteLine("flows " + Count("select count(*) from t_rm_hungflow"));
                System.Console.Out.Flush();
                Assert.Equal(2, Count("select count(*) from t_rm_hungflow"));
                Ui.Type(main, "p");
                System.Console.WriteLine("recalled " + Lines(main).Count);System.Console.Out.Flush();
                Assert.Equal(new[] { "000001", "000002" }, Lines(main).Select(l => l.item_no));
                Assert.Equal(0, Count("select count(*) from t_rm_hungbill"));
                System.Console.WriteLine("done");System.Console.Out.Flush();
            });
        }
    }
}
