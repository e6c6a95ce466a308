/*
 * Handles member-card login and cancellation at the till and loads the card's PLUS record and
 * birthday flag. It also prints a label for a prepackaged sale line and opens the FrmCertBagSale
 * and FrmOLScoreOrder dialogs. VipLogin is the central path: it checks the till state, then either
 * cancels the current member or looks up and validates a new card. A new card is stored in
 * _vipInfo before GetVipBirthdayDiscountFlag and CheckVipPlus run, because both read and update
 * that object. After a member change the lines in _listSaleFlow go through ResetSaleDataByVip and
 * are written out with SaveTempSaleRow. PrePackage takes the grid's selected line and the label
 * printer settings from the local ini file and builds a LabelData for printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.Management;
using Microsoft.Win32;
using EVMETOR.UnionPay;
using System.Security.Cryptography;
using Evmetor.Payments;
using EVMETOR.Balance;

namespace eShop5POS
{
    public partial class FrmMainNew:Form,EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// Handles both login and logout: when a member is already active, this same call cancels
        /// that member and strCardNo is ignored. Otherwise the card is looked up, validated, made
        /// current and shown, and the sale lines are refreshed. Every rejected case shows a message
        /// and clears the input, except the self-service and confirmation refusals.
        /// </summary>
        private void VipLogin(string strCardNo)
        {
            // Login and logout are accepted only in the SALE and PAY states with a normal sale.
            // Because of this guard the Return check below cannot pass here.
            if ((_posState != PosOpState.PLU && _posState != PosOpState.PAY) || _curSaleWay != PosSaleWay.Sale)
            {
                ShowMessage(Language.GetString("#0022"));
                ClearInput();
                return;
            }
            if (_curSaleWay == PosSaleWay.Return && this._vipSaleState)
            {
                ShowMessage(Language.GetString("#0199"));
                ClearInput();
                return;
            }
            // Rejects the call when sale lines exist and the till is outside the PLU and PAY
            // states.
            if (bindingSaleFlow.Count > 0 && _posState != PosOpState.PAY &&  _posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#01991"));
                ClearInput();
                return;
            }
            // Once any payment line is recorded in PAY, the member can no longer be changed,
            // because the amounts already paid were computed for the current member.
            if (bindingPayFlow.Count > 0 && (_posState == PosOpState.PAY))
            {
                ShowMessage(Language.GetString("#01992"));
                ClearInput();
                return;
            }
            // Cancel branch. The confirmation dialog defaults to its second button, so pressing
            // Enter does not cancel the member by accident.
            if (this._vipSaleState)
            {
                if (this._autoPos)
                {
                    ShowMessage("自助模式不能手动切换会员");
                    return;
                }
                this._needSpecial = false;
                DisplayMsg("VIP", true);
                if (MessageBox.Show(Language.GetString("#01993"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                // The external member data is cleared only after the cashier confirms, so
                // answering No leaves it untouched.
                eShop5POS.Commen.JalviNoJSFHelper.JSFClearVipData();
                _vipSaleState = false;
                string cancelMsg = "该会员已经取消!";
                lbVipName.Text = "未输入会员";
                vipPlusSign.Visible = false;
                if (!RetailGlobal.EnableVipShowRetAmt)
                {
                    lbVipRetAmt.Text = "";
                }
                ShowMessage(cancelMsg);
                // The fields of the existing _vipInfo object are reset in place rather than
                // replaced. Any code holding a reference to it therefore sees the cleared card_id,
                // discount and price type.
                _vipInfo.card_id = "";
                _vipInfo.card_flowno = "";
                _vipInfo.sale_way = "0";
                _vipInfo.discount = 0;
                _vipInfo.price_type = "0";
                _vipInfo.card_type = "";
                // In PLU with no sale lines there is nothing to recompute, so the method returns
                // here and also skips the JSFItemCommit below.
                if (_posState == PosOpState.PLU)
                {
                    if (_listSaleFlow.Count == 0)
                    {
                        return;
                    }
                    ResetSaleDataByVip(false);
                }
                // In PAY with no payments yet, RetailGlobal.IsTotRollBack is held true across the
                // FunKeyTOT, reset, FunKeyTOT sequence. It is put back to false only if this
                // method raised it, so a value set by a caller is left as it was.
                if (_posState == PosOpState.PAY && bindingPayFlow.Count == 0)
                {
                    bool rollbacked = false;
                    if (!RetailGlobal.IsTotRollBack)
                    {
                        RetailGlobal.IsTotRollBack = true;
                        rollbacked = true;
                    }
                    FunKeyTOT(string.Empty);
                    ResetSaleDataByVip(false);
                    FunKeyTOT(string.Empty);
                    if (rollbacked)
                    {
                        RetailGlobal.IsTotRollBack = false;
                    }
                }
                if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
                {
                    eShop5POS.Commen.JalviNoJSFHelper.JSFItemCommit(_listSaleFlow, 0, 0, false,false);
                }
                return;
            }
            // A null result means the card was not found. Otherwise card_status decides the
            // outcome, and only '0' can proceed.
            EVMETOR.MODEL.t_rm_vip_info viptmp = Commen.CommonMethod.GetVipInfo(strCardNo, 0, RetailGlobal.VipdctType);
            if (viptmp == null)
            {
                ShowMessage(Language.GetString("#01999"));
                ClearInput();
                return;
            }
            switch (viptmp.card_status)
            {
                case '0':
                    // A status-'0' card is still refused when use_num is zero or negative, or when
                    // sale_way is "0" and discount is above 1 (for example 1.2).
                    if (viptmp.use_num <= 0)
                    {
                        ShowMessage(Language.GetString("#01997"));
                        ClearInput();
                        return;
                    }
                    if (viptmp.discount > 1 && viptmp.sale_way == "0")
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
            // The new card must be in _vipInfo before the discount, birthday and PLUS loads below,
            // because those methods read _vipInfo rather than viptmp.
            _vipInfo = viptmp;
            _vipSaleState = true;

            // Class discounts are reloaded only when card_type is non-empty. When it is empty,
            // _lstVipTypeClsDis keeps whatever it held before.
            if (!string.IsNullOrEmpty(viptmp.card_type))
            {
                LogVipInput(string.Format("开始获取会员类别折扣"));
                List<EVMETOR.MODEL.t_rm_vip_cls_discount> ltClsDiscout = eShop5POS.Commen.CommonMethod.GetVipTypeClsDiscount(viptmp.card_type);
                this._lstVipTypeClsDis.Clear();
                this._lstVipTypeClsDis.AddRange(ltClsDiscout);
                LogVipInput(string.Format("结束获取会员类别折扣"));
            }
            // Only the first '/'-separated part of Vipday_discount is checked. For example, "1/x"
            // loads the member-day discounts, while "0/x" clears the list so no earlier member's
            // entries remain.
            if (RetailGlobal.Vipday_discount.Split('/')[0].ToString() == "1")
            {
                LogVipInput(string.Format("开始获取会员日折扣"));
                List<MODEL.t_rm_vipday_itemcls> ltVipDayClsDiscount = RetailGlobal.Bll.GetVipDayClsDiscount();
                this._lstVipDayClsDis.Clear();
                this._lstVipDayClsDis.AddRange(ltVipDayClsDiscount);
                LogVipInput(string.Format("结束获取会员日折扣"));
            }
            else
            {
                this._lstVipDayClsDis.Clear();
            }
            GetVipBirthdayDiscountFlag();

            // The PLUS lookup, which may query the server and open dialogs, is skipped entirely
            // when PlusVipNoQuery is set.
            if (!RetailGlobal.PlusVipNoQuery)
            {
                CheckVipPlus();
            }

            decimal vipRetAmt = 0;

            // Replaces the card number with '*' characters of the same length, so "12345678"
            // becomes "********". The masked value is what gets printed further down.
            if (RetailGlobal.IsVipNoInvisible)
            {
                string maskChar = "*";
                strCardNo = maskChar.PadLeft(strCardNo.Length<0?0:strCardNo.Length, '*');
            }
            string strVipName;
            if (viptmp.vip_name == null || viptmp.vip_name == "")
            {
                strVipName = Language.GetString("#02002");
            }
            else
            {
                strVipName = viptmp.vip_name;
            }
            // Worked example: acc_num 500, dec_num 120 and _vipCurPoint 0 give 380.
            vipRetAmt = viptmp.acc_num - viptmp.dec_num + this._vipCurPoint;//计算会员卡余额
            string vipMsg = string.Format(
                Language.GetString("#02004")
                , RetailGlobal.IsVipNoInvisible ? "*******" : viptmp.card_flowno
                , strVipName
                , SIString.TryStr(viptmp.type_name)
                , viptmp.Memo);

            ShowMessage(vipMsg);
            //提示会员生日
            string bth_flag_tmp = viptmp.bth_flag;
            // Normalises bth_flag to one of two calendar labels. Null, empty and "0" map to the
            // first label, and any other value maps to the second.
            if (bth_flag_tmp == string.Empty || bth_flag_tmp == null)
            {
                bth_flag_tmp = "公历";
            }
            else
            {
                if (bth_flag_tmp == "0")
                {
                    bth_flag_tmp = "公历";
                }
                else
                {
                    bth_flag_tmp = "农历";
                }
            }
            string launday = eShop5POS.Commen.CommonMethod.GetLaunDayMD();
            // Under the first label the birthday's MMdd is compared with today's. Under the second
            // label it is compared with the trimmed MMdd string from GetLaunDayMD. Only birthdays
            // later than 1900-01-01 produce the greeting dialog.
            if ((viptmp.birthday.ToString("MMdd") == DateTime.Today.ToString("MMdd") && bth_flag_tmp == "公历") || (viptmp.birthday.ToString("MMdd") == launday.Trim() && bth_flag_tmp == "农历"))
            {
                if (viptmp.birthday > Convert.ToDateTime("1900-01-01"))
                {
                    string msg = string.Format(Language.GetString("#0351"), viptmp.vip_name);
                    this._needSpecial = false;
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                }
            }
            // Shows the label's Tag text followed by vip_date as yyyy-MM-dd. The date part is
            // empty when vip_date has no value or no member is active.
            this.lbLastPayDate.Text = string.Format("{0}{1}", SIString.TryStr(this.lbLastPayDate.Tag), _vipSaleState ? this.VipInfo.vip_date.HasValue ?this.VipInfo.vip_date.Value.ToString("yyyy-MM-dd") : "" : "");
            lbVipName.Text = string.Format("[{0}]{1}", RetailGlobal.IsVipNoInvisible ? "******" : viptmp.card_flowno, strVipName, vipRetAmt.ToString(RetailGlobal.PosSaleAmtPoint));
            if (RetailGlobal.EnableVipShowRetAmt)
            {
                lbVipRetAmt.Text = string.Format("余额：");
                decimal vipAccAmt = 0;
                vipAccAmt = Convert.ToDecimal(_vipInfo.residual_amt);
                lbVipRetAmt.Text += vipAccAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }

            // Existing lines are recomputed for the new member only in PAY before any payment, or
            // in PLU when at least one sale line exists.
            if (_posState == PosOpState.PAY)
            {
                if (bindingPayFlow.Count == 0)
                {
                    ResetSaleDataByVip(true);
                    SetTotalAmt(true, true);
                }
            }
            if (_posState == PosOpState.PLU)
            {
                if (bindingSaleFlow.Count >= 1)
                {
                    ResetSaleDataByVip(true);
                    SetTotalAmt();
                }
            }
            
            // Rebinds and refreshes the grid, recomputes the total and saves the temporary sale
            // rows. This happens even when no recomputation took place above.
            this.bindingSaleFlow.ResetBindings(true);
            GvSaleFlow.Refresh();
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, vipMsg, vipMsg, LogErrorLevel.Debug);

            // In the PAY message the discount is scaled to a percentage, for example 0.85 becomes
            // "85". A zero discount formats as an empty string under the "##" pattern.
            if (RetailGlobal.IsPrintAtOnce)
            {
                string vipPrintStr = "";
                if (_posState == PosOpState.PAY)
                {
                    if (RetailGlobal.PrtVipNo)
                        vipPrintStr = string.Format(Language.GetString("#02008"), strCardNo, ((this.VipInfo.discount) * 100).ToString("##"));
                }
                else
                {
                    if (RetailGlobal.PrtVipNo)
                        vipPrintStr = string.Format(Language.GetString("#02009"), strCardNo);
                }
                if (vipPrintStr.Length > 0)
                {
                    RetailGlobal.PosPrinter.PrintOut(vipPrintStr);
                }
            }
            // The temporary rows are saved a second time after any printing.
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
        }

        /// <summary>
        /// 会员生日优惠之前，
        /// 如果会员的生日在一个自然月有多次生日，只能享受一次优惠；
        /// 目前因为没有保存上次参与活动的具体日期，暂时只能精确到年。
        /// </summary>
        private void GetVipBirthdayDiscountFlag()
        {
            // Leaves the flag alone when no card is active or the flag is already set. The
            // birthday service is therefore queried only while IsBirthdayDiscount is null.
            if (_vipInfo == null || string.IsNullOrEmpty(_vipInfo.card_id))
            {
                return;
            }
            if (_vipInfo.IsBirthdayDiscount.HasValue)
            {
                return;
            }

            var vipBirthday = new eShop5POS.PromotionsService.VipBirthday();
            try
            {
                // The annual flag is fetched only when CheckBirthdayDiscount returns true.
                // Otherwise IsBirthdayDiscount stays null.
                var isBirthday = vipBirthday.CheckBirthdayDiscount(_vipInfo);
                if (isBirthday)
                {
                    _vipInfo.IsBirthdayDiscount = vipBirthday.GetVipBirthdayDiscountFlagAnnual(_vipInfo);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and the flag is reset to null so a later call will query
                // again.
                Gfunc.WriteErrorLog(string.Format("获取会员是否参与过生日促销标识：会员【{0}】，异常：{1}", _vipInfo.card_id, ex.StackTrace));
                if (_vipInfo != null)
                {
                    _vipInfo.IsBirthdayDiscount = null;
                }
            }
        }
        /// <summary>
        /// Loads the first PLUS row for the current card into _vipInfo.t_rm_vip_plusinfo and copies
        /// limit_consume onto _vipInfo. It then decides whether to show the PLUS sign or to offer
        /// renewal. The sign is hidden first, so every early return leaves it hidden unless the
        /// active-period branch shows it.
        /// </summary>
        private void CheckVipPlus()
        {
            vipPlusSign.Visible = false;

            if (_vipInfo == null || string.IsNullOrEmpty(_vipInfo.card_id))
            {
                return;
            }
            DataTable dt = RetailGlobal.Bll.GetVipPlusInfo(this._vipInfo.card_id);
            eShop5POS.MODEL.t_rm_vip_plusinfo plusinfo = new eShop5POS.MODEL.t_rm_vip_plusinfo();
            // With no rows, the newly constructed object is attached unchanged, and the card_id
            // check below decides whether anything further happens.
            if (dt != null && dt.Rows.Count > 0)
            {

                plusinfo.flow_id = SIString.TryDec(dt.Rows[0]["flow_id"]);
                plusinfo.plus_no = SIString.TryStr(dt.Rows[0]["plus_no"]);
                plusinfo.card_id = SIString.TryStr(dt.Rows[0]["card_id"]);
                plusinfo.start_date = SIString.TryDateTime(dt.Rows[0]["start_date"]);
                plusinfo.end_date = SIString.TryDateTime(dt.Rows[0]["end_date"]);
                plusinfo.stop_flag = SIString.TryChar(dt.Rows[0]["stop_flag"]);
                plusinfo.stop_date = SIString.TryDateTime(dt.Rows[0]["stop_date"]);
                plusinfo.last_date = SIString.TryDateTime(dt.Rows[0]["last_date"]);
                plusinfo.tip_flag = SIString.TryChar(dt.Rows[0]["tip_flag"]);

                plusinfo.limit_consume = SIString.TryDec(dt.Rows[0]["limit_consume"]);
            }
            _vipInfo.t_rm_vip_plusinfo = plusinfo;

            _vipInfo.limit_consume = plusinfo.limit_consume;

            if (!string.IsNullOrEmpty(plusinfo.card_id))
            {
                // A stopped record returns before any date check, leaving the sign hidden and
                // isVipPlus untouched.
                if (plusinfo.stop_flag == '1')
                {
                    //停用
                    return;
                }
                // The record counts as active when the current time lies within start_date and
                // end_date, with both ends included.
                if (DateTime.Now >= plusinfo.start_date && DateTime.Now <= plusinfo.end_date)
                {
                    vipPlusSign.Visible = true;

                    string msg = "欢迎您，尊贵的PLUS会员！" + this.lbMessage.Text.Trim();
                    this._vipInfo.isVipPlus = true;
                    ShowMessage(msg);

                    // Worked example: limit_consume 1000 and a month total of 1200 gives 1200 >=
                    // 1000, so the over-limit dialog is shown. The month total is stored on
                    // _vipInfo in every case, and isVipPlus and the sign stay set even when over
                    // the limit.
                    if (plusinfo.limit_consume > 0)
                    {
                        decimal cur_mon_total_amt = RetailGlobal.ServerBll.GetPlusCurrentMonthAmount(_vipInfo.card_id);
                        _vipInfo.cur_mon_plus_amt = cur_mon_total_amt;
                        if (cur_mon_total_amt >= plusinfo.limit_consume)
                        {
                            MessageBox.Show("尊敬的会员，您的本月消费已超限额，本月消费无法再享受PLUS价格。", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }
                else
                {
                    // The renewal path needs the server connection, both for the tip check and for
                    // the purchase form.
                    if (!RetailGlobal.IsConnectonServer)
                    {
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        return;
                    }
                    bool ifneedremind = GetCheckPlusTipsByFlow(plusinfo.card_id);

                    bool isDialog = false;
                    if (ifneedremind)
                    {
                        _needSpecial = false;
                        isDialog = MessageBox.Show("尊敬的会员，您的PLUS会员已过期，是否需要续费？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes;
                    }
                    // isDialog is true only if a reminder was needed and the cashier chose Yes. In
                    // study mode the purchase form is refused.
                    if (isDialog)
                    {
                        if (RetailGlobal.IsStudyFlag)
                        {
                            MessageBox.Show(string.Format(Language.GetString("#813"), "购买PLUS会员"), RetailGlobal.AppTitle);
                            return;
                        }
                        FrmPlusVipBuy frmplusbuy = new FrmPlusVipBuy(this._vipInfo.card_id);
                        DialogResult res = frmplusbuy.ShowDialog();
                        if (res == DialogResult.OK)
                        {
                            // After a successful purchase the method calls itself to reload the
                            // PLUS row and re-evaluate the sign.
                            CheckVipPlus();
                            if (frmplusbuy.CardId == _vipInfo.card_id)//支付成功
                            {
                                _vipInfo.isVipPlus = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns whether the server asks for a renewal reminder for this card. Any exception is
        /// logged and treated as false, so no renewal prompt appears.
        /// </summary>
        public bool GetCheckPlusTipsByFlow(string card_id)
        {
            bool ifneedremind = false;
            try
            {
                this.ShowMessage("正在检查Plus消费......");
                ifneedremind = RetailGlobal.ServerBll.CheckPlusTipsByFlow(card_id);
                this.ShowMessage("检查Plus消费接口已返回......");
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("调用CheckPlusTipsByFlow,错误信息：{0}", ex.ToString()));
                ifneedremind = false;
            }
            return ifneedremind;
        }
        /// <summary>
        /// Builds and prints a label for the selected sale line. The grid's current row index is
        /// used directly as an index into _listSaleFlow, so the grid must list the sale lines in
        /// that same order.
        /// </summary>
        public void PrePackage()
        {

            PubWShopFunc.WShopMain.UpdateMenuHitCount(RetailGlobal.HttpAddress, PubWShopFunc.Config.V008);
            if (this._listSaleFlow == null || this._listSaleFlow.Count == 0 || this.GvSaleFlow.CurrentRow == null || this.GvSaleFlow.CurrentRow.Index < 0)
            {
                this.ShowMessage("请先选择商品");
                return;
            }
            else
            {
                EVMETOR.MODEL.t_rm_saleflow drvalue = this._listSaleFlow[this.GvSaleFlow.CurrentRow.Index];
                List<string> measure_type = new List<string> { "1","2"};
                // Only lines whose measure_type is "1" or "2" go on; any other type just gets a
                // message.
                if (!measure_type.Contains(drvalue.measure_type))
                {
                    this.ShowMessage("非称重和非计数商品不需要预包装.");
                }
                else
                {
                    if (drvalue.measure_type == "1")
                    {
                        // For type "1", the prefix length and item number length must add up to
                        // seven characters: a two-character PluFreshNo needs a five-character
                        // item_no, and a one-character prefix needs six. Other prefix lengths are
                        // not checked.
                        if (RetailGlobal.PluFreshNo.Length == 2)
                        {
                            if (drvalue.item_no.Length != 5)
                            {
                                ShowMessage("货号长度必须为5位，否则无法生成标签");
                                return;
                            }

                        }

                        else if (RetailGlobal.PluFreshNo.Length == 1)
                        {
                            // RetailGlobal.PluFreshNo.Length == 1
                            if (drvalue.item_no.Length != 6)
                            {
                                ShowMessage("货号长度必须为6位，否则无法生成标签");
                                return;
                            }

                        }
                    }


                    // The printer name falls back to the model string when it is not set in the
                    // ini file.
                    string lPname = Gfunc.GetLocalSysParam("pos", "label_printer_model", "NONE", RetailGlobal.InitFile);
                    string lPName = Gfunc.GetLocalSysParam("pos", "label_printer_name", "", RetailGlobal.InitFile);
                    if (string.IsNullOrEmpty(lPName))
                    {
                        lPName = lPname;
                    }
                    string lPPort = Gfunc.GetLocalSysParam("pos", "label_printer_port", "NONE", RetailGlobal.InitFile);
                    // Stops when the model is "NONE". It also stops when the port is "NONE",
                    // unless the model is the one compared here by name.
                    if (lPname.Equals("NONE") || lPPort.Equals("NONE") && lPname != "中科英泰ACS-S500")
                    {
                        MessageBox.Show("预包装功能目前暂只支持S500PC秤！", RetailGlobal.AppTitle);
                        return;
                    }
                    else
                    {
                        // A stored "0" is treated as unset and replaced by the default (height 33,
                        // width 60, row height 20). A non-numeric value makes Convert.ToInt32
                        // throw.
                        int labelheight = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_height", "33", RetailGlobal.InitFile)=="0" ? "33" : eShop5POS.Commen.SIIniFile.GetLocalSysParam("pos", "label_print_height", "33", RetailGlobal.InitFile));
                        int labelwidth = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile) == "0" ? "60" : eShop5POS.Commen.SIIniFile.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile));
                        int labelrowheight = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_rowheight", "20", RetailGlobal.InitFile) == "0" ? "20" : eShop5POS.Commen.SIIniFile.GetLocalSysParam("pos", "label_print_rowheight", "20", RetailGlobal.InitFile));
                        StringBuilder sb = new StringBuilder(40);
                        sb.Append(lPname);
                        eShop5POS.Commen.SIPinYinHelper.getpy(sb, 3);
                        string newname = sb.ToString().ToUpper();
                        // After the pinyin helper rewrites the builder, the text is upper-cased,
                        // an underscore is inserted after its first two characters, hyphens become
                        // underscores and "Printer" is appended. For example, "ABCD-1" becomes
                        // "AB_CD_1Printer". The text needs at least two characters or Insert
                        // throws.
                        newname = newname.Insert(2, @"_");
                        string sln = typeof(eShop5POS.Device.LabelPrinter).Namespace + "." + newname.Replace("-", @"_") + "Printer";

                        eShop5POS.Device.LabelPrinterSetting printersetting = new eShop5POS.Device.LabelPrinterSetting
                        {
                            PrinterName = lPName,
                            CommunicationPort = lPPort,
                            LabelHeight = labelheight,
                            LabelWidth = labelwidth,
                            Model = lPname,
                            RowHeight = labelrowheight,
                            CodeHeight = 0
                        };
                        // Printing starts with this printer class. It is replaced further down
                        // only when sln contains the class name tested there.
                        eShop5POS.Device.LabelPrinter labelPrinter = new eShop5POS.Device.JB_GP_3120TLPrinter(printersetting);
                        string format = @"#######0.00";
                        if (labelPrinter != null)
                        {
                            var tmp = RetailGlobal.PluFreshAmt.ToString();
                            // The money format follows PluFreshAmt. For "1" or "10" the pattern is
                            // padded with '#' up to WeightLen, so with WeightLen 7 it becomes
                            // "###0.##" or "###0.0#". For example, 12.346 under "##0.00" is stored
                            // back as 12.35.
                            switch (tmp)
                            {
                                case "1":
                                    format = @"###0.".PadRight(RetailGlobal.WeightLen,'#');
                                    break;
                                case "10":
                                    format = @"###0.0".PadRight(RetailGlobal.WeightLen, '#');
                                    break;
                                case "100":
                                    format = @"##0.00";
                                    break;
                                case "1000":
                                    format = @"#0.000";
                                    break;

                                default:
                                    format = @"###0.00";
                                    break;
                            }
                            drvalue.sale_money = SIString.TryDec(drvalue.sale_money.ToString(format));
                            var saleQtyDecCount = SIString.TryInt(RetailGlobal.WeightDec);
                            // The weight format follows the WeightDec count. Counts 0 and 1 use
                            // WeightLen padding, 3 and 4 use fixed patterns, and any other count
                            // falls back to two decimals.
                            switch (saleQtyDecCount)
                            {
                                case 0:
                                    format = @"###0.".PadRight(RetailGlobal.WeightLen,'#');
                                    break;
                                case 1:
                                    format = @"###0.0".PadRight(RetailGlobal.WeightLen, '#');
                                    break;
                                case 3:
                                    format = @"##0.000";
                                    break;
                                case 4:
                                    format = @"#0.0000";
                                    break;
                                default:
                                    format = @"###0.00";
                                    break;
                            }
                            eShop5POS.Device.LabelData ld = new eShop5POS.Device.LabelData();
                            ld.ItemName = drvalue.item_name;
                            ld.ItemNo = drvalue.item_no;
                            ld.Price = drvalue.sale_price;
                            ld.Amount = drvalue.sale_money;
                            ld.CompanyName = RetailGlobal.BranchName;
                            ld.Weight = SIString.TryDec(drvalue.sale_qnty.ToString(format));
                            ld.item_barcode = drvalue.item_barcode;
                            ld.produce_date = DateTime.Now.ToString("yyyy-MM-dd");
                            ld.Card_No = drvalue.card_no;
                            if (VipInfo != null)
                            {
                                ld.Card_Name = VipInfo.vip_name;
                            }
                            // The expiry date is today plus valid_days, so 3 days gives the date
                            // three days from now.
                            ld.valid_date = DateTime.Now.AddDays(Convert.ToInt32(drvalue.valid_days)).ToString("yyyy-MM-dd");
                            if (RetailGlobal.IsPluBarWght)
                            {
                                // The code is PluFreshNo, then item_no, then the weight or amount
                                // digits with the point removed and left-padded to five, then "3".
                                // Worked example: prefix "2", item "123456" and weight 1.25 give
                                // "2" + "123456" + "00125" + "3".
                                ld.LabelCode = string.Format("{0}{1}3", RetailGlobal.PluFreshNo+drvalue.item_no.ToString(), ld.Weight.ToString().Replace(".", "").PadLeft(5, '0'));
                            }
                            else
                            {
                                ld.LabelCode = string.Format("{0}{1}3", RetailGlobal.PluFreshNo+drvalue.item_no.ToString(), drvalue.sale_money.ToString().Replace(".", "").PadLeft(5, '0'));
                            }
                            if (sln.Contains("ZK_YTACS_S500Printer"))
                            {
                                labelPrinter = new eShop5POS.Device.ZK_YTACS_S500Printer(printersetting, ld);
                            }

                            // The delegate is bound only after the possible replacement above, so
                            // it targets the instance that actually prints.
                            labelPrinter.PrintDelegate = new Device.Print(labelPrinter.PrepackegePrint);
                            string lPname2 = Gfunc.GetLocalSysParam("pos", "label_printer_model", "NONE", RetailGlobal.InitFile);
                            // The port is opened for every model except the two named here, but it
                            // is closed after printing in every case.
                            if (lPname2 != "托利多ISMART-EVO" && lPname2 != "中科英泰ACS-S500")
                            {
                                eShop5POS.Device.LabelPrinter.openport(labelPrinter.PrinterSetting.PrinterName);
                            }
                            labelPrinter.PrintLabel();
                            eShop5POS.Device.LabelPrinter.closeport();

                        }
                    }

                }

            }
        }
        /// <summary>
        /// Opens FrmCertBagSale for a validated member card. It requires a server connection and an
        /// empty sale.
        /// </summary>
        public void CertBagSale()
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                ShowMessage("断网情况下不能使用券包销售！");
                return;
            }
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage("当前已有商品销售，不能操作券包销售！");
                return;
            }

            if (this._isOpenCusOrderFlow)
            {
                this._isOpenCusOrderFlow = false;
            }
            String lsInputCardId = string.Empty;
            EVMETOR.MODEL.t_rm_vip_info inputVipInfo = null;
            // With several card types enabled, the cashier's Yes/No answer sets
            // RetailGlobal.VipCardType. The branch below, however, tests VipSavCardType and
            // BICInput.
            if (RetailGlobal.IsVipMultiType)
            {
                this._needSpecial = false;
                if (MessageBox.Show(Language.GetString("#01994"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    RetailGlobal.VipCardType = "磁卡或条码卡";
                }
                else
                {
                    RetailGlobal.VipCardType = "IC卡";
                }
            }


            if (RetailGlobal.VipSavCardType.ToUpper() == "IC卡" && !RetailGlobal.BICInput)
            {
                this._needSpecial = false;
                if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
                if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
                {
                    this._needSpecial = false;
                    MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                    return;
                }
                string cardid = string.Empty;
                // If reading the card throws, the error is shown and cardid stays empty, so the
                // empty-id check below ends the method.
                try
                {
                    Application.DoEvents();
                    cardid = RetailGlobal.CardReadWirter.GetCardId();
                }
                catch (Exception exception)
                {
                    this._needSpecial = false;
                    MessageBox.Show(exception.Message, RetailGlobal.AppTitle);
                }
                lsInputCardId = cardid;
            }
            else
            {
                this._needSpecial = false;
                using (FrmInputVip fipVip = new FrmInputVip())
                {
                    DialogResult dr = fipVip.ShowDialog();
                    if (dr != DialogResult.OK)
                    {
                        return;
                    }
                    // The input form can also return a ready member object in InVip. When it does,
                    // the lookup below is skipped.
                    lsInputCardId = fipVip.CardNo;
                    inputVipInfo = fipVip.InVip;
                }
            }
            if (lsInputCardId == string.Empty)
            {
                ShowMessage(Language.GetString("#01996"));
                ClearInput();
                return;
            }
            else if (lsInputCardId == "断网状态")
            {
                ShowMessage(Language.GetString("#0111"));
                ClearInput();
                return;
            }

            EVMETOR.MODEL.t_rm_vip_info vipInfo = inputVipInfo == null ? Commen.CommonMethod.GetVipInfo(lsInputCardId, 0, RetailGlobal.VipdctType) : inputVipInfo;
            if (vipInfo == null)
            {
                ShowMessage("此卡是无效卡！");
                ClearInput();
                return;
            }
            // The card_status checks match VipLogin's, except that the discount and sale_way check
            // is not applied here.
            switch (vipInfo.card_status)
            {
                case '0':
                    if (vipInfo.use_num <= 0)
                    {
                        ShowMessage(Language.GetString("#01997"));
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
            if (vipInfo.vip_end_date != null)
            {
                // Expiry is measured against RetailGlobal.DefDateTime. TimeSpan.Days truncates
                // toward zero, so an end date 2 days earlier gives -2 and is refused, while one 12
                // hours earlier gives 0 and passes.
                if ((Convert.ToDateTime(vipInfo.vip_end_date) - RetailGlobal.DefDateTime).Days < 0)
                {
                    ShowMessage(Language.GetString("#814"));
                    ClearInput();
                    return;
                }
            }

            string msg = "";
            string _grant = RetailGlobal.CashierNo;
            // The cashier needs the CardAdd grant. _grant and msg are passed by reference so the
            // check can fill them in; when it fails, msg is shown.
            if (!Gfunc.PosCheckGrant(ref _grant, PosGrant.CardAdd, ref msg))
            {
                this._needSpecial = false;
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            else
            {
                using (FrmCertBagSale frm = new FrmCertBagSale(vipInfo))
                {
                    this._needSpecial = false;
                    frm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Connectivity is tested live through ServerBll.TestConnection here, rather than through
        /// the IsConnectonServer flag that the other methods read.
        /// </summary>
        public void OLScoreOrder()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {                
                this._needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmOLScoreOrder frm = new FrmOLScoreOrder();
            frm.ShowDialog();
        }
    }
}
