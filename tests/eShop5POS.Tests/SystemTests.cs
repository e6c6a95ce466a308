using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The system jobs: the start, data download, queries, settings, stored-value items and count cards.</summary>
    public class SystemTests
    {
        /// <summary>Reads or changes the back office's own database (backoffice/ beside the POS), as its staff would.</summary>
        static object BackOffice(string sql) => Sqlite.Scalar(Sqlite.BackOffice, sql);

        static object Local(string db, string sql) => Sqlite.Scalar(db, sql);

        /// <summary>Ui.When for a form the POS keeps internal.</summary>
        static void When(string form, Action<Form> handler) =>
            typeof(Ui).GetMethod("When").MakeGenericMethod(typeof(FrmMain).Assembly.GetType("eShop5POS." + form, true)).Invoke(null, new object[] { handler });

        /// <summary>其它 (qt) on the sale form, then the named button of the other-functions window.</summary>
        static void Other(FrmMain main, string func)
        {
            Ui.Tap(main, "qt");
            Form other = Application.OpenForms.OfType<FrmOtherFunc>().Last(f => f.Visible);
            Control button = Ui.Find(other, c => c.Text == func) ?? throw new Exception("no " + func + " on " + other.Name);
            Click(button);
        }

        static void Click(Control c) =>
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        /// <summary>Puts functions on the sale form's quick keys (slot → func_id), as the setup form's 快捷键 page saves them.</summary>
        static void QuickKeys(params string[] slotFunc)
        {
            var keys = new System.Collections.Generic.List<eShop5POS.MODEL.t_rm_function_diy> { new eShop5POS.MODEL.t_rm_function_diy { flow_id = "21", func_id = "num", func_name = "数量" } };
            foreach (string sf in slotFunc)
            {
                string[] a = sf.Split('=');
                var f = RetailGlobal.FunKeys.Values.First(k => k.func_id == a[1]);
                keys.Add(new eShop5POS.MODEL.t_rm_function_diy { flow_id = a[0], func_id = a[1], func_name = f.func_name, pos_key = f.pos_key });
            }
            RetailGlobal.Bll.SetDiyKey(keys);
        }

        static t_rm_saleflow Line(FrmMain main, int i) => (t_rm_saleflow)Ui.Field<BindingSource>(main, "bindingSaleFlow")[i];

        /// <summary>A log's text; the code writes both log\ and Log\, one folder on Windows, two under Mono.</summary>
        static string Logs(string name) => string.Concat(Directory.GetFiles(".", name, SearchOption.AllDirectories).Select(File.ReadAllText));

        /// <summary>The POS as a user starts it (POS.net.exe's Program.Main), the cashier answering its messages; run by Start_StopsAtTheSecurityGate.</summary>
        public void RunPos()
        {
            Ui.Start();
            typeof(FrmBackground).Assembly.EntryPoint.Invoke(null, null);
        }

        [Fact]
        public void Start_StopsAtTheSecurityGate()
        {
            if (PosRun.Parent()) return;
            var output = new StringBuilder();
            Process pos = PosRun.Start("mono", "--debug eShop5POS.Tests.exe " + GetType().FullName + " RunPos", Environment.CurrentDirectory, output, true);
            try
            {
                Assert.True(pos.WaitForExit(120000), "the POS did not stop:\n" + output);
                pos.WaitForExit();
            }
            finally
            {
                if (!pos.HasExited) pos.Kill();
            }
            // the security component can't start without checkcwg.dll: the POS says so and kills itself
            Assert.Contains("message: 安全组件异常(checkcwg.dll 缺失)", output.ToString());
            Assert.Equal(137, pos.ExitCode);                                        // SIGKILL
            Assert.Contains("安全组件异常(checkcwg.dll 缺失)", Logs("安全日志.txt"));
            // the steps before the gate ran: base info and the local databases, Application.xml, the online and update checks
            Assert.Contains("检测联网及版本结束", Logs("StartLog.txt"));
            Assert.Equal(1L, Local("item.db", "select count(*) from sqlite_master where name='t_bd_item_info'"));
        }

        [Fact]
        public void DataDownload_AfterAPriceChange_TheNextScanSellsAtTheNewPrice()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            BackOffice("update t_pc_branch_price set sale_price=9.5 where branch_no='0001' and item_no='000001'");
            Ui.When<FrmDataExchange>(dx => Ui.Key(dx, Keys.F2));     // 增量下传
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "d");                                  // dwn
                Ui.Type(main, "6900000000011\n");
                Assert.Equal(9.5m, Line(main, 0).sale_price);
                Ui.Type(main, "u");                                  // can: the line goes, so the form may close
            });
        }

        [Fact]
        public void NetSwitch_GoesOffline_DownloadRefused_ThenBackOnline()
        {
            if (PosRun.Parent()) return;
            Pos.Sale<FrmMain>(main =>
            {
                Other(main, "网络切换");                              // answered Yes
                Assert.False(RetailGlobal.IsConnectonServer);
                Ui.Type(main, "d");                                  // dwn needs the server
                Assert.Equal("#0111", Ui.Messages.Last());
                Other(main, "网络切换");
                Assert.True(RetailGlobal.IsConnectonServer);
            });
        }

        [Fact]
        public void ItemQuery_F5_AddsThePickedItemToTheSale()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmItemQuery>(q =>
            {
                Ui.Field<TextBox>(q, "txtKey").Text = "牛角";
                Ui.Field<Button>(q, "btnSearch").PerformClick();
                Ui.Field<Button>(q, "btnOk").PerformClick();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.F5);
                Assert.Equal("000002", Line(main, 0).item_no.Trim());
                Ui.Type(main, "u");
            });
        }

        [Fact]
        public void StockQuery_F6_ShowsTheStoreLocationsStock_AfterF7ChangesIt()
        {
            if (PosRun.Parent()) return;
            var stock = new System.Collections.Generic.List<decimal>();
            Ui.When<FrmItemStockQuery>(q =>
            {
                Ui.Field<TextBox>(q, "txtSearchKey").Text = "000001";
                Ui.Field<Button>(q, "btnSerch").PerformClick();
                stock.Add(Convert.ToDecimal(Ui.Field<DataGridView>(q, "dgItem").Rows[0].Cells["stock_qty"].Value));
                q.Close();
            });
            When("FrmStockSelect", s =>
            {
                Ui.Tap(s, "000102");
                Ui.Key(s, Keys.Enter);
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.F6);
                Ui.Key(main, Keys.F7);
                Ui.Key(main, Keys.F6);
            });
            Assert.Equal("000102", RetailGlobal.StoreNo);
            Assert.Equal(new[] { 100m, 30m }, stock);
        }

        [Fact]
        public void PromotionPlanQuery_ListsAnItemsPlan()
        {
            if (PosRun.Parent()) return;
            DataTable plans = null;
            Ui.When<FrmPromotionPlanQuery>(q =>
            {
                Ui.Field<TextBox>(q, "txtitem_no").Text = "000011";
                Ui.Key(q, Keys.Return);
                plans = (DataTable)Ui.Field<DataGridView>(q, "dgItem").DataSource;
                q.Close();
            });
            Pos.Sale<FrmMain>(main => Other(main, "商品促销查询"));
            DataRow plan = plans.Rows.Cast<DataRow>().Single();
            Assert.Equal("PS00012401010001", plan["plan_no"]);
            Assert.Equal("7.5", plan["plan_price"].ToString());
        }

        [Fact]
        public void Setup_FromTheLogin_SavesASettingAndAQuickKey_WhichTheSaleFormThenUses()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            Ui.When<FrmLoginSelectSetup>(s => Ui.Key(s, Keys.F1));                 // POS前台设置
            Ui.When<FrmkeyDiy>(k =>
            {
                Ui.Tap(k, "jccz|计次充值");
                Ui.Key(k, Keys.Enter);
            });
            Ui.When<FrmSetupEx>(f =>
            {
                Ui.Field<CheckBox>(f, "chkSaleNumAdd").Checked = true;               // 销售数量累加
                Click(Ui.Field<Control>(f, "btnVerHot8"));                          // the 8th quick key → 计次充值
                Ui.Field<Button>(f, "btnSave").PerformClick();
            });
            var login = new FrmLogin(Pos.Back);
            login.Show();
            Ui.Field<TextBox>(login, "txtUser").Text = "1001";
            Ui.Field<TextBox>(login, "txtPwd").Text = "123";
            Ui.Key(login, Keys.F1);                                                 // F1: log in to the settings
            Ui.Check();
            Assert.Equal("1", eShop5POS.Gfunc.GetLocalSysParam("pos", "sum_item", "0", RetailGlobal.InitFile));
            Assert.True(RetailGlobal.IsSumItem);
            Pos.LoginForm = login;
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000011\n");                   // one line of two
                Assert.Equal(2m, Line(main, 0).sale_qnty);
                Assert.Equal("jccz", Ui.Field<Control>(main, "btnFast8").Tag);
                Ui.Type(main, "u");
            });
        }

        /// <summary>
        /// The function keys as the setup form takes them from the server (what an upload sent: the
        /// till's t_rm_function), with a 部类键 (an IT key of type 3 naming its item) on ': the key sells the item.
        /// </summary>
        [Fact]
        public void Setup_FunctionKeysFromTheServer_KeepADepartmentKey()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            DataTable keys = Sqlite.Query("item.db", "select * from t_rm_function");
            DataRow key = keys.NewRow();
            key["func_id"] = "IT01";
            key["func_name"] = "000001";
            key["pos_key"] = "'";
            key["type"] = "3";
            keys.Rows.Add(key);
            RetailGlobal.Bll.SetFuncKeys(keys);
            Gfunc.InitSysVar(InitParamType.LocalParam, true);
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.OemQuotes);
                Assert.Equal("000001", Line(main, 0).item_no.Trim());
                Ui.Type(main, "u");
            });
        }

        /// <summary>The setup form's save, with a stored 箱子电子秤 model (7, 好事特) the list no longer offers.</summary>
        [Fact]
        public void Setup_SavesWithAStoredScaleModelNoLongerListed()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            Pos.Setting("pc_scalestype", "7");
            Ui.When<FrmLoginSelectSetup>(s => Ui.Key(s, Keys.F1));                 // POS前台设置
            Ui.When<FrmSetupEx>(f => Ui.Field<Button>(f, "btnSave").PerformClick());
            var login = new FrmLogin(Pos.Back);
            login.Show();
            Ui.Field<TextBox>(login, "txtUser").Text = "1001";
            Ui.Field<TextBox>(login, "txtPwd").Text = "123";
            Ui.Key(login, Keys.F1);                                                 // F1: log in to the settings
            Ui.Check();
            Assert.Contains("系统设置已经修改，重新登录将生效！", Ui.Messages);
            Assert.Equal("7", eShop5POS.Gfunc.GetLocalSysParam("pos", "pc_scalestype", "", RetailGlobal.InitFile));
        }

        /// <summary>The setup form's receipt preview prints each item's price under the price heading and its quantity under the quantity heading, as the sale receipt does.</summary>
        [Fact]
        public void Setup_ReceiptPreview_PutsPriceAndQuantityUnderTheirHeadings()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            string[] preview = null;
            Ui.When<FrmLoginSelectSetup>(s => Ui.Key(s, Keys.F1));                 // POS前台设置
            Ui.When<FrmSetupEx>(f =>
            {
                preview = Ui.Field<TextBox>(f, "txtPrintView").Lines.Select(l => l.TrimEnd()).ToArray();
                f.Close();
            });
            var login = new FrmLogin(Pos.Back);
            login.Show();
            Ui.Field<TextBox>(login, "txtUser").Text = "1001";
            Ui.Field<TextBox>(login, "txtPwd").Text = "123";
            Ui.Key(login, Keys.F1);                                                 // F1: log in to the settings
            Ui.Check();
            string heading = preview.First(l => l.Contains("#0285"));               // price, quantity, amount
            string item = preview.First(l => l.EndsWith("10.50"));                  // 1 at 10.50, amount 10.50
            Assert.Equal(heading.Length - heading.IndexOf("#0285"), item.Length - item.IndexOf("10.50"));
        }

        /// <summary>电子秤设置 (F12, 2): a weighed item exported for 寺岗-2 carries its price 48.00 as 4800.</summary>
        [Fact]
        public void ScaleExport_Teraoka2_WritesThePriceWithoutItsDot()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            Sqlite.Exec("item.db", "insert into t_rm_balance(flow,partno,id,item_no,weighing,usedate,tare,packweight) values ('1','01','1','000005','1','3',0,0)");
            string file = Path.Combine(Application.StartupPath, "scale.txt");
            Ui.When<FrmSysSetup>(s =>
            {
                Ui.Key(s, Keys.D2);                                                 // 电子秤设置
                s.Close();
            });
            Ui.When<FrmSetupEx>(f =>
            {
                Ui.Field<ComboBox>(f, "cbBBarscale").Text = "5:寺岗-2";
                Ui.Field<TextBox>(f, "tBxFilename").Text = file;
                Click(Ui.Field<Control>(f, "btnGet"));
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F12));                     // 系统设置
            Assert.Contains(",4800,1,000005,", File.ReadAllText(file, Encoding.GetEncoding("gb2312")));
        }

        /// <summary>
        /// The weighing window's 清零 (F1) on a DIGI-5800, and the sale form's: the scale is zeroed, and a zero
        /// the scale refuses (far from zero) is said to have failed.
        /// </summary>
        [Fact]
        public void WeighWindow_ZeroOnDigi5800_SaysWhatTheScaleDid()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            var f = new FrmGetWeight(new t_rm_saleflow { item_name = "散称饼干", sale_price = 30m });
            f.Show();
            Func<Keys, string> press = k => { Ui.Key(f, k); return Ui.Field<Label>(f, "lbMessage").Text; };
            eShop5POS.Commen.BalanceFatory.Balance = eShop5POS.Commen.BalanceType.DIGI5800;
            Stubs.Devices.StandInScale.Load = 0.3m;                                 // near zero: the scale takes it
            Assert.Equal("提示：清零成功!", press(Keys.F1));
            Assert.Equal(0m, Stubs.Devices.StandInScale.Net);
            Stubs.Devices.StandInScale.Load = 2.3m;                                 // 2 kg on the plate: refused
            Assert.Equal("提示：0 清零失败!", press(Keys.F1));
            f.Close();
            Pos.Sale<FrmMain>(main =>                                               // the sale form's 清零
            {
                main.BalanceQL();
                Assert.Equal("提示：0 清零失败!", Ui.Field<Label>(main, "lbMessage").Text.TrimEnd());
            });
        }

        /// <summary>计次消费 on the quick key: the member's card (by mobile), the salesman, this many uses; the remaining uses shown after.</summary>
        static string ConsumeCountCard(string uses)
        {
            Pos.Start();
            QuickKeys("29=jcxf");
            string remain = null;
            When("FrmJiCiSheetList", l => Click(Ui.Field<Control>(l, "btnOk")));   // the member's one card
            Ui.When<FrmJiCiConsume>(f =>
            {
                Ui.Field<TextBox>(f, "tbQTxt").Text = "13800000001";
                Click(Ui.Field<Control>(f, "btnQuery"));
                Click(Ui.Field<Control>(f, "btnSaleMan"));                        // the branch's one salesman
                Ui.Field<TextBox>(f, "tbCurConsumeCount").Text = uses;
                Click(Ui.Field<Control>(f, "btnOk"));
                remain = Ui.Field<Label>(f, "tbRemainCount").Text;
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Tap(main, "jcxf"));
            return remain;
        }

        static long UsesLeft() => Convert.ToInt64(BackOffice("select ret_num from t_rm_vip_stored where sheet_no='JC00012401010001'"));

        [Fact]
        public void CountCard_ConsumesOneUseOfTheMembersCard()
        {
            if (PosRun.Parent()) return;
            Assert.Equal("9", ConsumeCountCard("1"));
            Assert.Contains("计次消费成功！", Ui.Messages);
            Assert.Equal(9L, UsesLeft());
        }

        [Fact]
        public void CountCard_MoreUsesThanLeft_Refused()
        {
            if (PosRun.Parent()) return;
            Assert.Equal("10", ConsumeCountCard("11"));
            Assert.Contains("本次消费次数不能大于剩余次数！", Ui.Messages);
            Assert.Equal(10L, UsesLeft());
        }

        [Fact]
        public void CountCard_TopUp_ApprovesANewCardForTheMember()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            QuickKeys("28=jccz");
            When("FrmJiCiPlanList", l => Ui.Key(l, Keys.F2));                       // the type's first plan: 咖啡十次卡
            Ui.When<FrmJiCiRecharge>(f =>
            {
                Ui.Field<TextBox>(f, "tbCustNo1").Text = "88000001";
                Ui.Key(f, Keys.F2);                                                 // the member
                Ui.Key(f, Keys.F3);                                                 // the plan
                Click(Ui.Field<Control>(f, "btnSaleMan"));
                Ui.Key(f, Keys.F6);                                                 // save the sheet
                Ui.Key(f, Keys.F5);                                                 // approve, paid in cash
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Tap(main, "jccz"));
            Assert.Contains("审核成功！", Ui.Messages);
            Assert.Equal(2L, BackOffice("select count(*) from t_rm_vip_stored where card_id='88000001' and server_no='P001' and approve_flag='1' and ret_num=10"));
        }

        /// <summary>
        /// A cashier without the grant to give free uses types 5 into the bonus box and saves with F6
        /// while still in it: the grant is asked, refused, and the sheet is saved with no bonus.
        /// </summary>
        [Fact]
        public void CountCard_BonusSavedWithF6_AsksTheGrantFirst()
        {
            if (PosRun.Parent()) return;
            Pos.Login("1002");
            QuickKeys("28=jccz");
            When("FrmJiCiPlanList", l => Ui.Key(l, Keys.F2));
            Ui.When<FrmJiCiRecharge>(f =>
            {
                Ui.Field<TextBox>(f, "tbCustNo1").Text = "88000001";
                Ui.Key(f, Keys.F2);
                Ui.Key(f, Keys.F3);
                Click(Ui.Field<Control>(f, "btnSaleMan"));
                TextBox bonus = Ui.Field<TextBox>(f, "tbSendNum");
                bonus.Focus();
                bonus.Text = "5";
                Ui.Key(f, Keys.F6);
                f.Close();
            });
            int grants = 0;
            Pos.Sale<FrmMain>(main =>
            {
                Ui.When<Form>(g =>
                {
                    if (!g.Text.Contains("需要授权")) return;
                    if (grants++ > 0) { g.DialogResult = DialogResult.Cancel; return; }   // the bonus: no manager at hand
                    TextBox[] boxes = g.Controls.OfType<TextBox>().ToArray();          // the top-up itself: the manager grants it
                    boxes[0].Text = "1001";
                    boxes[1].Text = "123";
                    g.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
                Ui.Tap(main, "jccz");
            });
            Assert.Contains("授权已取消", Ui.Messages);
            Assert.Equal("0", Convert.ToDecimal(BackOffice("select send_num from t_rm_vip_stored where oper_id='1002'")).ToString("0"));
        }

        [Fact]
        public void StoredValueItems_ConsumesTwoOfTheMembersStoredWaters()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmInputVip>(v =>
            {
                Ui.Field<TextBox>(v, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(v, "txtInput"), Keys.Return);
            });
            When("FrmTendValueSelect", c => Ui.Key(c, Keys.D1));                    // 1 消费
            Ui.When<FrmInputPwd>(p =>
            {
                Ui.Field<TextBox>(p, "txtPwd").Text = "123456";                      // the member's password
                Ui.Field<Button>(p, "btnOk").PerformClick();
            });
            When("FrmTendSaleList", l =>
            {
                var grid = Ui.Field<DataGridView>(l, "dataGridView1");
                ((DataTable)grid.DataSource).Rows[0]["use_qty"] = 2;                // 000004 矿泉水, 10 stored
                grid.Rows[0].Selected = true;
                Ui.Key(l, Keys.Return);
                l.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "b"));                          // cfp 项目储值
            Assert.Contains("消费成功!", Ui.Messages);
            Assert.Equal(2L, Convert.ToInt64(BackOffice("select real_qty from t_rm_tend_vip_info where card_id='88000001' and item_no='000004'")));
            Assert.Equal(2m, Convert.ToDecimal(Local("sale.db", "select sum(sale_qnty) from t_rm_saleflow where item_no='000004'")));   // the sale is kept
        }

        /// <summary>项目储值 with a use count on an item whose validity has not begun, while a valid item is the selected row: nothing is used.</summary>
        [Fact]
        public void StoredValueItems_ACountOnAnItemNotYetValid_IsRefused()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert into t_rm_tend_vip_info(card_id,card_no,item_no,limit_qty,real_qty,sale_price,limit_amt,com_flag,begin_date,end_date) values ('88000001','88000001','000002',5,0,6,30,'0','2099-01-01 00:00:00','2099-12-31 00:00:00')");
            Ui.When<FrmInputVip>(v =>
            {
                Ui.Field<TextBox>(v, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(v, "txtInput"), Keys.Return);
            });
            When("FrmTendValueSelect", c => Ui.Key(c, Keys.D1));                    // 1 消费
            Ui.When<FrmInputPwd>(p =>
            {
                Ui.Field<TextBox>(p, "txtPwd").Text = "123456";
                Ui.Field<Button>(p, "btnOk").PerformClick();
            });
            When("FrmTendSaleList", l =>
            {
                var grid = Ui.Field<DataGridView>(l, "dataGridView1");
                ((DataTable)grid.DataSource).Rows[0]["use_qty"] = 1;                // 000002 牛角包, valid from 2099
                grid.ClearSelection();
                grid.Rows[1].Selected = true;                                       // 000004 矿泉水, valid now
                Ui.Key(l, Keys.Return);
                l.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "b"));                          // cfp 项目储值
            Assert.Contains("消费项目的有效时期已失效！", Ui.Messages);
            Assert.Equal(0L, Convert.ToInt64(BackOffice("select sum(real_qty) from t_rm_tend_vip_info where card_id='88000001'")));
        }

        /// <summary>The settings files through the kernel32 stand-in (Gfunc) and the POS's managed ini (SIIniFile), which share them.</summary>
        [Fact]
        public void Ini_ChineseSectionsKeysAndValues_BackslashPaths_ReadBackByBothWriters()
        {
            if (PosRun.Parent()) return;
            string file = Application.StartupPath + "\\配置\\测试.ini";
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "配置"));
            Assert.Equal("默认", eShop5POS.Gfunc.GetLocalSysParam("打印", "名称", "默认", file));          // no file yet
            eShop5POS.Gfunc.SetLocalSysParam("打印", "名称", "前台\\一号", file);
            eShop5POS.Gfunc.SetLocalSysParam("pos", "名称", "二", file);                                  // same key, other section
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("pos", "is_manually_edit_sales_shortcuts", "1", file);
            eShop5POS.Gfunc.SetLocalSysParam("打印", "名称", "前台\\三号", file);                         // overwritten in place
            Assert.Equal("前台\\三号", eShop5POS.Gfunc.GetLocalSysParam("打印", "名称", "", file));
            Assert.Equal("前台\\三号", eShop5POS.Commen.SIIniFile.GetLocalSysParam("打印", "名称", "", file));
            Assert.Equal("二", eShop5POS.Gfunc.GetLocalSysParam("POS", "名称", "", file));
            Assert.Equal("1", eShop5POS.Gfunc.GetLocalSysParam("pos", "is_manually_edit_sales_shortcuts", "0", file));
            Assert.Equal(2, File.ReadAllLines(Path.Combine(Application.StartupPath, "配置", "测试.ini")).Count(l => l.StartsWith("[")));
        }

        static string Items()
        {
            var dt = Sqlite.Query("item.db", "select i.item_no||':'||ifnull(p.sale_price,i.sale_price) from t_bd_item_info i left join t_pc_branch_price p on p.item_no=i.item_no ");
            return string.Join(" ", dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(i => i, StringComparer.Ordinal));
        }

        static void DownloadChanges()
        {
            Ui.When<FrmDataExchange>(dx => Ui.Key(dx, Keys.F2));                    // 增量下传
            using (var dx = new FrmDataExchange(false, false)) dx.ShowDialog();
            Ui.Check();
        }

        /// <summary>Incremental downloads: what changed since the breakpoints comes, deleted items go, the rest stays.</summary>
        [Fact]
        public void Download_Incremental_BringsNewChangedAndDeletedItems_AndKeepsTheRest()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            string before = Items();
            BackOffice("insert into t_bd_item_info(item_no,item_subno,item_name,item_clsno,unit_no,price,sale_price,vip_price,status,sale_flag,display_flag) values('000099','99','新品','01','个',1,3,3,'1','0','1')");
            BackOffice("insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,sale_flag) values('0001','000099',1,1,3,3,'0')");
            BackOffice("update t_pc_branch_price set sale_price=7 where branch_no='0001' and item_no='000002'");
            BackOffice("delete from t_bd_item_info where item_no='000005'");
            DownloadChanges();
            string after = Items();
            Assert.Equal(string.Join(" ", (before.Replace("000002:6", "000002:7").Replace("000005:48 ", "") + " 000099:3").Split(' ').OrderBy(i => i, StringComparer.Ordinal)), after);
            DownloadChanges();                                                       // nothing changed since
            Assert.Equal(after, Items());
        }

        /// <summary>An incremental download that brings one changed special-price (DM) sheet keeps the lines of the other sheets.</summary>
        [Fact]
        public void Download_Incremental_AChangedSpecialPriceSheet_KeepsTheOtherSheets()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert into t_dm_sheet_master(sheet_no,branch_no,trans_no,start_date,end_date,vip_type,oper_date,oper_man,confirm_date,confirm_man,memo,approve_flag,audit_status) values " +
                "('DM00012401010001','0001','DM','2024-01-01 00:00:00','2099-12-31 00:00:00','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','','1','1')," +
                "('DM00012401010002','0001','DM','2024-01-01 00:00:00','2099-12-31 00:00:00','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','','1','1');" +
                "insert into t_dm_sheet_detail(flow_id,row_id,sheet_no,item_no,spec_saleprice,limit_qty) values (1,1,'DM00012401010001','000001',6,0),(2,1,'DM00012401010002','000002',4,0)");
            Pos.Start();
            BackOffice("update t_dm_sheet_master set memo='改' where sheet_no='DM00012401010001'");
            DownloadChanges();
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000028\n");
                Assert.Equal(4m, Line(main, 0).sale_price);                          // the sheet that did not change still prices the item
                Ui.Type(main, "u");
            });
        }

        /// <summary>F2 on the login (下载数据): the price the back office changed comes down before the sale form opens.</summary>
        [Fact]
        public void Login_F2_DownloadsTheDataBeforeTheSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            BackOffice("update t_pc_branch_price set sale_price=7 where branch_no='0001' and item_no='000002'");
            var login = new FrmLogin(Pos.Back);
            login.Show();
            Ui.Field<TextBox>(login, "txtUser").Text = "1001";
            Ui.Field<TextBox>(login, "txtPwd").Text = "123";
            Ui.Key(login, Keys.F2);                                                 // F2: log in and download the data
            Pos.LoginForm = login;
            Pos.Sale<FrmMain>(main => Assert.Contains("000002:7", Items()));
        }

        /// <summary>The new downloader's program (issbabsdp.exe) is running but quits before it reports the download's end: the auto download stops waiting.</summary>
        [Fact]
        public void Download_NewDownloaderQuitsUnreported_StopsWaiting()
        {
            if (PosRun.Parent()) return;
            Ui.Start();
            string program = Path.Combine(Application.StartupPath, "issbabsdp.exe");
            File.Copy("/bin/sleep", program);                                       // a download program that runs two seconds and reports nothing
            using (Process.Start(new ProcessStartInfo(program, "2") { UseShellExecute = false }))
            {
                System.Threading.Thread.Sleep(500);
                Assert.True(eShop5POS.Download.GfuncDownload.RunDownload(true, false));
            }
        }
    }
}
