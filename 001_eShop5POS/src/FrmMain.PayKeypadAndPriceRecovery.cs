/*
 * Handles several cashier actions on the main POS form: restoring sale prices, the on-screen pay
 * keypad, cash reconciliation, promotion lookup and item lookup. RecoverGoodsSalePrice rewrites
 * prices on t_rm_saleflow rows, either for the selected row only or for the whole bill, depending
 * on RetailGlobal.RecoverItemPrice. picPayNum_Click turns each keypad picture's Tag into one of
 * two things: a simulated key press sent to FrmMain_KeyDown, or a function fetched by GetKeyFunc
 * and run by CallKeyFunc. The keypad's cancel key has its own paths for removing payments and
 * rolling back the bill. The methods share _posState, _inputText, _needSpecial, the sale and pay
 * binding sources and RetailGlobal settings, and most of them refuse to run while _posState is
 * PAY.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using EVMETOR.MODEL;
using eShop5POS.MODEL;

using System.Drawing.Imaging;
using EVMETOR.Common;
using System.Management;
using FaceRecognition;

using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    /// <summary>
    /// 主窗口界面
    /// </summary>
    public partial class FrmMain : Form, IFrmMain
    {

        #region ------------------------公共方法---------------------------

        //恢复商品售价
        public void RecoverGoodsSalePrice()
        {
            // _recoverGoodsSalePrice is only set to true by the whole-bill branches below, so this
            // guard stops a second whole-bill restore on the same bill. The per-item mode never
            // sets it and can be used repeatedly.
            if (_recoverGoodsSalePrice)
            {
                ShowMessage("当前单已开启恢复商品售价功能！");
                return;
            }
            // An empty bill is rejected here, before any dialog, so the later Count > 0 checks
            // inside the whole-bill branches are always reached with at least one row.
            if (_listSaleFlow.Count == 0)
            {
                ShowMessage("请先选择或录入商品后再开启此恢复商品售价功能！");
                return;
            }
            if (this._curSaleWay == PosSaleWay.Return)
            {
                ShowMessage("恢复商品售价功能退货状态下不可用！");
                return;
            }

            // _needSpecial is cleared before each MessageBox or modal dialog in this file, and
            // this method can show one on every remaining path.
            _needSpecial = false;
            // RecoverItemPrice selects the mode. When it is true, only the grid's current row is
            // restored. When it is false, every eligible row on the bill is restored and the bill
            // is flagged.
            if (RetailGlobal.RecoverItemPrice)
            {
                t_rm_saleflow tempSaleFlow = bindingSaleFlow.Current as t_rm_saleflow;
                if (tempSaleFlow != null)
                {
                    // A row is only restored if it is not a claimed-coupon item (Gift_type "1"), a
                    // returned item (sell_way 'B') or a gifted item (sell_way 'C'). The messages
                    // in the else branch below report which of these blocked it.
                    if ((tempSaleFlow.Gift_type != "1") && (tempSaleFlow.sell_way != 'B') && (tempSaleFlow.sell_way != 'C'))
                    {
                        if (RetailGlobal.RecoverVipPrice)
                        {
                            if (MessageBox.Show("恢复商品售价功能将恢复当前选择商品售价为原价，如果录入会员信息则恢复为会员价，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // A row with a card_id is treated as a member sale: it gets
                                // spec_flag "pv" and vip_price. Without a card_id, the flag is
                                // emptied and source_price is used.
                                tempSaleFlow.spec_flag = string.IsNullOrEmpty(tempSaleFlow.card_id) ? string.Empty : "pv";
                                tempSaleFlow.sale_price = string.IsNullOrEmpty(tempSaleFlow.card_id) ? tempSaleFlow.source_price : tempSaleFlow.vip_price;
                                // The second character of PosSaleAmtPointF is parsed as the number
                                // of decimal places. With a value such as "F2", a price of 3.333
                                // times a quantity of 3 gives 9.999, which rounds to 10.00.
                                // Math.Round without a mode rounds midpoints to even, so 2.125
                                // becomes 2.12.
                                tempSaleFlow.sale_money = Math.Round(tempSaleFlow.sale_price * tempSaleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                // source_money is recomputed from the same quantity as well, so
                                // both totals stay consistent after a quantity-based price change.
                                tempSaleFlow.source_money = Math.Round(tempSaleFlow.source_price * tempSaleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                tempSaleFlow.giftcert_no = "";
                                // Replacing CurPlan with a new empty plan object detaches the row
                                // from any promotion that had been applied to it.
                                tempSaleFlow.CurPlan = new t_rm_plan_master_extend();     // clear the potential plan of the current product
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("恢复商品售价功能将恢复当前选择商品售价为原价，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                tempSaleFlow.spec_flag = string.Empty;
                                tempSaleFlow.sale_price = tempSaleFlow.source_price;
                                tempSaleFlow.sale_money = Math.Round(tempSaleFlow.sale_price * tempSaleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                tempSaleFlow.source_money = Math.Round(tempSaleFlow.source_price * tempSaleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                tempSaleFlow.giftcert_no = "";
                                tempSaleFlow.CurPlan = new t_rm_plan_master_extend();     // clear the potential plan of the current product
                            }
                        }

                        // This refresh runs after the confirmation regardless of whether the
                        // cashier answered Yes or No. It also moves the selection to the last row
                        // rather than back to the row that was edited.
                        bindingSaleFlow.ResetBindings(false);
                        bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                        ResetSaleFlowId();
                        GvSaleFlow.Refresh();
                        GvSaleFlowNt.Refresh();
                        // SetTotalAmt runs last so that the bill totals are computed from the
                        // already rewritten sale_money values.
                        SetTotalAmt();
                    }
                    else
                    {
                        if (tempSaleFlow.Gift_type == "1")
                        {
                            ShowMessage("当前商品使用领用券，不能恢复商品售价！");
                        }
                        else if (tempSaleFlow.sell_way == 'B')
                        {
                            ShowMessage("当前商品是退货商品，不能恢复商品售价！");
                        }
                        else if (tempSaleFlow.sell_way == 'C')
                        {
                            ShowMessage("当前商品是赠送商品，不能恢复商品售价！");
                        }
                    }
                }
                else
                {
                    // This is reached when the binding source has no current t_rm_saleflow row,
                    // for example when nothing is selected.
                    MessageBox.Show("请选择指定商品操作【恢复当前商品售价】！", RetailGlobal.AppTitle);
                    return;
                }

            }
            else
            {
                // In whole-bill mode the confirmation text says that discount coupons will be
                // cancelled and that only spend-threshold promotions stay. The lines below clear
                // the global gift certificate selection to match.
                if (RetailGlobal.RecoverVipPrice)
                {
                    if (MessageBox.Show("恢复商品售价功能将恢复此单所有商品售价为原价，如果录入会员信息则恢复为会员价，" +
                        "除买满类促销外，将不再参与任何如折扣等优惠，本单所正在使用折扣券等将自动取消，是否继续？",
                            RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The flag is set only after a Yes answer and before the rows are changed.
                        // From then on, the guard at the top of the method blocks any further call
                        // for this bill.
                        _recoverGoodsSalePrice = true;
                        // GiftCertNos and GiftDS are global, so clearing them drops every
                        // certificate selected for the bill, not only those on eligible rows.
                        RetailGlobal.GiftCertNos = "";
                        RetailGlobal.GiftDS = null;
                        if (_listSaleFlow.Count > 0)
                        {
                            foreach (t_rm_saleflow saleflow in _listSaleFlow)
                            {
                                // Rows excluded by this filter keep their current price, flag,
                                // certificate number and plan. Returned and gifted lines are
                                // therefore untouched in a whole-bill restore.
                                if ((saleflow.Gift_type != "1") && (saleflow.sell_way != 'B') && (saleflow.sell_way != 'C'))
                                {
                                    saleflow.spec_flag = string.IsNullOrEmpty(saleflow.card_id) ? string.Empty : "pv";
                                    saleflow.sale_price = string.IsNullOrEmpty(saleflow.card_id) ? saleflow.source_price : saleflow.vip_price;
                                    saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleflow.giftcert_no = "";
                                    saleflow.CurPlan = new t_rm_plan_master_extend();     // clear the potential plan of the current product
                                }
                            }

                            bindingSaleFlow.ResetBindings(false);
                            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                            ResetSaleFlowId();
                            GvSaleFlow.Refresh();
                            GvSaleFlowNt.Refresh();
                            SetTotalAmt();
                        }
                    }
                }
                else
                {
                    // This variant ignores card_id and restores every eligible row to
                    // source_price, because member pricing is not kept when RecoverVipPrice is
                    // off.
                    if (MessageBox.Show("恢复商品售价功能将恢复此单所有商品售价为原价，" +
                        "除买满类促销外，将不再参与任何如折扣、会员价等优惠，本单所正在使用折扣券等将自动取消，是否继续？",
                            RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _recoverGoodsSalePrice = true;
                        RetailGlobal.GiftCertNos = "";
                        RetailGlobal.GiftDS = null;
                        if (_listSaleFlow.Count > 0)
                        {
                            foreach (t_rm_saleflow saleflow in _listSaleFlow)
                            {
                                if ((saleflow.Gift_type != "1") && (saleflow.sell_way != 'B') && (saleflow.sell_way != 'C'))
                                {
                                    // An empty spec_flag together with source_price marks the row
                                    // as sold at its original price, with no member or special
                                    // pricing.
                                    saleflow.spec_flag = string.Empty;
                                    saleflow.sale_price = saleflow.source_price;
                                    saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleflow.giftcert_no = "";
                                    saleflow.CurPlan = new t_rm_plan_master_extend();     // clear the potential plan of the current product
                                }
                            }

                            bindingSaleFlow.ResetBindings(false);
                            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                            ResetSaleFlowId();
                            GvSaleFlow.Refresh();
                            GvSaleFlowNt.Refresh();
                            SetTotalAmt();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 支付金额 金额, 刷卡
        /// </summary>
        private void picPayNum_Click(object sender, EventArgs e)
        {
            // Any keypad press resets _intIdle to zero before the tag is examined, even when the
            // press turns out to be ignored.
            _intIdle = 0;

            // Only PictureBox senders are handled. The key's identity comes from its Tag, and a
            // missing or blank Tag makes the press do nothing.
            PictureBox pkey = sender as PictureBox;
            if (pkey == null)
            {
                return;
            }

            // The tag is trimmed here but compared case-insensitively later through ToLower, so
            // tags such as "Enter" and "enter" behave the same.
            string tagNameString = SIString.TryStr(pkey.Tag).Trim();
            if (tagNameString == string.Empty)
            {
                return;
            }

            //设置显示的促销方案信息显示区为隐藏
            this.plOtherFunc.Visible = false;

            // In the PLU state only enter and payesc get through; every other key is ignored.
            if ((tagNameString.ToLower() != "enter")
                && (tagNameString.ToLower() != "payesc")
                && (_posState == PosOpState.PLU))
            {
                return;
            }

            //撤单时需要移除功能用到的临时表数据
            bool _isRollBack = false;

            // func stays null for the digit, dot, backspace and reset keys. The payment and
            // function keys fill it in, and it is run once after the switch.
            t_rm_function func = null;
            //'0'-'9', '.'
            switch (tagNameString.ToLower())
            {
                // The digit keys are forwarded to FrmMain_KeyDown as numeric keypad keys with a
                // null sender, so on-screen digits go through the same handling as physical
                // keystrokes.
                case "0":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "1":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad1));
                    break;
                case "2":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad2));
                    break;
                case "3":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad3));
                    break;
                case "4":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad4));
                    break;
                case "5":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad5));
                    break;
                case "6":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad6));
                    break;
                case "7":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad7));
                    break;
                case "8":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad8));
                    break;
                case "9":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad9));
                    break;
                case "dot":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Decimal));
                    break;
                case "backspace":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Back));
                    break;
                // Reset empties the pending input buffer and redraws the cursor text without
                // touching the bill.
                case "reset":
                    _inputText = string.Empty;
                    SetCursorText();
                    break;
                // Enter and "rmb" share the "rmb" payment function, so pressing Enter on the
                // keypad pays with that method.
                case "enter":
                case "rmb":
                    func = GetKeyFunc("rmb");
                    break;
                case "cdt":
                    func = GetKeyFunc("cdt");
                    break;
                case "zfb":
                    func = GetKeyFunc("zfb");
                    break;
                case "wxf":
                    func = GetKeyFunc("wxf");
                    break;
                case "csc":
                    func = GetKeyFunc("csc");
                    break;
                case "gua":
                    func = GetKeyFunc("gua");
                    break;
                case "cek":
                    func = GetKeyFunc("cek");
                    break;
                case "gwq":
                    func = GetKeyFunc("gwq");
                    break;
                // These tags do not match their function codes: "payother" maps to "fkf", "alldis"
                // to "dct", "allprc" to "prc" and "allcan" to "can".
                case "payother":
                    func = GetKeyFunc("fkf");
                    break;
                case "alldis":
                    func = GetKeyFunc("dct");
                    break;
                case "allprc":
                    func = GetKeyFunc("prc");
                    break;
                case "allcan":
                    func = GetKeyFunc("can");
                    break;
                case "kzp":
                    func = GetKeyFunc("kzp");
                    break;
                case "payesc":
                    // When IsGZHK is set, cancel either removes the current payment row (in PAY
                    // state with payments) or resets the sale (with no payments). Otherwise it
                    // clears IsGZHK and returns.
                    if (IsGZHK == true)
                    {
                        //判断是否已有付款
                        if (this._posState == PosOpState.PAY)
                        {
                            // A Yes answer removes only the pay row that is currently selected in
                            // the binding source, not every payment on the bill.
                            if (bindingPayFlow.Count > 0)
                            {
                                _needSpecial = false;
                                DialogResult result;
                                result = System.Windows.Forms.MessageBox.Show("已有部分付款信息，确定要取消当前付款信息？取消后再按【取消】或【整单取消】返回销售！",
                                    RetailGlobal.AppTitle,
                                    System.Windows.Forms.MessageBoxButtons.YesNo,
                                    System.Windows.Forms.MessageBoxIcon.Question);
                                if (result == DialogResult.Yes)
                                {
                                    #region 先删除当前数据
                                    //计算付款
                                    decimal result1 = GetTotalPayedAmt();
                                    // result1 and result2 are read before the row is removed, so
                                    // the message at the end can add the removed amount back.
                                    decimal result2 = BalancePayAmt;//应付
                                    decimal tdecUnitValue = 1;
                                    string tstrPayName = "";
                                    t_rm_payflow temppayFlow = bindingPayFlow.Current as t_rm_payflow;
                                    // The payment name returned here is used in the failure
                                    // message for stored-value card cancellation.
                                    RetailGlobal.Bll.GetPaymentInfo(temppayFlow.pay_way.ToUpper(), ref tstrPayName, ref tdecUnitValue);
                                    //判断选择的线上优惠券
                                    if (temppayFlow.pay_way.ToUpper() == "SHP" && temppayFlow.memo == "领用券")
                                    {
                                        // Claimed-coupon payments are never removed through this
                                        // path. The method returns with the payment list
                                        // unchanged.
                                        ShowMessage("领用券付款信息不允许删除，如果信息只有此付款信息可点击直接退出");
                                        return;
                                    }

                                    //储值卡付款
                                    if (temppayFlow.pay_way.ToUpper() == "SAV")
                                    {
                                        // Only a memo with exactly three '#'-separated parts
                                        // supplies SavId, taken from the middle part. For example,
                                        // "x#5#y" gives 5, and any other shape leaves SavId at -1.
                                        string[] savstr = temppayFlow.memo.Split('#');                      //储值卡付款信息说明
                                        int SavId = -1;
                                        if (savstr.Length == 3)
                                        {
                                            int.TryParse(savstr[1], out SavId);                             //储值卡付款信息说明 第二个信息，判断 是否是会员充值流程
                                        }

                                        // The stored-value card dialog is opened in PayCancel mode
                                        // with the row's amount and card. After it closes,
                                        // SavCardAmt tells whether the cancellation went through.
                                        FrmPaySavCard frmPay = new FrmPaySavCard(SavPayState.PayCancel,
                                            temppayFlow.pay_amount, temppayFlow.pay_card, temppayFlow,
                                            this._listSaleFlow, temppayFlow.pay_amount, SavId, null, false);
                                        _needSpecial = false;
                                        frmPay.ShowDialog();

                                        // A SavCardAmt of zero is treated as a failed
                                        // cancellation: the message names the payment and the
                                        // method returns before the row is removed.
                                        if (frmPay.SavCardAmt == 0)
                                        {
                                            ShowMessage(string.Format(Language.GetString("0077"), tstrPayName));
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        //是线上优惠券
                                        if (temppayFlow.pay_way.ToUpper() == "SHP" && temppayFlow.memo.IndexOf("线上优惠券") != -1)
                                        {
                                            //提示 线上优惠券已被使用，取消后不可再重复使用！
                                            _needSpecial = false;
                                            // Answering No keeps the online coupon payment.
                                            // Answering Yes writes a log entry with the card
                                            // number and then falls through to removal.
                                            if (MessageBox.Show("线上优惠券已被使用，取消后不可再重复使用，是否取消？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                                            {
                                                //继续使用优惠券
                                                return;
                                            }
                                            else
                                            {
                                                //记录SHP日志
                                                Gfunc.WriteSHPLog(true, "线上优惠券" + temppayFlow.pay_card + "取消");
                                            }
                                        }

                                    }

                                    // The row is removed before SetTotalAmt so that the recomputed
                                    // totals no longer include this payment.
                                    bindingPayFlow.RemoveCurrent();
                                    SetTotalAmt();

                                    // The amount shown is the balance due minus what was paid
                                    // before removal, plus the removed payment. For example, 100
                                    // due, 60 paid and 20 removed shows 60.
                                    ShowMessage(string.Format(Language.GetString("#0137"), ((result2 - result1) + temppayFlow.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                                    return;
                                    #endregion
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                #region 不存在付款的退出流程
                                //删除已选择的用券记录
                                RetailGlobal.Bll.DeleteTempData();
                                //重置销售状态
                                ResetSaleState();
                                ShowMessage(Language.GetString("#0160"));
                                #endregion
                            }

                        }

                        //取消后重置付款函数状态
                        IsGZHK = false;
                        ShowMessage(Language.GetString("#0193"));
                        return;
                    }
                    // Outside IsGZHK, existing payments block cancellation. The one exception is a
                    // single claimed-coupon payment, which is removed together with its temporary
                    // coupon data before rolling back.
                    if (_listPayFlow.Count > 0)
                    {
                        if (_listPayFlow.Count == 1 && _listPayFlow[0].memo == "领用券")
                        {
                            bindingPayFlow.RemoveCurrent();
                            //删除已选择的用券记录
                            RetailGlobal.Bll.DeleteTempData();
                        }
                        else
                        {
                            _needSpecial = false;
                            System.Windows.Forms.MessageBox.Show(
                            "已有付款信息，请先按【整单取消】键取消付款信息再按【取消】返回销售！", RetailGlobal.AppTitle);
                            ShowMessage("已存在付款记录，不能退出！");
                            return;
                        }
                    }
                    // Only the press that first sets IsTotRollBack marks _isRollBack, so only that
                    // press clears the flag again afterwards. The certificate usage counts are
                    // reset at the same point.
                    if (!RetailGlobal.IsTotRollBack)//重复按退出键默认执行整单取消
                    {
                        RetailGlobal.IsTotRollBack = true;
                        _inputText = string.Empty;
                        _isRollBack = true;

                        certUseNum = new Dictionary<string, int>();//整单取消时清除流程中使用次数
                    }

                    _inputText = string.Empty;
                    // Cancel always ends by running the "tot" function with an empty input buffer,
                    // and then returns instead of reaching the shared CallKeyFunc below.
                    func = GetKeyFunc("tot");
                    if (func != null)
                    {
                        CallKeyFunc(func);
                    }
                    if (_isRollBack)
                    {
                        RetailGlobal.IsTotRollBack = false;
                    }
                    // When dual-module mode is on and the secondary display manager reports it is
                    // active, the secondary display is updated after the rollback.
                    if (RetailGlobal.IsDoubleModule
                       && ViceController.ViceManager.GetViceManager().IsOn)
                    {
                        SendSellDataToViceOrEndSell();
                    }
                    
                    return;
            }

            // A key whose GetKeyFunc lookup returns null falls through without any action or
            // message.
            if (func != null)
            {
                CallKeyFunc(func);
            }
        }

        //收银对账
        public void CashAccount()
        {
            // A local copy of the cashier number is passed by reference to the permission check,
            // so anything the check writes back stays in this copy.
            string tstrDefCheckCashierNo = RetailGlobal.CashierNo;
            string tstrCheckMsg = "";
            if (_posState == PosOpState.PAY)
            {
                ShowMessage("付款状态下不能使用[收银对账]功能！");
                return;
            }
            // Reconciliation is only allowed on an empty bill and outside PAY state. Both checks
            // run before the permission check.
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0516"));
                return;
            }

            if (!Gfunc.PosCheckGrant(ref tstrDefCheckCashierNo, PosGrant.CashCount, ref tstrCheckMsg))
            {
                ShowMessage(tstrCheckMsg);
                this.ClearInput();
                return;
            }

            int Count;
            // When IsExitHangBill is on, any hung bills held by the current cashier block
            // reconciliation, and their count is shown in the message.
            if (RetailGlobal.IsExitHangBill)
            {
                Count = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                if (Count > 0)
                {
                    _needSpecial = false;
                    System.Windows.Forms.MessageBox.Show(string.Format(Language.GetString("#0515"), Count), RetailGlobal.AppTitle);
                    return;
                }
            }

            FrmAccount frmAccount = new FrmAccount();
            _needSpecial = false;
            frmAccount.ShowDialog();
            // If the reconciliation dialog reports a logout, the user is logged out, the login
            // form is given the "CHANGE" parameter and the main form closes.
            if (frmAccount.IsLogout)
            {
                Gfunc.UserLogOut();
                _frmLogin.LoginParm = "CHANGE";
                Close();
            }

        }

        /// <summary>
        /// 查询促销方案信息
        /// </summary>
        public bool PromotionPlanQuery()
        {
            //检查状态
            if (_posState == PosOpState.PAY)
            {
                // The method returns false only here, in PAY state. Otherwise the dialog is shown
                // and true is returned whatever happens inside it.
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            FrmPromotionPlanQuery frmpp = new FrmPromotionPlanQuery();
            _needSpecial = false;
            frmpp.ShowDialog();

            return true;
        }

        /// <summary>
        /// 货品查询操作
        /// </summary>
        public bool ItemQuery()
        {
            //检查状态
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // Unlike CashAccount, the permission failure text is written into the shared
            // _msgString field rather than into a local variable.
            string tstrItemQueryCashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref tstrItemQueryCashierNo, PosGrant.ItemQuery, ref _msgString))
            {
                ShowMessage(_msgString);
                this.ClearInput();
                return false;
            }

            // The row count before the lookup is used to detect whether the dialog added a new
            // sale line through FunKeyPLU.
            int PrvSaleFlowCount = this.bindingSaleFlow.Count;


            // The three lookup dialogs are tried in this order: stock-quantity query, older item
            // query, then the default query. Each returns its chosen code in itemF5.
            if (RetailGlobal.ItemQueryStockQty)
            {
                FrmItemStockQuery frmq = new FrmItemStockQuery();
                _needSpecial = false;
                frmq.ShowDialog();
                if (frmq.itemF5 != string.Empty)
                {

                    // A chosen item is entered as if typed: its code goes into _inputText and
                    // FunKeyPLU(false) adds it to the bill.
                    _inputText = frmq.itemF5.ToString();
                    FunKeyPLU(false);
                }
            }
            else if (RetailGlobal.IsPosItemSelectOld)
            {
                FrmItemQueryOld frmq = new FrmItemQueryOld();
                _needSpecial = false;
                frmq.ShowDialog();
                if (frmq.itemF5 != string.Empty)
                {

                    _inputText = frmq.itemF5.ToString();
                    FunKeyPLU(false);
                }
            }
            else
            {
                FrmItemQuery frmq = new FrmItemQuery();
                _needSpecial = false;
                frmq.ShowDialog();
                if (frmq.itemF5 != string.Empty)
                {
                    _inputText = frmq.itemF5.ToString();
                    FunKeyPLU(false);
                }
            }
            // Quantity entry only opens automatically when a new row was added, auto-show is on,
            // and immediate printing and item summing are both off.
            if (PrvSaleFlowCount < this.bindingSaleFlow.Count && RetailGlobal.IsAutoShowNum && !RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsSumItem && bindingSaleFlow != null && bindingSaleFlow.Count > 0)
            {
                t_rm_saleflow tempSaleFlow = bindingSaleFlow.Current as t_rm_saleflow;
                // A blank measure_type is normalised to "0" before the test below, so unset rows
                // are treated like type "0".
                if (string.IsNullOrEmpty(tempSaleFlow.measure_type.Trim()))
                {
                    tempSaleFlow.measure_type = "0";
                }

                if (tempSaleFlow.measure_type == "0")
                {
                    // IsInputNum is true only while FunKeyNum runs for the current row and is
                    // reset straight afterwards.
                    IsInputNum = true;
                    FunKeyNum(tempSaleFlow);
                    IsInputNum = false;

                }
            }

            return true;
        }
        #endregion
    }
}
