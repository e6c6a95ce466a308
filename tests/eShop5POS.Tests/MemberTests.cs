using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The member jobs on the sale form the POS opens by default (FrmMain): a member for the sale (its
    /// prices and points), member query, issuing and changing cards, topping up stored value; then the
    /// rules they rest on. What the back office keeps is read from its own database beside the POS.
    /// </summary>
    public class MemberTests
    {
        static DataTable Server(string sql) => Sqlite.Query(Sqlite.BackOffice, sql);

        static object Vip(string column, string card = "88000001") => Server("select " + column + " from t_rm_vip_info where card_id='" + card + "'").Rows.Cast<DataRow>().Select(r => r[0]).FirstOrDefault();

        /// <summary>Sets up the back office (before the POS starts and downloads), as its own screens would.</summary>
        static void ServerExec(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        static void PayCash(string amount)
        {
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, amount.Select(ch => ch.ToString()).Concat(new[] { "enter" }).ToArray());
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
        }

        [Fact]
        public void VipKey_ByPhone_MemberPricesAndPoints()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','pos_vip_IsLike','0')");   // members are also found by phone
            Ui.When<FrmInputVip>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtInput").Text = "13800000001";
                Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
            });
            PayCash("20");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n");
                Ui.Type(main, "M");                                   // the vip key
                Ui.WaitUntil(() => main._vipSaleState);
                Assert.Equal(7.5m, main._listSaleFlow[0].sale_price);  // the member price, not 8
                Ui.Type(main, "6900000000028\n+");
            });
            DataTable lines = Sqlite.Query(Sqlite.Sale, "select item_no, sale_price, card_id from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000001|7.5|88000001", "000002|5.5|88000001" },
                lines.Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim() + "|" + System.Convert.ToDecimal(r[1]) + "|" + r[2].ToString().Trim()));
            Assert.Equal(120m + 13m, System.Convert.ToDecimal(Vip("acc_num")));   // a point a yuan of the 13 paid
        }

        /// <summary>The member key on the pay form's sale (no payment entered yet): the member is taken and the sale repriced at member prices.</summary>
        [Fact]
        public void VipKey_AtThePayStage_MemberPrices()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmInputVip>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
            });
            Ui.When<FrmPay>(pay =>
            {
                FrmMain main = Ui.Field<FrmMain>(pay, "_frmMain");
                Ui.Type(main, "M");                                   // the vip key
                Assert.True(main._vipSaleState);
                Ui.Tap(pay, "1", "3", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            DataTable lines = Sqlite.Query(Sqlite.Sale, "select item_no, sale_price, card_id from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000001|7.5|88000001", "000002|5.5|88000001" },
                lines.Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim() + "|" + System.Convert.ToDecimal(r[1]) + "|" + r[2].ToString().Trim()));
        }

        [Fact]
        public void VipKey_MemberGiftItem_TakenWithTheSale()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_vip_gift_goods(card_id,item_no,gift_nums,oper_date) values ('88000001','000004',2,datetime('now','localtime'))");   // two bottles granted
            Ui.When<FrmInputVip>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
            });
            Ui.When<FrmVipGiftGoods>(frm =>
            {
                var grid = Ui.Field<DataGridView>(frm, "gvGoods");
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Ui.Key(frm, Keys.Space);                              // tick the gift
                Ui.Key(frm, Keys.Return);
            });
            PayCash("10");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\nM");                    // an item, then the member: "take the gifts?" is answered yes
                Ui.WaitUntil(() => main._listSaleFlow.Count == 2);
                Ui.Type(main, "+");
            });
            Assert.Contains("您有赠送商品可以领取，是否领取？", Ui.Messages);
            DataTable gift = Sqlite.Query(Sqlite.Sale, "select sale_qnty, sale_money, sell_way from t_rm_saleflow where item_no='000004'");
            Assert.Equal("2|0|C", string.Join("|", gift.Rows[0].ItemArray.Select(v => v is string t ? t : System.Convert.ToDecimal(v).ToString("0.##"))));
            Assert.Equal("1|0001", string.Join("|", Server("select status, take_branch from t_rm_vip_gift_goods").Rows[0].ItemArray));
        }

        /// <summary>
        /// Two pick-up vouchers (领用券) of the member, each for a set (套餐 100009: bread and croissant),
        /// taken at member entry: the sets and their parts are lines 1-6, and the bill is held with
        /// all six.
        /// </summary>
        [Fact]
        public void VipKey_TwoPickUpVouchersForSets_EachLineItsOwnNumber()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            PickUpVouchersForSets<FrmMainNew>();
        }

        /// <summary>The same pick-up vouchers on the default sale form FrmMain.</summary>
        [Fact]
        public void VipKey_TwoPickUpVouchersForSets_OnTheDefaultSaleForm()
        {
            if (PosRun.Parent()) return;
            PickUpVouchersForSets<FrmMain>();
        }

        /// <summary>The set 100009 (套餐): a bread and a croissant.</summary>
        const string BreakfastSet = @"insert into t_bd_item_info(item_no,item_subno,item_name,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,change_price,en_dis,main_supcust,build_date,vip_acc_flag,vip_acc_num,scheme_price,day_clean) values
                ('100009','19','早餐套餐','01','01','自制','套','',10,10,14,14,'8','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,14,'0');
                insert into t_bd_item_combsplit(comb_item_no,item_no,item_qty,sort_no) values ('100009','000001',1,1),('100009','000002',1,2);";

        static void PickUpVouchersForSets<TMain>() where TMain : Form
        {
            ServerExec(BreakfastSet + @"insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,branchlist,datatype,datalist,cert_code,card_id,begin_date,end_date) values
                    ('LY0000000001','1',0,'0','','','','','88000001','2024-01-01','2099-12-31'),('LY0000000002','1',0,'0','','','','','88000001','2024-01-01','2099-12-31')");
            Ui.When<FrmInputVip>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
            });
            Ui.When<FrmGiftCertShow>(frm =>
            {
                Ui.Key(frm, Keys.F1);                                    // tick both pick-up vouchers
                foreach (DataRow r in ((DataTable)Ui.Field<BindingSource>(frm, "bindingSource1").DataSource).Rows)
                    r.EndEdit();                                         // committed as the grid does on leaving (Mono's grid keeps the row in edit)
                Ui.Call(frm, "btnOk_Click", null, System.EventArgs.Empty);
            });
            Ui.When<FrmGiftCertL>(frm =>
            {
                Ui.WaitUntil(() => frm.giftNo != "");
                var goods = new DataTable();                             // the voucher's goods: the set at 10
                goods.Columns.Add("item_no");
                goods.Columns.Add("sale_price", typeof(decimal));
                goods.Rows.Add("100009", 10m);
                Ui.Field<DataGridView>(frm, "dvList").DataSource = goods;
                Ui.Field<DataGridView>(frm, "dvList").Rows[0].Selected = true;
                Ui.Key(frm, Keys.Return);
            });
            string ids = null;
            Pos.Sale<TMain>(main =>
            {
                Ui.Type(main, "m");
                var lines = Ui.Field<System.Collections.Generic.List<EVMETOR.MODEL.t_rm_saleflow>>(main, "_listSaleFlow");
                Ui.WaitUntil(() => lines.Count == 6);
                ids = string.Join(" ", lines.Select(l => l.flow_id));
                Ui.Type(main, "p");                                      // hold the bill
            });
            Assert.Equal("1 2 3 4 5 6", ids);
            Assert.Equal("1 100009;2 000001;3 000002;4 100009;5 000001;6 000002", string.Join(";", Sqlite.Query(Sqlite.Sale, "select flow_id, item_no from t_rm_hungflow order by flow_id").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1].ToString().Trim())));
        }

        /// <summary>
        /// The 领用券 key (lyq) twice, each time with a pick-up voucher for the set 100009 (bread and
        /// croissant): the sets and their parts are lines 1-6, and the bill is held with all six; on
        /// both sale forms.
        /// </summary>
        [Fact]
        public void PickUpVoucherKey_ForASet_EachLineItsOwnNumber()
        {
            if (PosRun.Parent()) return;
            PickUpVoucherKeyForASet<FrmMain>();
        }

        [Fact]
        public void PickUpVoucherKey_ForASet_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            PickUpVoucherKeyForASet<FrmMainNew>();
        }

        static void PickUpVoucherKeyForASet<TMain>() where TMain : Form
        {
            ServerExec(BreakfastSet + @"insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,branchlist,datatype,datalist,cert_code,card_id,begin_date,end_date) values
                    ('LY0000000001','1',0,'0','','','','','','2024-01-01','2099-12-31'),('LY0000000002','1',0,'0','','','','','','2024-01-01','2099-12-31')");
            int n = 0;
            Ui.When<FrmGiftCertL>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtGiftNo").Text = "LY000000000" + ++n;
                Ui.Call(frm, "btnQuery_Click", null, System.EventArgs.Empty);
                var goods = new DataTable();                             // the voucher's goods: the set at 10
                goods.Columns.Add("item_no");
                goods.Columns.Add("sale_price", typeof(decimal));
                goods.Rows.Add("100009", 10m);
                Ui.Field<DataGridView>(frm, "dvList").DataSource = goods;
                Ui.Field<DataGridView>(frm, "dvList").Rows[0].Selected = true;
                Ui.Key(frm, Keys.Return);
            });
            string ids = null;
            Pos.Sale<TMain>(main =>
            {
                Ui.Call(main, "LeadingCertifiCate");                     // the lyq key, for each voucher
                Ui.Call(main, "LeadingCertifiCate");
                var lines = Ui.Field<System.Collections.Generic.List<EVMETOR.MODEL.t_rm_saleflow>>(main, "_listSaleFlow");
                Ui.WaitUntil(() => lines.Count == 6);
                ids = string.Join(" ", lines.Select(l => l.flow_id));
                Ui.Type(main, "p");                                      // hold the bill
            });
            Assert.Equal("1 2 3 4 5 6", ids);
            Assert.Equal("1 100009;2 000001;3 000002;4 100009;5 000001;6 000002", string.Join(";", Sqlite.Query(Sqlite.Sale, "select flow_id, item_no from t_rm_hungflow order by flow_id").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1].ToString().Trim())));
        }

        [Fact]
        public void VipQuery_FindsTheMember_AndItsStoredValueFlow()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_vip_savflow(card_id,card_no,branch_no,flow_no,oper_type,pay_way,add_amt,pay_amt,before_amt,after_amt,oper_id,oper_date) " +
                "values ('88000001','88000001','0001','SAV0001','充值','RMB',50,50,450,500,'1001',datetime('now','localtime'))");
            int menu = 0;
            DataTable flows = null;
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, menu++ == 0 ? Keys.F2 : Keys.F1));   // 查询会员卡信息, then 储值卡流水
            Ui.When<FrmVipQuery>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtKey").Text = "13800000001";
                Ui.Call(frm, "btnQuery_Click", null, null);
                Ui.Call(frm, "btnOk_Click", null, null);
            });
            Ui.When<FrmSavFlowQuery>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtcard_id").Text = "88000001";
                Ui.Key(frm, Keys.Return);
                flows = (DataTable)Ui.Field<DataGridView>(frm, "dgvFlowMaster").DataSource;
                frm.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.F4);
                Assert.True(main._vipSaleState);
                Assert.Equal("88000001", main._vipInfo.card_id);
                Ui.Key(main, Keys.F4);
            });
            Assert.Equal(new[] { "SAV0001|50" }, flows.Rows.Cast<DataRow>().Select(r => r["flow_no"] + "|" + System.Convert.ToDecimal(r["consum_amt"])));
        }

        [Fact]
        public void IssueCard_NewMemberOnTheServer()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, Keys.F6));   // 发卡
            Ui.When<FrmMakeVipCard>(frm =>
            {
                Ui.Key(frm, Keys.F5);                                   // 新增
                Ui.Field<TextBox>(frm, "txtCardID").Text = "88000002";
                Ui.Field<TextBox>(frm, "txtCardNO").Text = "88000002";
                Ui.Field<TextBox>(frm, "txtName").Text = "李四";
                Ui.Field<TextBox>(frm, "txtMobile").Text = "13800000002";
                Ui.Key(frm, Keys.F6);                                   // 保存
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F4));
            Assert.Contains("会员信息保存成功！", Ui.Messages);
            Assert.Equal("李四|13800000002|01|0001", string.Join("|", Server("select vip_name,mobile,card_type,branch_no from t_rm_vip_info where card_id='88000002'").Rows[0].ItemArray));
        }

        [Fact]
        public void ChangeCard_MovesTheMemberToTheNewCard()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, Keys.F10));  // 换卡
            Ui.When<FrmVipChange>(frm =>
            {
                var old = Ui.Field<TextBox>(frm, "txtOldCard");
                old.Text = "13800000001";
                old.Focus();
                Ui.Key(frm, Keys.Return);
                Ui.Field<TextBox>(frm, "txtNewCard").Text = "88000009";
                Ui.Call(frm, "btnOk_Click", null, null);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F4));
            Assert.Contains("换卡成功！", Ui.Messages);
            Assert.Null(Vip("card_id"));
            Assert.Equal("张三|500.00|120", string.Join("|", Vip("vip_name", "88000009"), Vip("residual_amt", "88000009"), Vip("acc_num", "88000009")));
        }

        [Fact]
        public void TopUp_StoredValue_RisesOnTheServer()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmSavCardAdd>(frm =>
            {
                var card = Ui.Field<TextBox>(frm, "tbxCardNo");
                card.Text = "88000001";
                card.Focus();
                Ui.Key(frm, Keys.Return);
                Ui.Field<TextBox>(frm, "tbxSavAmt").Text = "100";
                Ui.Field<TextBox>(frm, "tbxAmt").Text = "100";
                Ui.Call(frm, "btnOk_Click", null, null);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => main.CallKeyFunc(main.GetKeyFunc("chz")));   // the top-up key
            Assert.Equal("600.00", Vip("residual_amt"));
            Assert.Equal("充值|100|600", string.Join("|", Server("select oper_type, add_amt, after_amt from t_rm_vip_savflow where card_id='88000001'").Rows[0].ItemArray));
        }

        static EVMETOR.MODEL.t_rm_saleflow Line(string cls = "0102", string allowDiscount = "1") => new EVMETOR.MODEL.t_rm_saleflow
        {
            item_clsno = cls, allowDiscount = allowDiscount, source_price = 10m, sale_price = 10m, vip_price = 9m, vip_price2 = 8.5m, vip_price3 = 8m
        };

        static decimal MemberPrice(string saleWay, string priceType, EVMETOR.MODEL.t_rm_saleflow line, params (string cls, decimal disc)[] clsDiscounts) =>
            PromotionHelper.GetVipPriceInfo(new EVMETOR.MODEL.t_rm_vip_info { sale_way = saleWay, price_type = priceType, discount = 0.95m }, line,
                clsDiscounts.Select(d => new EVMETOR.MODEL.t_rm_vip_cls_discount { vip_type = "01", cls_no = d.cls, discount = d.disc }).ToList());

        [Fact]
        public void MemberPrice_FollowsThePriceType_ThenFallsBack()
        {
            RetailGlobal.VipDctItem = false;
            Assert.Equal(8m, MemberPrice("1", "3", Line()));                                      // price type 3: the third member price
            var noThird = Line(); noThird.vip_price3 = 0;
            Assert.Equal(9m, MemberPrice("1", "3", noThird));                                     // unset: the first member price
            var none = Line(); none.vip_price = 0; none.vip_price3 = 0;
            Assert.Equal(10m, MemberPrice("1", "3", none));                                       // none set: the sale price
            Assert.Equal(0m, MemberPrice("1", "2", Line(allowDiscount: "0")));                    // no member price on an item that takes no discount
        }

        [Fact]
        public void MemberDiscount_ByClass_WalksUpTheClasses()
        {
            RetailGlobal.VipDctItem = false;
            Assert.Equal(8.5m * 0.8m, MemberPrice("2", "2", Line(), ("01", 0.8m)));              // member price times the discount of the item's parent class
            Assert.Equal(10m * 0.7m, MemberPrice("0", "1", Line(), ("0102", 0.7m), ("01", 0.8m))); // discount sale: the nearest class wins
            Assert.Equal(10m * 0.95m, MemberPrice("0", "1", Line("0301"), ("01", 0.8m)));        // no class of its own: the member type's discount
        }

        [Fact]
        public void VipKey_LostCard_IsRefused()
        {
            if (PosRun.Parent()) return;
            ServerExec("update t_rm_vip_info set card_status='2' where card_id='88000001'");   // reported lost
            Ui.When<FrmInputVip>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
                Ui.Call(frm, "btnCancel_Click", null, null);
            });
            PayCash("10");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n");
                Ui.Type(main, "M");
                Ui.WaitUntil(() => Ui.Messages.Any(m => m.Contains("挂失")));
                Assert.False(main._vipSaleState);
                Assert.Equal(8m, main._listSaleFlow[0].sale_price);
                Ui.Type(main, "+");
            });
        }

        [Fact]
        public void IssueCard_MobileAlreadyRegistered_IsRefused()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, Keys.F6));
            Ui.When<FrmMakeVipCard>(frm =>
            {
                Ui.Key(frm, Keys.F5);
                Ui.Field<TextBox>(frm, "txtCardID").Text = "88000003";
                Ui.Field<TextBox>(frm, "txtCardNO").Text = "88000003";
                Ui.Field<TextBox>(frm, "txtName").Text = "王五";
                Ui.Field<TextBox>(frm, "txtMobile").Text = "13800000001";   // 张三's
                Ui.Key(frm, Keys.F6);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F4));
            Assert.Contains("手机号(13800000001)已注册过", Ui.Messages);
            Assert.Null(Vip("card_id", "88000003"));
        }

        [Fact]
        public void TopUp_OverTheBranchGrant_IsRefused()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','saving_grant_set','1');" +    // top-ups limited by the branch's grant
                "update t_sys_saving_grant set grant_amt=150 where branch_no='0001';" +
                "insert into t_rm_vip_savflow(card_id,card_no,branch_no,flow_no,oper_type,pay_way,add_amt,pay_amt,before_amt,after_amt,oper_id,oper_date) " +
                "values ('88000001','88000001','0001','SAV0001','充值','RMB',100,100,400,500,'1001',datetime('now','localtime'))");   // 100 of it used this year
            Ui.When<FrmSavCardAdd>(frm =>
            {
                var card = Ui.Field<TextBox>(frm, "tbxCardNo");
                card.Text = "88000001";
                card.Focus();
                Ui.Key(frm, Keys.Return);
                Ui.Field<TextBox>(frm, "tbxSavAmt").Text = "100";
                Ui.Field<TextBox>(frm, "tbxAmt").Text = "100";
                Ui.Call(frm, "btnOk_Click", null, null);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => main.CallKeyFunc(main.GetKeyFunc("chz")));
            Assert.Contains("充值金额已经超过授权金额，请在总部增加余额！", Ui.Messages);
            Assert.Equal("500.00", Vip("residual_amt"));
        }
    }
}
