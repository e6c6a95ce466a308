using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The sale jobs on the sale form the POS opens by default (FrmMain) and its pay form.</summary>
    public class SaleTests
    {
        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        [Fact]
        public void SellByBarcode_PayCash_SavesTheSale()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");           // 20 cash for 14
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");                     // the change is shown; Enter closes the pay form
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Type(main, "+");
            });
            DataTable lines = Sales("select item_no, sale_qnty, sale_money from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000001", "000002" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim()));
            DataTable pays = Sales("select pay_way, pay_amount, sell_way from t_rm_payflow order by flow_id");
            Assert.Contains(pays.Rows.Cast<DataRow>(), r => r["pay_way"].ToString() == "RMB" && r["sell_way"].ToString() == "A");
        }
    }
}
