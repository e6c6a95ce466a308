/*
 * Handles member sign-in and sign-out at the till, PLUS membership checks, gift-certificate
 * redemption into the sale list, and entry of KeZhi members online or offline, all within the main
 * POS form. VipLogin works as a toggle. With a member active it asks to cancel and blanks the
 * member data. Otherwise it looks up the card, validates its status, loads class, member-day and
 * birthday discount data, runs CheckVipPlus, fills the labels and reprices lines through
 * ResetSaleDataByVip. _vipInfo and _vipSaleState are the shared member state, and the KeZhi entry
 * paths read _vipSaleState before anything else. After repricing, the login and KeZhi paths rebind
 * the grid and recompute totals with SetTotalAmt.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing.Printing;

using EVMETOR.MODEL;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using t_rm_vip_plusinfo = eShop5POS.MODEL.t_rm_vip_plusinfo;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// 会员登录
        /// </summary>
        private void VipLogin(string strCardNo)
        {
            //非销售模式
            if ((_posState != PosOpState.PLU && _posState != PosOpState.PAY) || _curSaleWay != PosSaleWay.Sale)
            {
                // Member entry is allowed only in item entry (PLU) or payment (PAY) state during a
                // normal sale. Any other state or sale way shows a localized message, clears the
                // input box and stops.
                ShowMessage(Language.GetString("#0022"));
                ClearInput();
                return;
            }

            if (_curSaleWay == PosSaleWay.Return && _vipSaleState)
            {
                ShowMessage(Language.GetString("#0199"));
                ClearInput();
                return;
            }

            //有商品时
            if (bindingSaleFlow.Count > 0 && _posState != PosOpState.PAY && _posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#01991"));
                ClearInput();
                return;
            }

            //有商品时
            if (bindingPayFlow.Count > 0 && _posState == PosOpState.PAY)
            {
                // In payment state, once a payment line exists the member can no longer change,
                // because the sale would be repriced after money has already been recorded against
                // it.
                ShowMessage(Language.GetString("#01992"));
                ClearInput();
                return;
            }

            string strMsg;

            // With a member already active, this call signs the member out instead of in, and the
            // card number passed in is not used on this branch.
            if (_vipSaleState)
            {
                if (_autoPos)
                {
                    // Self-service mode refuses a manual switch. Unlike the other early exits,
                    // this one leaves the input box as it is.
                    ShowMessage("自助模式不能手动切换会员");
                    return;
                }
                else
                {
                    // _needSpecial is set false before each modal dialog in this file. The
                    // confirmation defaults to No, so pressing Enter keeps the current member.
                    _needSpecial = false;
                    DisplayMsg("VIP", true);
                    if (MessageBox.Show(Language.GetString("#01993"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // Assigning strCardNo changes only the local parameter. The caller's
                        // string is unaffected.
                        strCardNo = string.Empty;
                        return;
                    }
                    // The member is cleared from the JSF helper before the local flag and labels
                    // are reset.
                    JalviNoJSFHelper.JSFClearVipData();
                    _vipSaleState = false;
                    strMsg = "该会员已经取消!";
                    lbVipName.Text = "未输入会员";
                    lbVipNameNt.Text = "未输入会员";
                    lbVipNameKb.Text = "未输入会员";
                    vipPlusSign.Visible = false;
                    vipPlusSignNt.Visible = false;
                    vipPlusSignKb.Visible = false;
                    if (RetailGlobal.EnableVipShowRetAmt)
                    {
                        lbVipRetAmt.Text = "";
                        lbVipRetAmtKb.Text = "余额：";
                        lbVipRetAmtNt.Text = "余额：0";
                    }

                    ShowMessage(strMsg);
                    // _vipInfo is blanked in place rather than replaced. card_id becomes empty,
                    // and that is the value GetVipBirthdayDiscountFlag and CheckVipPlus test to
                    // treat the member as absent. sale_way and price_type fall back to "0", and
                    // discount falls back to 0.
                    _vipInfo.card_id = "";
                    _vipInfo.card_flowno = "";
                    _vipInfo.sale_way = "0";
                    _vipInfo.discount = 0;
                    _vipInfo.price_type = "0";
                    _vipInfo.card_type = "";
                    // In PLU state with an empty sale list there is nothing to reprice, so the
                    // method returns here and also skips the JSF commit at the end.
                    if (_posState == PosOpState.PLU)
                    {
                        if (_listSaleFlow.Count == 0)
                        {
                            return;
                        }
                        else
                        {
                            // Existing lines are repriced with the flag false, which is the same
                            // call that login makes with true.
                            ResetSaleDataByVip(false);
                        }
                    }
                    if (_posState == PosOpState.PAY)
                    {
                        // The sale is recalculated only when no payment line exists. With payments
                        // recorded, the member is dropped but prices stay as they were.
                        if (bindingPayFlow.Count == 0)
                        {
                            //没有支付记录时，要重新计算金额
                            bool rollbackFlag = false;
                            // IsTotRollBack is forced on for the two subtotals and switched back
                            // afterward only if this method turned it on. A rollback already in
                            // effect from a whole-order discount therefore stays set.
                            if (!RetailGlobal.IsTotRollBack)  //没有发生整单折扣，促销计算要小计时要全括
                            {
                                RetailGlobal.IsTotRollBack = true;
                                rollbackFlag = true;
                            }

                            // The order is subtotal, reprice, subtotal. Both FunKeyTOT calls run
                            // while IsTotRollBack is true.
                            FunKeyTOT("");
                            ResetSaleDataByVip(false);
                            FunKeyTOT("");
                            if (rollbackFlag)
                            {
                                RetailGlobal.IsTotRollBack = false;
                                rollbackFlag = false;
                            }
                        }
                    }
                    // The current lines are pushed to JSF only when it is both enabled and
                    // initialised.
                    if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
                    {
                        JalviNoJSFHelper.JSFItemCommit(_listSaleFlow, 0, 0, false, false);
                    }
                }
            }
            //当前非会员
            else
            {
                // Looks up the card. A null result means the card was not found, so a message is
                // shown and the input is cleared.
                t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(strCardNo, 0, RetailGlobal.VipdctType);
                if (vipInfo == null)
                {
                    ShowMessage(Language.GetString("#01999"));
                    ClearInput();
                    return;
                }

                // card_status is a char code. '0' continues only if use_num is positive and, when
                // sale_way is "0", discount is at most 1. '1', '2' and any other value each reject
                // with their own message. For example, status '0' with use_num 0 is rejected, and
                // status '0' with sale_way "0" and discount 1.2 is rejected, while the same
                // discount with sale_way "1" passes.
                switch (vipInfo.card_status)
                {
                    case '0':
                        if (vipInfo.use_num <= 0)
                        {
                            ShowMessage(Language.GetString("#01997"));
                            ClearInput();
                            return;
                        }
                        //sale_way为0时校验该字段
                        if (vipInfo.discount > 1 && vipInfo.sale_way == "0")
                        {
                            ShowMessage(Language.GetString("#01998"));
                            ClearInput();
                            return;
                        }
                        break;
                    case '1':
                        ShowMessage(Language.GetString("#01999"));
                        ClearInput();
                        return;
                    case '2':
                        ShowMessage(Language.GetString("#0200"));
                        ClearInput();
                        return;
                    default:
                        ShowMessage(Language.GetString("#02001"));
                        ClearInput();
                        return;
                }

                // The member becomes active only after validation passes. From here on the method
                // has no early return, so labels, repricing, logging and saving all run.
                _vipInfo = vipInfo;
                _vipSaleState = true;
                //获取会员类别折扣
                if (!string.IsNullOrEmpty(vipInfo.card_type))
                {
                    LogVipInput("开始获取会员类别折扣");
                    // The class discount list is replaced wholesale from the card type, not merged
                    // with the previous contents.
                    List<t_rm_vip_cls_discount> lst = CommonMethod.GetVipTypeClsDiscount(vipInfo.card_type);
                    _lstVipTypeClsDis.Clear();
                    _lstVipTypeClsDis.AddRange(lst);
                    LogVipInput("结束获取会员类别折扣");
                }
                //获取会员分类(日)折扣
                if (RetailGlobal.Vipday_discount.Split('/')[0].ToString() == "1")
                {
                    // Vipday_discount is split on '/', and a first field of "1" enables member-day
                    // discounts. For example "1/…" loads them and "0/…" empties the list.
                    LogVipInput("开始获取会员日折扣");
                    List<MODEL.t_rm_vipday_itemcls> lst = RetailGlobal.Bll.GetVipDayClsDiscount();
                    _lstVipDayClsDis.Clear();
                    _lstVipDayClsDis.AddRange(lst);
                    LogVipInput("结束获取会员日折扣");
                }
                else
                {
                    _lstVipDayClsDis.Clear();
                }
                // 获取生日折扣标记
                this.GetVipBirthdayDiscountFlag();

                // 对于PLUS会员规则存在返回直接查询PLUS信息
                if (!RetailGlobal.PlusVipNoQuery)
                {
                    // When PlusVipNoQuery is false, this sets the PLUS marks and may show dialogs
                    // or open the purchase form. All of that happens before the welcome message
                    // below replaces the status text.
                    CheckVipPlus();
                }

                decimal decAccNum = 0;
                if (RetailGlobal.IsVipNoInvisible)
                {
                    // With card numbers hidden, strCardNo becomes a run of asterisks of the same
                    // length, and that masked value is what gets printed below. A 10-digit card
                    // gives ten '*'. An empty number gives a single '*', because PadLeft never
                    // shortens a string.
                    string zhaozi = "*";
                    strCardNo = zhaozi.PadLeft(strCardNo.Length <= 0 ? 0 : strCardNo.Length, '*');
                }
                if (vipInfo.vip_name == null || vipInfo.vip_name == "")
                {
                    // An empty or null name falls back to a localized placeholder.
                    strMsg = Language.GetString("#02002");
                }
                else
                {
                    strMsg = vipInfo.vip_name;
                }

                // Points are accumulated minus deducted plus _vipCurPoint. For example, acc 500,
                // dec 120 and current 30 give 410.
                decAccNum = vipInfo.acc_num - vipInfo.dec_num + _vipCurPoint;
                // When numbers are hidden, the welcome text shows a fixed seven asterisks rather
                // than the length-matched mask.
                string welcomeMsg = string.Format(Language.GetString("#02004"), RetailGlobal.IsVipNoInvisible ? "*******" : vipInfo.card_flowno, strMsg, SIString.TryStr(vipInfo.type_name), vipInfo.Memo);//欢迎光临，卡：{0} {1} {2} 备注:{3}
                ShowMessage(welcomeMsg);

                //生日优惠
                string lunarFlag = vipInfo.bth_flag;
                // A null, empty or "0" bth_flag means a solar birthday. Any other value means a
                // lunar one.
                if (lunarFlag == string.Empty || lunarFlag == null)
                {
                    lunarFlag = "公历";
                }
                else if (lunarFlag == "0")
                {
                    lunarFlag = "公历";
                }
                else
                {
                    lunarFlag = "农历";
                }
                // The lunar comparison matches only if GetLaunDayMD returns, after Trim, the same
                // four-digit MMdd form as the formatted birthday.
                string lunarday = CommonMethod.GetLaunDayMD();
                if ((vipInfo.birthday.ToString("MMdd") == DateTime.Today.ToString("MMdd") && lunarFlag == "公历") || (vipInfo.birthday.ToString("MMdd") == lunarday.Trim() && lunarFlag == "农历"))
                {
                    // A birthday not after 1900-01-01 counts as unset. A placeholder date of
                    // 1900-01-01 therefore never triggers a greeting on New Year's Day.
                    if (vipInfo.birthday > Convert.ToDateTime("1900-01-01"))
                    {
                        string _msgInformation = string.Format(Language.GetString("#0351"), vipInfo.vip_name);
                        _needSpecial = false;
                        MessageBox.Show(_msgInformation, RetailGlobal.AppTitle);
                    }
                }

                // The main label shows "[card]name", with the card replaced by six asterisks when
                // numbers are hidden. The keyboard label shows the name only.
                lbVipName.Text = string.Format("[{0}]{1}", RetailGlobal.IsVipNoInvisible ? "******" : vipInfo.card_flowno, strMsg, decAccNum.ToString(RetailGlobal.PosSaleAmtPoint));
                lbVipNameNt.Text = lbVipName.Text;
                lbVipNameKb.Text = strMsg;
                if (RetailGlobal.EnableVipShowRetAmt)
                {
                    // The balance comes from residual_amt through Convert.ToDecimal. The Nt label
                    // always uses two decimals, while the other two labels use PosSaleAmtPoint.
                    lbVipRetAmt.Text = "余额：";
                    decimal decRetAmt = 0;
                    decRetAmt = Convert.ToDecimal(_vipInfo.residual_amt);
                    lbVipRetAmt.Text += decRetAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    lbVipRetAmtKb.Text = "余额：";
                    lbVipRetAmtKb.Text += decRetAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    lbVipRetAmtNt.Text = "余额：";
                    lbVipRetAmtNt.Text += decRetAmt.ToString("0.00");
                }
                //Pay界面录入会员，重新计算优惠，
                if (_posState == PosOpState.PAY && bindingPayFlow.Count == 0)
                {
                    // In PAY with no payments, lines are repriced and totals recomputed with
                    // SetTotalAmt(true, true). In PLU with at least one line, the same repricing
                    // is followed by the default SetTotalAmt. PAY with payments never reaches this
                    // point because of the earlier check.
                    ResetSaleDataByVip(true);
                    SetTotalAmt(true, true);
                }
                if (_posState == PosOpState.PLU && bindingSaleFlow.Count >= 1)
                {
                    ResetSaleDataByVip(true);
                    SetTotalAmt();
                }

                // The rebind, grid refresh and final SetTotalAmt run on every successful login,
                // even when there are no lines.
                bindingSaleFlow.ResetBindings(true);
                GvSaleFlow.Refresh();
                SetTotalAmt();


                //暂存可以放在最后一行
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);

                // The welcome text is written to the system log both as the message and as its
                // detail.
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, welcomeMsg, welcomeMsg, 2);

                if (RetailGlobal.IsPrintAtOnce)
                {
                    // With IsPrintAtOnce and PrtVipNo both set, a member line is printed at once.
                    // In PAY it also shows discount × 100 formatted "##", so 0.88 gives "88" and 1
                    // gives "100". In the other state only the card number is printed. An empty
                    // vipData prints nothing.
                    string vipData = "";
                    if (_posState == PosOpState.PAY)
                    {
                        if (RetailGlobal.PrtVipNo)
                        {

                            vipData = string.Format(Language.GetString("#02008"), strCardNo, (VipInfo.discount * 100).ToString("##"));
                        }
                    }
                    else
                    {
                        if (RetailGlobal.PrtVipNo)
                        {
                            vipData = string.Format(Language.GetString("#02009"), strCardNo);
                        }
                    }
                    if (vipData.Length > 0)
                    {
                        RetailGlobal.PosPrinter.PrintOut(vipData);
                    }
                }

                //暂存可以放在最后一行
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            }
        }

        #region 2018-03-14 增加获取会员生日折扣标识功能
        /// <summary>
        /// 获取判断会员是否存在可用生日优惠券的标识，
        /// 存在优惠券并且未使用则允许享受会员生日折扣，
        /// 已经领取生日礼券但未使用，以及在领取券后领取buf限制次数已达上限均为非享受会员生日折扣状态，其应享受会员的基础折扣
        /// </summary>
        private void GetVipBirthdayDiscountFlag()
        {
            // 判断会员信息是否存在并且会员编码是否为空
            if (null == _vipInfo || string.IsNullOrEmpty(_vipInfo.card_id))
            {
                // With no member, or an empty card_id, there is nothing to check.
                return;
            }
            // 判断是否存在会员生日折扣标识, 
            if (_vipInfo.IsBirthdayDiscount != null)
            {
                // A flag that is already set, whether true or false, is kept, so the service is
                // asked at most once per member object. Null means not yet known.
                return;
            }

            eShop5POS.PromotionsService.VipBirthday vip_Birthday = new PromotionsService.VipBirthday();
            try
            {
                // 校验是否是享受会员生日折扣,会员返回true,否则返回false
                bool tmpFlag = vip_Birthday.CheckBirthdayDiscount(_vipInfo);
                // The annual flag is fetched only when CheckBirthdayDiscount returns true.
                // Otherwise the flag stays null, and a later call will ask again.
                if (tmpFlag)
                {
                    // 是会员生日折扣,则查询是否已经领取券
                    _vipInfo.IsBirthdayDiscount = vip_Birthday.GetVipBirthdayDiscountFlagAnnual(_vipInfo);
                }
            }
            catch (Exception ex)
            {
                // On any exception, the stack trace is logged, not the message. The flag is then
                // reset to null, so a later call retries the check.
                Gfunc.WriteErrorLog(string.Format("获取会员是否参与过生日促销标识：会员【{0}】，异常：{1}", _vipInfo.card_id, ex.StackTrace));
                if (_vipInfo != null)
                {
                    _vipInfo.IsBirthdayDiscount = null;
                }
            }
        }
        #endregion



        // 对会员进行 Plus 校验
        private void CheckVipPlus()
        {
            // All three PLUS marks are hidden first. Only the branch for a current PLUS period,
            // directly or through the re-check after a purchase, shows them again.
            this.vipPlusSign.Visible = false;
            vipPlusSignNt.Visible = false;
            vipPlusSignKb.Visible = false;

            if (_vipInfo == null || string.IsNullOrEmpty(_vipInfo.card_id))
            {
                return;
            }
            // Only the first returned row is used. With no rows, a blank plusInfo is still
            // attached and its limit_consume copied, so the member never carries PLUS data from an
            // earlier look-up.
            DataTable tbPlus = RetailGlobal.Bll.GetVipPlusInfo(_vipInfo.card_id); //查询该会员的Plus信息
            t_rm_vip_plusinfo plusInfo = new t_rm_vip_plusinfo();

            if (tbPlus != null && tbPlus.Rows.Count > 0)
            {
                plusInfo.flow_id = SIString.TryDec(tbPlus.Rows[0]["flow_id"]);
                plusInfo.plus_no = SIString.TryStr(tbPlus.Rows[0]["plus_no"]);
                plusInfo.card_id = SIString.TryStr(tbPlus.Rows[0]["card_id"]);
                plusInfo.start_date = SIString.TryDateTime(tbPlus.Rows[0]["start_date"]);
                plusInfo.end_date = SIString.TryDateTime(tbPlus.Rows[0]["end_date"]);
                plusInfo.stop_flag = SIString.TryChar(tbPlus.Rows[0]["stop_flag"]);
                plusInfo.stop_date = SIString.TryDateTime(tbPlus.Rows[0]["stop_date"]);
                plusInfo.last_date = SIString.TryDateTime(tbPlus.Rows[0]["last_date"]);
                plusInfo.tip_flag = SIString.TryChar(tbPlus.Rows[0]["tip_flag"]);
                plusInfo.limit_consume = SIString.TryDec(tbPlus.Rows[0]["limit_consume"]);
            }
            _vipInfo.t_rm_vip_plusinfo = plusInfo;
            _vipInfo.limit_consume = plusInfo.limit_consume;
            // Without a local PLUS record for this card, nothing more happens.
            if (!string.IsNullOrEmpty(plusInfo.card_id)) // 判断收银机上是否存在笨地分会员的 Plus 信息
            {
                // A paused record ('1') ends the check with the marks hidden and no renewal offer.
                if (plusInfo.stop_flag == '1') // 暂停标识
                {
                    return;
                }
                // The period is inclusive at both ends and compares full date-times. An end_date
                // stored as midnight therefore ends membership at the very start of that day.
                if ((plusInfo.start_date != null) && (DateTime.Now >= plusInfo.start_date) && (plusInfo.end_date != null) && (DateTime.Now <= plusInfo.end_date)) // 起始日期
                {
                    this.vipPlusSign.Visible = true;
                    vipPlusSignNt.Visible = true;
                    vipPlusSignKb.Visible = true;

                    // The PLUS greeting is placed in front of whatever lbMessage currently shows.
                    string strMsg = "欢迎您，尊贵的PLUS会员！" + this.lbMessage.Text.Trim(); // 姓名 =会员名称
                    _vipInfo.isVipPlus = true;
                    ShowMessage(strMsg);

                    // Plus 限制业务检查
                    if (plusInfo.limit_consume > 0m)
                    {
                        // With a monthly limit set, this month's PLUS spending is fetched from the
                        // server and kept on _vipInfo for printing. Reaching the limit only warns;
                        // for example, 1000 spent against a 1000 limit warns, and the member stays
                        // PLUS.
                        decimal sumAmt = RetailGlobal.ServerBll.GetPlusCurrentMonthAmount(_vipInfo.card_id);
                        _vipInfo.cur_mon_plus_amt = sumAmt; // 该数据在 打印 中会被使用
                        if (sumAmt >= plusInfo.limit_consume)
                        {
                            MessageBox.Show("尊敬的会员，您的本月消费已超限额，本月消费无法再享受PLUS价格。", RetailGlobal.AppTitle);
                        }
                    }
                    return;
                }

                // From here on the record is expired or not yet started. Renewal needs the server,
                // so when offline the cashier is told and the check ends.
                if (!RetailGlobal.IsConnectonServer)
                {
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    return;
                }

                // Renewal is offered only when the server reports it. A failing call counts as
                // false, so no prompt appears.
                bool checkTipsByFlow = this.GetCheckPlusTipsByFlow(plusInfo.card_id);
                bool needBuy = false;
                if (checkTipsByFlow)
                {
                    _needSpecial = false;

                    needBuy = MessageBox.Show("尊敬的会员，您的PLUS会员已过期，是否需要续费？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes;
                }

                if (needBuy)
                {
                    // When IsStudyFlag is set, buying is refused with a message.
                    if (RetailGlobal.IsStudyFlag)
                    {
                        MessageBox.Show(string.Format(Language.GetString("#813"), "购买PLUS会员"), RetailGlobal.AppTitle);
                        return;
                    }

                    // After a successful purchase the whole check runs again, reloading the local
                    // PLUS record and resetting the marks. isVipPlus is then forced on only if the
                    // form's CardId matches the current member.
                    FrmPlusVipBuy frmBuy = new FrmPlusVipBuy(_vipInfo.card_id);
                    DialogResult diaRes = frmBuy.ShowDialog();
                    if (diaRes == DialogResult.OK)
                    {
                        CheckVipPlus();
                        if (frmBuy.CardId == _vipInfo.card_id)
                        {
                            _vipInfo.isVipPlus = true;
                        }
                    }
                }
            }
        }


        // PLUS会员购买 判断是否应该收取月费
        public bool GetCheckPlusTipsByFlow(string card_id)
        {
            // Wraps the server call with progress messages in the status bar. Any exception is
            // logged in full and turned into false.
            bool pTypeTips = false;

            try
            {
                this.ShowMessage("正在检查Plus消费......");
                pTypeTips = RetailGlobal.ServerBll.CheckPlusTipsByFlow(card_id);
                this.ShowMessage("检查Plus消费接口已返回......");
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("调用CheckPlusTipsByFlow,错误信息：{0}", ex.ToString()));
                pTypeTips = false;
            }

            return pTypeTips;
        }

        /// <summary>
        /// 领用礼券
        /// 调入的礼券的第一行明细，将礼券单号直接赋给目标明细
        /// </summary>
        public void LeadingCertifiCate()
        {
            // Redemption needs three things, checked in this order: a normal sale, a live server
            // connection, and an enabled SHP payment account. IsPaymentAccFlag fills payAcc, which
            // is used in the error message.
            if (CurSaleWay != PosSaleWay.Sale)
            {
                _needSpecial = false;
                MessageBox.Show("销售状态下才可使用", RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show("必须联网才可使用", RetailGlobal.AppTitle);
                return;
            }
            string payAcc = "";
            if (!RetailGlobal.Bll.IsPaymentAccFlag("SHP", ref payAcc))    //商品礼券兑换
            {
                ShowMessage(string.Format(Language.GetString("#00701"), payAcc));
                return;
            }
            // The current member's card, or an empty string when there is no member, is passed to
            // the selection form.
            string memoCardId = _vipInfo != null ? _vipInfo.card_id : "";
            using (FrmGiftCertL frmGift = new FrmGiftCertL(memoCardId, ""))
            {
                _needSpecial = false;
                frmGift.ShowDialog();
                // An empty selectItemNo means the form closed without a choice, and nothing is
                // added.
                if (!string.IsNullOrEmpty(frmGift.selectItemNo))
                {
                    //不能重复领用使用
                    t_rm_saleflow existSaleRow = _listSaleFlow.Find(item => item.giftcert_no == frmGift.giftNo);
                    // A certificate number already present on any sale line is rejected, so each
                    // certificate can be redeemed at most once per sale.
                    if (existSaleRow != null)
                    {
                        _needSpecial = false;
                        MessageBox.Show("领用券【" + frmGift.giftNo + "】不允许重复使用！", RetailGlobal.AppTitle);
                        return;
                    }
                    // The item is looked up for quantity 1. The fourth argument is true only when
                    // PrtItemName is "4".
                    t_rm_saleflow saleRow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo,
                        frmGift.selectItemNo, 1, RetailGlobal.PrtItemName.Equals("4"), "0");
                    if (saleRow != null)
                    {
                        // The line is marked sell_way 'A' and priced at the certificate price.
                        // pref_amt is the gap to source_price times quantity, rounded to the digit
                        // count taken from the second character of PosSaleAmtPointF. For example,
                        // "F2" gives 2 decimals, so source 12.50, price 0 and qty 1 give 12.50.
                        saleRow.sell_way = 'A';
                        saleRow.sale_price = frmGift.selectItemPrice;
                        saleRow.sale_money = frmGift.selectItemPrice;
                        saleRow.pref_amt = Math.Round((saleRow.source_price - saleRow.sale_price) * saleRow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        saleRow.giftcert_no = frmGift.giftNo;   //领取券使用时，明细行的礼券单号写该字段，串码写入item_barcode
                        saleRow.Gift_type = "1";

                        saleRow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleRow.item_no, saleRow.item_name);
                        // An empty or null salesman is replaced globally with "9999", and that
                        // value stays for later lines.
                        if (RetailGlobal.SaleMan == "" || RetailGlobal.SaleMan == null)
                        {
                            RetailGlobal.SaleMan = "9999";
                        }
                        saleRow.sale_man = RetailGlobal.SaleMan;
                        saleRow.oper_date = DateTime.Now;
                        saleRow.oper_id = RetailGlobal.CashierNo;
                        // flow_id is the next position in the binding, so 3 existing lines give 4.
                        // Package components added below are numbered after the parent.
                        saleRow.flow_id = bindingSaleFlow.Count + 1;

                        // Batch-tracked stock ("P") needs a barcode, production date and expiry
                        // date. A single batch is verified without a dialog, while several batches
                        // open the picker. A failed verification or a cancelled picker returns
                        // without adding the line.
                        if (saleRow.stock_type == "P")
                        {
                            //验证批次
                            using (FrmItemBarCodeSelect frmBarL = new FrmItemBarCodeSelect(saleRow, PosSaleWay.Sale, _listSaleFlow, false))
                            {
                                if (frmBarL.GetBatchCount() == 1)
                                {
                                    if (frmBarL.OneBatchVerification())
                                    {
                                        saleRow.item_barcode = frmBarL._itemBarCode;
                                        saleRow.produce_date = frmBarL._produceDate;
                                        saleRow.valid_date = frmBarL._validDate;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    _needSpecial = false;
                                    if (frmBarL.ShowDialog() == DialogResult.OK)
                                    {
                                        saleRow.item_barcode = frmBarL._itemBarCode;
                                        saleRow.produce_date = frmBarL._produceDate;
                                        saleRow.valid_date = frmBarL._validDate;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        // Non-batch items are checked for stock of quantity 1 when alerts are on
                        // or negative-stock sale is off. A failed check adds nothing.
                        if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                        {
                            if (saleRow.stock_type != "P" && !CheckItemStockQtyKeyNum(1, saleRow, 0))
                            {
                                return;
                            }
                        }
                        // The parent is added before its package components, so its flow_id comes
                        // before theirs.
                        bindingSaleFlow.Add(saleRow);
                        // This applies when combine_sta is "8", GetSuitItems succeeds and
                        // suit_flag is "Y". Each component then copies the parent's sell_way, is
                        // marked "N", refers to the parent by item number and flow_id, and is
                        // numbered after the current last line.
                        if (saleRow.combine_sta == "8" && GetSuitItems(saleRow))
                        {
                            if (saleRow.suit_flag == "Y")
                            {
                                if (saleRow.suit_items != null && saleRow.suit_items.Count > 0)
                                {
                                    foreach (t_rm_saleflow item in saleRow.suit_items)
                                    {
                                        item.sell_way = saleRow.sell_way;
                                        item.suit_flag = "N";
                                        item.suit_item_no = saleRow.item_no;
                                        item.parent_flowid = saleRow.flow_id;
                                        item.flow_id = bindingSaleFlow.Count + 1;
                                        bindingSaleFlow.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #region 客至会员

        /// <summary>
        /// 客至会员
        /// </summary>
        public MemberKeZhiDTO MemberKeZhi { get; set; }

        public MODEL.t_rm_ret_info RetInfo { get { return _retInfo; } }

        /// <summary>
        /// 输入客至会员
        /// </summary>
        private bool InputKeZhiMember(LoginMemberHandler memberHandler)
        {
            // An active member login takes precedence: the request is handed to FunKeyVipSale with
            // the handler, and false is returned.
            if (_vipSaleState) //会员交易管理 包含客至会员
            {
                this.FunKeyVipSale(false, memberHandler);
                return false;
            }

            //取消并清除
            if (MemberKeZhi != null)
            {
                // With a KeZhi member already set, the cashier must confirm. No returns false. Yes
                // clears the member, refreshes the labels, reprices or resets the sale, and then
                // goes on to ask for a new member.
                _needSpecial = false;
                if (MessageBox.Show("是否取消当前客至会员的交易？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    KzMemberFactory.KezhiClearMemberInfo(this);
                    this.SetScreenForKeZhiMember();

                    if (_posState == PosOpState.PLU && bindingSaleFlow.Count >= 1)
                    {
                        ResetSaleDataByKeZhiVip(false); //重新赋值销售数据
                        bindingSaleFlow.ResetBindings(false);
                        bindingSaleFlow.Position = _listSaleFlow.Count - 1;
                        GvSaleFlow.Refresh();
                        SetTotalAmt();
                    }
                    else if (bindingSaleFlow.Count == 0)
                    {
                        // With no lines at all, the sale state is reset instead. In PAY with
                        // lines, neither branch runs.
                        ResetSaleState(false, false);
                    }
                }
                else
                {
                    return false;
                }
            }

            MemberKeZhiDTO member = new MemberKeZhiDTO();
            // The handler supplies the member, and a null result means cancelled. Without a
            // handler, no member is set, but lines are still repriced below and true is returned.
            if (memberHandler != null)
            {
                member = memberHandler(this);
                if (member == null)
                {
                    return false;
                }

                // SetScreenForKeZhiMember reads MemberKeZhi, so MemberKeZhi is assigned before the
                // complement and screen calls.
                this.MemberKeZhi = member;
                KzMemberFactory.KezhiMemberComplement(this);
                this.SetScreenForPosId();
                SetKeZhiMemberSaleState(member);

                SetScreenForKeZhiMember();
            }

            if (_posState == PosOpState.PLU && bindingSaleFlow.Count >= 1)
            {
                // Existing lines are repriced with the flag true, then the binding is refreshed,
                // the last line selected and totals recomputed.
                ResetSaleDataByKeZhiVip(true); //重新赋值销售数据
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = _listSaleFlow.Count - 1;
                GvSaleFlow.Refresh();
                SetTotalAmt();
            }
            return true;
        }

        /// <summary>
        /// 输入客至会员(脱机状态)
        /// </summary>
        private bool InputKeZhiMember_Offline()
        {
            // Works like InputKeZhiMember but has no handler. After the cashier confirms a
            // cancellation, this version returns false without asking for a new member.
            if (_vipSaleState) //会员交易管理 包含客至会员
            {
                this.FunKeyVipSale(false);
                return false;
            }

            //取消并清除
            if (MemberKeZhi != null)
            {
                _needSpecial = false;
                if (MessageBox.Show("是否取消当前客至会员的交易？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The offline path clears the member through ClearMemberKezhi and also clears
                    // the input box.
                    ClearMemberKezhi();
                    this.SetScreenForKeZhiMember();
                    this.ClearInput();
                    if (_posState == PosOpState.PLU && bindingSaleFlow.Count >= 1)
                    {
                        ResetSaleDataByKeZhiVip(false); //重新赋值销售数据
                        bindingSaleFlow.ResetBindings(false);
                        bindingSaleFlow.Position = _listSaleFlow.Count - 1;
                        GvSaleFlow.Refresh();
                        SetTotalAmt();
                    }
                    else if (bindingSaleFlow.Count == 0)
                    {
                        ResetSaleState(false, false);
                    }
                    return false;
                }
            }

            // The dialog collects the member, and OK hands form.InVip to KezhiMemberOffline, whose
            // result is not used. Closing the dialog otherwise while IsVipMustFirst is set shows a
            // message and clears _vipIsFirst. true is returned in both cases.
            using (FrmInputKZVip form = new FrmInputKZVip())
            {
                _needSpecial = false;
                DialogResult dr = form.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    KezhiMemberOffline(form.InVip);
                }
                else if (RetailGlobal.IsVipMustFirst)
                {
                    ShowMessage(Language.GetString("#01993_2"));
                    _vipIsFirst = false;
                }
            }

            return true;
        }

        public bool KezhiMemberOffline(t_rm_vip_info inVip)
        {
            // Only records with isKZ "1" are accepted. Anything else shows a message and returns
            // false.
            if (SIString.TryStr(inVip.isKZ) == "1")
            {
                MemberKeZhiDTO member = new MemberKeZhiDTO();
                // The birthday text uses "hh", a 12-hour hour, so 15:00 renders as 03.
                member.birthday = inVip.birthday.ToString("yyyy-MM-dd hh:mm:ss");
                member.memberId = inVip.card_id;
                member.integral = Convert.ToInt32(inVip.now_acc_num);
                member.name = inVip.vip_name;
                member.mobileNo = inVip.mobile;
                member.levelCode = inVip.card_type;
                member.level = inVip.type_name;
                member.price_type = Convert.ToInt32(inVip.price_type);
                member.sale_way = inVip.sale_way;
                member.discount = inVip.discount;
                member.discountflag = "0";

                // Class discounts are loaded from levelCode before the level is matched against a
                // local vip type. A level with no local type shows a message and returns false.
                DataRow dr = RetailGlobal.Bll.GetVipType(member.levelCode);

                if (!string.IsNullOrEmpty(member.levelCode))
                {
                    List<t_rm_vip_cls_discount> lst = CommonMethod.GetVipTypeClsDiscount(member.levelCode);
                    if (lst != null)
                    {
                        _lstVipTypeClsDis.Clear();
                        _lstVipTypeClsDis.AddRange(lst);
                    }
                }

                if (dr == null)
                {
                    _needSpecial = false;
                    MessageBox.Show("思迅会员等级未能匹配客至会员等级[" + member.levelCode + "]，请检查！", RetailGlobal.AppTitle);
                    return false;
                }
                // The local type's price_type, sale_way and discount replace the values copied
                // from the card. The type's discount goes to PriceDiscount, and member.discount
                // keeps the card value.
                member.price_type = SIString.TryInt(dr["price_type"], 0);
                member.sale_way = dr["sale_way"].ToString();
                member.PriceDiscount = SIString.TryDec(dr["discount"]);

                this.SetScreenForPosId();
                SetKeZhiMemberSaleState(member);

                SetScreenForKeZhiMember();

                // Only PLU with at least one line is repriced. In PAY the member is set without
                // repricing.
                if (_posState == PosOpState.PLU && bindingSaleFlow.Count >= 1)
                {
                    ResetSaleDataByKeZhiVip(true); //重新赋值销售数据
                    bindingSaleFlow.ResetBindings(false);
                    bindingSaleFlow.Position = _listSaleFlow.Count - 1;
                    GvSaleFlow.Refresh();
                    SetTotalAmt();
                }
            }
            else
            {
                _needSpecial = false;
                MessageBox.Show("非客至会员", RetailGlobal.AppTitle);
                return false;
            }

            return true;
        }

        #endregion

        #region 会员信息显示
        /// <summary>
        /// 显示客至会员信息
        /// </summary>
        public void SetScreenForKeZhiMember()
        {
            // With a KeZhi member, the labels are filled from it. Otherwise every member label,
            // PLUS mark, balance text and points text returns to its empty default.
            if (MemberKeZhi != null)
            {
                string cardMobile = string.Empty; // 加减* 处理手机号
                
                // The mobile is masked only when it is non-empty and IsVipMobileProtect is set.
                if (string.IsNullOrEmpty(MemberKeZhi.mobileNo))
                {
                    cardMobile = MemberKeZhi.mobileNo;
                }
                else
                {
                   cardMobile = RetailGlobal.IsVipMobileProtect ? SIString.HideMobileNum(MemberKeZhi.mobileNo) : MemberKeZhi.mobileNo;
                }

                if (!string.IsNullOrWhiteSpace(cardMobile))
                {
                    this.lbVipName.Text = MemberKeZhi.name + "[" + cardMobile + "]";
                }
                else
                {
                    this.lbVipName.Text = MemberKeZhi.name;
                }
                this.lbVipNameNt.Text = MemberKeZhi.name;
                this.lbVipNameKb.Text = MemberKeZhi.name;
                this.lbVipName.Text = this.lbVipName.Text;
                // Each label's Tag holds its caption prefix, so every label used here must have a
                // non-null Tag.
                this.lblCardNo.Text = this.lblCardNo.Tag.ToString() + MemberKeZhi.memberId;
                this.lblCardName.Text = lblCardName.Tag.ToString() + MemberKeZhi.name;
                this.lblCardType.Text = lblCardType.Tag.ToString() + MemberKeZhi.level;
                this.lblMobile.Text = lblMobile.Tag.ToString() + MemberKeZhi.mobileNo;
                this.lblRemainNum.Text = lblRemainNum.Tag.ToString() + MemberKeZhi.integral;
                this.lblRemainNumNt.Text = lblRemainNumNt.Tag.ToString() + MemberKeZhi.integral;
                this.lblRemainNumKb.Text = lblRemainNum.Tag.ToString() + MemberKeZhi.integral;

                // Offline, a birthday not after 1901-01-01 is shown blank. Online, it is shown as
                // received.
                if (RetailGlobal.ServerBll.TestConnection() == false)
                {
                    this.lblVipBirthday.Text = this.lblVipBirthday.Tag.ToString() + ((SIString.TryDateTime(MemberKeZhi.birthday) > SIString.TryDateTime("1901-01-01")) ? MemberKeZhi.birthday : "");
                }
                else
                {
                    this.lblVipBirthday.Text = this.lblVipBirthday.Tag.ToString() + MemberKeZhi.birthday;
                }

                // The status text joins the non-empty fields as ",caption value" pairs, then drops
                // the leading comma and every space. With captions "A" and "B", card 123 and name
                // Li give "A123,BLi". level must be non-null for its ToString call.
                StringBuilder showVipinfo = new StringBuilder();
                if (!string.IsNullOrEmpty(MemberKeZhi.memberId))
                {
                    showVipinfo.AppendFormat(",{0}{1}", lblCardNo.Tag.ToString(), RetailGlobal.IsVipNoInvisible ? "*******" : MemberKeZhi.memberId);
                }
                if (!string.IsNullOrEmpty(MemberKeZhi.name))
                {
                    showVipinfo.AppendFormat(",{0}{1}", lblCardName.Tag.ToString(), MemberKeZhi.name);
                }
                if (!string.IsNullOrEmpty(MemberKeZhi.level.ToString().Trim()))
                {
                    showVipinfo.AppendFormat(",{0}{1}", lblCardType.Tag.ToString(), MemberKeZhi.level.ToString().Trim());
                }

                cardMobile = string.IsNullOrEmpty(MemberKeZhi.mobileNo) ? MemberKeZhi.mobileNo : RetailGlobal.IsVipMobileProtect ? SIString.HideMobileNum(MemberKeZhi.mobileNo) : MemberKeZhi.mobileNo;
                if (!string.IsNullOrEmpty(cardMobile))
                {
                    showVipinfo.AppendFormat(",{0}{1}", lblMobile.Tag.ToString(), cardMobile);
                }
                if (showVipinfo.Length > 0 && showVipinfo.ToString().Substring(1).Length > 0)
                {
                    this.ShowMessage(showVipinfo.ToString().Substring(1).Replace(" ", ""));
                }
            }
            else
            {
                // The cleared defaults match those set when VipLogin cancels a member.
                lbVipName.Text = "未输入会员";
                lbVipNameNt.Text = "未输入会员";
                lbVipNameKb.Text = "未输入会员";
                this.vipPlusSign.Visible = false;
                vipPlusSignNt.Visible = false;
                vipPlusSignKb.Visible = false;
                if (RetailGlobal.EnableVipShowRetAmt)
                {
                    lbVipRetAmt.Text = "";
                    lbVipRetAmtKb.Text = "余额：";
                    lbVipRetAmtNt.Text = "余额：0";
                }


                this.lblCardNo.Text = string.Empty;
                this.lblCardName.Text = string.Empty;
                this.lblCardType.Text = string.Empty;
                this.lblMobile.Text = string.Empty;
                this.lblRemainNum.Text = string.Empty;
                this.lblRemainNumKb.Text = "积分：";
                this.lblRemainNumNt.Text = "积分：0";
                this.lblVipBirthday.Text = string.Empty;
            }
        }
        #endregion
    }
}
