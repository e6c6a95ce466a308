using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stubs.Devices;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The tenders whose own windows and devices the pay form (FrmPay's PosPayAmt1) opens: cheque
    /// (FrmPayCardNo), deposit (FrmDepositQuery) and 红山卡 (the UrmqReader card reader and its data
    /// centre, stubs/UrmqReader), paid as PayWayForOther pays them after the other-tenders picker's OK
    /// (the pay form's PosPayAmt with the key and amount); and the sale form's 做法 key (FrmPractices).
    /// </summary>
    public class OtherTenderTests
    {
        const string Card = "8600000000000001";

        static string[] Pays() => Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, pay_card, memo from t_rm_payflow order by flow_id").Rows.Cast<DataRow>()
            .Select(r => r["pay_way"].ToString().Trim() + " " + Convert.ToDecimal(r["pay_amount"]).ToString("0.00") + " " + r["pay_card"].ToString().Trim() + " " + r["memo"].ToString().Trim()).ToArray();

        /// <summary>The head office adds the tender (t_bd_payment_info) before the POS starts.</summary>
        static void Tender(string payWay, string name) => Sqlite.Exec(Sqlite.BackOffice, "insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) values (@p0,'0',@p1,1,0,'0','1','','0')", payWay, name);

        static void PayBy(FrmPay pay, string payWay, decimal amount) => Ui.Call(pay, "PosPayAmt", payWay, amount, "");

        /// <summary>Sells the lines (8.00 + 6.00) on the default sale form; on its pay form the tender pays, then the cashier closes it, or cancels the bill when it is not paid.</summary>
        static void Sell(Action<FrmPay> tender, Action<FrmMain> lines = null)
        {
            Ui.When<FrmPay>(pay =>
            {
                tender(pay);
                Ui.Tap(pay, Ui.Field<FrmMain>(pay, "_frmMain")._posState == PosOpState.CHG ? "enter" : "can");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                lines?.Invoke(main);
                Ui.Type(main, "+");
            });
        }

        /// <summary>The 红山卡 reader with card 8600000000000001 (100.00) on it and its data centre on a free port of this till, set in [MB102] as the setup would.</summary>
        static void RedMountain()
        {
            Tender("RM", "红山卡");
            int port = PosRun.FreePort();
            string ini = Application.StartupPath + "\\sxebakPOS.ini";
            Gfunc.SetLocalSysParam("MB102", "branchNo", "0001", ini);
            Gfunc.SetLocalSysParam("MB102", "operator", "1001", ini);
            Gfunc.SetLocalSysParam("MB102", "centerAdr", "127.0.0.1", ini);
            Gfunc.SetLocalSysParam("MB102", "centerPort", port.ToString(), ini);
            File.WriteAllText("UrmqReader.txt", Card + " 01 10000\n");
            RedMountainCenter.Start(port);
        }

        [Fact]
        public void Cheque_NumberAndAmountOnThePayLine()
        {
            if (PosRun.Parent()) return;
            Tender("CHQ", "人民币支票");
            Ui.When<FrmPayCardNo>(f =>
            {
                Ui.Field<TextBox>(f, "tbxInput").Text = "30104021";
                Ui.Field<TextBox>(f, "tbxMemo").Text = "工商银行";
                Ui.Field<TextBox>(f, "tBxAmt").Text = "10";
                for (int i = 0; i < 3 && f.IsCancel; i++) Ui.Call(f, "btnOk_Click", null, EventArgs.Empty);   // 确认 steps through number and memo to the amount
            });
            Sell(pay =>
            {
                PayBy(pay, "CHQ", 14m);
                Ui.Tap(pay, "4", "enter");                                          // the rest in cash
            });
            Assert.Equal(new[] { "CHQ 10.00 30104021 工商银行", "RMB 4.00  " }, Pays());
        }

        /// <summary>
        /// 订金付款: a deposit another till uses while the window lists it is refused and the window
        /// stays; the one chosen then pays its amount and is used for this sale on the back office.
        /// </summary>
        [Fact]
        public void Deposit_ChosenInTheDepositWindow_IsUsedForTheSale()
        {
            if (PosRun.Parent()) return;
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_rm_salespe_info(flow_no,branch_no,cust_name,cust_tel,sale_amt,pay_way,oper_id,oper_date,pay_flag) values " +
                "('DJ00010126000001','0001','李雷','13900000010',10,'RMB','1001',datetime('now','localtime'),'0'),('DJ00010126000002','0001','韩梅梅','13900000011',14,'RMB','1001',datetime('now','localtime'),'0')");
            Ui.When<FrmDepositQuery>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dgItem");
                void Choose(string no) => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["flow_no"].Value.ToString() == no).Cells["flow_no"];
                Choose("DJ00010126000001");
                Sqlite.Exec(Sqlite.BackOffice, "update t_rm_salespe_info set pay_flag='1' where flow_no='DJ00010126000001'");   // used at another till meanwhile
                Ui.Key(f, Keys.Enter);
                Assert.Equal(DialogResult.None, f.DialogResult);
                Ui.Key(f, Keys.F2);                                                    // 查询 again
                Choose("DJ00010126000002");
                Ui.Key(f, Keys.Enter);
            });
            Sell(pay => PayBy(pay, "DJF", 0m));
            Assert.Contains("订金流水状态更新失败，请重试！", Ui.Messages);
            Assert.Equal(new[] { "DJF 14.00  订金付款" }, Pays());
            string sale = Sqlite.Scalar(Sqlite.Sale, "select flow_no from t_rm_payflow").ToString();
            DataRow deposit = Sqlite.Query(Sqlite.BackOffice, "select pay_flag, pay_no, pay_amt from t_rm_salespe_info where flow_no='DJ00010126000002'").Rows[0];
            Assert.Equal("1 " + sale + " 14", deposit["pay_flag"] + " " + deposit["pay_no"] + " " + Convert.ToDecimal(deposit["pay_amt"]).ToString("0.##"));
        }

        [Fact]
        public void RedMountainCard_PaysTheBill_BalanceFallsAndIsPrinted()
        {
            if (PosRun.Parent()) return;
            RedMountain();
            Pos.Setting("PrinterName", "Epson TM88III");
            Pos.Setting("PrinterPort", "COM1");
            Sell(pay => PayBy(pay, "RM", 14m));
            Assert.Equal(new[] { "RM 14.00 " + Card + " " }, Pays());
            Assert.Equal(Card + " 01 8600", File.ReadAllText("UrmqReader.txt").Trim());
            RedMountainCenter.Upload upload = RedMountainCenter.Uploads.Single();
            Assert.Equal(Card + " 14.00 86.00", upload.Card + " " + upload.Amount.ToString("0.00") + " " + upload.Balance.ToString("0.00"));
            Assert.Contains("红山卡余额:86.00", File.ReadAllText(Directory.GetFiles("DeviceOutput", "*COM1*").Single()));
        }

        [Fact]
        public void RedMountainCard_OnTheBlacklist_IsRefused()
        {
            if (PosRun.Parent()) return;
            RedMountain();
            RedMountainCenter.Blacklist.Add(Card);
            Sell(pay => PayBy(pay, "RM", 14m));
            Assert.Contains("卡片已进入黑名单", Ui.Messages);
            Assert.Empty(Pays());
            Assert.Equal(Card + " 01 10000", File.ReadAllText("UrmqReader.txt").Trim());
            Assert.Empty(RedMountainCenter.Uploads);
        }

        /// <summary>做法 (mmo): the preparation methods (base codes WD) chosen for the current line are kept on it (its memo, which the kitchen label prints).</summary>
        [Fact]
        public void Practices_ChosenForTheCurrentLine_AreKeptOnIt()
        {
            if (PosRun.Parent()) return;
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_bd_base_code(type_no,code_id,code_name,english_name,code_type) values ('WD','01','少糖','',''),('WD','02','加热','1',''),('WD','03','切片','','')");
            Ui.When<FrmPractices>(f =>
            {
                Ui.Key(f, Keys.D2);
                Ui.Key(f, Keys.D3);
                Ui.Key(f, Keys.Enter);
            });
            Sell(pay => Ui.Tap(pay, "1", "4", "enter"), main => Ui.Tap(main, "mmo"));
            Assert.Equal(new[] { "000001 ", "000002 加热,切片" }, Sqlite.Query(Sqlite.Sale, "select item_no, memo from t_rm_saleflow order by flow_id").Rows.Cast<DataRow>()
                .Select(r => r["item_no"].ToString().Trim() + " " + r["memo"].ToString().Trim()));
        }
    }
}
