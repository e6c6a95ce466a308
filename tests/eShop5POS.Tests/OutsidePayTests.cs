using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The jobs that reach outside servers, against their stand-ins: the Galtevo member servers and
    /// Haipay (answered by the back-office stand-in, stubs/BackOffice: Galtevo.cs, Haipay.cs, reached
    /// through PageRequest) and the Alipay 1.0 paths of the PayServer stand-in (stubs/PayServer),
    /// which the POS reaches at {WCFIP}:18911; the ini settings point the POS at them.
    /// </summary>
    public class OutsidePayTests
    {
        static DataTable Server(string sql) => Sqlite.Query(Sqlite.BackOffice, sql);

        /// <summary>The function's button on the sale form's function panel (GetOtherFuncList), as FlowTests presses them.</summary>
        static void Menu(FrmMain main, string name) => Ui.Click(Ui.Find(main, c => c.Tag != null && c.Tag.ToString().Split(' ')[0] == name) ?? throw new Exception("no menu " + name));

        /// <summary>The PayServer's trades by out_trade_no, as it keeps them.</summary>
        static JObject PayServerTrades() => JObject.Parse(File.ReadAllText(PosRun.PayServerTrades()));

        /// <summary>In the POS process: [pos] zfb_server_host at the PayServer, and the store's Alipay 1.0 partner and key (branch options).</summary>
        internal static void Alipay1()
        {
            Pos.Setting("zfb_server_host", PosRun.PayServerHost);
            Sqlite.HeadOffice("zfb_partner", "2088000000000001", true);
            Sqlite.HeadOffice("zfb_md5key", "md5key0001", true);
        }

        /// <summary>The buyer enters the password on the phone for the pay waiting on that code.</summary>
        static string BuyerPassword(string code) => new System.Net.WebClient().DownloadString("http://" + RetailGlobal.WCFIP + ":18911/PayServer/BuyerPassword/" + code);

        [Fact]
        public void GaltevoVip_MemberByMobile_CouponQueryAndDetail()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("galtevo_vip", "1", true);
            Pos.Setting("galtevo_datahub_url", PosRun.BackOfficeUrl.TrimEnd('/'));
            Pos.Setting("galtevo_coupon_url", PosRun.BackOfficeUrl.TrimEnd('/') + "/huiyuan-api");
            var menu = new Queue<Keys>(new[] { Keys.F1, Keys.F3, Keys.F4 });   // 会员查询, 礼券查询, 礼券明细
            Ui.When<FrmGaltevoVip>(f => Ui.Key(f, menu.Dequeue()));
            string member = null, detail = null;
            string[] coupons = null;
            Ui.When<FrmGaltevoVipQuery>(f =>
            {
                Ui.Field<TextBox>(f, "tBxVipNo").Text = "13800138000";
                Ui.Key(f, Keys.F1);
                member = string.Join("|", new[] { "lb01", "lb05", "lb04", "lb15" }.Select(n => Ui.Field<Label>(f, n).Text));
                f.Close();
            });
            Ui.When<FrmGaltevoGiftCertQuery>(f =>
            {
                foreach (string no in new[] { "LD0000000001", "LD0000000003", "LD9999999999" })   // unused, expired, unknown
                {
                    Ui.Field<TextBox>(f, "txtCouponNo").Text = no;
                    Ui.Key(Ui.Field<TextBox>(f, "txtCouponNo"), Keys.Return);
                }
                coupons = Ui.Field<DataTable>(f, "_dt").Rows.Cast<DataRow>().Select(r => r["券号"] + " " + r["状态"] + " " + r["本店可用"]).ToArray();
                f.Close();
            });
            Ui.When<FrmGaltevoGiftCertDetail>(f =>
            {
                Ui.Field<TextBox>(f, "txtCouponNo").Text = "LD0000000002";
                Ui.Key(Ui.Field<TextBox>(f, "txtCouponNo"), Keys.Return);
                detail = string.Join("\n", Ui.Field<ListBox>(f, "lbxInfo").Items.Cast<object>());
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                for (int i = 0; i < 3; i++) Menu(main, "绿地会员");
            });
            Assert.Equal("GV00000001|李四|正常|1200", member);
            Assert.Equal(new[] { "LD0000000001 未使用 是", "LD0000000003 已过期 否", "LD9999999999 无效券 否" }, coupons);
            Assert.Contains("折    扣：0.9", detail);
            Assert.Contains("使用状态：已使用", detail);
        }

        /// <summary>
        /// 电信商户翼支付 (syz_yzf): the function's calls reach Haipay through the back office's
        /// PageRequest: today's bill lists the store's trade, the query shows it paid, the refund gives
        /// it back. (Paying by SYZ is offered only on the top-up form's tender list, which the
        /// security and online licence checks cut down to the built-in tenders here.)
        /// </summary>
        [Fact]
        public void Syz_Function_BillsQueriesAndRefundsATrade()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("syz_yzf", "1", true);
            Sqlite.HeadOffice("syz_address", new Uri(PosRun.BackOfficeUrl.TrimEnd('/')).Authority, true);
            Sqlite.HeadOffice("syz_appid", "HP0001", true);
            Sqlite.HeadOffice("syz_appsecret", "hpsecret0001", true);
            Sqlite.Exec(Sqlite.BackOffice, "insert into haipay_trade(trade_id,appid,out_trade_no,total_amount,trade_state,pay_type,auth_code,pay_time,create_time) " +
                "values ('HP0000000001','HP0001','00010126000100001',10000,'1','3','510000000000000001',strftime('%Y%m%d%H%M%S','now','localtime'),datetime('now','localtime'))");   // paid by Bestpay today
            string found = null;
            Ui.When<FrmSYZSearch>(f =>
            {
                Ui.Field<TextBox>(f, "tbxNo").Text = "00010126000100001";
                Ui.Click(Ui.Field<Control>(f, "btnQuery"));
                found = Ui.Field<Control>(f, "lbTradeState").Text + " " + Ui.Field<Control>(f, "lbTotalAmount").Text;
                f.Close();
            });
            string picked = null;
            Ui.When<FrmSYZChoose>(f =>
            {
                Ui.Click(Ui.Field<Control>(f, "btnBill"));                                 // today's bill
                Ui.Call(f, "gvBill_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                picked = Ui.Field<TextBox>(f, "txtTradeNo").Text + " " + Ui.Field<TextBox>(f, "txtRefund").Text;
                Ui.Click(Ui.Field<Control>(f, "btnQuery"));
                Ui.Click(Ui.Field<Control>(f, "btnRefund"));
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Menu(main, "电信商户翼支付"));
            Assert.Equal("00010126000100001 100", picked);
            Assert.Equal("交易状态：支付成功 支付金额：100", found);
            Assert.Contains("退款成功！", Ui.Messages);
            Assert.Equal("10000 3 1", string.Join(" ", Server("select t.refund_amount, t.trade_state, count(r.trade_id) from haipay_trade t join haipay_refund r on r.trade_id=t.trade_id").Rows[0].ItemArray));
        }

        /// <summary>
        /// The pay form the sale form's zfb key opens pays at once; once the change is shown the
        /// cashier closes it. It waits on a timer, not in the handler, so the form's Shown step can run.
        /// </summary>
        static void Settle(FrmPay pay)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!Ui.Field<bool>(pay, "isPayEnd") || Ui.Field<FrmMain>(pay, "_frmMain")._posState != PosOpState.CHG) return;
                timer.Stop();
                Ui.Tap(pay, "enter");
            };
            timer.Start();
        }

        /// <summary>
        /// The zfb key with alipay_version 1.0 (the default): 1200.00 is over the password-free limit, so
        /// FrmWait queries the trade until the buyer has entered the password; the return against the
        /// receipt refunds the trade.
        /// </summary>
        [Fact]
        public void Alipay1_SaleWaitsForTheBuyersPassword_TheReturnRefundsIt()
        {
            if (PosRun.ParentWithPayServer()) return;
            Alipay1();
            const string code = "281234567890123456";
            Ui.When<FrmPayZfb>(f =>
            {
                Ui.Field<TextBox>(f, "txtBarCode").Text = code;
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
            });
            string waited = null;
            Ui.When<FrmWait>(f => waited = BuyerPassword(code));
            string sold = null;
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));                  // return it all
            Ui.When<FrmPay>(Settle);
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n150*");                                // 150 at 8.00
                Ui.Key(main, Keys.Divide);                                               // zfb
                Ui.WaitUntil(() => main._listSaleFlow.Count == 0, 60);
                sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Ui.Type(main, "a");
                Ui.Key(main, Keys.Divide);
                Ui.WaitUntil(() => main._listSaleFlow.Count == 0, 60);
            });
            Assert.Equal("TRADE_SUCCESS", waited);
            DataRow[] pays = Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, sell_way, memo from t_rm_payflow order by oper_date, flow_no").Rows.Cast<DataRow>().ToArray();
            Assert.Equal(new[] { "ZFB 1200.00 A", "ZFB 1200.00 B" }, pays.Select(r => r["pay_way"] + " " + Convert.ToDecimal(r["pay_amount"]).ToString("0.00") + " " + r["sell_way"]));
            JToken trade = PayServerTrades()[pays[0]["memo"].ToString()];
            Assert.Equal("TRADE_CLOSED 1200 " + pays[1]["memo"], trade["trade_status"] + " " + (decimal)trade["refund_fee"] + " " + trade["refunds"][0]["out_request_no"]);
        }

        /// <summary>The top-up's Alipay with alipay_version 1.0: FrmWait queries until the buyer's password; the top-up keeps the trade number.</summary>
        [Fact]
        public void Alipay1_TopUpWaitsForTheBuyersPassword_KeepsTheTradeNumber()
        {
            if (PosRun.ParentWithPayServer()) return;
            Alipay1();
            const string code = "281234567890123457";
            Ui.When<FrmPayWayMore>(f => Ui.Click(Ui.Find(f, c => c.Visible && c.Tag != null && c.Tag.ToString().StartsWith("ZFB|"))));
            Ui.When<FrmPayZfb>(f =>
            {
                Ui.Field<TextBox>(f, "txtBarCode").Text = code;
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
            });
            Ui.When<FrmWait>(f => BuyerPassword(code));
            Ui.When<FrmSavCardAdd>(frm =>
            {
                var card = Ui.Field<TextBox>(frm, "tbxCardNo");
                card.Text = "88000001";
                card.Focus();
                Ui.Key(frm, Keys.Return);
                Ui.Field<TextBox>(frm, "tbxSavAmt").Text = "1200";
                Ui.Field<TextBox>(frm, "tbxAmt").Text = "1200";
                Ui.Call(frm, "btnPaymentType_Click", null, EventArgs.Empty);
                Ui.Call(frm, "btnOk_Click", null, null);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => main.CallKeyFunc(main.GetKeyFunc("chz")));
            Assert.Equal("1700.00", Server("select residual_amt from t_rm_vip_info where card_id='88000001'").Rows[0][0].ToString());
            DataRow sav = Server("select flow_no, pay_way, memo from t_rm_vip_savflow where card_id='88000001'").Rows.Cast<DataRow>().Single();
            JToken trade = PayServerTrades().Properties().Single().Value;
            Assert.Equal("TRADE_SUCCESS 1200 ZFB", trade["trade_status"] + " " + (decimal)trade["total_amount"] + " " + sav["pay_way"]);
            Assert.Contains(sav["flow_no"].ToString(), (string)trade["out_trade_no"]);
            Assert.EndsWith("#" + trade["out_trade_no"], sav["memo"].ToString());
        }
    }
}
