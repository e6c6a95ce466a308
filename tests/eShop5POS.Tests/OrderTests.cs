using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Orders, deposits, stored goods, online orders, back-office documents and the other
    /// non-sale jobs of the default sale form (FrmMain).
    /// </summary>
    public class OrderTests
    {
        /// <summary>The back office's database (what the POS wrote to the server).</summary>
        static DataTable Bo(string sql) => Sqlite.Query(Sqlite.BackOffice, sql);
        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        /// <summary>Sets up the back office before the POS starts, as its own screens would.</summary>
        static void BoExec(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        static void Text(Form f, string field, string text) => Ui.Field<TextBox>(f, field).Text = text;

        static void Press(Control button) =>
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(button, new object[] { System.EventArgs.Empty });

        static void Press(Form f, string button) => Press(Ui.Field<Control>(f, button));

        /// <summary>Picks the row of a list dialog whose cell holds the value, then its OK button.</summary>
        static void Pick(Form f, string grid, string column, string value)
        {
            DataGridView list = Ui.Field<DataGridView>(f, grid);
            Ui.WaitUntil(() => list.Rows.Count > 0);
            DataGridViewRow row = list.Rows.Cast<DataGridViewRow>().First(r => System.Convert.ToString(r.Cells[column].Value).Trim() == value);
            list.CurrentCell = row.Cells[column];
            Press(f, "btnOk");
        }

        /// <summary>Clicks the button of that caption on the open form of type T (the other-functions menus).</summary>
        static void Click<T>(string caption) where T : Form
        {
            T menu = Application.OpenForms.OfType<T>().Last();
            Press(Ui.Find(menu, c => c.Text == caption) ?? throw new System.Exception("no " + caption + " on " + typeof(T).Name));
        }

        /// <summary>The sale form's 其它 (other functions) key, then the function's button (in a sub-menu when given two).</summary>
        static void Other(FrmMain main, string caption, string sub = null)
        {
            Ui.Tap(main, "qt");
            Click<FrmOtherFunc>(caption);
            if (caption == "更多") Click<FrmOtherFunc>(sub);                    // the functions not on the first page
            else if (sub != null) Click<FrmOtherFuncMore>(sub);
        }

        [Fact]
        public void CakeOrder_DepositOnTheBackOffice_PickUpPaysTheRest()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmCustomerOrderForCake>(f =>
            {
                Text(f, "txtCusName", "王五");
                Text(f, "txtCusTel", "13900000009");
                Text(f, "txtOrdAmt", "50");
                Ui.Type(f, "\n");
            });
            Ui.When<FrmCustOrderPayWay>(f => Ui.Type(f, "\n"));          // the first pay way: cash
            Ui.When<FrmCusOrderDetail>(f => Ui.Type(f, "\n"));           // the order just taken
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "4", "8", "enter");                            // the rest (98 - 50) in cash
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000035\nk");                       // a 98 cake, 订货 (ord)
                Assert.Equal("0", Bo("select status from bo_cus_order").Rows[0][0]);
                Other(main, "蛋糕取货");                                  // opu
            });
            DataTable order = Bo("select flow_no, order_amt from bo_cus_order");
            Assert.Equal(50m, System.Convert.ToDecimal(order.Rows[0]["order_amt"]));
            // the pick-up sale: the deposit counts as paid (DJF, naming the order) and the rest in cash
            DataTable pays = Sales("select pay_way, pay_amount, voucher_no from t_rm_payflow where sell_way='A' order by flow_id");
            Assert.Equal(new[] { "DJF 50 " + order.Rows[0]["flow_no"], "RMB 48 " }, pays.Rows.Cast<DataRow>().Select(r => r["pay_way"] + " " + System.Convert.ToDecimal(r["pay_amount"]).ToString("0") + " " + r["voucher_no"]));
        }

        [Fact]
        public void Deposit_Collected_ShownInTheQuery_PaidBack()
        {
            if (PosRun.Parent()) return;
            string flow = null;
            Ui.When<FrmDepositCollect>(f =>
            {
                if (Ui.Field<bool>(f, "_isReturn")) { Ui.Type(f, "\n"); return; }   // paying back: the deposit as found
                Text(f, "txtCustName", "李雷");
                Text(f, "txtCustTel", "13900000010");
                Text(f, "txtAmt", "30");
                Ui.Type(f, "\n");
            });
            Ui.When<FrmCustOrderPayWay>(f => Ui.Type(f, "\n"));              // collected in cash
            Ui.When<FrmCustOrderPayWayByCancel>(f => Ui.Type(f, "\n"));      // paid back in cash
            Ui.When<FrmDepositQuery>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dgItem");
                Text(f, "txtkeywords", "13900000010");
                Ui.Key(f, Keys.F2);                                             // 查询 by the customer's phone
                flow = grid.Rows[0].Cells["flow_no"].Value.ToString();
                Assert.Equal("李雷", grid.Rows[0].Cells["cust_name"].Value);
                f.Close();
            });
            Ui.When<FrmRetInputFlowNo>(f => { Text(f, "txtFlowNo", flow); Press(f, "btnOk"); });
            Pos.Sale<FrmMain>(main =>
            {
                Other(main, "订金管理", "订金收取");
                Assert.Equal("0", Bo("select pay_flag from t_rm_salespe_info").Rows[0][0]);
                Other(main, "订金管理", "订金查询");
                Assert.NotNull(flow);
                Other(main, "订金管理", "订金返还");
            });
            DataTable deposit = Bo("select flow_no, sale_amt, pay_flag from t_rm_salespe_info");
            Assert.Equal(flow, deposit.Rows[0]["flow_no"]);
            Assert.Equal("2", deposit.Rows[0]["pay_flag"]);                  // paid back
            DataTable pays = Sales("select pay_way, pay_amount, sell_way, memo from t_rm_payflow order by flow_no");
            Assert.Equal(new[] { "RMB 30 A #订金收取", "RMB 30 B #订金返还" }, pays.Rows.Cast<DataRow>().Select(r => r["pay_way"] + " " + System.Convert.ToDecimal(r["pay_amount"]).ToString("0") + " " + r["sell_way"] + " " + r["memo"]));
        }

        [Fact]
        public void OpenDrawer_KicksTheDrawer()
        {
            if (PosRun.Parent()) return;
            // the setup form's drawer page: a drawer of its own on COM2 with the usual kick command
            string ini = Application.StartupPath + "\\sxebakPOS.ini";
            Gfunc.SetLocalSysParam("pos", "drawer", "COM2", ini);
            Gfunc.SetLocalSysParam("pos", "drawer_ord", "27,112,0,60,255", ini);
            Pos.Sale<FrmMain>(main => Ui.Type(main, "x"));                       // 开钱箱 (opd)
            Assert.Contains("drawer open", System.IO.File.ReadAllText("DeviceOutput/CashBox-COM2.txt"));
        }

        [Fact]
        public void Requisition_WrittenAndApprovedOnTheBackOffice()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmDmSheetDetail>(f =>
            {
                TextBox item = Ui.Field<TextBox>(f, "txtItem");
                foreach (string code in new[] { "6900000000035", "6900000000035", "000001" })
                {
                    item.Text = code;
                    Ui.Key(item, Keys.Return);
                }
                Ui.Key(f, Keys.F8);                                             // 保存
            });
            Ui.When<FrmDmSheet>(f =>
            {
                Ui.Key(f, Keys.F3);                                             // 新增
                Assert.Equal(1, Ui.Field<DataGridView>(f, "dgvList").Rows.Count);
                Ui.Key(f, Keys.F5);                                             // 审核
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "i"));                       // 要货单 (dy)
            DataTable sheet = Bo("select m.sheet_no, m.approve_flag, d.item_no, d.real_qty from t_pm_sheet_master m join t_pm_sheet_detail d on d.sheet_no=m.sheet_no order by d.flow_id");
            Assert.Equal(new[] { "000003 2", "000001 1" }, sheet.Rows.Cast<DataRow>().Select(r => r["item_no"] + " " + System.Convert.ToDecimal(r["real_qty"]).ToString("0")));
            Assert.Equal("1", sheet.Rows[0]["approve_flag"]);
            Assert.Contains("保存成功，单号：" + sheet.Rows[0]["sheet_no"], Ui.Messages);
        }

        [Fact]
        public void PaymentInSlip_WrittenAndApprovedOnTheBackOffice()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmOperInfo>(f => Pick(f, "dgvList", "colOperId", "1002"));
            Ui.When<FrmPayInfo>(f => Pick(f, "dgvList", "colPayWay", "RMB"));
            Ui.When<FrmJKSheetInfo>(f =>
            {
                Ui.Key(f, Keys.F1);                                             // the cashier
                Ui.Key(f, Keys.F2);                                             // the pay way
                Text(f, "txtPayinAmt", "500");
                Ui.Key(f, Keys.F5);
            });
            Ui.When<FrmJKSheetDetail>(f =>
            {
                Ui.Key(f, Keys.F5);                                             // a line
                Ui.Key(f, Keys.F6);                                             // 保存
                Ui.Key(f, Keys.F7);                                             // 审核
                f.Close();
            });
            Ui.When<FrmJKSheet>(f => { Ui.Key(f, Keys.F3); f.Close(); });
            Pos.Sale<FrmMain>(main => Other(main, "缴款单"));                   // jk
            DataTable sheet = Bo("select m.sheet_amt, m.approve_flag, d.casher_id, d.pay_way, d.par_value from t_rm_payin_master m join t_rm_payin_detail d on d.sheet_no=m.sheet_no");
            Assert.Equal("500 1 1002 RMB", string.Join(" ", System.Convert.ToDecimal(sheet.Rows[0]["sheet_amt"]).ToString("0"), sheet.Rows[0]["approve_flag"], sheet.Rows[0]["casher_id"], sheet.Rows[0]["pay_way"]));
            Assert.Contains("审核成功！", Ui.Messages);
        }

        [Fact]
        public void NonSaleReceipt_KeptOnTheBackOfficeAndInTheTill()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmFJYBill>(f =>
            {
                Ui.Key(f, Keys.F2);                                             // 支出
                Text(f, "txtMemo", "购买文具");
                Text(f, "txtAmt", "12.5");
                Ui.Type(f, "\n");
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.OemSemicolon));         // 非交易 (fjy)
            string Row(DataTable t) => string.Join(" ", t.Rows[0]["sell_way"], t.Rows[0]["pay_way"], System.Convert.ToDecimal(t.Rows[0]["pay_amount"]).ToString("0.0"), t.Rows[0]["memo"]);
            const string sql = "select flow_no, sell_way, pay_way, pay_amount, memo from t_rm_payflow";
            DataTable till = Sales(sql), server = Bo(sql);
            Assert.Equal("- RMB 12.5 购买文具", Row(till));
            Assert.Equal(Row(till), Row(server));
            Assert.Equal(till.Rows[0]["flow_no"], server.Rows[0]["flow_no"]);
        }

        [Fact]
        public void AccountRepayment_PaysPartOfASaleOnAccount()
        {
            if (PosRun.Parent()) return;
            // 测试公司 bought 120 on account earlier
            BoExec("insert into t_rm_gzcustomer(flow_no,branch_no,temp_cust_no,cust_name,cust_man,cust_tel,sale_amt,pay_amt,pay_flag,oper_id,oper_date) " +
                   "values ('00010124010100001','0001','GZ00012401010001','测试公司','王五','010-00000002',120,0,'0','1001','2024-01-01 10:00:00')");
            Ui.When<FrmGZCusFlow>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dgvOrderMaster");
                Ui.WaitUntil(() => grid.Rows.Count == 1);
                grid.Rows[0].Cells[0].Value = true;                                // ticked,
                grid.Rows[0].Cells["pay_amt0"].Value = 50m;                        // 50 of the 120 now
                Press(f, "btnOK");
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "5", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Other(main, "挂账回款"));                  // gsh
            DataTable gz = Bo("select g.pay_amt, g.pay_flag, p.pay_amt as paid from t_rm_gzcustomer g join t_rm_gzcustomer_pay p on p.flow_no=g.flow_no");
            Assert.Equal("50 0 50", string.Join(" ", System.Convert.ToDecimal(gz.Rows[0]["pay_amt"]).ToString("0"), gz.Rows[0]["pay_flag"], System.Convert.ToDecimal(gz.Rows[0]["paid"]).ToString("0")));
            DataTable pays = Sales("select pay_way, pay_amount, memo from t_rm_payflow");
            Assert.Equal("RMB 50 #挂账回款", string.Join(" ", pays.Rows[0]["pay_way"], System.Convert.ToDecimal(pays.Rows[0]["pay_amount"]).ToString("0"), pays.Rows[0]["memo"]));
        }

        [Fact]
        public void MicroOrder_TakenIntoASale_PaidInCash()
        {
            if (PosRun.Parent()) return;
            // an unpaid WeChat-shop order of today, to be picked up at the store: 3 croissants at 6
            BoExec("insert into t_rm_worder(sheet_no,branch_no,orderman,ordertel,send_address,oper_date,dealtime,card_id,deal_type,pay_type,paystatus,state) values " +
                   "('W00019999010100000000002','0001','韩梅梅','13900000011','',datetime('now','localtime'),datetime('now','localtime'),'','0','','0','0');" +
                   "insert into t_rm_worder_detail(sheet_no,flow_id,item_no,real_qty,price,amt) values ('W00019999010100000000002',1,'000002',3,6,18)");
            Ui.When<FrmWOrderNew>(f =>
            {
                Ui.WaitUntil(() => Ui.Field<DataGridView>(f, "dgvOrderMaster").Rows.Count == 1);
                Press(f, "btnOK");
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "y"));                       // 微订单 (wrd)
            DataTable lines = Sales("select flow_no, item_no, sale_qnty, sale_money from t_rm_saleflow");
            Assert.Equal("000002 3 18", string.Join(" ", lines.Rows[0]["item_no"], System.Convert.ToDecimal(lines.Rows[0]["sale_qnty"]).ToString("0"), System.Convert.ToDecimal(lines.Rows[0]["sale_money"]).ToString("0")));
            // the platform's order is taken (no longer open) by this sale
            DataTable order = Bo("select state, flow_no from t_rm_worder where sheet_no='W00019999010100000000002'");
            Assert.Equal("1 " + lines.Rows[0]["flow_no"], order.Rows[0]["state"] + " " + order.Rows[0]["flow_no"]);
        }

        [Fact]
        public void MicroOrder_UnderAggregatedDelivery_IsNotSentByDaDa()
        {
            if (PosRun.Parent()) return;
            // a WeChat-shop order to be delivered, already pushed to aggregated delivery (delivery_type 4)
            BoExec("insert into t_rm_worder(sheet_no,branch_no,orderman,ordertel,send_address,oper_date,dealtime,card_id,deal_type,pay_type,paystatus,state,delivery_type) values " +
                   "('W00019999010100000000003','0001','韩梅梅','13900000011','测试路8号',datetime('now','localtime'),datetime('now','localtime'),'','1','','0','0',4);" +
                   "insert into t_rm_worder_detail(sheet_no,flow_id,item_no,real_qty,price,amt) values ('W00019999010100000000003',1,'000002',3,6,18)");
            bool dada = false;
            Ui.When<FrmWOrderDaDa>(d => { dada = true; d.Close(); });
            Ui.When<FrmWOrderNew>(f =>
            {
                Ui.WaitUntil(() => Ui.Field<DataGridView>(f, "dgvOrderMaster").Rows.Count == 1);
                Press(f, "btnDaDa");                                            // 达达配送
                Press(f, "btnCancel");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "y"));                       // 微订单 (wrd)
            Assert.Contains("此[W00019999010100000000003]微订单已经由其他方式配送，不能多次配送！", Ui.Messages);
            Assert.False(dada);
        }

        [Fact]
        public void TakeawayOrder_TakenIntoASale_PaidOnDelivery()
        {
            if (PosRun.Parent()) return;
            // a 美团 order of today to be paid on delivery: 2 bottles of water and a croissant
            BoExec("insert into t_rm_chorder(orderno,ch_branchno,ch_billno,ch_state,ch_payflag,ch_paymode,contact,mobile,vch_address,dt_operdate,diningtime,payAmt) values " +
                   "('CH0001999901002','0001','MT100002','0','N','2','钱七','13900000012','测试路5号',datetime('now','localtime'),datetime('now','localtime'),10);" +
                   "insert into t_rm_chorder_detail(orderno,flow_id,item_no,num_num,num_price) values ('CH0001999901002',1,'000004',2,2),('CH0001999901002',2,'000002',1,6)");
            Ui.When<FrmCHOrder>(f =>
            {
                Ui.WaitUntil(() => Ui.Field<DataGridView>(f, "dgvOrderMaster").Rows.Count == 1);
                Press(f, "btnOK");
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "1", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Other(main, "更多", "外卖单");                                   // chd: the order's lines come into the sale
                Ui.Type(main, "+");                                             // 结算
            });
            DataTable lines = Sales("select flow_no, item_no, sale_qnty from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000004 2", "000002 1" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"] + " " + System.Convert.ToDecimal(r["sale_qnty"]).ToString("0")));
            DataTable order = Bo("select pos_state, flow_no from t_rm_chorder where orderno='CH0001999901002'");
            Assert.Equal(lines.Rows[0]["flow_no"], order.Rows[0]["flow_no"]);            // the order is taken by this sale
        }

        /// <summary>
        /// The takeaway list opened on the sale form T, an order accepted meanwhile found on 待结算
        /// and its 配送小票 printed, with two receipt copies set; how many copies reached the printer.
        /// </summary>
        static int DeliverySlipCopies<T>(System.Action<T> openList) where T : Form
        {
            Pos.Setting("PrinterName", "Epson TM88III");
            Pos.Setting("PrinterPort", "COM1");
            Pos.Setting("pos_prn_num", "2");
            BoExec("create table if not exists waimai_order_refund(OrderId text, RefundStatus text)");     // the 待结算 list leaves out refunded orders
            Ui.When<FrmCHOrder>(f =>
            {
                Ui.Key(f, Keys.F8);                                             // 待结算
                // an order accepted on the platform meanwhile, paid on delivery, then 查询
                BoExec("insert into t_rm_chorder(orderno,ch_branchno,ch_billno,ch_state,ch_payflag,ch_paymode,contact,mobile,vch_address,dt_operdate,diningtime,payAmt) values " +
                       "('CH0001999901003','0001','MT100003','1','N','2','孙九','13900000014','测试路7号',datetime('now','localtime'),datetime('now','localtime'),6);" +
                       "insert into t_rm_chorder_detail(orderno,flow_id,item_no,num_num,num_price) values ('CH0001999901003',1,'000002',1,6)");
                Press(f, "btnSerch");
                Ui.WaitUntil(() => Ui.Field<DataGridView>(f, "dgvOrderMaster").Rows.Count == 1);
                Ui.Key(f, Keys.F3);                                             // 打印配送小票
            });
            Pos.Sale<T>(openList);
            string slips = string.Join("", System.IO.Directory.GetFiles("DeviceOutput", "*COM1*").Select(f => System.IO.File.ReadAllText(f, System.Text.Encoding.UTF8)));
            return slips.Split(new[] { "客户名称:孙九" }, System.StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void TakeawayOrder_DeliverySlip_PrintsEveryCopy()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(2, DeliverySlipCopies<FrmMain>(main => Other(main, "更多", "外卖单")));
        }

        [Fact]
        public void TakeawayOrder_DeliverySlipOnTheNewSaleForm_PrintsEveryCopy()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            Assert.Equal(2, DeliverySlipCopies<FrmMainNew>(main => Ui.Call(main, "CallKeyFunc", Ui.Call(main, "GetKeyFunc", "chd"))));
        }

        [Fact]
        public void TakeawayOrder_DeliverySlipFromTheNotice_PrintsEveryCopy()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            Assert.Equal(2, DeliverySlipCopies<FrmMainNew>(main => main.FunKeyCH(System.DateTime.Today, System.DateTime.Now)));   // what a click on the takeaway notice opens
        }

        [Fact]
        public void StoredGoods_LeftFromAReceipt_HandedBack()
        {
            if (PosRun.Parent()) return;
            string flow = null;
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Ui.When<FrmJCModeSelect>(f => Ui.Key(f, Keys.F1));                 // 原单寄存
            Ui.When<FrmRetInputCusNo>(f => { Ui.Field<MaskedTextBox>(f, "mtbxFlowNo").Text = flow; Ui.Type(f, "\n"); });
            Ui.When<FrmJCSelect>(f => Press(f, "btnAll"));                    // 全寄存 / 全提
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");             // bought 8 + 6, paid 20
                flow = Sales("select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Sqlite.Upload();
                Ui.Type(main, "t");                                             // 寄存 (jc): the customer leaves both here
                Assert.Equal(2, Bo("select * from t_rm_luggage where flow_no='" + flow + "' and limit_qty=1 and real_qty=0").Rows.Count);
                Ui.Type(main, "h");                                             // 取货 (qh): and takes them back
            });
            Assert.Equal(2, Bo("select * from t_rm_luggage where flow_no='" + flow + "' and real_qty=1").Rows.Count);
        }

        [Fact]
        public void HomeDelivery_SaleGoesOutWithTheCourier()
        {
            if (PosRun.Parent()) return;
            BoExec("insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','cust_send','1')");   // the branch delivers
            Ui.When<FrmCustSendInfo>(f =>
            {
                Text(f, "txtCustName", "周八");
                Text(f, "txtCustTel", "13900000013");
                Text(f, "txtCustAddr", "测试路6号");
                Text(f, "txtTakeChange", "2");
                Ui.Type(f, "\n");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000035\n");
                Press(Ui.Find(main, c => c.Tag != null && c.Tag.ToString().Split(' ')[0] == "外送"));   // the side menu's 外送
            });
            DataTable pay = Sales("select flow_no, pay_way, pay_amount, memo from t_rm_payflow");
            Assert.Equal("RMB -2 外送零钱", string.Join(" ", pay.Rows[0]["pay_way"], System.Convert.ToDecimal(pay.Rows[0]["pay_amount"]).ToString("0"), pay.Rows[0]["memo"]));
            DataTable send = Bo("select flow_no, sale_amt, take_change, pay_flag, cust_tel from t_rm_salecust_send");
            Assert.Equal(pay.Rows[0]["flow_no"] + " 98 2 0 13900000013", string.Join(" ", send.Rows[0]["flow_no"], System.Convert.ToDecimal(send.Rows[0]["sale_amt"]).ToString("0"),
                System.Convert.ToDecimal(send.Rows[0]["take_change"]).ToString("0"), send.Rows[0]["pay_flag"], send.Rows[0]["cust_tel"]));
        }

        [Fact]
        public void CouponPack_SoldToAMember_IssuesItsCertificates()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmInputVip>(f =>
            {
                TextBox card = Ui.Field<TextBox>(f, "txtInput");
                card.Text = "88000001";
                Ui.Key(card, Keys.Return);
            });
            Ui.When<FrmCertBagSelect>(f => Ui.Type(f, "a\n"));                  // the first pack on sale
            Ui.When<FrmCertBagSale>(f =>
            {
                Ui.Key(f, Keys.F2);                                             // 添加券包
                Ui.Key(f, Keys.Return);                                         // sold, in cash
                Ui.WaitUntil(() => Ui.Messages.Contains("支付成功!"));
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Other(main, "更多", "券包销售"));          // certbs
            DataTable certs = Bo("select g.giftcert_no, g.gift_money, g.card_id, f.sale_amt from t_rm_gift_certificate g join t_vip_certbags_flow f on f.flow_no=g.send_flow_no");
            Assert.Equal(3, certs.Rows.Count);                                  // the pack's three 20-yuan vouchers, on the member's card
            Assert.All(certs.Rows.Cast<DataRow>(), r => Assert.Equal("20 88000001 50", System.Convert.ToDecimal(r["gift_money"]).ToString("0") + " " + r["card_id"] + " " + System.Convert.ToDecimal(r["sale_amt"]).ToString("0")));
            DataTable pay = Sales("select pay_way, pay_amount from t_rm_payflow");
            Assert.Equal("RMB 50", pay.Rows[0]["pay_way"] + " " + System.Convert.ToDecimal(pay.Rows[0]["pay_amount"]).ToString("0"));
        }

        /// <summary>券包销售 by stored value to a card that already has the pack's limit of two: refused before the card is charged.</summary>
        [Fact]
        public void CouponPack_OverTheCardsLimit_IsRefusedBeforeTheCardIsCharged()
        {
            if (PosRun.Parent()) return;
            BoExec("insert into t_vip_certbags_flow(flow_no,card_id,certbags_id,sale_num) values('CB0001','88000001','CB001',2)");
            Ui.When<FrmInputVip>(f =>
            {
                TextBox card = Ui.Field<TextBox>(f, "txtInput");
                card.Text = "88000001";
                Ui.Key(card, Keys.Return);
            });
            Ui.When<FrmCertBagSelect>(f => Ui.Type(f, "a\n"));
            Ui.When<FrmPayWayMore>(f => Press(Ui.Find(f, c => c.Visible && c.Tag != null && c.Tag.ToString().StartsWith("SAV|"))));
            Ui.When<FrmPaySavCard>(f =>
            {
                Text(f, "tbxCardNo", "88000001");
                Ui.Key(Ui.Field<TextBox>(f, "tbxCardNo"), Keys.Return);
                Text(f, "tbxPass", "123456");
                Press(f, "btnOk");
            });
            Ui.When<FrmCertBagSale>(f =>
            {
                Ui.Key(f, Keys.F7);                                             // 付款方式: stored value
                Ui.Key(f, Keys.F2);                                             // 添加券包
                Ui.Key(f, Keys.Return);
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Other(main, "更多", "券包销售"));
            Assert.Contains("券包[代金券礼包]每张卡限购2个", Ui.Messages);
            Assert.Equal(500m, System.Convert.ToDecimal(Bo("select residual_amt from t_rm_vip_info where card_id='88000001'").Rows[0][0]));
        }

        // ---- the rules these jobs rest on ----

        [Fact]
        public void DepositRefund_RefusesAnAmbiguousNumberAndASecondRefund()
        {
            if (PosRun.Parent()) return;
            var refundNos = new System.Collections.Generic.Queue<string>();
            Ui.When<FrmDepositCollect>(f =>
            {
                if (Ui.Field<bool>(f, "_isReturn")) { Ui.Type(f, "\n"); return; }
                Text(f, "txtCustName", "李雷");
                Text(f, "txtAmt", "30");
                Ui.Type(f, "\n");
            });
            Ui.When<FrmCustOrderPayWay>(f => Ui.Type(f, "\n"));
            Ui.When<FrmCustOrderPayWayByCancel>(f => Ui.Type(f, "\n"));
            Ui.When<FrmRetInputFlowNo>(f => { Text(f, "txtFlowNo", refundNos.Dequeue()); Press(f, "btnOk"); });
            Pos.Sale<FrmMain>(main =>
            {
                Other(main, "订金管理", "订金收取");
                Other(main, "订金管理", "订金收取");
                var nos = Bo("select flow_no from t_rm_salespe_info order by flow_no").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
                refundNos.Enqueue(nos[0].Substring(0, nos[0].Length - 1));     // a number both deposits begin with
                refundNos.Enqueue(nos[0]);
                refundNos.Enqueue(nos[0]);                                       // the same deposit again
                for (int n = 0; n < 3; n++) Other(main, "订金管理", "订金返还");
            });
            Assert.Contains("查询出有多条记录，请录入完整订金单号来返还订金", Ui.Messages);
            Assert.Contains("请输入正确的订金单号!", Ui.Messages);
            Assert.Equal(new[] { "2", "0" }, Bo("select pay_flag from t_rm_salespe_info order by flow_no").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            Assert.Single(Sales("select * from t_rm_payflow where sell_way='B'").Rows);           // paid back once
        }

        /// <summary>订金返还 that the back office refuses (another till paid the deposit back meanwhile): no refund slip is printed.</summary>
        [Fact]
        public void DepositRefund_RefusedByTheBackOffice_PrintsNoSlip()
        {
            if (PosRun.Parent()) return;
            Gfunc.SetLocalSysParam("pos", "PrinterName", "Epson TM88III", Application.StartupPath + "\\sxebakPOS.ini");
            Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM1", Application.StartupPath + "\\sxebakPOS.ini");
            string flow = null;
            Ui.When<FrmDepositCollect>(f =>
            {
                if (Ui.Field<bool>(f, "_isReturn"))
                {
                    BoExec("update t_rm_salespe_info set pay_flag='2'");                // paid back at another till meanwhile
                    Ui.Type(f, "\n");
                    return;
                }
                Text(f, "txtCustName", "李雷");
                Text(f, "txtAmt", "30");
                Ui.Type(f, "\n");
            });
            Ui.When<FrmCustOrderPayWay>(f => Ui.Type(f, "\n"));
            Ui.When<FrmCustOrderPayWayByCancel>(f => Ui.Type(f, "\n"));
            Ui.When<FrmRetInputFlowNo>(f => { Text(f, "txtFlowNo", flow); Press(f, "btnOk"); });
            Pos.Sale<FrmMain>(main =>
            {
                Other(main, "订金管理", "订金收取");
                flow = Bo("select flow_no from t_rm_salespe_info").Rows[0][0].ToString();
                Other(main, "订金管理", "订金返还");
            });
            string slips = string.Join("", System.IO.Directory.GetFiles("DeviceOutput", "*COM1*").Select(f => System.IO.File.ReadAllText(f, System.Text.Encoding.UTF8)));
            Assert.Contains("订金收取", slips);
            Assert.DoesNotContain("订金返还", slips);
        }

        [Fact]
        public void CakeOrder_Cancelled_DepositPaidBack_CannotBePickedUp()
        {
            if (PosRun.Parent()) return;
            int opened = 0, listed = -1;
            Ui.When<FrmCustomerOrderForCake>(f =>
            {
                Text(f, "txtCusName", "王五");
                Text(f, "txtCusTel", "13900000009");
                Text(f, "txtOrdAmt", "50");
                Ui.Type(f, "\n");
            });
            Ui.When<FrmCustOrderPayWay>(f => Ui.Type(f, "\n"));
            Ui.When<FrmCustOrderPayWayByCancel>(f => Ui.Type(f, "\n"));       // the deposit back in cash
            Ui.When<FrmCusOrderDetail>(f =>
            {
                if (opened++ == 0) { Ui.Key(f, Keys.F3); return; }              // 取消订单
                listed = Ui.Field<DataGridView>(f, "dgvOrderMaster").Rows.Count;
                Ui.Key(f, Keys.Escape);
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000035\nk");
                Other(main, "蛋糕取货");
                Other(main, "蛋糕取货");
            });
            Assert.Contains("取消订货单,返还订金成功！", Ui.Messages);
            Assert.Equal("3", Bo("select status from bo_cus_order").Rows[0][0]);
            Assert.Equal(0, listed);
        }

        [Fact]
        public void AccountRepayment_AllUnticked_DownIntoTheListAgain_PaysTheOrderTicked()
        {
            if (PosRun.Parent()) return;
            // 测试公司 bought 120 on account earlier
            BoExec("insert into t_rm_gzcustomer(flow_no,branch_no,temp_cust_no,cust_name,cust_man,cust_tel,sale_amt,pay_amt,pay_flag,oper_id,oper_date) " +
                   "values ('00010124010100001','0001','GZ00012401010001','测试公司','王五','010-00000002',120,0,'0','1001','2024-01-01 10:00:00')");
            Ui.When<FrmGZCusFlow>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dgvOrderMaster");
                Ui.WaitUntil(() => grid.Rows.Count == 1);
                Ui.Key(f, Keys.F6);                                             // 全不选
                Ui.Key(f, Keys.F1);                                             // back to the query box
                Ui.Key(f, Keys.Down);                                           // and down into the list
                grid.Rows[0].Cells[0].Value = true;                             // ticked again
                Press(f, "btnOK");
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "1", "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Other(main, "挂账回款"));                  // gsh
            DataTable gz = Bo("select pay_amt, pay_flag from t_rm_gzcustomer");
            Assert.Equal("120 1", System.Convert.ToDecimal(gz.Rows[0]["pay_amt"]).ToString("0") + " " + gz.Rows[0]["pay_flag"]);
        }

        [Fact]
        public void AccountRepayment_RefusesNothing_FullRestSettlesTheDebt()
        {
            if (PosRun.Parent()) return;
            BoExec("insert into t_rm_gzcustomer(flow_no,branch_no,temp_cust_no,cust_name,cust_man,cust_tel,sale_amt,pay_amt,pay_flag,oper_id,oper_date) " +
                   "values ('00010124010100001','0001','GZ00012401010001','测试公司','王五','010-00000002',120,20,'0','1001','2024-01-01 10:00:00')");
            Ui.When<FrmGZCusFlow>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dgvOrderMaster");
                Ui.WaitUntil(() => grid.Rows.Count == 1);
                Assert.Equal(100m, System.Convert.ToDecimal(grid.Rows[0].Cells["pay_amt0"].Value));   // what is still owed
                grid.Rows[0].Cells[0].Value = true;
                grid.Rows[0].Cells["pay_amt0"].Value = 0m;
                Press(f, "btnOK");                                              // refused
                grid.Rows[0].Cells["pay_amt0"].Value = 100m;
                Press(f, "btnOK");
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "1", "0", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Other(main, "挂账回款"));
            Assert.Contains("本次回款金额不能为0！", Ui.Messages);
            DataTable gz = Bo("select pay_amt, pay_flag from t_rm_gzcustomer");
            Assert.Equal("120 1", System.Convert.ToDecimal(gz.Rows[0]["pay_amt"]).ToString("0") + " " + gz.Rows[0]["pay_flag"]);
        }
    }
}
