using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The goods and service jobs: rentals, value-added services, online points orders, batches and the top-up offered at payment.</summary>
    public class GoodsServiceTests
    {
        static object BackOffice(string sql) => Sqlite.Scalar(Sqlite.BackOffice, sql);

        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        /// <summary>Types a value into a grid cell as the cashier does, so the grid's CellEndEdit runs.</summary>
        static void Edit(DataGridView dgv, int row, string col, string value)
        {
            dgv.Focus();
            dgv.CurrentCell = dgv.Rows[row].Cells[col];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = value;
            dgv.EndEdit();
        }

        static void Cash(ComboBox pay) => pay.SelectedItem = pay.Items.Cast<eShop5POS.Commen.ListItem>().First(i => i.Value == "RMB");

        static void PayCash(string amount)
        {
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, amount.Select(ch => ch.ToString()).Concat(new[] { "enter" }).ToArray());
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
        }

        /// <summary>Two umbrellas lent with rent 5 and deposit 20 each; when they come back the 40 deposit goes back to the customer.</summary>
        [Fact]
        public void Rental_LendWithDeposit_ThenReturn()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert into t_is_lend_info(trans_no,trans_name,branch_no,qty,cost_amt,rent_amt) values ('R01','雨伞','',3,20,5)");
            string flowNo = null;
            int opened = 0;
            Ui.When<FrmRentService>(f =>
            {
                if (++opened == 1)
                {
                    Edit(Ui.Field<DataGridView>(f, "dgvRent"), 0, "num", "2");
                    Ui.Field<TextBox>(f, "txtCusName").Text = "李四";
                    Ui.Field<TextBox>(f, "txtCusTel").Text = "13900000002";
                    Cash(Ui.Field<ComboBox>(f, "cboPayment"));
                    Ui.Click(Ui.Field<Control>(f, "btnOK"));
                    flowNo = Ui.Messages.Last().Split('：').Last();
                    return;
                }
                Ui.Field<TextBox>(f, "txtRetFlowNo").Text = flowNo;
                Ui.Key(f, Keys.F6);                       // 查询
                Ui.Key(f, Keys.F7);                       // 归还 the selected line
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                main.RentQuery();
                main.RentQuery();
            });
            Assert.Contains("归还成功！", Ui.Messages);
            Assert.Equal(40m, Convert.ToDecimal(BackOffice($"select sum(pay_amount) from t_rm_payflow where flow_no='{flowNo}' and pay_way='LCA'")));
            Assert.Equal(40m, Convert.ToDecimal(BackOffice("select sum(pay_amount) from t_rm_payflow where sell_way='B' and memo='租赁归还'")));
            Assert.Equal("1", BackOffice($"select group_concat(status) from t_is_lend_flow where flow_no='{flowNo}'"));
        }

        /// <summary>A car wash service (type SAC) bought twice at 15, paid cash: the back office keeps the lines and the pay flow.</summary>
        [Fact]
        public void ValueAddedService_BuyPaidCash()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert into t_is_payment_detail(pay_way,trans_no,trans_name,df_price) values ('SAC','S01','洗车',15),('SAC','S02','打蜡',30)");
            Ui.When<FrmVASQuery>(f => { Ui.Key(f, Keys.F1); f.Close(); });
            Ui.When<FrmVASQueryDetail>(f =>
            {
                Edit(Ui.Field<DataGridView>(f, "dgvVASList"), 0, "num", "2");
                Cash(Ui.Field<ComboBox>(f, "cmbPayment"));
                Ui.Field<TextBox>(f, "txtCusName").Text = "李四";
                Ui.Click(Ui.Field<Control>(f, "btnOK"));
            });
            Pos.Sale<FrmMain>(main => main.VASQuery());
            Assert.Contains("购买增值服务成功！", Ui.Messages);
            Assert.Equal("S01 2 15", BackOffice("select trans_no||' '||cast(sale_qty as int)||' '||cast(price as int) from t_rm_payflow_is"));
            Assert.Equal(30m, Convert.ToDecimal(BackOffice("select pay_amount from t_rm_payflow where memo like '%(增值服务)'")));
        }

        /// <summary>An online points order of two bottles of water for 40 points is handed over: the order is done, the stock and the member's points go down.</summary>
        [Fact]
        public void OnlinePointsOrder_HandOver()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert into t_rm_olscore_order(flow_no,flow_id,card_id,item_no,item_barcode,sale_qnty,score,status,oper_date) values ('OL0001',1,'88000001','000004','6900000000042',2,40,'0','2024-01-01 00:00:00')");
            Ui.When<FrmOLScoreOrder>(f =>
            {
                Ui.Field<TextBox>(f, "txtFlowNo").Text = "OL0001";
                Ui.Key(f, Keys.F3);                       // 查询
                Ui.Key(f, Keys.F5);                       // 发货
            });
            Pos.Sale<FrmMain>(main => main.OLScoreOrder());
            Assert.Contains("发货成功！", Ui.Messages);
            Assert.Equal("1", BackOffice("select status from t_rm_olscore_order where flow_no='OL0001'"));
            Assert.Equal(198m, Convert.ToDecimal(BackOffice("select sum(stock_qty) from t_im_branch_stock where branch_no='0001' and item_no='000004'")));
            Assert.Equal(80m, Convert.ToDecimal(BackOffice("select now_acc_num from t_rm_vip_info where card_id='88000001'")));
        }

        /// <summary>
        /// An item kept by batch (stock_type P, 批次管理 on) with 自动选择批次 set in the setup form: the sale takes
        /// the batch that runs out first among those with stock, not the earlier one that has none.
        /// </summary>
        [Fact]
        public void BatchItem_SaleTakesTheFirstExpiringBatchInStock()
        {
            if (PosRun.Parent()) return;
            BackOffice(@"insert into t_sys_system(sys_var_id,sys_var_value) values ('item_batch','1');
                insert into t_bd_item_info(item_no,item_subno,item_name,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,change_price,en_dis,main_supcust,build_date,vip_acc_flag,vip_acc_num,scheme_price,day_clean,stock_type)
                  values ('000031','31','鲜牛奶','03','01','自制','盒','',3,3,6,6,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,6,'0','P');
                insert into t_bd_item_barcode(item_no,item_barcode) values ('000031','6900000000318');
                insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values ('0001','000031',3,3,6,6,6,0,0,0,0,'','0');
                insert into t_bd_item_batch(item_no,item_barcode,produce_date,valid_date) values ('000031','B1','2026-01-01','2026-02-01'),('000031','B2','2026-01-05','2026-02-05'),('000031','B3','2026-01-09','2026-02-09');
                insert into t_im_branch_stock(branch_no,item_no,item_barcode,stock_qty,oper_date) values ('0001','000031','B2',5,'2024-01-01 00:00:00'),('0001','000031','B3',5,'2024-01-01 00:00:00');");
            Gfunc.SetLocalSysParam("pos", "itembarcode_select", "1", Application.StartupPath + "\\sxebakPOS.ini");
            PayCash("6");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000318\n");
                Ui.Type(main, "+");
            });
            Assert.Equal("B2", Sales("select item_barcode from t_rm_saleflow where item_no='000031'").Rows[0][0].ToString().Trim());
        }

        /// <summary>Paying 14: the pay form offers the smallest recharge promotion covering it (top up 50, 5 given).</summary>
        [Fact]
        public void SmallTopUp_OfferedAtPayment()
        {
            if (PosRun.Parent()) return;
            BackOffice("insert into t_rm_vip_saveset(start_amt,send_amt,begin_date) values (50,5,'2024-01-01'),(100,15,'2024-01-01')");
            string offer = null;
            Ui.When<FrmPay>(pay =>
            {
                // the offer is made at the end of the pay form's Shown, after the handler's first look
                var btn = Ui.Field<SmartLabel>(pay, "btnSmallReserve");
                var t = new Timer { Interval = 200 };
                DateTime end = DateTime.Now.AddSeconds(10);
                t.Tick += (s, e) =>
                {
                    if (!btn.Visible && DateTime.Now < end) return;
                    t.Stop();
                    offer = btn.TopLeftText + " " + btn.BottomRightText;
                    Ui.Tap(pay, "2", "0", "enter");
                    Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                    Ui.Tap(pay, "enter");
                };
                t.Start();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Type(main, "+");
            });
            Assert.Equal("充50¥ 赠5¥", offer);
        }
    }
}
