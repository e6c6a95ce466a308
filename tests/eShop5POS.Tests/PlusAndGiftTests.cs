using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// PLUS memberships bought and refunded at the till (member service F4 → 购买PLUS会员 F12), the
    /// cumulative-spend gifts a member takes with a sale, and the stored-value payment limit.
    /// </summary>
    public class PlusAndGiftTests
    {
        static string Server(string sql) => string.Join(";", Sqlite.Query(Sqlite.BackOffice, sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));

        static void ServerExec(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        /// <summary>On the PLUS form: the member's card, then Enter looks it up and shows the plans (the first one picked).</summary>
        static void Card(Form frm, string fieldName = "tbxCardNo")
        {
            var card = Ui.Field<TextBox>(frm, fieldName);
            card.Text = "88000001";
            card.Focus();
            Ui.Key(frm, Keys.Return);
        }

        /// <summary>Member service (F4), then 购买PLUS会员 (F12), as often as the job needs.</summary>
        static void OpenPlus(FrmMain main, int times = 1)
        {
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, Keys.F12));
            for (int i = 0; i < times; i++) Ui.Key(main, Keys.F4);
        }

        [Fact]
        public void BuyPlus_MemberGetsThePeriodAndThePlansCertificates()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPlusVipBuy>(frm =>
            {
                Card(frm);
                Ui.Key(frm, Keys.F2);                                   // 购买: "pay 99?" is answered yes, paid in cash
            });
            Pos.Sale<FrmMain>(main => OpenPlus(main));
            Assert.Contains("支付金额99元，确认购买？", Ui.Messages);
            Assert.Contains("购买成功！", Ui.Messages);
            Assert.Equal("88000001|P001|99|A|365", Server("select card_id, plus_no, sale_amt, sell_way, valid_days from t_rm_vip_plus_flow"));
            Assert.Equal("2|10", Server("select count(1), max(gift_money) from t_rm_gift_certificate where cert_code='QT01' and card_id='88000001'"));
            var local = Sqlite.Query("item.db", "select end_date from t_rm_vip_plusinfo where card_id='88000001'");
            Assert.Equal(System.DateTime.Today.AddDays(365), System.Convert.ToDateTime(local.Rows[0][0]).Date);
        }
    
        [Fact]
        public void RefundPlus_EndsThePeriodAndThePickedCertificate()
        {
            if (PosRun.Parent()) return;
            int opened = 0;
            Ui.When<FrmPlusVipBuy>(frm =>
            {
                Card(frm);
                if (opened++ == 0) { Ui.Key(frm, Keys.F2); return; }    // bought first,
                Ui.Key(frm, Keys.F9);                                   // then refunded (退款) on the form opened again
                Ui.Key(frm, Keys.Escape);
            });
            string reference = null;
            Ui.When<FrmPlusVipRefund>(frm =>
            {
                reference = Ui.Field<Control>(frm, "labPlus").Text;
                Ui.Field<TextBox>(frm, "tbxAmt").Text = "99";
                Ui.Field<DataGridView>(frm, "dgvList").Rows[0].Cells["chk_item"].Value = "1";   // one of the two certificates is taken back
                Ui.Key(frm, Keys.F3);
            });
            Pos.Sale<FrmMain>(main => OpenPlus(main, 2));
            Assert.Contains("退款成功！", Ui.Messages);
            Assert.StartsWith("参考可退款总额：99.00", reference);
            Assert.Equal("A|1;B|0", Server("select sell_way, ret_flag from t_rm_vip_plus_flow order by sell_way"));
            Assert.Equal("1", Server("select stop_flag from t_rm_vip_plusinfo where card_id='88000001'"));
            Assert.Equal("3;0", Server("select status from t_rm_gift_certificate where cert_code='QT01' order by giftcert_no"));
            var local = Sqlite.Query("item.db", "select end_date from t_rm_vip_plusinfo where card_id='88000001'");
            Assert.True(System.Convert.ToDateTime(local.Rows[0][0]) < System.DateTime.Now);
        }
    
        [Fact]
        public void RefundPlus_RefusedByTheServer_GoesThroughWhenPressedAgain()
        {
            if (PosRun.Parent()) return;
            int opened = 0;
            Ui.When<FrmPlusVipBuy>(frm =>
            {
                Card(frm);
                if (opened++ == 0) { Ui.Key(frm, Keys.F2); return; }
                Ui.Key(frm, Keys.F9);
                Ui.Key(frm, Keys.Escape);
            });
            Ui.When<FrmPlusVipRefund>(frm =>
            {
                Ui.Field<TextBox>(frm, "tbxAmt").Text = "99";
                ServerExec("insert into t_rm_vip_plus_flow(flow_no,card_id,sell_way) values ('" + Gfunc.GetFlowNo() + "','88000001','B')");
                Ui.Key(frm, Keys.F3);                                   // the server refuses (the flow number is taken),
                ServerExec("delete from t_rm_vip_plus_flow where card_id='88000001' and sell_way='B'");
                Ui.Key(frm, Keys.F3);                                   // then takes the refund pressed again
            });
            Pos.Sale<FrmMain>(main => OpenPlus(main, 2));
            Assert.Contains("退款失败，请联系管理员！", Ui.Messages);
            Assert.Contains("退款成功！", Ui.Messages);
            Assert.Equal("A|1;B|0", Server("select sell_way, ret_flag from t_rm_vip_plus_flow order by sell_way"));
        }
    
        [Fact]
        public void CumulativeGift_EarnedBySpending_TakenWithTheNextSale()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_vip_cumfull_master(sheet_no,sheet_name,full_amt,gift_nums) values ('LJ001','累计满100送1',100,1);" +
                "insert into t_rm_vip_cumfull_detail(sheet_no,item_no) values ('LJ001','000004');" +           // 150 spent before: one gift earned
                "insert into t_rm_saleflow(flow_no,flow_id,branch_no,item_no,sale_qnty,sale_price,sale_money,sell_way,card_id,oper_date) " +
                "values ('0001010000099',1,'0001','000001',1,150,150,'A','88000001',datetime('now','localtime'))");
            Ui.When<FrmInputVip>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
            });
            Ui.When<FrmCumalativeFullGiftGoods>(frm =>
            {
                var grid = Ui.Field<DataGridView>(frm, "gvGoods");
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Ui.Key(frm, Keys.Space);                                // tick the gift
                Ui.Key(frm, Keys.Return);
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "1", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\nM");                     // an item, then the member: "take the gift?" is answered yes
                Ui.WaitUntil(() => main._listSaleFlow.Count == 2);
                Ui.Type(main, "+");
            });
            Assert.Contains(Ui.Messages, m => m.Contains("您有可领取的赠品"));
            Assert.Equal("1|0|C", string.Join(";", Sqlite.Query(Sqlite.Sale, "select sale_qnty, sale_money, sell_way from t_rm_saleflow where item_no='000004'").Rows.Cast<DataRow>()
                .Select(r => System.Convert.ToDecimal(r[0]).ToString("0.##") + "|" + System.Convert.ToDecimal(r[1]).ToString("0.##") + "|" + r[2])));
            Assert.Equal("LJ001|88000001|000004|1", Server("select sheet_no, card_id, item_no, cast(get_nums as int) from t_rm_vip_cumfull_flow"));
        }
    
        /// <summary>
        /// A payment over the card type's single-payment limit (储值消费限额) is refused by the new sale
        /// form's stored-value window (the only one that asks IsLimit), and the card keeps its money.
        /// </summary>
        [Fact]
        public void StoredValueLimit_PaymentOverTheLimit_IsRefused()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_vip_sav_limit(card_type,branch_no,once_amt,day_amt) values ('01','',10,0)");
            Gfunc.SetLocalSysParam("pos", "pos_start_oldfrommain", "0", Application.StartupPath + "\\sxebakPOS.ini");
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Ui.When<FrmPaySavCardNew>(f =>
            {
                var card = Ui.Field<TextBox>(f, "tbxCardNo");
                card.Text = "88000001";
                Ui.Key(card, Keys.Return);
                Ui.Field<TextBox>(f, "tbxPass").Text = "123456";
                Ui.Key(f, Keys.F8);                                     // pay 14 from the card
                if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;
            });
            Ui.When<FrmPayNew>(pay =>
            {
                Ui.Tap(pay, "csc");
                Ui.Tap(pay, "can");                                     // the bill is cancelled
            });
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.Contains("储值卡单笔消费不能超过10.00元", Ui.Messages);
            Assert.Equal("500", Server("select cast(residual_amt as int) from t_rm_vip_info where card_id='88000001'"));
        }

        /// <summary>
        /// Points for buying listed goods (t_rm_vipscoregift_*): the sale's total is weighed once
        /// against a rule's amount, and each rule met gives its points, also when two give the same.
        /// </summary>
        [Fact]
        public void GiftScore_TheTotalCountsOnce_EachRuleMetGivesItsPoints()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            Sqlite.Exec("item.db", "insert into t_rm_vipscoregift_master(sheet_no,begin_date,end_date,vip_type,buy_amt,gift_score,range_flag,approve_flag,gift_type) values " +
                "('SG01','2024-01-01 00:00:00','2099-12-31 23:59:59','Y',20,5,'C','1','0')," +     // class 01: 5 points from 20 spent
                "('SG02','2024-01-01 00:00:00','2099-12-31 23:59:59','Y',10,3,'I','1','0')," +     // item 000003: 3 points from 10
                "('SG03','2024-01-01 00:00:00','2099-12-31 23:59:59','Y',10,3,'C','1','0');" +     // class 02: 3 points from 10
                "insert into t_rm_vipscoregift_detail(sheet_no,var_code) values ('SG01','01'),('SG02','000003'),('SG03','02');" +
                "insert into t_rm_vipscoregift_branch(sheet_no,branch_no) values ('SG01','0001'),('SG02','0001'),('SG03','0001')");
            Assert.Equal(0m, RetailGlobal.Bll.GetGiftScore("'000001','000002',''", "0001", "01", "A", 14, "0"));   // two class-01 items, 14 spent: short of 20
            Assert.Equal(6m, RetailGlobal.Bll.GetGiftScore("'000003',''", "0001", "01", "A", 98, "0"));             // both 3-point rules are met
        }

        /// <summary>Working out a member's points after a sale fails on a bill without pay lines: the sale gets 0 and the error is in the error log.</summary>
        [Fact]
        public void VipPoints_AFailure_IsLogged()
        {
            if (PosRun.Parent()) return;
            decimal points = -1;
            Pos.Sale<FrmMain>(main =>
            {
                var ds = new DataSet();
                ds.Tables.Add(new DataTable());
                ds.Tables.Add(new DataTable());
                using (var pay = new FrmPay(main)) points = (decimal)Ui.Call(pay, "GetVipCurConsumeAccPos", ds, true);
            });
            Assert.Equal(0m, points);
            Assert.Contains("计算会员积分失败", PartnerPointsTests.ErrorLog());
        }
    }
}
