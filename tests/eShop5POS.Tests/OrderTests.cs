using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Orders, deposits, stored goods, online orders, back-office documents and the other
    /// non-sale jobs of the default sale form (FrmMain).
    /// </summary>
    public class OrderTests
    {
        static DataTable Db(string file, string sql)
        {
            var dt = new DataTable();
            using (var c = new SQLiteConnection("Data Source=" + file + ";NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                new SQLiteDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        /// <summary>The back office's database (what the POS wrote to the server).</summary>
        static DataTable Bo(string sql) => Db("backoffice/backoffice.db", sql);
        static DataTable Sales(string sql) => Db("sale.db", sql);

        static void Text(Form f, string field, string text) => Ui.Field<TextBox>(f, field).Text = text;

        /// <summary>Clicks the button of that caption on the open form of type T (the other-functions menus).</summary>
        static void Click<T>(string caption) where T : Form
        {
            T menu = Application.OpenForms.OfType<T>().Last();
            Control button = Ui.Find(menu, c => c.Text == caption) ?? throw new System.Exception("no " + caption + " on " + typeof(T).Name);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(button, new object[] { System.EventArgs.Empty });
        }

        /// <summary>The sale form's 其它 (other functions) key, then the function's button (in a sub-menu when given two).</summary>
        static void Other(FrmMain main, string caption, string sub = null)
        {
            Ui.Tap(main, "qt");
            Click<FrmOtherFunc>(caption);
            if (sub != null) Click<FrmOtherFuncMore>(sub);
        }

        [Fact]
        public void CakeOrder_DepositOnTheBackOffice_PickUpPaysTheRest()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmCustomerOrderForCake>(f =>
            {
                Text(f, "txtCusName", "王五");
                Text(f, "txtCusTel", "13900000009");
                Text(f, "txtOrdAmt", "50");
                Ui.Type(f, "\n");
            });
            Ui.When<FrmCustOrderPayWay>(f => Ui.Type(f, "\n"));          // the first pay way: cash
            Ui.When<FrmCusOrderDetail>(f => Ui.Type(f, "\n"));           // the order just taken
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "enter");                                      // the rest (98 - 50) in cash
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000035\nk");                       // a 98 cake, 订货 (ord)
                Assert.Equal("0", Bo("select status from bo_cus_order").Rows[0][0]);
                Other(main, "蛋糕取货");                                  // opu
            });
            DataTable order = Bo("select order_amt, status, new_flow_no from bo_cus_order");
            Assert.Equal(50m, System.Convert.ToDecimal(order.Rows[0]["order_amt"]));
            Assert.Equal("1", order.Rows[0]["status"]);
            DataTable pays = Sales("select flow_no, pay_way, pay_amount from t_rm_payflow where sell_way='A'");
            Assert.Contains(pays.Rows.Cast<DataRow>(), r => r["pay_way"].ToString() == "RMB" && System.Convert.ToDecimal(r["pay_amount"]) == 48m);
        }
    }
}
