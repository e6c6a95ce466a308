using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The partner coupon tenders on the new sale form's pay form FrmPayNew (whose return predicates
    /// name them), behind the tender picker: 绿地券 (LDC, galtevo_vip on) at the Galtevo coupon API and
    /// GARVEDEX coupons (garvedexvipopen on) at the GARVEDEX API, both answered by the back office
    /// (stubs/BackOffice/Galtevo.cs, Garvedex.cs).
    /// </summary>
    public class PartnerCouponTests
    {
        static string Rows(string file, string sql) => string.Join(";", Sqlite.Query(file, sql).Rows.Cast<DataRow>()
            .Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.##") : Convert.ToString(v).Trim()))));

        /// <summary>The new sale form with both partners set up as a shop sets them; member 88000001 is the GARVEDEX account WA00000001.</summary>
        static void Setup()
        {
            Pos.Setting("pos_start_oldfrommain", "0");
            Pos.Setting("galtevo_coupon_url", PosRun.BackOfficeUrl + "huiyuan-api");
            Sqlite.HeadOffice("galtevo_vip", "1", true);
            Sqlite.HeadOffice("garvedexvipopen", "1", true);
            Sqlite.HeadOffice("garvedexvipbaseurl", PosRun.BackOfficeUrl + "garvedex", true);
            Sqlite.HeadOffice("garvedexvipsecret", "gvsecret0001", true);
            Sqlite.Exec(Sqlite.BackOffice, "update t_rm_vip_info set memo='WA00000001' where card_id='88000001'");
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
        }

        /// <summary>Pays the rest in cash (none: nothing left) and closes the pay form once the change is shown.</summary>
        static void Cash(FrmPayNew pay, string amount = "")
        {
            Ui.Tap(pay, amount.Select(c => c.ToString()).Concat(amount == "" ? new string[0] : new[] { "enter" }).ToArray());
            Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
            Ui.Tap(pay, "enter");
        }

        /// <summary>A sale, then the return of its receipt; each bill is settled by pay.</summary>
        static string SaleAndReturn(string items, Action<FrmPayNew> pay)
        {
            string sold = null;
            Ui.When<FrmPayNew>(pay);
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));              // return it all
            Pos.Sale<FrmMainNew>(main =>
            {
                Ui.Type(main, items + "+");
                sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Ui.Type(main, "a+");
            });
            return sold;
        }

        /// <summary>
        /// 绿地券 LD0000000001 (50.00) pays 50.00 of a 56.00 bill and is used at the store; the return of
        /// the receipt hands the window the sale's coupon line, and the coupon is given back.
        /// </summary>
        [Fact]
        public void GaltevoCoupon_PaysPart_TheReturnGivesItBack()
        {
            if (PosRun.Parent()) return;
            Setup();
            Ui.When<FrmGaltevoGiftCertPay>(f =>
            {
                TextBox no = Ui.Field<TextBox>(f, "tbxInput");
                if (no.Enabled) no.Text = "LD0000000001";                             // on the return it shows the sale's coupon
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
            });
            string used = null;
            string sold = SaleAndReturn("6900000000011\n7*", pay =>
            {
                TenderTests.Picked(pay, "LDC");
                used = used ?? Rows(Sqlite.BackOffice, "select useStatus, shopCode from galtevo_coupon join galtevo_coupon_use using(couponNo)");
                Cash(pay, "6");
            });
            Assert.Equal("1|0001", used);
            Assert.Equal($"LDC|50|A|LD0000000001|;LDC|50|B|LD0000000001|{sold}",
                Rows(Sqlite.Sale, "select pay_way, pay_amount, sell_way, pay_card, voucher_no from t_rm_payflow where pay_way='LDC' order by sell_way"));
            Assert.Equal("0|1", Rows(Sqlite.BackOffice, "select useStatus, count(offTime) from galtevo_coupon join galtevo_coupon_use using(couponNo)"));
        }

        /// <summary>The used 绿地券 LD0000000002 is refused by the window; nothing is paid with it.</summary>
        [Fact]
        public void GaltevoCoupon_AlreadyUsed_IsRefused()
        {
            if (PosRun.Parent()) return;
            Setup();
            Ui.When<FrmGaltevoGiftCertPay>(f =>
            {
                Ui.Field<TextBox>(f, "tbxInput").Text = "LD0000000002";
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
                if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;   // refused: the cashier gives up
            });
            Ui.When<FrmPayNew>(pay =>
            {
                TenderTests.Picked(pay, "LDC");
                Cash(pay, "8");
            });
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\n+"));
            Assert.Contains("券号[LD0000000002]已经使用，不可在此使用！", Ui.Messages);
            Assert.Equal("RMB|8", Rows(Sqlite.Sale, "select pay_way, pay_amount from t_rm_payflow where sell_way='A'"));
            Assert.Equal("0", Rows(Sqlite.BackOffice, "select count(*) from galtevo_coupon_use"));
        }

        /// <summary>
        /// The member's GARVEDEX coupon 66000001 (20.00) pays the 15.00 bill (two at the member price 7.50): the API uses it under the
        /// sale and records the sales order; the return of the receipt records a return order of that sale.
        /// </summary>
        [Fact]
        public void GarvedexCoupon_PaysTheBill_TheReturnIsAReturnOrder()
        {
            if (PosRun.Parent()) return;
            Setup();
            Ui.When<FrmInputVip>(f =>
            {
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            Ui.When<FrmGARVEDEXGiftCertPay>(f =>
            {
                TextBox no = Ui.Field<TextBox>(f, "tbxInput");
                if (no.Enabled)
                {
                    no.Text = "66000001";
                    Ui.Field<TextBox>(f, "tbxMoney").Text = "15";
                }
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
            });
            string sold = SaleAndReturn("6900000000011\n6900000000011\nm", pay =>
            {
                TenderTests.Picked(pay, "GARVEDEX");
                Cash(pay);
            });
            string returned = Sqlite.Query(Sqlite.Sale, $"select flow_no from t_rm_payflow where flow_no<>'{sold}'").Rows[0][0].ToString();
            Assert.Equal($"GARVEDEX|15|A|66000001|;GARVEDEX|15|B|66000001|{sold}",
                Rows(Sqlite.Sale, "select pay_way, pay_amount, sell_way, pay_card, voucher_no from t_rm_payflow order by sell_way"));
            Assert.Equal($"1|{sold}", Rows(Sqlite.BackOffice, "select status, order_name from garvedex_coupon where code='66000001'"));
            Assert.Equal($"{sold}|S||2;{returned}|R|{sold}|-2", Rows(Sqlite.BackOffice, "select name, kind, src_name, qtys from garvedex_order order by kind desc"));
        }

        /// <summary>
        /// The sales order of the GARVEDEX coupon 66000001 is refused at first (the API doesn't know the member's phone yet);
        /// OK again, once it does, records the order without using the coupon a second time, and the coupon pays the bill.
        /// </summary>
        [Fact]
        public void GarvedexCoupon_OrderRefusedThenOkAgain_PaysTheBill()
        {
            if (PosRun.Parent()) return;
            Setup();
            Sqlite.Exec(Sqlite.BackOffice, "update garvedex_account set mobile='13800000009' where account_id='WA00000001'");
            Ui.When<FrmInputVip>(f =>
            {
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            Ui.When<FrmGARVEDEXGiftCertPay>(f =>
            {
                Ui.Field<TextBox>(f, "tbxInput").Text = "66000001";
                Ui.Field<TextBox>(f, "tbxMoney").Text = "15";
                Ui.Click(Ui.Field<Control>(f, "btnOk"));                          // the order is refused
                Sqlite.Exec(Sqlite.BackOffice, "update garvedex_account set mobile='13800000001' where account_id='WA00000001'");
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
            });
            Ui.When<FrmPayNew>(pay =>
            {
                TenderTests.Picked(pay, "GARVEDEX");
                Cash(pay);
            });
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\n6900000000011\nm+"));
            Assert.Contains(Ui.Messages, m => m.StartsWith("创建订单失败！"));
            string sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
            Assert.Equal("GARVEDEX|15|66000001", Rows(Sqlite.Sale, "select pay_way, pay_amount, pay_card from t_rm_payflow where sell_way='A'"));
            Assert.Equal($"1|{sold}", Rows(Sqlite.BackOffice, "select status, order_name from garvedex_coupon where code='66000001'"));
            Assert.Equal($"{sold}|S|2", Rows(Sqlite.BackOffice, "select name, kind, qtys from garvedex_order"));
        }

        /// <summary>The member's used GARVEDEX coupon 66000002 is refused by the API, and the window says so.</summary>
        [Fact]
        public void GarvedexCoupon_AlreadyUsed_IsRefused()
        {
            if (PosRun.Parent()) return;
            Setup();
            Ui.When<FrmInputVip>(f =>
            {
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            Ui.When<FrmGARVEDEXGiftCertPay>(f =>
            {
                Ui.Field<TextBox>(f, "tbxInput").Text = "66000002";
                Ui.Field<TextBox>(f, "tbxMoney").Text = "8";
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
                if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;
            });
            Ui.When<FrmPayNew>(pay =>
            {
                TenderTests.Picked(pay, "GARVEDEX");
                Cash(pay, "8");
            });
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\nm+"));
            Assert.Contains("礼券核销失败！券[66000002]已使用,请重试!", Ui.Messages);
            Assert.Equal("RMB|8", Rows(Sqlite.Sale, "select pay_way, pay_amount from t_rm_payflow where sell_way='A'"));
            Assert.Equal("0", Rows(Sqlite.BackOffice, "select count(*) from garvedex_order"));
        }
    }
}
