using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Entering the items of a sale on the default sale form (FrmMain): the ways of finding an item,
    /// changing a line, weighing, salesperson and memos, the manager's grant; and the rules below them.
    /// Seed: 000021 酸奶面包 (own code 2101, mnemonic SNMB, 9.00), 21001 散称饼干 (weighed, 30.00/kg).
    /// </summary>
    public class ItemEntryTests
    {
        static List<t_rm_saleflow> Lines(FrmMain main) => Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow");

        static string Show(FrmMain main) => string.Join(" | ", Lines(main).Select(l => l.item_no + " x" + l.sale_qnty + " @" + l.sale_price + " =" + l.sale_money
            + " " + l.sell_way + " dct" + l.discount + " m" + l.sale_man + " " + l.memo)) + " MSG " + Ui.Field<Label>(main, "lbMessage").Text.Trim();

        static DataTable Saved(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        static string[] Rows(DataTable dt) => dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.###") : v is double f ? f.ToString("0.###") : v.ToString().Trim()))).ToArray();

        /// <summary>Pays what the pay form (old or new) still asks, rounded up to the yuan, in cash, and closes it.</summary>
        static void PayTheRestInCash(Form pay)
        {
            string rest = Math.Ceiling(decimal.Parse(Ui.Field<string>(pay, "pl_lbRemainAmt_val"))).ToString();
            Ui.Tap(pay, rest.Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
            Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
            Ui.Tap(pay, "enter");
        }

        /// <summary>Runs the job on the sale form, then totals and pays the rest in cash; gives the sale lines saved.</summary>
        static string[] Sell(Action<FrmMain> job, string lines = "item_no, sale_qnty, sale_price, sale_money, sell_way", Action<FrmPay> atPay = null)
        {
            Ui.When<FrmPay>(pay =>
            {
                atPay?.Invoke(pay);
                PayTheRestInCash(pay);
            });
            Pos.Sale<FrmMain>(main =>
            {
                job(main);
                Console.WriteLine(Show(main));
                Ui.Type(main, "+");
            });
            string[] saved = Rows(Saved("select " + lines + " from t_rm_saleflow order by flow_id"));
            Console.WriteLine(string.Join("\n", saved));
            return saved;
        }

        static readonly Dictionary<Type, Queue<Action<Form>>> Answers = new Dictionary<Type, Queue<Action<Form>>>();

        /// <summary>Answers the next window of type T shown (windows of one type are answered in turn).</summary>
        static void Next<T>(Action<T> answer) where T : Form
        {
            if (!Answers.ContainsKey(typeof(T)))
            {
                Answers[typeof(T)] = new Queue<Action<Form>>();
                Ui.When<T>(f => Answers[typeof(T)].Dequeue()(f));
            }
            Answers[typeof(T)].Enqueue(f => answer((T)f));
        }

        /// <summary>Answers the next dialog of type T: its box gets the text, then OK.</summary>
        static void Answer<T>(string box, string text) where T : Form => Next<T>(f =>
        {
            Ui.Field<Control>(f, box).Text = text;
            Ui.Call(f, "btnOk_Click", null, EventArgs.Empty);
        });

        static Queue<KeyValuePair<string, string>> _grants;

        /// <summary>Answers the next grant window (Gfunc.PosCheckGrant's, a plain Form) with an operator and password.</summary>
        static void Grant(string oper, string pwd)
        {
            if (_grants == null)
            {
                _grants = new Queue<KeyValuePair<string, string>>();
                Ui.When<Form>(f =>
                {
                    if (!f.Text.Contains("需要授权")) return;
                    KeyValuePair<string, string> g = _grants.Dequeue();
                    TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = g.Key;
                    boxes[1].Text = g.Value;
                    f.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
            }
            _grants.Enqueue(new KeyValuePair<string, string>(oper, pwd));
        }

        /// <summary>Types letters with Shift held, as a mnemonic is typed (plain letters are function keys).</summary>
        static void Shifted(Control target, string letters)
        {
            foreach (char c in letters) Ui.Key(target, (Keys)char.ToUpper(c) | Keys.Shift);
        }

        /// <summary>The items on the item keys shown.</summary>
        static string[] ItemKeys(FrmMain main) => Ui.Field<Control>(main, "plItem").Controls.OfType<ButtonForItem>()
            .Where(b => b.Visible && b.Tag != null && !b.Tag.ToString().Contains("&")).Select(b => b.Tag.ToString()).ToArray();

        /// <summary>Clicks the control showing this text (the other-functions buttons have no tags).</summary>
        static void Click(Control root, string text)
        {
            Control c = Ui.Find(root, x => x.Text == text && x.Visible) ?? throw new Exception("no " + text + " on " + root.Name);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void SellItems_ByBarcodeOwnCodeMnemonicTouchKeysAndRepeat()
        {
            if (PosRun.Parent()) return;
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "6900000000011\n");     // barcode and the PLU key (Enter)
                Ui.Type(main, "2101r");               // own code, key r
                Shifted(main, "SNMB");                // mnemonic, then the 助记码 button lists its items on the item keys
                Ui.Tap(main, "zjm");
                Assert.Equal(new[] { "000021" }, ItemKeys(main));
                Ui.Tap(main, "000021");
                Ui.Tap(main, "02");                   // class 蛋糕, then its item key
                Ui.Tap(main, "000003");
                Ui.Key(main, Keys.F2);                // repeats the last item
            }, "item_no, sale_qnty");
            Assert.Equal(new[] { "000001 1", "000021 1", "000021 1", "000003 1", "000003 1" }, saved);
        }

        [Fact]
        public void ChangeLines_QuantityPriceRestoreDiscountGiveDeleteAndBillDiscount()
        {
            if (PosRun.Parent()) return;
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "000021\n3*");                     // 3 at 9.00
                Answer<FrmPriceInput>("tbxInput", "8");
                Ui.Type(main, "w");                               // price 8.00
                Assert.Equal(24m, Lines(main)[0].sale_money);
                Ui.Tap(main, "qt");                               // 其它 → 恢复商品售价: back to 9.00
                Ui.WaitUntil(() => Application.OpenForms.OfType<FrmOtherFunc>().Any());
                Click(Application.OpenForms.OfType<FrmOtherFunc>().First(), "更多");
                Click(Application.OpenForms.OfType<FrmOtherFunc>().First(), "恢复商品售价");
                Assert.Equal(27m, Lines(main)[0].sale_money);
                Ui.Type(main, "6900000000011\n");                // 8.00 at 50%
                Answer<FrmPriceInput>("tbxInput", "50");
                Ui.Type(main, "o");
                Ui.Type(main, "000021\ns");                      // another given free
                Ui.Type(main, "6900000000042\nu");               // deleted
            }, "item_no, sale_qnty, sale_price, sale_money, sell_way", pay =>
            {
                Answer<FrmPriceInput>("tbxInput", "90");          // the whole bill at 90%
                Ui.Tap(pay, "dct");
            });
            // the bill's rate replaces the line's 50% (8.00 × 90%); the free line stays free
            Assert.Equal(new[] { "000021 3 8.1 24.3 A", "000001 1 7.2 7.2 A", "000021 1 0 0 C" }, saved);
        }

        [Fact]
        public void ChangePrice_TextThatIsNoNumber_IsAskedAgain()
        {
            if (PosRun.Parent()) return;
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "000021\n");
                Next<FrmPriceInput>(f =>
                {
                    Ui.Field<Control>(f, "tbxInput").Text = ".";
                    Ui.Call(f, "btnOk_Click", null, EventArgs.Empty);   // refused with a message; the window stays
                    Ui.Field<Control>(f, "tbxInput").Text = "8";
                    Ui.Call(f, "btnOk_Click", null, EventArgs.Empty);
                });
                Ui.Type(main, "w");
            });
            Assert.Contains("价格格式不正确，请重新输入！", Ui.Messages);
            Assert.Equal(new[] { "000021 1 8 8 A" }, saved);
        }

        [Fact]
        public void WeighGoods_FromTheScaleAndByScaleBarcode()
        {
            if (PosRun.Parent()) return;
            Environment.SetEnvironmentVariable("ESHOP5POS_SCALE_WEIGHT", "0.75");                  // on the plate
            Gfunc.SetLocalSysParam("PricingScale", "com_machine", "托利多iSmart", Application.StartupPath + "\\sxebakPOS.ini");
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "21001\nq");                       // the weighed biscuit, then 取重
                Ui.WaitUntil(() => Lines(main)[0].sale_qnty == 0.75m);
                Ui.Type(main, "2221001015000\n");                // the scale's label: 22, item 21001, 15.00
            });
            Assert.Equal(new[] { "21001 0.75 30 22.5 A", "21001 0.5 30 15 A" }, saved);
        }

        /// <summary>
        /// Continuous weighing (连续取重) with delete by item (pos_del_item_type): the biscuit weighed at
        /// 0.5 and then 0.8 more; in delete mode its first line goes and its 0.5 comes off the plate;
        /// 0.4 put on after that is weighed as 0.4; on both sale forms.
        /// </summary>
        [Fact]
        public void ContinuousWeighing_DeletedLine_LeavesTheRunningWeight()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(new[] { "21001 0.8 30 24 A", "21001 0.4 30 12 A" }, WeighContinuouslyAndDelete<FrmMain>());
        }

        [Fact]
        public void ContinuousWeighing_DeletedLine_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            Assert.Equal(new[] { "21001 0.8 30 24 A", "21001 0.4 30 12 A" }, WeighContinuouslyAndDelete<FrmMainNew>());
        }

        static string[] WeighContinuouslyAndDelete<TMain>() where TMain : Form
        {
            string ini = Application.StartupPath + "\\sxebakPOS.ini";
            Gfunc.SetLocalSysParam("PricingScale", "com_machine", "托利多iSmart", ini);
            Gfunc.SetLocalSysParam("PricingScale", "pos_auto_get_weight", "1", ini);
            Gfunc.SetLocalSysParam("PricingScale", "pos_continuity_get_weight", "1", ini);
            Pos.Setting("pos_del_item_type", "1");
            Ui.When<FrmPay>(PayTheRestInCash);
            Ui.When<FrmPayNew>(PayTheRestInCash);
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Pos.Sale<TMain>(main =>
            {
                Action<decimal> plate = kg =>
                {
                    Stubs.Devices.StandInScale.Load = kg;
                    Ui.WaitUntil(() => Ui.Field<decimal>(main, "_weight") == kg);
                };
                plate(0.5m);
                Ui.Type(main, "21001\n");
                plate(1.3m);
                Ui.Type(main, "21001\n");
                Ui.Type(main, "u");                               // delete mode
                plate(0.8m);                                      // the first 0.5 taken off
                Ui.Type(main, "21001\nu");                        // its line goes; delete mode off
                plate(1.2m);
                Ui.Type(main, "21001\n+");
            });
            return Rows(Saved("select item_no, sale_qnty, sale_price, sale_money, sell_way from t_rm_saleflow order by flow_id"));
        }

        /// <summary>
        /// 折扣券 with the coupon check on: a discount coupon of 0.8 whose type has no settings on the
        /// back office is taken and prices the line at 80 %.
        /// </summary>
        [Fact]
        public void DiscountCoupon_OfATypeWithoutSettings_PricesTheLine()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("pos_check_shp", "1", true);
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,branchlist,datatype,datalist,cert_code,card_id,begin_date,end_date,oper_date) values ('ZK0000000001','2',0.8,'0','','','','ZK01','','2024-01-01 00:00:00','2099-12-31 00:00:00','2024-01-01 00:00:00')");
            Next<FrmInputZKQ>(f =>
            {
                Ui.Field<Control>(f, "txtGiftNo").Text = "ZK0000000001";
                Ui.Call(f, "btnOK_Click", null, EventArgs.Empty);
            });
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "6900000000011\n");
                main.FunKeyZKQ();
            }, "item_no, sale_price, sale_money");
            Assert.Equal(new[] { "000001 6.4 6.4" }, saved);
        }

        [Fact]
        public void Salesperson_AndItemMemo()
        {
            if (PosRun.Parent()) return;
            string[] saved = Sell(main =>
            {
                Answer<FrmInputSaler>("txtSaleMan", "0001");
                Ui.Type(main, "l");                               // 营业员 0001 for this bill
                Ui.Type(main, "6900000000011\n");
                Answer<FrmMemo>("txtMemo", "少糖");
                Ui.Type(main, "g");                               // the line's memo
            }, "item_no, sale_man, memo");
            Assert.Equal(new[] { "000001 0001 少糖" }, saved);
        }

        [Fact]
        public void CashierWithoutPriceGrant_AsksForAManager()
        {
            if (PosRun.Parent()) return;
            Pos.Login("1002");                                    // a cashier: no grant to change prices
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "000021\n");
                Answer<FrmPriceInput>("tbxInput", "7");            // (registered before the grant window's answers)
                Grant("1002", "123");
                Ui.Type(main, "w");                               // the cashier can't grant it to himself
                Assert.Contains("没有", Ui.Field<Label>(main, "lbMessage").Text);
                Assert.Equal(9m, Lines(main)[0].sale_price);
                Grant("1001", "123");
                Ui.Type(main, "w");                               // the manager can
                Grant("1001", "123");                             // and lets the bill be totalled (BillTOT) too
            }, "item_no, sale_price, oper_id");
            Assert.Equal(new[] { "000021 7 1002" }, saved);
        }

        /// <summary>Shift leader 1004 may take at most 5.00 off a unit and sell at no less than 80%.</summary>
        [Fact]
        public void PriceAndDiscount_BeyondTheCashiersLimits_AreRefused()
        {
            if (PosRun.Parent()) return;
            Pos.Login("1004");
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "6900000000035\n");                // 奶油蛋糕 98.00
                Answer<FrmPriceInput>("tbxInput", "90");
                Ui.Answers.Enqueue(DialogResult.No);              // 8.00 off: "choose another cashier?" no
                Ui.Type(main, "w");
                Assert.Equal(98m, Lines(main)[0].sale_price);
                Answer<FrmPriceInput>("tbxInput", "95");
                Ui.Type(main, "w");                               // 3.00 off is his to give
                Ui.Type(main, "000021\n");                        // 9.00
                Answer<FrmPriceInput>("tbxInput", "70");
                Ui.Answers.Enqueue(DialogResult.No);              // below his 80%: "another cashier?" no
                Ui.Type(main, "o");
                Assert.Equal(9m, Lines(main)[1].sale_price);
                Answer<FrmPriceInput>("tbxInput", "80");
                Ui.Type(main, "o");
            }, "item_no, sale_price, sale_money");
            Assert.Equal(new[] { "000003 95 95", "000021 7.2 7.2" }, saved);
            Assert.Equal(2, Ui.Messages.Count(m => m.StartsWith("#00382") || m == "#0061"));
        }

        [Fact]
        public void Quantity_OutsideItsLimitsOrOfAWeighedItem_IsRefused()
        {
            if (PosRun.Parent()) return;
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "000021\n1000*");                  // the limit is below 1000 (pos_max_sale_qty)
                Ui.Type(main, "0*");
                Assert.Equal(1m, Lines(main)[0].sale_qnty);
                Ui.Type(main, "999*");
                Ui.Type(main, "21001\n2*");                       // a weighed item's quantity comes from the scale
                Assert.Equal(1m, Lines(main)[1].sale_qnty);
            }, "item_no, sale_qnty");
            Assert.Equal(new[] { "000021 999", "21001 1" }, saved);
        }

        /// <summary>The scale prints weight labels (22, item, weight in g, EAN-13 check) and amount-and-weight labels of 18 digits.</summary>
        [Fact]
        public void ScaleBarcodes_CarryWeightOrAmount_AndBadOnesAreRefused()
        {
            if (PosRun.Parent()) return;
            string balance = Application.StartupPath + "\\eShop5Balance.ini", ini = Application.StartupPath + "\\sxebakPOS.ini";
            Gfunc.SetLocalSysParam("app_env", "pos_plu_id_format", "1/5", balance);   // as the setup form's 计价秤 page: labels carry the weight
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshqty", "3", balance);      // in grams
            Gfunc.SetLocalSysParam("pos", "check_ean13", "1", ini);
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "2221001007500\n");                // 0.750 kg
                Ui.Type(main, "222100101800006000\n");           // 18.00 for 0.600 kg
                Ui.Type(main, "2221001007501\n");                // a wrong check digit
                Ui.Answers.Enqueue(DialogResult.Cancel);          // "item not found — again?" no
                Ui.Type(main, "229999901800006000\n");           // a label of an item the till doesn't know
                Assert.Equal(2, Lines(main).Count);
            }, "item_no, sale_qnty, sale_price, sale_money");
            Assert.Equal(new[] { "21001 0.75 30 22.5", "21001 0.6 30 18" }, saved);
            Assert.Contains(Ui.Messages, m => m.Contains("校验位错误"));
            Assert.DoesNotContain(Ui.Messages, m => m.Contains("Exception"));
        }

        /// <summary>
        /// Scale labels the till refuses leave no line: one of 21002 (21001 kept as a counted item,
        /// which takes no scale label) and one of 0.6 kg of 21001 with 0.5 kg in stock (stock checked,
        /// no sale beyond it); on both sale forms.
        /// </summary>
        [Fact]
        public void ScaleBarcodes_RefusedForTheItem_LeaveNoLine()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(new[] { "000021 9" }, ScaleBarcodesRefused<FrmMain>());
        }

        [Fact]
        public void ScaleBarcodes_RefusedForTheItem_LeaveNoLine_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            Assert.Equal(new[] { "000021 9" }, ScaleBarcodesRefused<FrmMainNew>());
        }

        static string[] ScaleBarcodesRefused<TMain>() where TMain : Form
        {
            string balance = Application.StartupPath + "\\eShop5Balance.ini";
            Gfunc.SetLocalSysParam("app_env", "pos_plu_id_format", "1/5", balance);   // labels carry the weight, in grams
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshqty", "3", balance);
            Pos.Setting("pos_chk_stock_qty", "1");
            Sqlite.HeadOffice("pos_non_stock_sale", "0", true);
            Sqlite.Exec(Sqlite.BackOffice, @"create temp table c as select * from t_bd_item_info where item_no='21001';
                update c set item_no='21002', item_subno='2103', measure_flag='0'; insert into t_bd_item_info select * from c;
                insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag)
                  values ('0001','21002',12,12,30,30,30,0,0,0,0,'','0');
                update t_im_branch_stock set stock_qty=0.5 where item_no='21001';");
            Ui.When<FrmPay>(PayTheRestInCash);
            Ui.When<FrmPayNew>(PayTheRestInCash);
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Pos.Sale<TMain>(main =>
            {
                Ui.Type(main, "222100201800006000\n");           // counted item: refused
                Ui.Type(main, "222100101800006000\n");           // beyond its stock: refused
                Assert.Empty(Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow"));
                Ui.Type(main, "000021\n+");
            });
            return Rows(Saved("select item_no, sale_money from t_rm_saleflow order by flow_id"));
        }

        /// <summary>
        /// An 18-digit label of 18.00 with no weight for 21001 priced 0 (zero prices allowed, the price
        /// window answered 0, the zero price confirmed): the line goes into the sale; on both sale forms.
        /// </summary>
        [Fact]
        public void ScaleBarcode_WithoutWeight_ForAZeroPricedItem_IsSold()
        {
            if (PosRun.Parent()) return;
            Assert.Equal("21001 x0", ZeroPricedLabel<FrmMain>());
        }

        [Fact]
        public void ScaleBarcode_WithoutWeight_ForAZeroPricedItem_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            Assert.Equal("21001 x0", ZeroPricedLabel<FrmMainNew>());
        }

        static string ZeroPricedLabel<TMain>() where TMain : Form
        {
            Gfunc.SetLocalSysParam("app_env", "pos_plu_id_format", "1/5", Application.StartupPath + "\\eShop5Balance.ini");
            Sqlite.HeadOffice("pos_prc_zero_sale", "1", true);
            Sqlite.Exec(Sqlite.BackOffice, "update t_pc_branch_price set sale_price=0, vip_price=0, scheme_price=0 where item_no='21001'");
            Answer<FrmPriceInput>("tbxInput", "0");               // asked for the label, then for the line
            Answer<FrmPriceInput>("tbxInput", "0");
            string line = null;
            Pos.Sale<TMain>(main =>
            {
                Ui.Type(main, "222100101800000000\n");           // 18.00 for 0 g
                line = string.Join(" | ", Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow").Select(l => l.item_no + " x" + l.sale_qnty));
                Ui.Type(main, "u");
            });
            Assert.DoesNotContain(Ui.Messages, m => m.Contains("Exception"));
            return line;
        }

        /// <summary>A weight is kept to the gram; the store drops the fen of a bill (pos_dct_max 0.1, 角抹零) as a 抹零 row.</summary>
        [Fact]
        public void Rounding_OfWeighedAmountsAndOfTheBill()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("pos_dct_max", "0.1", true);
            Environment.SetEnvironmentVariable("ESHOP5POS_SCALE_WEIGHT", "0.3333");
            Gfunc.SetLocalSysParam("PricingScale", "com_machine", "托利多iSmart", Application.StartupPath + "\\sxebakPOS.ini");
            decimal due = 0;
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "21001\nq");
                Ui.WaitUntil(() => Lines(main)[0].sale_qnty != 1m);
                Ui.Type(main, "000021\n");
            }, "item_no, sale_qnty, sale_money", pay => due = decimal.Parse(Ui.Field<string>(pay, "pl_lbRemainAmt_val")));
            Assert.Equal(new[] { "21001 0.333 9.99", "000021 1 9" }, saved);
            Assert.Equal(18.9m, due);                             // 18.99 due as 18.90
            Assert.Equal(new[] { "RMB 19 A", "RMB 0.1 D", "CHG 0.09 A" }, Rows(Saved("select pay_way, pay_amount, sell_way from t_rm_payflow order by flow_id")));
        }

        /// <summary>
        /// 删除 (u) after a row number on the new sale form: the grid numbers its rows from 1, and
        /// the row typed goes (here the first, 000001 at 8.00), not the one after it.
        /// </summary>
        [Fact]
        public void Delete_TheTypedRowNumber_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Ui.When<FrmPayNew>(PayTheRestInCash);
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\n6900000000028\n1u+"));
            Assert.Equal(new[] { "000002 6" }, Rows(Saved("select item_no, sale_money from t_rm_saleflow")));
        }

        /// <summary>
        /// Stocktaking (其它 → 存货盘点单 with a count sheet kept on the till): the PLU key (Enter)
        /// enters the item as a line of the count while the count holds fewer than 800 lines.
        /// </summary>
        [Fact]
        public void Stocktaking_ItemKey_EntersTheItem()
        {
            if (PosRun.Parent()) return;
            Pos.Sale<FrmMain>(main =>
            {
                new eShop5POS.DAL.PosDal().SaveTempCheckNoDTO(new eShop5POS.MODEL.CheckNoDTO { sheet_no = "PD0001", branch_no = "0001", branch_name = "0001", oper_range = "0", oper_range_name = "全场盘点", check_cls = "" });
                main.FunKeyPosCR();
                Assert.Equal(PosStatus.PD, Ui.Field<PosStatus>(main, "_posStatus"));
                Ui.Type(main, "6900000000011\n");
                Assert.Equal("000001", Lines(main).Single().item_no);
                main.ResetSaleState();                            // the count is not taken further here
            });
        }
    }
}
