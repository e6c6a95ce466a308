using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The system jobs: the start, data download, queries, settings, stored-value items and count cards.</summary>
    public class SystemTests
    {
        /// <summary>Changes the back office's own database (backoffice/ beside the POS) as its staff would.</summary>
        static void BackOffice(string sql, params object[] args)
        {
            using (var c = new SQLiteConnection("Data Source=backoffice/backoffice.db;"))
            {
                c.Open();
                var cmd = new SQLiteCommand(sql, c);
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Ui.When for a form the POS keeps internal.</summary>
        static void When(string form, Action<Form> handler) =>
            typeof(Ui).GetMethod("When").MakeGenericMethod(typeof(FrmMain).Assembly.GetType("eShop5POS." + form, true)).Invoke(null, new object[] { handler });

        static t_rm_saleflow Line(FrmMain main, int i) => (t_rm_saleflow)Ui.Field<BindingSource>(main, "bindingSaleFlow")[i];

        /// <summary>The POS as a user starts it (POS.net.exe's Program.Main), the cashier answering its messages; run by Start_StopsAtTheSecurityGate.</summary>
        public void RunPos()
        {
            Ui.Start();
            typeof(FrmBackground).Assembly.EntryPoint.Invoke(null, null);
        }

        [Fact]
        public void Start_StopsAtTheSecurityGate()
        {
            if (PosRun.Parent()) return;
            var output = new StringBuilder();
            Process pos = PosRun.Start("mono", "--debug eShop5POS.Tests.exe " + GetType().FullName + " RunPos", Environment.CurrentDirectory, output, true);
            Assert.True(pos.WaitForExit(120000), "the POS did not stop:\n" + output);
            pos.WaitForExit();
            Console.WriteLine(output);
            Console.WriteLine("exit " + pos.ExitCode);
            throw new Exception("look");
        }

        [Fact]
        public void DataDownload_AfterAPriceChange_TheNextScanSellsAtTheNewPrice()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            BackOffice("update t_pc_branch_price set sale_price=9.5 where branch_no='0001' and item_no='000001'");
            Ui.When<FrmDataExchange>(dx => Ui.Key(dx, Keys.F2));     // 增量下传
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "d");                                  // dwn
                Ui.Type(main, "6900000000011\n");
                Assert.Equal(9.5m, Line(main, 0).sale_price);
                Ui.Type(main, "u");                                  // can: the line goes, the form may close
            });
        }
            [Fact]
        public void NetSwitch_GoesOffline_DownloadRefused_ThenBackOnline()
        {
            if (PosRun.Parent()) return;
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Tap(main, "qt", "网络切换");                       // 其它 → 网络切换, answered Yes
                Assert.False(RetailGlobal.IsConnectonServer);
                Ui.Type(main, "d");                                  // dwn needs the server
                Assert.Equal("#0111", Ui.Messages.Last());
                Ui.Tap(main, "qt", "网络切换");
                Assert.True(RetailGlobal.IsConnectonServer);
            });
        }

        [Fact]
        public void ItemQuery_F5_AddsThePickedItemToTheSale()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmItemQuery>(q =>
            {
                Ui.Field<TextBox>(q, "txtKey").Text = "牛角";
                Ui.Field<Button>(q, "btnSearch").PerformClick();
                Ui.Field<Button>(q, "btnOk").PerformClick();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.F5);
                Assert.Equal("000002", Line(main, 0).item_no.Trim());
                Ui.Type(main, "u");
            });
        }

        [Fact]
        public void StockQuery_F6_ShowsTheStoreLocationsStock_AfterF7ChangesIt()
        {
            if (PosRun.Parent()) return;
            var stock = new System.Collections.Generic.List<decimal>();
            Ui.When<FrmItemStockQuery>(q =>
            {
                Ui.Field<TextBox>(q, "txtSearchKey").Text = "000001";
                Ui.Field<Button>(q, "btnSerch").PerformClick();
                stock.Add(Convert.ToDecimal(Ui.Field<DataGridView>(q, "dgItem").Rows[0].Cells["stock_qty"].Value));
                q.Close();
            });
            When("FrmStockSelect", s =>
            {
                Ui.Tap(s, "000102");
                Ui.Key(s, Keys.Enter);
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.F6);
                Ui.Key(main, Keys.F7);
                Ui.Key(main, Keys.F6);
            });
            Assert.Equal("000102", RetailGlobal.StoreNo);
            Assert.Equal(new[] { 100m, 30m }, stock);
        }

        [Fact]
        public void PromotionPlanQuery_ListsAnItemsPlan()
        {
            if (PosRun.Parent()) return;
            DataTable plans = null;
            Ui.When<FrmPromotionPlanQuery>(q =>
            {
                Ui.Field<TextBox>(q, "txtitem_no").Text = "000011";
                Ui.Key(q, Keys.Return);
                plans = (DataTable)Ui.Field<DataGridView>(q, "dgItem").DataSource;
                q.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Tap(main, "qt", "商品促销查询"));
            DataRow plan = plans.Rows.Cast<DataRow>().Single();
            Assert.Equal("PS00012401010001", plan["plan_no"]);
            Assert.Equal("7.5", plan["plan_price"].ToString());
        }
    }
}
