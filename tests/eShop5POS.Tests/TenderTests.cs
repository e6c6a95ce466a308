using System;
using System.Collections.Generic;
using System.Data;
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
        static List<DataRow> Pays() => Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, sell_way, memo, pay_card from t_rm_payflow order by flow_id").Rows.Cast<DataRow>().ToList();

        static string Pay(DataRow r) => r["pay_way"].ToString().Trim() + " " + Convert.ToDecimal(r["pay_amount"]).ToString("0.00") + " " + r["sell_way"];

        /// <summary>Changes the back office's own database (backoffice/ beside the POS) as its staff would.</summary>
        static void BackOffice(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        static JArray Trades() => File.Exists(TradeStore.FilePath) ? JArray.Parse(File.ReadAllText(TradeStore.FilePath)) : new JArray();

        /// <summary>
        /// Pays on the pay form and closes it once the change is shown. It waits on a timer, not in
        /// the handler, so the form's own Shown step (a quick pay from a sale-form key) can run.
        /// </summary>
        internal static void Settle(FrmPay pay, Action tender)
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

        /// <summary>The picker's OK on a tender, handed on as PayWayForOther does: the pay form's PosPayAmt with what is still due.</summary>
        internal static bool Picked(Form pay, string key)
        {
            object main = Ui.Field<object>(pay, "_frmMain");
            return (bool)Ui.Call(pay, "PosPayAmt", key, (decimal)main.GetType().GetProperty("BalancePayAmt").GetValue(main) - (decimal)Ui.Call(main, "GetTotalPayedAmt"), "");
        }

        static void Click(Control c) => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        static decimal Balance() => Convert.ToDecimal(Sqlite.Query(Sqlite.BackOffice, "select residual_amt from t_rm_vip_info where card_id='88000001'").Rows[0][0]);

        /// <summary>The cashier swipes member 88000001 on the stored-value pay window and types the password (and the amount).</summary>
        static void SavCard(FrmPaySavCard f, string password, string amount = null)
        {
            Ui.Field<TextBox>(f, "tbxCardNo").Text = "88000001";
            Ui.Key(Ui.Field<TextBox>(f, "tbxCardNo"), Keys.Return);
            Ui.Field<TextBox>(f, "tbxPass").Text = password;
            if (amount != null) Ui.Field<TextBox>(f, "tbxAmt").Text = amount;
            Click(Ui.Field<Button>(f, "btnOk"));
            if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;      // refused: the cashier gives up
        }

        /// <summary>The cashier picks a tender on the other-tenders window (付款方式) and confirms the amount on FrmPayWay (the amounts in turn; none: the rest).</summary>
        internal static void OtherTender(string payWay, params string[] amounts)
        {
            var next = new Queue<string>(amounts);
            Ui.When<FrmPayWayMore>(f => Click(Ui.Find(f, c => c.Visible && c.Tag != null && c.Tag.ToString().StartsWith(payWay + "|"))));
            Ui.When<FrmPayWay>(f =>
            {
                if (next.Count > 0) Ui.Field<TextBox>(f, "tbxInput").Text = next.Dequeue();
                Click(Ui.Field<Button>(f, "btnOk"));
            });
        }

        /// <summary>The cashier enters the 10.00 voucher GC0000000001 on the voucher window; refused, gives up.</summary>
        static void Voucher(FrmPayGWQ f)
        {
            Ui.Field<TextBox>(f, "tbxInput").Text = "GC0000000001";
            Click(Ui.Field<Control>(f, "btnOk"));
            if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;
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

        /// <summary>The cashier types the amount on the keyboard, keys 100 ms apart: the pay form enters it by itself (PayCodeWaitMs) and the bill is paid.</summary>
        [Fact]
        public void KeyboardAmount_IsEnteredByItself()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPay>(pay => Settle(pay, () =>
            {
                TextBox box = Ui.Field<TextBox>(pay, "txtPayInput");
                Ui.Key(pay, Keys.D1);
                box.Text = "1";
                System.Threading.Thread.Sleep(100);
                Ui.Key(pay, Keys.D4);
                box.Text = "14";
            }));
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.Equal("RMB 14.00 A", Pay(Pays().Single()));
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
                Ui.Tap(pay, "can");                                  // 整单取消
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n+"));
            Assert.Contains("储值卡密码错误", Ui.Messages);
            Assert.Empty(Pays());
            Assert.Equal(500m, Balance());
        }

        [Fact]
        public void WholeBillCancel_AfterAStoredValuePart_GivesTheMoneyBackToTheCard()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPaySavCard>(f =>
            {
                if (Ui.Field<TextBox>(f, "tbxCardNo").Enabled) SavCard(f, "123456", "5");
                else Click(Ui.Field<Button>(f, "btnOk"));           // 储值卡取消付款: the card is given
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "csc");
                Assert.Equal(495m, Balance());
                Ui.Tap(pay, "can");                                  // takes the card payment back
                Assert.Empty(Ui.Field<FrmMain>(pay, "_frmMain")._listPayFlow);
                Ui.Tap(pay, "can");                                  // cancels the bill
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");
                Assert.Equal(PosOpState.PLU, main._posState);
                Assert.Empty(main._listSaleFlow);
            });
            Assert.Equal(500m, Balance());
            Assert.Empty(Pays());
            Assert.Equal(0, Sqlite.Query(Sqlite.Sale, "select * from t_rm_saleflow").Rows.Count);
        }

        [Fact]
        public void GiftCertificate_PaysPart_ThenIsUsedUpOnTheServer()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert or replace into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','pos_check_shp','1')");   // 启用代金券
            Ui.When<FrmPayGWQ>(Voucher);
            int sale = 0;
            Ui.When<FrmPay>(pay =>
            {
                if (++sale == 1)
                {
                    Settle(pay, () => Ui.Tap(pay, "gwq", "4", "enter"));   // the voucher, then 4 cash
                    return;
                }
                Ui.Tap(pay, "gwq");                                      // the same voucher again
                Assert.Empty(Ui.Field<FrmMain>(pay, "_frmMain")._listPayFlow);
                Ui.Tap(pay, "can");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");
                Ui.Type(main, "6900000000011\n6900000000028\n+");
            });
            List<DataRow> pays = Pays();
            Assert.Equal(new[] { "SHP 10.00 A", "RMB 4.00 A" }, pays.Select(Pay));
            Assert.Equal("GC0000000001", pays[0]["pay_card"].ToString().Trim());
            DataRow cert = Sqlite.Query(Sqlite.BackOffice, "select status, use_flow_no from t_rm_gift_certificate where giftcert_no='GC0000000001'").Rows[0];
            Assert.Equal("1", cert["status"].ToString());
            Assert.Contains(Ui.Messages, m => m.Contains("GC0000000001") && m.Contains("非有效购物券"));
        }

        [Fact]
        public void GiftCertificate_WorthMoreThanTheBill_GivesNoCashChange()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPayGWQ>(Voucher);
            Ui.When<FrmPay>(pay => Settle(pay, () => Ui.Tap(pay, "gwq")));             // a 10.00 voucher for 8.00
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n+"));
            Assert.Equal(new[] { "SHP 10.00 A", "SHC 2.00 D" }, Pays().Select(Pay));    // 礼券溢收, no cash back
        }

        [Fact]
        public void CustomTender_OnItsOwnKey_PaysTheBill()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            DataTable keys = Sqlite.Query("item.db", "select func_id, func_name, func_udname, pos_key from t_rm_function");
            keys.Select("func_id='#GWQ'")[0]["pos_key"] = "'";            // 系统设置：自定义付款键 #GWQ 设为 '
            RetailGlobal.Bll.SetFuncKeys(keys);
            Gfunc.InitSysVar(InitParamType.LocalParam, true);
            Ui.When<FrmPay>(pay => Settle(pay, () => { }));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Key(main, Keys.OemQuotes);
            });
            Assert.Equal(new[] { "GWQ 14.00 A" }, Pays().Select(Pay));
        }

        [Fact]
        public void Refusals_BlockedPayWayOverpayOnAccountTooMuchChange_PayNothing()
        {
            if (PosRun.Parent()) return;
            BackOffice("update t_bd_payment_info set acc_flag='1' where pay_way='CRD'");          // the head office stops bank cards
            OtherTender("GZH", "20");
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "cdt", "enter");
                Assert.Contains("#00701", Ui.Field<Control>(pay, "lbMsg").Text);
                Ui.Tap(pay, "cdt", "fkf");                                // 20 on account for 14
                Ui.Tap(pay, "2", "0", "0", "enter");                      // 200 cash: 186 change, over the most change (100)
                Assert.Empty(Ui.Field<FrmMain>(pay, "_frmMain")._listPayFlow);
                Ui.Tap(pay, "can");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.Contains("挂账金额不能大于剩余应付金额！", Ui.Messages);
            Assert.Contains("找零金额不能大于最大找零额100.00！", Ui.Messages);
            Assert.Empty(Pays());
        }

        [Fact]
        public void ChargeToAccount_OnTheSeededCustomer_IsBookedOnTheServer()
        {
            if (PosRun.Parent()) return;
            OtherTender("GZH");
            Ui.When<FrmCustomerGua>(f =>
            {
                Ui.Field<TextBox>(f, "txtKey").Text = "GZ00012401010001";
                Ui.Call(f, "btnSearch_Click", null, EventArgs.Empty);
                DataGridView list = Ui.Field<DataGridView>(f, "dgvList");
                list.CurrentCell = list.Rows[0].Cells[0];
                Click(Ui.Field<Button>(f, "btnOk"));
            });
            Ui.When<FrmPay>(pay =>
            {
                Assert.Equal("", Ui.Field<string>(pay, "_payWay"));        // opened by 结算, not as a quick 挂账 pay
                Settle(pay, () => Ui.Tap(pay, "fkf"));
            });
            // the sale form's 挂账 key (z) pays nothing by itself: no grant check, no customer there
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\nz+"));
            DataRow gz = Pays().Single();
            Assert.Equal("GZH 14.00 A", Pay(gz));
            // the amount follows on the server once the uploader has sent the sale (not run here)
            DataRow flow = Sqlite.Query(Sqlite.BackOffice, "select flow_no, temp_cust_no, pay_flag from t_rm_gzcustomer").Rows.Cast<DataRow>().Single();
            Assert.Equal(Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString(), flow["flow_no"].ToString());
            Assert.Equal("GZ00012401010001", flow["temp_cust_no"].ToString());
            Assert.Equal("0", flow["pay_flag"].ToString());
        }

        [Fact]
        public void PointsPay_PartOfTheBill_PointsFallOnTheServer()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmInputVip>(f =>
            {
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            OtherTender("VIP");
            Ui.When<FrmPayScore>(f =>
            {
                Ui.Field<TextBox>(f, "tBxNeedPay").Text = "5";
                Click(Ui.Field<Button>(f, "btnOk"));
            });
            Ui.When<FrmPay>(pay => Settle(pay, () =>
            {
                Ui.Tap(pay, "fkf");                                                     // 5 in points
                FrmMain m = Ui.Field<FrmMain>(pay, "_frmMain");
                Ui.Tap(pay, (m.BalancePayAmt - m.GetTotalPayedAmt()).ToString("0.##").Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());   // the rest cash
            }));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\nm");
                Ui.WaitUntil(() => main._vipSaleState);
                Ui.Type(main, "+");
            });
            Assert.Equal(new[] { "VIP 5.00 A", "RMB 8.00 A" }, Pays().Select(Pay));     // member prices 7.50 + 5.50
            Assert.Equal(115m, Convert.ToDecimal(Sqlite.Query(Sqlite.BackOffice, "select acc_num - dec_num from t_rm_vip_info where card_id='88000001'").Rows[0][0]));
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

        /// <summary>
        /// The new sale form's receipt pay lines (GetPayInfo) on 48-column paper: the 0.10 rounded
        /// off a bill (its 'D' pay row, as ItemEntryTests' rounded sale saves it) gets a line of its
        /// own, the amount at the end, beside the cash paid.
        /// </summary>
        [Fact]
        public void ReceiptPayLines_OnTheNewSaleForm_PrintTheRoundedOffAmount()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            Pos.Setting("xp_prt_len", "48");
            Pos.Sale<FrmMainNew>(main =>
            {
                var pays = new List<eShop5POS.MODEL.t_rm_payflow>
                {
                    new eShop5POS.MODEL.t_rm_payflow { pay_way = "RMB", pay_name = "人民币", coin_no = "RMB", pay_amount = 19m, sell_way = 'A' },
                    new eShop5POS.MODEL.t_rm_payflow { pay_way = "RMB", pay_name = "人民币", coin_no = "RMB", pay_amount = 0.1m, sell_way = 'D' },
                };
                var lines = (List<string>)Ui.Call(main, "GetPayInfo", null, pays, false);
                Assert.Contains(lines, l => l.TrimEnd().EndsWith(" 19.00"));
                Assert.Contains(lines, l => l.StartsWith(Language.GetString("#0218")) && l.TrimEnd().EndsWith(" 0.10"));
            });
        }
    }
}
