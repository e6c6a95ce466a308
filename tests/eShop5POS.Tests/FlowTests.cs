using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Flows the back office keeps for the till: the member special-price sheets and what each member
    /// bought on them, pre-sale orders (预售单) taken into a sale, serial-numbered returns, and the
    /// pay way a scan-and-shop (扫码购) refund sets on its sale.
    /// </summary>
    public class FlowTests
    {
        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        /// <summary>Sets up the back office, as its own screens (or an earlier upload) would.</summary>
        static void ServerExec(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        static void Menu(Form main, string name)
        {
            Control b = Ui.Find(main, c => c.Tag != null && c.Tag.ToString().Split(' ')[0] == name) ?? throw new System.Exception("no menu " + name);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(b, new object[] { System.EventArgs.Empty });
        }

        static void PayCash(string amount) => Ui.When<FrmPay>(pay =>
        {
            Ui.Tap(pay, amount.Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
            Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
            Ui.Tap(pay, "enter");
        });

        static string Lines(string sql) => string.Join(",", Sales(sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.##") : v.ToString().Trim()))));

        /// <summary>
        /// 会员特价 (vip_spe_price): a sheet sells item 000001 to members at 5 (member price 7.5), at
        /// most two a member; member 88000001 bought one on an earlier sale (GetOldSaleFlowNew), so of
        /// the two on this sale only the first gets the special price. The sale form prices by the sheet
        /// only for a sale it brings back after a power loss (the member on its last line, here 000002).
        /// </summary>
        [Fact]
        public void MemberSpecialPrice_LimitCountsEarlierSales()
        {
            if (PosRun.Parent()) return;
            ServerExec(@"insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','vip_spe_price','1');
                insert into t_rm_vip_speprice_master(sheet_no,sheet_memo,begin_date,end_date,vip_type,oper_date,oper_man,approve_flag,model_type,total_limit_qty,vip_limit_qty,day_limit_qty,branch_no)
                    values ('VS0001','会员特价',date('now','localtime','-1 day'),date('now','localtime','+1 day'),'ALL',datetime('now','localtime'),'1001',1,0,0,2,0,'0001');
                insert into t_rm_vip_speprice_detail(sheet_no,item_no,sale_price,vip_sheet_qty) values ('VS0001','000001',5,0);
                insert into t_rm_vip_speprice_saleflow(sheet_no,card_id,item_no,qty,sale_date,flow_no) values ('VS0001','88000001','000001',1,date('now','localtime','-1 day'),'00010124010100001')");
            Pos.Login();
            t_rm_saleflow cut = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, "000002", 1, false, "0", true);   // the line on the till when the power went
            cut.flow_id = 1;
            cut.sell_way = 'A';
            cut.card_id = "88000001";
            cut.sale_money = cut.sale_price;
            RetailGlobal.Bll.SaveTempSaleRow(new List<t_rm_saleflow> { cut });
            PayCash("18");
            Pos.Sale<FrmMain>(main =>
            {
                Assert.True(main._vipSaleState);
                Ui.Type(main, "6900000000011\n6900000000011\n+");
            });
            Assert.Equal("000002|5.5|pv,000001|5|vs,000001|7.5|pv", Lines("select item_no, sale_price, spec_flag from t_rm_saleflow order by flow_id"));
        }

        /// <summary>预售单: the open orders are listed; one is deleted at the back office, the other rung up at its price and salesman.</summary>
        [Fact]
        public void PreSaleOrder_DeleteOne_TakeTheOtherIntoTheSale()
        {
            if (PosRun.Parent()) return;
            ServerExec(@"insert into t_rm_pdj_saleflow(flow_no,flow_id,voucher_no,branch_no,card_id,item_no,sale_qnty,sale_price,is_saleprice,sale_man,sell_way,oper_date,flag) values
                ('PD0001',1,'YS0001','0001','','000002',2,5,'1','1001','A',datetime('now','localtime','-1 hour'),'0'),
                ('PD0002',1,'YS0002','0001','','000003',1,9,'0','1001','A',datetime('now','localtime'),'0')");
            Ui.When<FrmQueryPdjFlow>(f =>
            {
                var grid = Ui.Field<DataGridView>(f, "dgvItem");
                Ui.Call(f, "btnQuery_Click", null, System.EventArgs.Empty);
                Assert.Equal(2, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[0].Cells["voucher_no"];            // the newest: YS0002
                grid.Rows[0].Selected = true;
                Ui.Call(f, "button1_Click", null, System.EventArgs.Empty);      // 删除
                Assert.Equal(new[] { "YS0001" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["voucher_no"].Value.ToString()));
                grid.CurrentCell = grid.Rows[0].Cells["voucher_no"];
                Ui.Call(f, "btnOK_Click", null, System.EventArgs.Empty);
            });
            PayCash("10");
            Pos.Login();
            var shown = new DataTable();                                     // the setup form's other-functions tab: 预售单 ticked (hidden by default)
            shown.Columns.Add("row_no");
            shown.Columns.Add("fun_name");
            shown.Columns.Add("is_show");
            shown.Rows.Add("0", "预售单", "1");
            RetailGlobal.Bll.SetOtherFuncKey(shown);
            Pos.Sale<FrmMain>(main =>
            {
                Menu(main, "预售单");
                Ui.Type(main, "+");
            });
            Assert.Equal("000002|2|5|1001", Lines("select item_no, sale_qnty, sale_price, sale_man from t_rm_saleflow"));
            Assert.Equal("YS0001", Sqlite.Query(Sqlite.BackOffice, "select voucher_no from t_rm_pdj_saleflow").Rows.Cast<DataRow>().Single()[0]);
        }

        /// <summary>序列号 (is_must_item_sn): a return against the receipt takes only a serial the back office has on it as sold.</summary>
        [Fact]
        public void SerialReturn_RefusesASerialNotSold()
        {
            if (PosRun.Parent()) return;
            ServerExec(@"insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','is_must_item_sn','1');
                update t_bd_item_info set base_sn_flag='1' where item_no='000001'");
            var serials = new Queue<string>(new[] { "SN001", "SN999", "SN001" });   // sold; then at the return a wrong one, then the sold one
            Ui.When<FrmSnFlag>(f =>
            {
                Ui.Field<TextBox>(f, "txtSn").Text = serials.Dequeue();
                Ui.Call(f, "btnOk_Click", null, System.EventArgs.Empty);
            });
            string sold = null;
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            PayCash("8");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                sold = Sales("select flow_no from t_rm_saleflow").Rows[0][0].ToString();
                ServerExec($"insert into t_rm_saleflow(flow_no,flow_id,branch_no,item_no,sale_qnty,sale_price,sale_money,sell_way,item_sn,oper_date) values ('{sold}',1,'0001','000001',1,8,8,'A','SN001',datetime('now','localtime'))");   // the sale as uploaded
                Ui.Type(main, "a");
                Ui.Type(main, "+");
            });
            Assert.Contains("该序列号不存在，请重新输入！", Ui.Messages);
            Assert.Equal("SN001", Sales("select item_sn from t_rm_saleflow where sell_way='B'").Rows[0][0].ToString().Trim());
        }
        /// <summary>
        /// 被挂账单据留存 (pos_detain_goods): goods stored from a receipt sold on account can be taken only
        /// while what is taken, with what was returned from the receipt since (GetPosLuggageJTHByFlowNo),
        /// stays within what was paid on it: 14 taken + 8 returned is more than the 10 paid twice over.
        /// </summary>
        [Fact]
        public void StoredGoods_TakenBack_ReturnsCountAgainstTheUnpaidDebt()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','pos_detain_goods','1')");
            string flow = null;
            int selects = 0;
            PayCash("20");
            Ui.When<FrmJCModeSelect>(f => Ui.Key(f, Keys.F1));                 // 原单寄存
            Ui.When<FrmRetInputCusNo>(f => { Ui.Field<MaskedTextBox>(f, "mtbxFlowNo").Text = flow; Ui.Type(f, "\n"); });
            Ui.When<FrmJCSelect>(f =>
            {
                Ui.Call(f, "btnAll_Click", null, System.EventArgs.Empty);      // 全寄存 / 全提
                if (selects++ == 1) f.Close();                                  // the taking refused: the cashier leaves
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");             // 8 + 6
                flow = Sales("select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Sqlite.Upload();
                Ui.Type(main, "t");                                             // 寄存
                ServerExec($@"insert into t_rm_gzcustomer(flow_no,branch_no,temp_cust_no,cust_name,sale_amt,pay_amt,pay_flag,oper_id,oper_date) values ('{flow}','0001','GZ0001','测试公司',14,10,'0','1001',datetime('now','localtime'));
                    insert into t_rm_saleflow(flow_no,flow_id,branch_no,item_no,sale_price,source_price,sale_qnty,sale_money,sell_way,oper_id,oper_date,memo) values ('R{flow}',1,'0001','000001',8,8,1,8,'B','1001',datetime('now','localtime'),'{flow}')");
                Ui.Type(main, "h");                                             // 取货
            });
            Assert.Contains(Ui.Messages, m => m.StartsWith("本次所提商品对应单号存在未回款金额"));
            Assert.Equal(0, Sqlite.Query(Sqlite.BackOffice, $"select * from t_rm_luggage where flow_no='{flow}' and real_qty<>0").Rows.Count);
        }

        /// <summary>扫码购 full refund by WeChat: the order's sale, paid in cash at the till, takes the refund's pay way WXF.</summary>
        [Fact]
        public void ScanShopRefund_SetsTheSalesPayWayToTheRefunds()
        {
            if (PosRun.Parent()) return;
            PayCash("8");
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n+"));
            var pays = Sales("select flow_no, pay_way from t_rm_payflow").Rows.Cast<DataRow>()
                .Select(r => new eShop5POS.MODEL.t_rm_payflow { flow_no = r["flow_no"].ToString(), pay_way = r["pay_way"].ToString() }).ToList();
            Ui.Call(new EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Business.OrderBusiness(), "RefundFullModifyPayTypeAsync", pays, "wxpay");
            Assert.Equal("WXF", Lines("select pay_way from t_rm_payflow"));
        }
    }
}
