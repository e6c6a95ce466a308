using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The jobs that reach the WeChat micro-store (微会员 codes, online vouchers, 微订单 deliveries and
    /// their aggregated delivery) and the scan-and-go server (扫码购 refunds), from the default sale
    /// form. Both stand in inside the back-office program (WeChatStore, ScanGoStore), so the system
    /// parameter wsd_url and the ini's [pos] candao_url and scanshoping_url name the back office's address.
    /// </summary>
    public class WeChatStoreTests
    {
        static DataTable Bo(string sql) => Sqlite.Query(Sqlite.BackOffice, sql);

        /// <summary>Sets up the back office and the stand-ins' own data before the POS starts.</summary>
        static void BoExec(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        /// <summary>The branch's WeChat shop WX0001 (a version 3 shop) at the stand-in.</summary>
        static void Store()
        {
            Sqlite.HeadOffice("wsd_url", PosRun.BackOfficeUrl, true);
            Sqlite.HeadOffice("wx_shopid", "WX0001", true);
        }

        static void Press(Control c) => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        static string Row(DataTable t) => Row(t.Rows[0]);

        static string Row(DataRow r) => string.Join("|", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.##") : Convert.ToString(v).Trim()));

        /// <summary>The 微订单 window with the seeded home-delivery order W00012401010000000000001, placed today.</summary>
        static void MicroOrder(Action<FrmWOrderNew> job)
        {
            Store();
            BoExec("update t_rm_worder set oper_date=datetime('now','localtime') where sheet_no='W00012401010000000000001'");
            Ui.When<FrmWOrderNew>(f =>
            {
                Ui.WaitUntil(() => Ui.Field<DataGridView>(f, "dgvOrderMaster").Rows.Count == 1);
                job(f);
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "y"));                       // 微订单 (wrd)
        }

        /// <summary>自动识别 (F7, on with wx_shopid): an 18-digit dynamic code is the member's 微会员 code; an unknown one is refused.</summary>
        [Fact]
        public void MemberWindow_WeChatMemberCode_FindsTheMember()
        {
            if (PosRun.Parent()) return;
            Store();
            BoExec("insert into wx_member_code(code,card_id,expire_time) values ('100000012340000000','88000001',datetime('now','localtime','+5 minutes'))");
            Ui.When<FrmInputVip>(f =>
            {
                TextBox input = Ui.Field<TextBox>(f, "txtInput");
                input.Text = "100000012349999999";
                Ui.Key(input, Keys.Return);
                Assert.Equal("", input.Text);
                input.Text = "100000012340000000";
                Ui.Key(input, Keys.Return);
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "8", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\nM");
                Ui.WaitUntil(() => main._vipSaleState);
                Ui.Type(main, "+");
            });
            Assert.Contains("扫码获取会员卡号失败,付款码无效或过期,请在微会员上重新生成付款码进行扫码!", Ui.Messages);
            Assert.Equal("88000001", Sqlite.Query(Sqlite.Sale, "select card_id from t_rm_saleflow").Rows[0][0].ToString().Trim());
        }

        /// <summary>
        /// 扫二维码 (F2) in the 购物券 window: the online voucher pays 5.00 of a 16.00 bill and is used on
        /// the store under the sale; on the sale's return the cashier takes the voucher line off the
        /// refund and the voucher goes back to the store, free again.
        /// </summary>
        [Fact]
        public void OnlineVoucher_ScannedInTheVoucherWindow_PaysPart_AndGoesBackOnTheReturn()
        {
            if (PosRun.Parent()) return;
            Store();
            Sqlite.HeadOffice("pos_check_shp", "1", true);                      // 启用代金券
            Sqlite.HeadOffice("pos_return_gift", "0", true);                    // the refund doesn't re-post the voucher line itself
            Ui.When<FrmPayGWQ>(f =>
            {
                Ui.Key(f, Keys.F2);
                Ui.Field<TextBox>(f, "tbxInput").Text = "8800000000000001";
                Press(Ui.Field<Control>(f, "btnOk"));
            });
            int pays = 0;
            string sold = null;
            DataTable used = null;
            Ui.When<FrmPay>(pay =>
            {
                if (pays++ == 0) Ui.Tap(pay, "gwq", "1", "1", "enter");          // the voucher, then 11 cash
                else
                {
                    Ui.Tap(pay, "gwq");                                         // the voucher on the refund ...
                    Assert.Single(Ui.Field<FrmMain>(pay, "_frmMain")._listPayFlow);
                    Ui.Tap(pay, "can");                                         // ... taken off: it goes back to the store
                    Assert.Empty(Ui.Field<FrmMain>(pay, "_frmMain")._listPayFlow);
                    Ui.Tap(pay, "1", "6", "enter");
                }
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000011\n+");
                sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
                used = Bo("select status, use_orderno from wx_voucher where id='V0001'");
                Ui.Type(main, "a+");
            });
            DataTable sale = Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, pay_card, memo from t_rm_payflow where sell_way='A' order by flow_id");
            Assert.Equal("SHP|5|8800000000000001|线上优惠券|8800000000000001|V0001", Row(sale));
            Assert.Equal("1|" + sold, Row(used));
            Assert.Equal("0|", Row(Bo("select status, ifnull(use_orderno,'') from wx_voucher where id='V0001'")));
        }

        /// <summary>
        /// The member's vouchers (F4 in the 购物券 window): the member's certificate and online voucher
        /// are offered; both chosen pay part of the bill and each is used on its server.
        /// </summary>
        [Fact]
        public void MemberVouchers_CertificateAndOnlineVoucherChosen_PayPart()
        {
            if (PosRun.Parent()) return;
            Store();
            Sqlite.HeadOffice("pos_check_shp", "1", true);                      // 启用代金券
            BoExec("update t_rm_vip_info set openid='oWX000000001' where card_id='88000001';" +          // a 微会员 of the store
                   "insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,branchlist,datatype,datalist,cert_code,card_id,begin_date,end_date) values ('GC0000000002','0',3,'0','','','','','88000001','2024-01-01','2099-12-31')");
            Ui.When<FrmInputVip>(f =>
            {
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            Ui.When<FrmGiftCertShow>(f => f.Close());                          // the vouchers offered at member entry: not now
            string offered = null;
            Ui.When<FrmGiftCertShowNew>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dataGridView1");
                offered = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["giftcert_no"].Value + " " + r.Cells["endDate"].Value));
                for (int i = 0; i < grid.Rows.Count; i++) Ui.Call(f, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, i));
                Ui.Key(f, Keys.Return);
            });
            Ui.When<FrmPayGWQ>(f => Ui.Key(f, Keys.F4));
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "gwq", "5", "enter");                                // both chosen, then the rest 5.00 cash
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\nm");
                Ui.WaitUntil(() => main._vipSaleState);
                Ui.Type(main, "+");
            });
            Assert.Equal("GC0000000002 2099-12-31,V0001 2099-12-31", offered);
            DataTable pays = Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, pay_card, flow_no from t_rm_payflow order by flow_id");
            string sold = pays.Rows[0]["flow_no"].ToString();
            Assert.Equal(new[] { "SHP|3|GC0000000002", "SHP|5|V0001", "RMB|5|" }, pays.Rows.Cast<DataRow>().Select(r => Row(r).Replace("|" + sold, "")));
            Assert.Equal("1|" + sold, Row(Bo("select status, use_flow_no from t_rm_gift_certificate where giftcert_no='GC0000000002'")));
            Assert.Equal("1|" + sold, Row(Bo("select status, use_orderno from wx_voucher where id='V0001'")));
        }

        /// <summary>The member's vouchers (F4 in the 购物券 window): the online voucher is for another store only, so it is refused and only the certificate pays.</summary>
        [Fact]
        public void MemberVouchers_OnlineVoucherOfAnotherStore_IsRefused()
        {
            if (PosRun.Parent()) return;
            Store();
            Sqlite.HeadOffice("pos_check_shp", "1", true);
            BoExec("update t_rm_vip_info set openid='oWX000000001' where card_id='88000001';" +
                   "update wx_voucher set branchtypes='0002' where id='V0001';" +
                   "insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,branchlist,datatype,datalist,cert_code,card_id,begin_date,end_date) values ('GC0000000002','0',3,'0','','','','','88000001','2024-01-01','2099-12-31')");
            Ui.When<FrmInputVip>(f =>
            {
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            Ui.When<FrmGiftCertShow>(f => f.Close());
            Ui.When<FrmGiftCertShowNew>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dataGridView1");
                for (int i = 0; i < grid.Rows.Count; i++) Ui.Call(f, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, i));
                Ui.Key(f, Keys.Return);
            });
            Ui.When<FrmPayGWQ>(f => Ui.Key(f, Keys.F4));
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "gwq", "1", "0", "enter");                          // the certificate, then 10.00 cash
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\nm");
                Ui.WaitUntil(() => main._vipSaleState);
                Ui.Type(main, "+");
            });
            DataTable pays = Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, pay_card from t_rm_payflow order by flow_id");
            Assert.Equal(new[] { "SHP|3|GC0000000002", "RMB|10|" }, pays.Rows.Cast<DataRow>().Select(Row));
            Assert.Equal("0", Row(Bo("select status from wx_voucher where id='V0001'")));
        }

        /// <summary>微订单 快递 (F7): the store's express companies are listed; the one picked and its waybill are recorded by the store and the back office.</summary>
        [Fact]
        public void MicroOrder_Express_RecordsTheDeliveryOnTheStoreAndTheBackOffice()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmWOrderExpress>(f =>
            {
                ComboBox companies = Ui.Field<ComboBox>(f, "cboBoxDeliveryType1");
                Ui.WaitUntil(() => companies.Items.Count == 2 && Ui.Field<RadioButton>(f, "radDeliveryType1").Checked);
                companies.SelectedIndex = 1;                                    // 中通快递
                Ui.Field<TextBox>(f, "txtBoxExpressNo").Text = "ZT0000000001";
                Ui.Key(f, Keys.Enter);
            });
            MicroOrder(f => Ui.Key(f, Keys.F7));
            Assert.Contains("线上订单已通过快递发货，本地微订单信息已更新！", Ui.Messages);
            Assert.Equal("1|12|中通快递|ZT0000000001", Row(Bo("select delivery_type, express_company, express_company_name, express_no from wx_order_deliver where orderno='W00012401010000000000001'")));
            Assert.Equal("1|12|中通快递|ZT0000000001", Row(Bo("select delivery_type, express_company, other_express_company_name, other_express_no from t_rm_worder where sheet_no='W00012401010000000000001'")));
        }

        /// <summary>微订单 聚合配送: the order is pushed once (the back office notes delivery type 4); asked again, the store tells its driver status.</summary>
        [Fact]
        public void MicroOrder_AggregatedDelivery_PushedThenItsStatusShown()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("candao_url", PosRun.BackOfficeUrl.TrimEnd('/'));
            MicroOrder(f =>
            {
                Press(Ui.Field<Control>(f, "btnRef"));                          // 是否进行聚合配送？ Yes
                Press(Ui.Field<Control>(f, "btnRef"));
            });
            Assert.Contains("订单推送成功!", Ui.Messages);
            Assert.Contains("订单[W00012401010000000000001]已发起配送，当前配送状态：待接单!", Ui.Messages);
            Assert.Equal("0001|2", Row(Bo("select branchno, driver_status from wx_candao_order where orderno='W00012401010000000000001'")));
            Assert.Equal("4|聚合配送", Row(Bo("select delivery_type, other_express_company_name from t_rm_worder where sheet_no='W00012401010000000000001'")));
        }

        /// <summary>扫码购订单 全退: the back office gives the paid order's lines back to the till as a return, and the scan-and-go server is told of the full refund.</summary>
        [Fact]
        public void ScanAndGoOrder_FullRefund_IsToldToTheScanAndGoServer()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("scanshoping_url", PosRun.BackOfficeUrl);
            BoExec("insert into t_rm_sorder(orderno,branch_no,flow_no,adddate,check_status,orderman,ordertel,card_id,pay_type,paystatus,tot_amt) values " +
                   "('SG0001','0001','SG0001',datetime('now','localtime'),'0','李雷','13900000031','','WXF','1',16);" +
                   "insert into t_rm_sorder_detail(orderno,flow_id,itemno,ordernum,saleprice,amount) values ('SG0001',1,'000001',2,8,16);" +
                   "insert into sg_order(shopid,orderno,amt) values ('0001','SG0001',16)");
            Ui.When<FrmSOrder>(f =>
            {
                Ui.WaitUntil(() => Ui.Field<DataGridView>(f, "dgvOrderMaster").Rows.Count == 1);
                Press(Ui.Field<Control>(f, "btnRefundFull"));                  // 确定要退货吗? Yes
                f.Close();
            });
            Pos.Sale<FrmMain>(main => new FrmOtherFunc(main).CallOtherFunc("扫码购订单"));
            Assert.Contains("退货成功,上传流水后将更新退货信息", Ui.Messages);
            Assert.Equal("000001|2|16|B", Row(Sqlite.Query(Sqlite.Sale, "select item_no, sale_qnty, sale_money, sell_way from t_rm_saleflow")));
            Assert.Equal("16|all", Row(Bo("select refund_amt, status from sg_order where orderno='SG0001'")));
        }
    }
}
