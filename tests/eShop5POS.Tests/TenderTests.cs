using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Stubs.Payments;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Checkout and tenders on the default sale form (FrmMain) and its pay form FrmPay: split
    /// tenders, bank card, barcode pay, stored value, gift certificates, charge to account, other
    /// tenders, whole-bill cancel and the refusals the settlement (PosPayAmt1) makes.
    /// </summary>
    public class TenderTests
    {
        static DataTable Query(string db, string sql)
        {
            var dt = new DataTable();
            using (var c = new SQLiteConnection("Data Source=" + db + ";NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                new SQLiteDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        static List<DataRow> Pays() => Query("sale.db", "select pay_way, pay_amount, sell_way, memo, pay_card, voucher_no from t_rm_payflow order by flow_id").Rows.Cast<DataRow>().ToList();

        static string Pay(DataRow r) => r["pay_way"].ToString().Trim() + " " + Convert.ToDecimal(r["pay_amount"]).ToString("0.00") + " " + r["sell_way"];

        /// <summary>Changes the back office's own database (backoffice/ beside the POS) as its staff would.</summary>
        static void BackOffice(string sql)
        {
            using (var c = new SQLiteConnection("Data Source=backoffice/backoffice.db;"))
            {
                c.Open();
                new SQLiteCommand(sql, c).ExecuteNonQuery();
            }
        }

        static JArray Trades() => File.Exists(TradeStore.FilePath) ? JArray.Parse(File.ReadAllText(TradeStore.FilePath)) : new JArray();

        /// <summary>
        /// Pays on the pay form and closes it once the change is shown. It waits on a timer, not in
        /// the handler, so the form's own Shown step (a quick pay from a sale-form key) can run.
        /// </summary>
        static void Settle(FrmPay pay, Action tender)
        {
            tender();
            DateTime end = DateTime.Now.AddSeconds(60);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                bool settled = Ui.Field<bool>(pay, "isPayEnd") && Ui.Field<FrmMain>(pay, "_frmMain")._posState == PosOpState.CHG;
                if (!settled && DateTime.Now < end) return;
                timer.Stop();
                if (settled) Ui.Tap(pay, "enter");
                else pay.Close();
            };
            timer.Start();
        }

        static void Click(Control c) => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        static decimal Balance() => Convert.ToDecimal(Query("backoffice/backoffice.db", "select residual_amt from t_rm_vip_info where card_id='88000001'").Rows[0][0]);

        /// <summary>The cashier swipes member 88000001 on the stored-value pay window and types the password.</summary>
        static void SavCard(FrmPaySavCard f, string password)
        {
            Ui.Field<TextBox>(f, "tbxCardNo").Text = "88000001";
            Ui.Key(Ui.Field<TextBox>(f, "tbxCardNo"), Keys.Return);
            Ui.Field<TextBox>(f, "tbxPass").Text = password;
            Click(Ui.Field<Button>(f, "btnOk"));
            if (f.Visible) f.DialogResult = DialogResult.Cancel;      // refused: the cashier gives up
        }

        [Fact]
        public void StoredValueCard_PaysTheBill_BalanceFallsOnTheServer()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPaySavCard>(f => SavCard(f, "123456"));
            Ui.When<FrmPay>(pay => Settle(pay, () => Ui.Tap(pay, "csc")));
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            DataRow sav = Pays().Single();
            Assert.Equal("SAV 14.00 A", Pay(sav));
            Assert.Equal("88000001", sav["pay_card"].ToString().Trim());
            Assert.Equal(486m, Balance());
        }

        [Fact]
        public void StoredValueCard_WrongPassword_IsRefused()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPaySavCard>(f => SavCard(f, "654321"));
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "csc");
                Assert.Equal(PosOpState.PAY, Ui.Field<FrmMain>(pay, "_frmMain")._posState);
                Ui.Tap(pay, "pes");                                  // back to the sale
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n+"));
            Assert.Contains("储值卡密码错误", Ui.Messages);
            Assert.Empty(Pays());
            Assert.Equal(500m, Balance());
        }

        [Fact]
        public void SplitTender_CashThenUnionPayCard_CardPaysTheRest()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert or replace into t_sys_system(sys_var_id,sys_var_value) values ('union_pay','1')");
            Pos.Start();
            Gfunc.SetLocalSysParam("pos", "IsUseUnionPay", "1", RetailGlobal.InitFile);   // 收银外设：启用银联
            PayPrompt.Answer = title => "6222020000000000001";                          // the card at the terminal
            Ui.When<FrmPay>(pay => Settle(pay, () => Ui.Tap(pay, "1", "0", "enter", "cdt", "enter")));
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            List<DataRow> pays = Pays();
            Assert.Equal(new[] { "RMB 10.00 A", "CRD 4.00 A" }, pays.Select(Pay));
            JToken trade = Trades().Single(t => (string)t["Channel"] == "CARD");
            Assert.Equal(400, (int)trade["Amount"]);
            Assert.StartsWith((string)trade["TradeNo"], pays[1]["memo"].ToString());
        }

        [Fact]
        public void BarcodePay_AlipayThenWeChat_TradesLandAtTheGateways()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert or replace into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','alipay_version','2.0'),('0001','alipay_appid','2021000000000001')," +
                "('0001','alipay_key','MIIEvQ-private'),('0001','alipay_public_key','MIIBIj-public'),('0001','wzf_sub_mch_id','1900000001')");
            var codes = new Queue<string>(new[] { "280000000000000001", "130000000000000001" });   // the customer's Alipay, then WeChat pay code
            PayPrompt.Answer = title => codes.Dequeue();
            Ui.When<FrmPay>(pay => Settle(pay, () => { }));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n");
                Ui.Key(main, Keys.Divide);                  // zfb
                Ui.Type(main, "6900000000028\nn");           // wxf
            });
            List<DataRow> pays = Pays();
            Assert.Equal(new[] { "ZFB 8.00 A", "WXF 6.00 A" }, pays.Select(Pay));
            JArray trades = Trades();
            JToken ali = trades.Single(t => (string)t["Channel"] == "ALI"), wx = trades.Single(t => (string)t["Channel"] == "WX");
            Assert.Equal(new[] { 800, 600 }, new[] { (int)ali["Amount"], (int)wx["Amount"] });
            Assert.Equal((string)ali["TradeNo"], pays[0]["memo"].ToString());
            Assert.Equal((string)wx["OutTradeNo"], pays[1]["memo"].ToString());
        }
    }
}
