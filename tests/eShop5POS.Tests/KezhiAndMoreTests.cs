using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The new sale form, the Kezhi member system, power-loss recovery, the operator log and tax invoices.</summary>
    public class KezhiAndMoreTests
    {
        /// <summary>The setup form's "切回老界面" unticked: the login opens FrmMainNew.</summary>
        static void NewSaleForm() =>
            Gfunc.SetLocalSysParam("pos", "pos_start_oldfrommain", "0", Application.StartupPath + "\\sxebakPOS.ini");

        static void Menu(Form main, string name)
        {
            Control b = Ui.Find(main, c => c.Tag != null && c.Tag.ToString().Split(' ')[0] == name) ?? throw new System.Exception("no menu " + name);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(b, new object[] { System.EventArgs.Empty });
        }

        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        static void PayCash(string amount) => Ui.When<FrmPay>(pay =>
        {
            Ui.Tap(pay, amount.Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
            Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
            Ui.Tap(pay, "enter");
        });

        static DataTable Grid(Form f) => (DataTable)Ui.Field<DataGridView>(f, "dgvList").DataSource;

        /// <summary>Operator-log rows with this memo (the log is written by a queue).</summary>
        static long Logged(string memo)
        {
            using (var c = new SQLiteConnection("Data Source=salelog.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
            {
                c.Open();
                var cmd = new SQLiteCommand("select count(*) from t_rm_operator_log where memo = @m", c);
                cmd.Parameters.Add(new SQLiteParameter("@m", memo));
                return (long)cmd.ExecuteScalar();
            }
        }

        /// <summary>A bill stored in sale.db under the flow number the Kezhi test window prints.</summary>
        static void StoredBill(string sql)
        {
            using (var c = new SQLiteConnection("Data Source=sale.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
            {
                c.Open();
                var cmd = new SQLiteCommand(sql, c);
                cmd.Parameters.Add(new SQLiteParameter("@f", "6001600118122000031"));
                cmd.ExecuteNonQuery();
            }
        }

        // ---- the jobs ----

        /// <summary>The new sale form and its pay form FrmPayNew, which opens over the FrmPayEx backdrop.</summary>
        [Fact]
        public void NewSaleForm_SellByBarcode_PayCash_SavesTheSale()
        {
            if (PosRun.Parent()) return;
            NewSaleForm();
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());     // no memo for the sale (pos_open_ipmemo)
            Ui.When<FrmPayNew>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMainNew>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Type(main, "+");
            });
            DataTable lines = Sales("select item_no from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000001", "000002" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim()));
            DataTable pays = Sales("select pay_way, pay_amount, sell_way from t_rm_payflow order by flow_id");
            Assert.Contains(pays.Rows.Cast<DataRow>(), r => r["pay_way"].ToString() == "RMB" && r["sell_way"].ToString() == "A" && (decimal)r["pay_amount"] == 20);
            Assert.Contains(pays.Rows.Cast<DataRow>(), r => r["pay_way"].ToString() == "RMB" && r["sell_way"].ToString() == "D" && (decimal)r["pay_amount"] == 6);
        }

        /// <summary>The Kezhi test window (客至测试, which no menu lists: the other-functions dispatcher runs it by name)
        /// reprints its fixed mall order as a self-pickup receipt.</summary>
        [Fact]
        public void KezhiTest_PrintsTheMallOrderAsASelfPickupReceipt()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("new_pay_kezhi", "1");
            Gfunc.SetLocalSysParam("pos", "PrinterName", "Epson TM88III", Application.StartupPath + "\\sxebakPOS.ini");
            Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM1", Application.StartupPath + "\\sxebakPOS.ini");
            Ui.When<EVMETOR.ESHOP5.Kezhi.FormMain>(f =>
            {
                Ui.Field<Button>(f, "ucKezhiBtnPrint").PerformClick();
                Ui.Field<Button>(f, "ucKezhiBtnExit").PerformClick();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Assert.True(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi);
                // the mall order the test window prints (its fixed flow number), as a stored bill
                StoredBill("insert into t_rm_saleflow(flow_no,flow_id,branch_no,item_no,sale_qnty,source_price,sale_price,sale_money,sell_way,oper_id,oper_date) values (@f,1,'0001','000001',2,8,8,16,'A','1001',datetime('now','localtime'))");
                StoredBill("insert into t_rm_payflow(flow_no,flow_id,branch_no,sell_way,sale_amount,pay_way,coin_rate,pay_amount,oper_id,oper_date,kz_no) values (@f,1,'0001','A',16,'KMP',1,16,'1001',datetime('now','localtime'),'KZ0001')");
                new FrmOtherFunc(main).CallOtherFunc("客至测试");
                Ui.Key(main, Keys.Escape);                // leaves the bill on view
            });
            string receipt = System.IO.File.ReadAllText(System.IO.Directory.GetFiles("DeviceOutput", "*COM1*")[0], System.Text.Encoding.UTF8);
            Assert.Contains("NO.6001600118122000031", receipt);
            Assert.Contains("客至自提", receipt);
        }

        /// <summary>数据恢复 (cashier_rec_data=1): the cashier's last bill, not saved, with its logged steps.</summary>
        [Fact]
        public void Recovery_ListsTheLoggedStepsOfTheUnsavedBill()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("cashier_rec_data", "1");
            string state = null;
            DataTable steps = null;
            Ui.When<FrmRecoverySaleData>(f =>
            {
                state = Ui.Field<Label>(f, "lblState").Text;
                steps = Grid(f);
                f.Close();
            });
            int payForms = 0;
            Ui.When<FrmPay>(pay =>
            {
                if (payForms++ == 0) { Ui.Tap(pay, "pes"); return; }       // the bill is left unpaid
                Ui.Tap(pay, "8", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                Ui.WaitUntil(() => Logged("进入结算") > 0);
                Menu(main, "数据恢复");
                Ui.Type(main, "+");
            });
            Assert.Equal("该单未保存到销售流水，请按以下记录重新录入", state);
            Assert.Equal("进入结算", steps.Rows.Cast<DataRow>().Single()["memo"]);
        }

        /// <summary>日志查询: today's operator log.</summary>
        [Fact]
        public void LogQuery_ListsTodaysOperations()
        {
            if (PosRun.Parent()) return;
            DataTable rows = null;
            Ui.When<FrmLogQuery>(f =>
            {
                rows = Grid(f);
                f.Close();
            });
            PayCash("8");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                Ui.WaitUntil(() => Logged("结算完成") > 0);
                Menu(main, "日志查询");
            });
            Assert.Contains(rows.Rows.Cast<DataRow>(), r => r["memo"].ToString() == "结算完成");
        }

        /// <summary>发票信息 (jstaxs_taxticket=1) → 发票开具: the tax disk issues and prints the invoice for the uploaded sale; the back office records it.</summary>
        [Fact]
        public void TaxInvoice_IsIssuedForTheSaleAndPrinted()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("jstaxs_taxticket", "1", true);
            int port = PosRun.FreePort();
            Stubs.Devices.TaxDisk.Start(port);                              // the tax disk on this till
            Gfunc.SetLocalSysParam("JSTAXS", "ht_port", port.ToString(), Application.StartupPath + "\\sxebakPOS.ini");
            string flowNo = null;
            PayCash("8");
            Ui.When<FrmTaxTicket>(f =>
            {
                Ui.Field<Button>(f, "btnCreate").PerformClick();
                f.Close();
            });
            Ui.When<lbFrmTaxTicketCreate>(f =>
            {
                Ui.Field<TextBox>(f, "txtFlowNo").Text = flowNo;
                Ui.Field<TextBox>(f, "txtBuyer").Text = "测试公司";
                Ui.Field<Button>(f, "btnCreate").PerformClick();
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                flowNo = Sales("select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Sqlite.Upload();
                Menu(main, "发票信息");
            });
            DataTable tickets = Sqlite.Query(Sqlite.BackOffice, "select ticket_code, ticket_no, amount, printed_times from t_rpt_tax_ticket_master");
            DataRow t = tickets.Rows.Cast<DataRow>().Single();
            Assert.Equal(8m, System.Convert.ToDecimal(t["amount"]));
            Assert.Equal(1L, System.Convert.ToInt64(t["printed_times"]));
            Assert.Contains("发票号码:" + t["ticket_no"] + System.Environment.NewLine + "单据号:" + flowNo, System.IO.File.ReadAllText("DeviceOutput/TaxDisk.txt"));
        }

        /// <summary>发票开具 of a 14-line sale (two invoices) with one invoice left on the disk's roll: the first, issued before the roll ran out, is recorded on the back office.</summary>
        [Fact]
        public void TaxInvoice_RollRunsOutOnTheSecondInvoice_TheIssuedOneIsRecorded()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("jstaxs_taxticket", "1", true);
            var disk = new Stubs.Devices.TaxDisk();                         // 99 of each roll's 100 invoices used
            foreach (string kind in new[] { "41", "0" })
                for (int n = 1; n <= 99; n++) disk.Invoices.Add(new Stubs.Devices.TaxDisk.Invoice { Fpzl = kind, Fpdm = "used", Fphm = n.ToString("00000000") });
            System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TaxDisk.json"), Newtonsoft.Json.JsonConvert.SerializeObject(disk));
            int port = PosRun.FreePort();
            Stubs.Devices.TaxDisk.Start(port);
            Gfunc.SetLocalSysParam("JSTAXS", "ht_port", port.ToString(), Application.StartupPath + "\\sxebakPOS.ini");
            string flowNo = null;
            PayCash("98");
            Ui.When<FrmTaxTicket>(f =>
            {
                Ui.Field<Button>(f, "btnCreate").PerformClick();
                f.Close();
            });
            Ui.When<lbFrmTaxTicketCreate>(f =>
            {
                Ui.Field<TextBox>(f, "txtFlowNo").Text = flowNo;
                Ui.Field<TextBox>(f, "txtBuyer").Text = "测试公司";
                Ui.Field<Button>(f, "btnCreate").PerformClick();
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                for (int n = 0; n < 7; n++) Ui.Type(main, "6900000000011\n6900000000028\n");   // 14 lines, 8.00 and 6.00
                Ui.Type(main, "+");
                flowNo = Sales("select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Sqlite.Upload();
                Menu(main, "发票信息");
            });
            Assert.Contains("操作失败：发票已用完", Ui.Messages);
            DataRow t = Sqlite.Query(Sqlite.BackOffice, "select ticket_no, amount from t_rpt_tax_ticket_master").Rows.Cast<DataRow>().Single();
            Assert.Equal("00000100 92", t["ticket_no"] + " " + System.Convert.ToDecimal(t["amount"]).ToString("0"));   // the first 13 lines
        }

        // ---- the rules they rest on ----

        /// <summary>The Kezhi module's registration check (KZFunCheck, which the back office refuses) stays in force: Kezhi pay is refused and nothing is paid.</summary>
        [Fact]
        public void KezhiPay_IsRefusedWhileTheKezhiModuleIsUnregistered()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("new_pay_kezhi", "1");
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "kzp");
                Ui.Tap(pay, "can");                       // the whole bill is cancelled
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n+"));
            Assert.Contains("您的客至未注册，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！", Ui.Messages);
            Assert.Empty(Sales("select * from t_rm_payflow").Rows);
        }

        /// <summary>Kezhi switched on: its menu (storage entries hidden by kz_vip_st_hid), its pay codes (any letter case), and names its switch doesn't know.</summary>
        [Fact]
        public void KezhiOn_MenuPayCodesAndUnknownFunctions()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("new_pay_kezhi", "1");
            Sqlite.HeadOffice("kz_vip_st_hid", "1");
            Pos.Sale<FrmMain>(main =>
            {
                var menu = main.GetOtherFuncList().Select(f => f.Split(' ')[0]).ToList();
                Assert.Contains("客至会员", menu);
                Assert.Contains("客至订单自提", menu);
                Assert.DoesNotContain("客至寄存", menu);
                Assert.DoesNotContain("客至取货", menu);
                Assert.True(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay("ksa"));
                Assert.False(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay("RMB"));
                EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(main, "客至不存在");
                Assert.True(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(main, null, "客至不存在"));
            });
            Assert.DoesNotContain(Ui.Messages, m => m.Contains("客至"));
        }

        /// <summary>Without the Kezhi module (no new_pay_kezhi) its facade lets the till go on: pay functions answer true, no pay code is a Kezhi one.</summary>
        [Fact]
        public void KezhiOff_FacadeStaysOutOfTheWay()
        {
            Assert.False(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi);
            Assert.True(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(null, null, "客至付款"));
            Assert.False(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay("KSA"));
            Assert.False(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.ReturnBySheet(null, null));
            Assert.Contains(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KzPayWays, p => p.PayTypeCode == "KSA");
        }

        /// <summary>The POS's sale lines cross to Kezhi as It_rm_saleflow and come back as the same lines; Set takes a copy of the list.</summary>
        [Fact]
        public void KezhiList_CarriesThePosSaleLinesAcrossAndBack()
        {
            var lines = new System.Collections.Generic.List<EVMETOR.MODEL.t_rm_saleflow> { new EVMETOR.MODEL.t_rm_saleflow { item_no = "000001" }, new EVMETOR.MODEL.t_rm_saleflow { item_no = "000002" } };
            var kz = new EVMETOR.ESHOP5.Kezhi.KezhiListDTO<EVMETOR.ESHOP5.Kezhi.It_rm_saleflow>();
            kz.Set(lines);
            var first = lines[0];
            lines.Clear();
            var back = kz.Get<EVMETOR.MODEL.t_rm_saleflow>();
            Assert.Equal(2, kz.Count());
            Assert.Same(first, back[0]);
            Assert.Equal("000002", back[1].item_no);
        }
    }
}
