using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The bill jobs of the default sale form (FrmMain): hold and recall, returns, bill query and
    /// reprint, reconciliation and hand-over, lock screen, password change, notices.
    /// </summary>
    public class BillTests
    {
        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        static long Count(string sql) => System.Convert.ToInt64(Sales(sql).Rows[0][0]);

        static List<t_rm_saleflow> Lines(FrmMain main) => Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow");

        /// <summary>Pays the bill in cash on the pay form (the amount typed on its keypad).</summary>
        static void PayCash(string amount) => Ui.When<FrmPay>(pay =>
        {
            Ui.Tap(pay, amount.Select(c => c.ToString()).ToArray());
            Ui.Tap(pay, "enter");
            Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
            Ui.Tap(pay, "enter");
        });

        [Fact]
        public void HoldBill_ThenRecall_BringsTheLinesBack()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmHungBill>(f => Ui.Key(Ui.Field<DataGridView>(f, "gvBillList"), Keys.Return));
            PayCash("14");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\np");
                Assert.Empty(Lines(main));
                Assert.Equal(1, Count("select count(*) from t_rm_hungbill"));
                Assert.Equal(2, Count("select count(*) from t_rm_hungflow"));
                Ui.Type(main, "p");
                Assert.Equal(new[] { "000001", "000002" }, Lines(main).Select(l => l.item_no));
                Assert.Equal(0, Count("select count(*) from t_rm_hungflow"));
                Ui.Type(main, "+");
            });
            Assert.Equal(14m, System.Convert.ToDecimal(Sales("select sum(sale_money) from t_rm_saleflow").Rows[0][0]));
        }

        /// <summary>
        /// A bill held under salesperson 0001 and recalled keeps 0001, so a line added after the recall
        /// is saved under 0001 as well.
        /// </summary>
        [Fact]
        public void HoldBill_Recalled_KeepsItsSalesperson()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmInputSaler>(f =>
            {
                Ui.Field<Control>(f, "txtSaleMan").Text = "0001";
                Ui.Call(f, "btnOk_Click", null, System.EventArgs.Empty);
            });
            Ui.When<FrmHungBill>(f => Ui.Key(Ui.Field<DataGridView>(f, "gvBillList"), Keys.Return));
            PayCash("14");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "l6900000000011\np");                         // 营业员 0001, a line, held
                Ui.Type(main, "p6900000000028\n+");                         // recalled, one more line, paid
            });
            Assert.Equal(new[] { "000001 0001", "000002 0001" }, Sales("select item_no, sale_man from t_rm_saleflow order by flow_id").Rows.Cast<DataRow>().Select(r => r["item_no"] + " " + r["sale_man"]));
        }

        static string LastFlowNo() => Sales("select flow_no from t_rm_payflow order by oper_date desc, flow_no desc limit 1").Rows[0][0].ToString();

        /// <summary>Answers the return dialogs: the first reason, "with receipt" (the message box's OK), the receipt number, then the lines.</summary>
        internal static void ReturnBySheet(System.Func<string> flowNo, System.Action<FrmReturnSelectPLU> select)
        {
            Ui.When<FrmReturnMemo>(f => Ui.Key(f, Keys.Return));
            Ui.When<FrmRetInputFlowNo>(f =>
            {
                Ui.Field<TextBox>(f, "txtFlowNo").Text = flowNo();
                Ui.Call(f, "btnOk_Click", null, System.EventArgs.Empty);
            });
            Ui.When(select);
        }

        [Fact]
        public void ReturnWithReceipt_RefundsTheSaleInCash()
        {
            if (PosRun.Parent()) return;
            string sold = null;
            ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));      // F5: return all
            PayCash("8");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                sold = LastFlowNo();
                Ui.Type(main, "a");
                Assert.Equal(new[] { "000001" }, Lines(main).Select(l => l.item_no));
                Ui.Type(main, "+");
            });
            DataTable ret = Sales("select item_no, sale_money from t_rm_saleflow where sell_way = 'B'");
            Assert.Equal("000001", ret.Rows[0]["item_no"].ToString().Trim());
            DataTable refund = Sales("select pay_way, pay_amount, voucher_no from t_rm_payflow where sell_way = 'B'");
            Assert.Equal("RMB", refund.Rows[0]["pay_way"].ToString());
            Assert.Equal(8m, System.Convert.ToDecimal(refund.Rows[0]["pay_amount"]));
            Assert.Equal(sold, refund.Rows[0]["voucher_no"].ToString());
        }

        /// <summary>
        /// A return with the receipt on the new sale form while one of its items is still stored
        /// (寄存) at the shop: only the item taken home (000002, 6.00) is offered and refunded.
        /// </summary>
        [Fact]
        public void ReturnWithReceipt_OnTheNewSaleForm_LeavesOutGoodsStillStored()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            string sold = null;
            ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            var cash = new Queue<string>(new[] { "14", "6" });
            Ui.When<FrmPayNew>(pay =>
            {
                Ui.Tap(pay, cash.Dequeue().Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMainNew>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");
                sold = LastFlowNo();
                Sqlite.Exec(Sqlite.BackOffice, "insert into t_rm_luggage(flow_no,flow_id,branch_no,item_no,item_barcode,sale_price,source_price,limit_qty,real_qty) values (@p0,1,'0001','000001',@p1,8,8,1,0)",
                    sold, Sales("select item_barcode from t_rm_saleflow where item_no='000001'").Rows[0][0].ToString());
                Ui.Type(main, "a");
                Assert.Equal(new[] { "000002" }, Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow").Select(l => l.item_no));
                Ui.Type(main, "+");
            });
            Assert.Equal(6m, System.Convert.ToDecimal(Sales("select sum(pay_amount) from t_rm_payflow where sell_way = 'B'").Rows[0][0]));
        }

        [Fact]
        public void ReturnWithoutReceipt_RefundsTheScannedItems()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmReturnMemo>(f => Ui.Key(f, Keys.Return));
            PayCash("6");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Answers.Enqueue(DialogResult.Cancel);      // no receipt
                Ui.Type(main, "a6900000000028\n+");
            });
            DataTable ret = Sales("select item_no, sell_way from t_rm_saleflow");
            Assert.Equal("B", ret.Rows.Cast<DataRow>().Single()["sell_way"].ToString());
            DataTable refund = Sales("select pay_way, pay_amount from t_rm_payflow where sell_way = 'B'");
            Assert.Equal(6m, System.Convert.ToDecimal(refund.Rows.Cast<DataRow>().Single(r => r["pay_way"].ToString() == "RMB")["pay_amount"]));
        }

        /// <summary>The receipt printer on COM1, as the setup form sets it; the stand-in writes DeviceOutput/&lt;device&gt;-COM1.txt.</summary>
        static void Printer()
        {
            Gfunc.SetLocalSysParam("pos", "PrinterName", "Epson TM88III", Application.StartupPath + "\\sxebakPOS.ini");
            Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM1", Application.StartupPath + "\\sxebakPOS.ini");
        }

        static string Receipts() => !System.IO.Directory.Exists("DeviceOutput") ? "" : string.Join("", System.IO.Directory.GetFiles("DeviceOutput", "*COM1*").Select(f => System.IO.File.ReadAllText(f, System.Text.Encoding.UTF8)));

        [Fact]
        public void BillQuery_ReprintsTheReceipt()
        {
            if (PosRun.Parent()) return;
            Printer();
            PayCash("8");
            Ui.When<FrmBillQueryFlowNo>(f => Ui.Key(f, Keys.F3));
            string sold = null, before = null;
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                sold = LastFlowNo();
                before = Receipts();
                Ui.Type(main, "v");
                Ui.Key(main, Keys.Escape);                // leave the looked-up bill
            });
            string reprint = Receipts().Substring(before.Length);
            Assert.Contains("NO." + sold, reprint);
            Assert.Contains("8.00", reprint);
        }

        [Fact]
        public void CashAccount_MatchesTheSales_ThenHandsOver()
        {
            if (PosRun.Parent()) return;
            PayCash("20");
            string total = null;
            DataTable byPayWay = null;
            Ui.When<FrmAccount>(f =>
            {
                total = Ui.Field<Label>(f, "lblTotal").Text;
                byPayWay = Ui.Field<DataTable>(f, "_dtPay");
                Ui.Key(f, Keys.F8);                       // hand over (the question is answered Yes)
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");
                Ui.Key(main, Keys.F8);
            });
            Assert.Equal("应交金额：14.00", total);
            Assert.Equal(new[] { "[RMB]人民币 销售 20.00", "[RMB]人民币 D 6.00" },
                byPayWay.Rows.Cast<DataRow>().Select(r => r["pay_name"] + " " + r["sell_name"] + " " + ((decimal)r["amount"]).ToString("0.00")).ToArray());
            Assert.Equal("CHANGE", Pos.LoginForm.LoginParm);
            Assert.Equal(14m, System.Convert.ToDecimal(Sales("select sale_amt from t_rm_pos_account").Rows[0][0]));
        }

        [Fact]
        public void LockScreen_RefusesAWrongPassword_OpensWithTheRightOne()
        {
            if (PosRun.Parent()) return;
            DialogResult unlocked = DialogResult.None;
            Ui.When<FrmLoginLock>(f =>
            {
                TextBox pwd = Ui.Field<TextBox>(f, "txtPwd");
                pwd.Text = "999";
                Ui.Key(pwd, Keys.Enter);
                Assert.True(f.Visible);
                pwd.Text = "123";
                Ui.Key(pwd, Keys.Enter);
                unlocked = f.DialogResult;
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F11));
            Assert.Contains("密码输入错误，请重新输入！", Ui.Messages);
            Assert.Equal(DialogResult.OK, unlocked);
        }

        [Fact]
        public void ChangePassword_TheNewOneLogsIn()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmChangePwd>(f =>
            {
                Ui.Field<TextBox>(f, "txtOld").Text = "123";
                Ui.Field<TextBox>(f, "txtNew").Text = "456";
                Ui.Field<TextBox>(f, "txtConfirm").Text = "456";
                Ui.Call(f, "btnOk_Click", null, System.EventArgs.Empty);
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F9));
            Assert.Contains("密码修改成功！", Ui.Messages);
            Pos.Login("1001", "123");
            Assert.Equal("#0262", Ui.Messages.Last());     // the old password is refused
            Pos.Login("1001", "456");
            Assert.StartsWith("许可证校验未通过", Ui.Messages.Last());   // the new one passes up to the licence gate
        }

        [Fact]
        public void Notices_ShowTheHeadOfficeMessage()
        {
            if (PosRun.Parent()) return;
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_sys_mailmsg_info(msg_from,msg_branch,msg_oper,msg_subject,msg_detail,msg_type,msg_flag,oper_id,oper_date) values ('1001','0001','','盘点通知','今晚闭店后盘点','0','0','1001',datetime('now','localtime'))");   // the head office posts a notice
            string shown = null;
            Ui.When<FrmMsgSelect>(f => Ui.Call(f, "btnNotice_Click", null, System.EventArgs.Empty));
            Ui.When<FrmSysMsg>(f =>
            {
                shown = Ui.Field<TextBox>(f, "txtDetail").Text;
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Call(main, "getMsg");                  // the poll the form's timer makes
                Ui.Key(main, Keys.F10);                   // until the background download has brought the promotions,
                Ui.Call(main, "getMsg");                  // the message first brings them (FrmUpdatePrice closes when done)
                Ui.Key(main, Keys.F10);
            });
            Assert.Equal("今晚闭店后盘点", shown);
        }

        /// <summary>
        /// 最大挂单单数 (gd_maxnumber) caps the hung bills; 有挂单不允许退出和换班 (pos_gd_exit) keeps a
        /// cashier with a hung bill from reconciling and from locking the till.
        /// </summary>
        [Fact]
        public void HungBills_CountRules()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("gd_maxnumber", "1");
            Pos.Setting("pos_gd_exit", "1");
            PayCash("6");
            bool accountShown = false, lockShown = false;
            Ui.When<FrmAccount>(f => { accountShown = true; f.Close(); });
            Ui.When<FrmLoginLock>(f => { lockShown = true; });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\np");
                Ui.Key(main, Keys.F8);
                Ui.Key(main, Keys.F11);
                Assert.Equal(new[] { "#0515", "#0515" }, Ui.Messages.Skip(1));
                Ui.Type(main, "6900000000028\np");
                Assert.Single(Lines(main));              // the second bill is not hung
                Assert.Equal(1, Count("select count(*) from t_rm_hungbill"));
                Ui.Type(main, "+");
            });
            Assert.False(accountShown);
            Assert.False(lockShown);
        }

        /// <summary>
        /// A return by receipt takes back no more than was sold, and refunds no more than is due.
        /// </summary>
        [Fact]
        public void Return_NoMoreThanSold_NoMoreThanDue()
        {
            if (PosRun.Parent()) return;
            string sold = null;
            ReturnBySheet(() => sold, f =>
            {
                t_rm_saleflow line = ((List<t_rm_saleflow>)Ui.Field<BindingSource>(f, "bindingSource1").DataSource)[0];
                line.item_flag = "1";
                line.sale_qnty = 2;                       // one was sold
                Ui.Key(f, Keys.F4);
                Assert.Equal("#0146", Ui.Messages.Last());
                line.sale_qnty = 1;
                Ui.Key(f, Keys.F4);
            });
            int pays = 0;
            Ui.When<FrmPay>(pay =>
            {
                if (pays++ == 0) { Ui.Tap(pay, "8", "enter"); }
                else
                {
                    Ui.Tap(pay, "1", "0", "enter");       // 10 back for 8
                    Assert.Equal("现付金额不能大于应付金额。", Ui.Messages.Last());
                    Ui.Tap(pay, "reset", "8", "enter");
                }
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                sold = LastFlowNo();
                Ui.Type(main, "a+");
            });
            DataTable refund = Sales("select pay_amount from t_rm_payflow where sell_way = 'B'");
            Assert.Equal(8m, System.Convert.ToDecimal(refund.Rows.Cast<DataRow>().Single()[0]));
            Assert.Equal(1m, System.Convert.ToDecimal(Sales("select sale_qnty from t_rm_saleflow where sell_way = 'B'").Rows[0][0]));
        }

        /// <summary>
        /// The reconciliation lists this cashier's takings by pay way and sell way, leaves out
        /// deposits used (DJF) and other cashiers, and hands over sales less refunds and change,
        /// without what went on account (GZH).
        /// </summary>
        [Fact]
        public void CashAccount_SumsByPayWay()
        {
            if (PosRun.Parent()) return;
            string total = null;
            string[] rows = null;
            Ui.When<FrmAccount>(f =>
            {
                total = Ui.Field<Label>(f, "lblTotal").Text;
                rows = Ui.Field<DataTable>(f, "_dtPay").Rows.Cast<DataRow>()
                    .Select(r => r["pay_name"].ToString().Substring(1, 3) + " " + r["sell_name"] + " " + ((decimal)r["amount"]).ToString("0.00")).OrderBy(x => x).ToArray();
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                using (var c = new SQLiteConnection("Data Source=sale.db"))
                {
                    c.Open();
                    foreach (string v in new[] {
                        "'F1',1,'A','RMB',20,'1001'", "'F1',2,'D','RMB',6,'1001'", "'F2',1,'A','CRD',8,'1001'", "'F3',1,'B','RMB',6,'1001'",
                        "'F4',1,'A','GZH',50,'1001'", "'F5',1,'A','DJF',30,'1001'", "'F6',1,'A','RMB',100,'1002'" })
                        new SQLiteCommand("insert into t_rm_payflow(flow_no,flow_id,sell_way,pay_way,pay_amount,oper_id,branch_no,coin_rate,oper_date) values (" + v +
                            ",'0001',1,datetime('now','localtime','-5 minutes'))", c).ExecuteNonQuery();
                }
                Ui.Key(main, Keys.F8);
            });
            Assert.Equal(new[] { "CRD 销售 8.00", "GZH 销售 50.00", "RMB D 6.00", "RMB 退货 6.00", "RMB 销售 20.00" }, rows);
            Assert.Equal("应交金额：16.00", total);
        }

        /// <summary>The shift totals (PosDal.GetPayCash) count this cashier's repayment change (挂账回款, 'D' rows) only.</summary>
        [Fact]
        public void ShiftTotals_RepaymentChange_IsThisCashiersOnly()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            foreach (string v in new[] { "'R1',1,'A','#挂账回款',30,'1001'", "'R1',2,'D','',5,'1001'", "'R2',1,'A','#挂账回款',40,'1002'", "'R2',2,'D','',7,'1002'" })
                Sqlite.Exec(Sqlite.Sale, "insert into t_rm_payflow(flow_no,flow_id,sell_way,memo,pay_amount,oper_id,pay_way,branch_no,coin_rate,oper_date) values (" + v +
                    ",'RMB','0001',1,datetime('now','localtime','-5 minutes'))");
            var dal = Ui.Field<eShop5POS.DAL.PosDal>(RetailGlobal.Bll, "_dal");
            DataSet ds = dal.GetPayCash("0001", "1001", System.DateTime.Now.AddHours(-1), System.DateTime.Now);
            Assert.Equal(5m, System.Convert.ToDecimal(ds.Tables["t_rm_gzhkzl"].Rows[0][0]));
        }
    }
}
