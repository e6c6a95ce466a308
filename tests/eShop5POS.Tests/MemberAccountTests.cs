using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The member account jobs: a top-up under a recharge promotion, the member bill query, paying
    /// with points by tiers, the birthday discount once a year, points given back on a return. What
    /// the back office keeps is read from its own database beside the POS.
    /// </summary>
    public class MemberAccountTests
    {
        static DataTable Server(string sql) => Sqlite.Query(Sqlite.BackOffice, sql);

        /// <summary>Sets up the back office (before the POS starts and downloads), as its own screens would.</summary>
        static void ServerExec(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        [Fact]
        public void TopUp_UnderARechargePromotion_TheBonusLandsOnTheCard()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_vip_saveset(vip_type,branch_no,start_amt,send_amt,send_acc,status,begin_date,end_date) " +
                "values ('','',100,20,0,'1',date('now','-1 day'),date('now','+1 day'))");   // top up 100, get 20 more
            Ui.When<FrmRechargeSelect>(frm => Ui.Key(frm, Keys.Return));                     // take the promotion offered
            Ui.When<FrmSavCardAdd>(frm =>
            {
                var card = Ui.Field<TextBox>(frm, "tbxCardNo");
                card.Text = "88000001";
                card.Focus();
                Ui.Key(frm, Keys.Return);
                Ui.Field<TextBox>(frm, "tbxSavAmt").Text = "100";
                Ui.Call(frm, "tbxSavAmt_Leave", null, System.EventArgs.Empty);            // leaving the amount asks for the promotions
                Assert.Equal("20.00", Ui.Field<Control>(frm, "txtSendAmt").Text);
                Ui.Call(frm, "btnOk_Click", null, null);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => main.CallKeyFunc(main.GetKeyFunc("chz")));
            Assert.Equal("620.00", Server("select residual_amt from t_rm_vip_info where card_id='88000001'").Rows[0][0].ToString());
        }

        [Fact]
        public void BillQuery_ListsTheMembersSaleAndTopUp()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_saleflow(flow_no,flow_id,branch_no,item_no,sale_qnty,sale_price,sale_money,sell_way,card_id,card_no,oper_date,oper_id) " +
                "values ('0001010001',1,'0001','000001',2,7.5,15,'A','88000001','88000001',datetime('now','localtime','-2 hours'),'1001');" +     // a member sale, uploaded
                "insert into t_rm_payflow(flow_no,flow_id,branch_no,sell_way,sale_amount,pay_way,pay_amount,card_id,card_no,oper_date,oper_id) " +
                "values ('0001010001',1,'0001','A',15,'RMB',15,'88000001','88000001',datetime('now','localtime','-2 hours'),'1001');" +
                "insert into t_rm_vip_savflow(card_id,card_no,branch_no,flow_no,oper_type,pay_way,add_amt,pay_amt,before_amt,after_amt,oper_id,oper_date) " +
                "values ('88000001','88000001','0001','SAV0001','充值','RMB',50,50,450,500,'1001',datetime('now','localtime','-1 hours'))");   // and a top-up
            DataTable bills = null;
            Ui.When<FrmVipBillQueryFlowNo>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtFlowNO").Text = "88000001";
                Ui.Key(frm, Keys.F2);                                                          // 查询
                bills = (DataTable)Ui.Field<DataGridView>(frm, "dgvFlowMaster").DataSource;
                Ui.Key(frm, Keys.Escape);
            });
            Pos.Sale<FrmMain>(main => main.CallKeyFunc(main.GetKeyFunc("vsq")));            // 会员交易查询
            Assert.Equal(new[] { "0001010001|15", "SAV0001|50" }, bills.Rows.Cast<DataRow>().Select(r => r["flow_no"] + "|" + System.Convert.ToDecimal(r["sale_amount"]).ToString("0.##")));
        }

        static void Member(string card = "88000001") => Ui.When<FrmInputVip>(f =>
        {
            Ui.Field<TextBox>(f, "txtInput").Text = card;
            Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
        });

        [Fact]
        public void PointsPay_ByTiers_TheTierTakenFallsOnTheServer()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_vip_multiacc(vip_type,acc_val,amt_val) values ('01',50,0.5),('01',100,2),('01',200,5)");   // 100 points pay 2 yuan, ...
            Member();
            Ui.When<FrmPayWayMore>(f => Ui.Click(Ui.Find(f, c => c.Visible && c.Tag != null && c.Tag.ToString().StartsWith("VIP|"))));
            Ui.When<FrmPayWay>(f => Ui.Click(Ui.Field<Button>(f, "btnOk")));
            string[] tiers = null;
            Ui.When<FrmPayScoreMulti>(f =>
            {
                var pick = Ui.Field<ComboBox>(f, "cbPay");
                tiers = pick.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                Ui.Click(Ui.Field<Button>(f, "btnOk"));                                   // the first tier offered
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "fkf");                                                     // points
                Ui.Tap(pay, "1", "1", "enter");                                         // the rest cash
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\nm");
                Ui.WaitUntil(() => main._vipSaleState);
                Ui.Type(main, "+");
            });
            Assert.Equal(new[] { "100|2", "50|0.5" }, tiers.Select(t => string.Join("|", t.Split('|').Select(v => System.Convert.ToDecimal(v).ToString("0.##")))));   // 200 points: more than the card holds
            Assert.Equal(new[] { "VIP|2", "RMB|11" }, Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount from t_rm_payflow order by flow_id").Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim() + "|" + System.Convert.ToDecimal(r[1]).ToString("0.##")));
            Assert.Equal(20m, System.Convert.ToDecimal(Server("select acc_num - dec_num from t_rm_vip_info where card_id='88000001'").Rows[0][0]));
        }
            static void PayCash(string amount) => Ui.When<FrmPay>(pay =>
        {
            Ui.Tap(pay, amount.Select(ch => ch.ToString()).Concat(new[] { "enter" }).ToArray());
            Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
            Ui.Tap(pay, "enter");
        });

        [Fact]
        public void BirthdayDiscount_OnceAYear()
        {
            if (PosRun.Parent()) return;
            ServerExec("update t_rm_vip_info set birthday=date('now','localtime','start of month','-30 years') where card_id='88000001';" +   // born this month
                "insert into t_vip_birthday_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,weeks,vip_type,oper_date,oper_man,approve_flag,plan_type,day_type,discount_value,max_num,branch_no) " +
                "values ('BP0001','生日八折','',date('now','localtime','-1 day'),date('now','localtime','+1 day'),'1111111','',datetime('now','localtime'),'1001',1,3,2,0.8,0,'0001');" +               // the birthday month: 20% off
                "insert into t_vip_birthday_plan_detail(plan_no,plan_type,code_no) values ('BP0001',3,'000001')");
            Member();
            PayCash("10");
            var prices = new System.Collections.Generic.List<decimal>();
            Pos.Sale<FrmMain>(main =>
            {
                for (int sale = 0; sale < 2; sale++)
                {
                    Ui.Type(main, "6900000000011\nm");
                    Ui.WaitUntil(() => main._vipSaleState);
                    prices.Add(main._listSaleFlow[0].sale_price);
                    Ui.Type(main, "+");
                    Ui.WaitUntil(() => main._listSaleFlow.Count == 0 && Server("select 1 from t_vip_birthday_plan_flow").Rows.Count > 0);   // the plan's flow goes up after the sale
                }
            });
            Assert.Equal(new[] { 6.4m, 7.5m }, prices);                                        // the second sale this year: the member price only
            Assert.Equal("BP0001|88000001", string.Join("|", Server("select plan_no, card_id from t_vip_birthday_plan_flow").Rows.Cast<DataRow>().Single().ItemArray));
        }
            [Fact]
        public void MemberReturn_WithReceipt_ThePointsGoBack()
        {
            if (PosRun.Parent()) return;
            string sold = null;
            decimal afterSale = 0;
            Member();
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));                            // return it all
            PayCash("7.5");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\nm");
                Ui.WaitUntil(() => main._vipSaleState);
                Ui.Type(main, "+");
                Ui.WaitUntil(() => main._listSaleFlow.Count == 0);
                sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
                afterSale = System.Convert.ToDecimal(Server("select acc_num from t_rm_vip_info where card_id='88000001'").Rows[0][0]);
                Ui.Type(main, "am");                                                         // the return, for the member
                Ui.WaitUntil(() => main._vipSaleState);
                Ui.Type(main, "+");
            });
            Assert.Equal(127.5m, afterSale);                                                   // 7.50 paid at the member price
            Assert.Equal(120m, System.Convert.ToDecimal(Server("select acc_num from t_rm_vip_info where card_id='88000001'").Rows[0][0]));
        }
    }
}
