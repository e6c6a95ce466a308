using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Commen;
using Newtonsoft.Json.Linq;
using Stubs.Devices;
using Stubs.Payments;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The pay ways with windows of their own on the pay form FrmPay: 沃银 (WYF) QR pay against the
    /// gateway stand-in (stubs/BackOffice/Woyin.cs) and its bank card on the terminal stand-in
    /// (stubs/testdll, mis_api); 和包 (HBP, system parameter hbp_pay) through CMHBPay and the HePay
    /// client stand-in. Each begins behind the tender picker: the pay form's own PosPayAmt(key, rest, "")
    /// as PayWayForOther calls it after the picker's OK.
    /// </summary>
    public class BankPayTests
    {
        static string[] Pays() => Sqlite.Query(Sqlite.Sale, "select * from t_rm_payflow order by oper_date, sell_way").Rows.Cast<DataRow>()
            .Select(r => r["pay_way"] + " " + Convert.ToDecimal(r["pay_amount"]).ToString("0.00") + " " + r["sell_way"] + " " + r["memo"] + " " + r["pay_card"]).ToArray();

        static string Sold() => Sqlite.Scalar(Sqlite.Sale, "select flow_no from t_rm_payflow where sell_way='A'").ToString();

        /// <summary>The store's tenders WYF and HBP; the till's 沃银 merchant WY0001 at the gateway stand-in.</summary>
        static void Setup()
        {
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) values " +
                "('WYF','0','沃银',1,0,'0','1','','0'),('HBP','0','和包',1,0,'0','1','','0')");
            Pos.Setting("wy_url", PosRun.BackOfficeUrl + "transfer/gateway/qrapi.do");
            Pos.Setting("wy_mid", "WY0001");
            Pos.Setting("wy_key", "wykey0001");
        }

        /// <summary>The customer's pay code scanned on the 沃银 window, then Enter.</summary>
        static void Scan(FrmPayWYF f)
        {
            Ui.Field<TextBox>(f, "txtScanCode").Text = "134567890123456789";
            Ui.Key(f, Keys.Return);
        }

        [Fact]
        public void WoyinQr_PaysTheBill_TheLineKeepsTheOrderNumber()
        {
            if (PosRun.Parent()) return;
            Setup();
            Ui.When<FrmPayWYF>(Scan);
            Ui.When<FrmPay>(pay => TenderTests.Settle(pay, () =>
            {
                Ui.Answers.Enqueue(DialogResult.No);              // not the bank card: QR pay
                TenderTests.Picked(pay, "WYF");
            }));
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            DataRow trade = Sqlite.Query(Sqlite.BackOffice, "select biz_order_number, txn_status, src_amt from wy_trade").Rows.Cast<DataRow>().Single();
            Assert.Equal("s 14", trade[1] + " " + trade[2]);
            Assert.Equal(new[] { "WYF 14.00 A " + trade[0] + " " }, Pays());
            Assert.StartsWith(Sold(), trade[0].ToString());                // the order number: the receipt's flow number and the time
        }

        [Fact]
        public void WoyinQr_CancelInTheWaitWindow_ClosesTheTradeOnTheGateway()
        {
            if (PosRun.Parent()) return;
            Setup();
            Ui.When<FrmWYFWait>(f => Ui.Click(Ui.Field<Control>(f, "btnESC")));   // 撤销交易: yes
            Ui.When<FrmPayWYF>(f =>
            {
                Scan(f);                                          // 1200.00 waits for the buyer's password
                Ui.Key(f, Keys.Escape);                           // then the cashier gives up
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Answers.Enqueue(DialogResult.No);
                Assert.False(TenderTests.Picked(pay, "WYF"));
                Assert.Empty(Ui.Field<FrmMain>(pay, "_frmMain")._listPayFlow);
                Ui.Tap(pay, "can");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n150*+"));
            Assert.Contains("撤销订单成功", Ui.Messages);
            Assert.Equal("c 1200", string.Join(" ", Sqlite.Query(Sqlite.BackOffice, "select txn_status, src_amt from wy_trade").Rows[0].ItemArray));
            Assert.Empty(Pays());
        }

        [Fact]
        public void WoyinBankCard_PayThenReturn_TheTerminalRefundsThePay()
        {
            if (PosRun.Parent()) return;
            Setup();
            Environment.SetEnvironmentVariable("ESHOP5POS_BANKCARD", "6222020000000000001");   // the card at the terminal
            string sold = null;
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            Ui.When<FrmPay>(pay => TenderTests.Settle(pay, () =>
            {
                if (Ui.Field<FrmMain>(pay, "_frmMain").CurSaleWay == PosSaleWay.Sale) Ui.Answers.Enqueue(DialogResult.Yes);   // 沃银银联刷卡
                TenderTests.Picked(pay, "WYF");
            }));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");
                sold = Sold();
                Ui.Type(main, "a+");
            });
            Assert.Equal(new[] { "WYF 14.00 A 银联付款 000001", "WYF 14.00 B 银联付款 000001" }, Pays());
            Assert.Equal(new[] { "03 000001 1400 -", "04 000002 1400 000001" },
                File.ReadAllLines("WYUnionTrades.txt").Select(l => string.Join(" ", l.Split(' ').Where((w, i) => i < 3 || i == 4))));
        }

        [Fact]
        public void HeBao_PayThenReturn_TheTradeIsRefunded()
        {
            if (PosRun.Parent()) return;
            Setup();
            Sqlite.HeadOffice("hbp_pay", "1");
            DevicePrompt.Answer = title => "01/WX";                   // the channel chosen on the HePay window
            Ui.When<FrmPayAmount>(f => Ui.Click(Ui.Field<Control>(f, "btnOk")));
            string sold = null;
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            Ui.When<FrmPay>(pay => TenderTests.Settle(pay, () => TenderTests.Picked(pay, "HBP")));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");
                sold = Sold();
                Ui.Type(main, "a+");
            });
            string back = Sqlite.Scalar(Sqlite.Sale, "select flow_no from t_rm_payflow where sell_way='B'").ToString();
            Assert.Equal(new[] { "HBP 14.00 A " + sold + " ", "HBP 14.00 B " + back + " " }, Pays());     // each line names its own flow
            JToken trade = JArray.Parse(File.ReadAllText(TradeStore.FilePath)).Single();
            Assert.Equal("HBY " + sold + " 1400 1400 REFUND", string.Join(" ", new[] { "Channel", "FlowNo", "Amount", "Refunded", "Status" }.Select(k => trade[k])));
        }

        /// <summary>和包 paid by a cashier whose name holds an ampersand: the paid trade is kept on the bill.</summary>
        [Fact]
        public void HeBao_CashierNameWithAnAmpersand_TheBillIsPaid()
        {
            if (PosRun.Parent()) return;
            Setup();
            Sqlite.HeadOffice("hbp_pay", "1");
            Sqlite.Exec(Sqlite.BackOffice, "update t_sys_operator set oper_name='王&李' where oper_id='1001'");
            DevicePrompt.Answer = title => "01/WX";
            Ui.When<FrmPayAmount>(f => Ui.Click(Ui.Field<Control>(f, "btnOk")));
            Ui.When<FrmPay>(pay => TenderTests.Settle(pay, () => TenderTests.Picked(pay, "HBP")));
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.Equal(new[] { "HBP 14.00 A " + Sold() + " " }, Pays());
        }
    }
}
