/*
 * Works out what the customer still owes under the store's rounding rule, totals the payments
 * already taken, and builds the item or member info line shown on the form. It also keeps the
 * second customer display in step with the sale lines, announces matching promotions on a label
 * and by speech, and prints receipt title and header lines. The methods share the form's sale rows
 * (_listSaleFlow, read through bindingSaleFlow), the payment rows (_listPayFlow), member state
 * (_vipSaleState, VipInfo) and the settings in RetailGlobal. itemMessage must load or refresh
 * listMasterMage before it calls getItemMessage, which loops over that list. PrintOldHeaderContent
 * takes its title lines from PrintTitle(false), adds the header rows and sends the whole list to
 * PrintOut in one call.
 */
using eShop5POS;
using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ViceController;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS {
    #region 初次销售界面
    public partial class FrmMainNew : Form, IFrmMain {
        /// <summary>
        /// 计算支付余额
        /// </summary>
        /// <returns>余额</returns>
        public decimal CalcBalancePayAmt() {
            // decRoundAmt holds the amount after the PosDctMax rounding rule; decActiveAmt holds
            // the amount due before that rule is applied.
            var decRoundAmt = 0M;
            // The decimal count is read from the second character of PosSaleAmtPointF, so a format
            // such as "F2" gives two places. That character must be a digit, or Convert.ToInt32
            // throws. The difference SaleTotalAmt minus _minusMoney is rounded half away from zero
            // to that count.
            var decActiveAmt = 0M;
            // 按小数点保存位数进行四舍五入
            decActiveAmt = Math.Round(SaleTotalAmt - _minusMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
            // PosDctMax picks the rounding rule by exact decimal match. Under 0.1 the cents digit
            // is dropped toward zero: 12.37 becomes 1237 - 7 = 1230, so 12.30, and -12.37 becomes
            // -1237 - (-7), so -12.30.
            if (RetailGlobal.PosDctMax == 0.1M) {
                decRoundAmt = ((decActiveAmt * 100) - ((decActiveAmt * 100) % 10)) / 100;
            } else if (RetailGlobal.PosDctMax == 1.0M) {
                // Under 1.0 the whole fraction is dropped toward zero: 12.37 gives 1237 - 37 =
                // 1200, so 12.00.
                decRoundAmt = ((decActiveAmt * 100) - ((decActiveAmt * 100) % 100)) / 100;
            } else if (RetailGlobal.PosDctMax == 0.05M) {
                // Under 0.05 the inner Round reads PosSaleAmtPoint, not the F variant, and uses
                // the default to-even midpoint rule. The outer Round then takes the result to one
                // decimal away from zero, so 12.37 gives 12.4 and 12.34 gives 12.3.
                decRoundAmt = Math.Round(Math.Round(decActiveAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1))), 1, MidpointRounding.AwayFromZero);
            } else if (RetailGlobal.PosDctMax == 0.5M) {
                // Under 0.5 the amount goes to the nearest whole unit with halves rounded up in
                // magnitude: 12.50 gives 13 and 12.49 gives 12.
                decRoundAmt = Math.Round(decActiveAmt, 0, MidpointRounding.AwayFromZero);
            } else if (RetailGlobal.PosDctMax == 0.9M) {
                // Under 0.9 the magnitude is floored to a multiple of 0.5. For 12.37, (int) gives
                // 12 and the fraction 0.37 < 0.5 adds 0, so 12. For 12.80 the result is 12.5. For
                // -12.80, (int) gives -12, and |-0.80| >= 0.5 subtracts 0.5, so -12.5.
                if (decActiveAmt < 0) {
                    decRoundAmt = (int)decActiveAmt + (Math.Abs(decActiveAmt % 1) < 0.5M ? 0 : -0.5M);
                } else {
                    decRoundAmt = (int)decActiveAmt + ((decActiveAmt % 1) < 0.5M ? 0 : 0.5M);
                }
            } else {
                // Any other PosDctMax value leaves the amount unrounded.
                decRoundAmt = decActiveAmt;
            }
            // _balancePayAmt is the rounded figure the cashier collects. _balanceAllPayAmt keeps
            // the exact due amount, so the gap between the two is the amount waived by rounding.
            _balancePayAmt = Math.Round(decRoundAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
            _balanceAllPayAmt = decActiveAmt;

            //支付宝 / 微信 /银联二维码退货时 支付金额取实际应付金额
            if (RetailGlobal.AllPayWAY && CurSaleWay == PosSaleWay.Return) {
                // For returns paid back through one of these codes, the exact amount replaces the
                // rounded one. Under the 0.1 rule a due amount of -12.37 would otherwise give
                // -12.30; here it gives -12.37.
                if (ReturnPayWay == "SZF" || ReturnPayWay == "SWX" || ReturnPayWay == "SUP" || ReturnPayWay == "ZFB" || ReturnPayWay == "WXF") {
                    _balancePayAmt = _balanceAllPayAmt;
                }
            }

            // The same value stays in _balancePayAmt, so code that reads the field after this call
            // sees what was returned.
            return _balancePayAmt;
        }

        /// <summary>
        /// 获得支付的总金额
        /// </summary>
        /// <returns>支付的总金额</returns>
        public decimal GetTotalPayedAmt() {
            // Starts at zero, so an empty _listPayFlow gives 0. Rows whose pay_way is "SHC" never
            // count toward the total.
            decimal totalPayedAmt = 0;
            foreach (t_rm_payflow payflow in _listPayFlow) {
                if (!payflow.pay_way.Equals("SHC")) {
                    // 如果 销售方式 不为 D
                    if (!payflow.sell_way.Equals('D')) {
                        // "LEV" rows reduce the total by their convert_amt. All other rows add
                        // convert_amt plus chg_amt. Each row is rounded on its own before it is
                        // summed. For example, a 50.00 payment with no change plus a LEV row of
                        // 5.00 gives 45.00.
                        if (payflow.pay_way.Equals("LEV"))//储值抵现
                        {
                            totalPayedAmt -= Math.Round(payflow.convert_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
                        } else {

                            totalPayedAmt += Math.Round(payflow.convert_amt + payflow.chg_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);

                        }
                    }
                }
            }
            // The total includes change amounts, so it can exceed the sale balance when a customer
            // overpays.
            return totalPayedAmt;
        }

 

        /// <summary>
        /// With a null sender, as in a direct call, the type stays "ITEM".
        /// </summary>
        private void btnMessage_Click(object sender, EventArgs e) {
            string type = "ITEM";
            if (sender != null) {
                ButtonForPos btn = sender as ButtonForPos;
                // Only the button named btnItem selects item info; any other ButtonForPos selects
                // member info.
                if (btn.Name.Equals("btnItem")) {
                    type = "ITEM";
                } else {
                    type = "VIP";
                }
            }
            // Passing false means DisplayMsg only records the chosen type and shows no message.
            DisplayMsg(type, false);
        }

        /// <summary>
        /// Each field is appended as ",label value", and the leading comma is stripped at the end.
        /// When isValueChage is false, only _preMsgType changes.
        /// </summary>
        private void DisplayMsg(string msgType, bool isValueChage) {
            if (isValueChage) {
                StringBuilder message = new StringBuilder();
                // 判断是否有销售流水信息
                bool hasSaleFlow = true;
                t_rm_saleflow currentSaleFlowItem = null;
                // With no sale rows, currentSaleFlowItem stays null. Every later item-field read
                // is therefore guarded by hasSaleFlow.
                if (_listSaleFlow == null || _listSaleFlow.Count == 0) {
                    hasSaleFlow = false;
                } else {
                    // The row selected in bindingSaleFlow supplies the item fields, not the last
                    // row added.
                    currentSaleFlowItem = bindingSaleFlow.Current as t_rm_saleflow;
                }
                if (msgType.Equals("ITEM")) {
                    if (hasSaleFlow) {
                        if (hasSaleFlow) {
                            // Empty fields are skipped, so missing data leaves no empty label
                            // behind.
                            if (!string.IsNullOrEmpty(currentSaleFlowItem.item_no))
                                message.AppendFormat(",{0}{1}", "货号:", currentSaleFlowItem.item_no);
                            if (!string.IsNullOrEmpty(currentSaleFlowItem.item_name))
                                message.AppendFormat(",{0}{1}", "品名:", currentSaleFlowItem.item_name);
                            if (!string.IsNullOrEmpty(currentSaleFlowItem.item_subno))
                                message.AppendFormat(",{0}{1}", "自编码:", currentSaleFlowItem.item_subno);
                            if (!string.IsNullOrEmpty(currentSaleFlowItem.unit_no))
                                message.AppendFormat(",{0}{1}", "单位:", currentSaleFlowItem.unit_no);
                            if (!string.IsNullOrEmpty(currentSaleFlowItem.item_size))
                                message.AppendFormat(",{0}{1}", "规格:", currentSaleFlowItem.item_size);
                        }
                        // Only rows with stock_type "P" add batch fields: produce date, expiry
                        // date and item_barcode as the batch number. Dates are built by hand as
                        // year-month-day with zero padding.
                        if (currentSaleFlowItem.stock_type == "P") {
                            string strExpirDate = "";
                            if (currentSaleFlowItem.valid_date.ToString() != "") {
                                strExpirDate = currentSaleFlowItem.valid_date.Year.ToString("0000")
                                           + "-" + currentSaleFlowItem.valid_date.Month.ToString("00")
                                           + "-" + currentSaleFlowItem.valid_date.Day.ToString("00");
                            }

                            string strProduceDate = "";
                            if (currentSaleFlowItem.produce_date.ToString() != "") {
                                strProduceDate = currentSaleFlowItem.produce_date.Year.ToString("0000")
                                           + "-" + currentSaleFlowItem.produce_date.Month.ToString("00")
                                           + "-" + currentSaleFlowItem.produce_date.Day.ToString("00");
                            }

                            if (!string.IsNullOrEmpty(strProduceDate))
                                message.AppendFormat(",{0}{1}", "生产日期:", strProduceDate);
                            if (!string.IsNullOrEmpty(strExpirDate))
                                message.AppendFormat(",{0}{1}", "有效期:", strExpirDate);
                            if (!string.IsNullOrEmpty(currentSaleFlowItem.item_barcode.ToString()))
                                message.AppendFormat(",{0}{1}", "批次号:", currentSaleFlowItem.item_barcode.ToString());
                        }
                    }
                    // Stock is shown with two decimals only when DisplayStockqty is set and a sale
                    // row exists.
                    if (RetailGlobal.DisplayStockqty) {
                        if (hasSaleFlow)
                            message.AppendFormat(",{0}{1}", "库存:", currentSaleFlowItem.stock_num.ToString("0.00"));
                    }
                    if (hasSaleFlow && !string.IsNullOrEmpty(currentSaleFlowItem.sale_man))
                        message.AppendFormat(",{0}{1}", "营业员:", currentSaleFlowItem.sale_man);


                    // These visibility settings run on every item-type refresh, even when the sale
                    // list is empty.
                    lblWeight.Visible = BalanceFatory.IsDisplayWgt;
                    lblMoney.Visible = BalanceFatory.IsDisplayWgt;
                } else {
                    // Member fields appear only while a member is attached to the sale. With
                    // IsVipNoInvisible set, the card number is replaced by asterisks.
                    if (this._vipSaleState) {
                        if (!string.IsNullOrEmpty(VipInfo.card_flowno))
                            message.AppendFormat(",{0}{1}", "卡 号:", RetailGlobal.IsVipNoInvisible ? "*******" : VipInfo.card_flowno);
                        if (!string.IsNullOrEmpty(VipInfo.vip_name))
                            message.AppendFormat(",{0}{1}", "姓 名:", VipInfo.vip_name);
                        if (!string.IsNullOrEmpty(VipInfo.type_name.ToString().Trim()))
                            message.AppendFormat(",{0}{1}", "类型", VipInfo.type_name.ToString().Trim());

                        // The mobile number is preferred, masked by SIString.HideMobileNum when
                        // IsVipMobileProtect is set. The landline vip_tel is used only when mobile
                        // is empty.
                        string strTel = string.IsNullOrEmpty(VipInfo.mobile) ? VipInfo.vip_tel : (RetailGlobal.IsVipMobileProtect ? SIString.HideMobileNum(VipInfo.mobile) : VipInfo.mobile);
                        if (!string.IsNullOrEmpty(strTel))
                            message.AppendFormat(",{0}{1}", "联系方式:", strTel);

                        // A birthday at or before the cutoff date is treated as unset and adds no
                        // line.
                        string strBirthday = VipInfo.birthday > SIString.TryDateTime("1901-01-01") ? VipInfo.birthday.ToString("yyyy-MM-dd") : "";
                        if (!string.IsNullOrEmpty(strBirthday))
                            message.AppendFormat(",{0}{1}", "生 日:", strBirthday);

                        // remain_num always formats to a non-empty string, so the points line is
                        // added for every member.
                        string strIntegral = VipInfo.remain_num.ToString("0.00");
                        if (!string.IsNullOrEmpty(strIntegral))
                            message.AppendFormat(",{0}{1}", "积分：", strIntegral);

                        // vip_end_date is nullable; a null value adds no expiry line.
                        string strDateNum = VipInfo.vip_end_date != null ? VipInfo.vip_end_date.Value.ToString("yyyy-MM-dd") : "";
                        if (!string.IsNullOrEmpty(strDateNum))
                            message.AppendFormat(",{0}{1}", "有效期至:", strDateNum);

                        if (!string.IsNullOrEmpty(VipInfo.Memo))
                            message.AppendFormat(",{0}{1}", "备 注:", VipInfo.Memo);
                    }
                }

                // Substring(1) drops the leading comma. Replace then removes every space,
                // including the spaces inside labels such as "卡 号:" and inside values.
                if (message.Length > 0 && message.ToString().Substring(1).Length > 0) {
                    this.ShowMessage(message.ToString().Substring(1).Replace(" ", ""));
                }
            }
            // The type is recorded on every call, whether or not a message was shown.
            this._preMsgType = msgType;
        }
        /// <summary>
        /// 处理会员卡内容Changed事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void lbVipName_TextChanged(object sender, EventArgs e) {
            // A change of member text re-shows the member info line.
            DisplayMsg("VIP", true);
            // The pixel width of the rendered card text sets the X offset, so vipPlusSign moves as
            // the text gets longer or shorter.
            SizeF sf = TextRenderer.MeasureText(lbVipNameNo.Text, lbVipNameNo.Font);// NoWarning
            vipPlusSign.Location = new Point(lbVipNameNo.Location.X + (int)sf.Width, lbVipNameNo.Location.Y);// 加号紧跟在会员卡号后显示
        }
        /// <summary>
        /// 当商品行信息改变发送数据给副屏或结束销售
        /// </summary>
        public void SendSellDataToViceOrEndSell() {
            // The && short-circuits, so EndSell runs only in double-screen mode and only when
            // SendSellDataToVice reports that there is no line to show.
            if (RetailGlobal.IsDoubleModule && !this.SendSellDataToVice()) {
                this.EndSell();
            }
        }

        /// <summary>
        /// 发送销售数据到副屏
        /// </summary>
        /// <returns>是否有商品行信息需要发送到副屏显示</returns>
        public bool SendSellDataToVice() {
            // This stays false when double-screen mode is off or the guard below fails. The caller
            // then ends the sale on the second screen.
            bool hasValidItemLine = false;//有无需要发送到副屏显示的商品行信息
            // The guard rejects a missing binding and any position at or beyond Count.
            if (RetailGlobal.IsDoubleModule && bindingSaleFlow != null && bindingSaleFlow.Position < bindingSaleFlow.Count) {
                ViceManager vm = ViceManager.GetViceManager();
                // Status 1 sends the whole list with totals; any other status sends only the
                // current row.
                if (vm.ShowItemListStatus == 1) {
                    //发送副屏商品清单
                    List<SellListData> sellList = new List<SellListData>();
                    decimal itemQty = 0;
                    decimal totalAmt = 0;
                    foreach (t_rm_saleflow flow in bindingSaleFlow) {
                        int sign = 1;
                        // Rows with sell_way 'B' are negated in quantity and amount. A 'B' row of
                        // 2 units at 10.00 shows as -2 and -10.00 and lowers both totals by those
                        // amounts. Rows with sell_way 'C' get the "赠" affix.
                        if (flow.sell_way == 'B') {
                            sign = -1;
                        }
                        SellListData data = new SellListData();
                        data.ItemNo = SIString.TryStr(flow.item_no).Trim();
                        data.ItemName = string.Format("{0}", SIString.TryStr(flow.item_name).Trim());
                        if (flow.sell_way == 'C') {
                            data.ItemNameAffix = "赠";
                        }
                        // Quantity uses PosSaleNumPoint, price uses PosSaleAmtPoint and amounts
                        // use PosSalePrcPoint. Changing one format leaves the other columns
                        // unaffected.
                        data.ItemQty = (flow.sale_qnty * sign).ToString(RetailGlobal.PosSaleNumPoint);
                        data.ItemPrice = flow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint);
                        data.ItemAmt = (flow.sale_money * sign).ToString(RetailGlobal.PosSalePrcPoint);
                        sellList.Add(data);
                        totalAmt += flow.sale_money * sign;
                        itemQty += flow.sale_qnty * sign;
                    }
                    //当前行的图片路径
                    string picturePath = string.Empty;
                    // Only the current row's picture is looked up; the list entries carry no
                    // picture.
                    t_rm_saleflow curSale = bindingSaleFlow.Current as t_rm_saleflow;
                    if (curSale != null) {
                        picturePath = RetailGlobal.Bll.SearchProductPicture(curSale.item_no);
                    }
                    //发送副屏商品清单
                    vm.SendSellListData(sellList, itemQty.ToString(RetailGlobal.PosSaleNumPoint), totalAmt.ToString(RetailGlobal.PosSalePrcPoint), picturePath, bindingSaleFlow.Position);
                    // An empty list closes the pay and sell views on the second screen. With no
                    // member attached, empty VipData is also sent to clear member details there.
                    if (sellList.Count <= 0) {
                        ViceManager.GetViceManager().EndPay();
                        ViceManager.GetViceManager().EndSell();
                        if (!_vipSaleState) {
                            // 不打印小票结束后需要清空副屏的会员信息
                            ViceManager vmanager = ViceManager.GetViceManager();
                            VipData vipdata = new VipData();
                            vipdata.VipId = "";
                            vipdata.VipName = "";
                            vipdata.VipAcc = "";
                            vmanager.SendVipData(vipdata);
                        }
                    }
                    // In list mode this returns true even for an empty list. The caller therefore
                    // skips its own EndSell, since EndSell has already run above.
                    hasValidItemLine = true;
                } else {
                    //当前行的图片路径
                    t_rm_saleflow curSale = bindingSaleFlow.Current as t_rm_saleflow;
                    // Single-line mode shows the current row. Its total is summed over
                    // _listSaleFlow with the same 'B' negation, not over bindingSaleFlow.
                    if (curSale != null) {
                        int sign = 1;
                        if (curSale.sell_way == 'B') {
                            sign = -1;
                        }
                        SellData data = new SellData();
                        data.ItemName = curSale.item_name;
                        data.ItemPicPath = RetailGlobal.Bll.SearchProductPicture(curSale.item_no);
                        data.ItemPrice = curSale.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                        data.ItemQty = (curSale.sale_qnty * sign).ToString(RetailGlobal.PosSaleNumPoint);
                        data.ItemAmt = (curSale.sale_money * sign).ToString(RetailGlobal.PosSalePrcPoint);
                        decimal totalAmt = 0.0M;
                        foreach (t_rm_saleflow flow in _listSaleFlow) {
                            sign = 1;
                            if (flow.sell_way == 'B') {
                                sign = -1;
                            }
                            totalAmt += (flow.sale_money * sign);
                        }
                        data.TotalAmt = totalAmt.ToString(RetailGlobal.PosSalePrcPoint);
                        vm.SendSellData(data);
                        hasValidItemLine = true;
                    } else {
                        // With no current row, the second screen is closed and cleared the same
                        // way. The result stays false, so the caller also calls EndSell.
                        ViceManager.GetViceManager().EndPay();
                        ViceManager.GetViceManager().EndSell();
                        if (!_vipSaleState) {
                            //不打印小票结束后需要清空副屏的会员信息
                            ViceManager vmanager = ViceManager.GetViceManager();
                            VipData vipdata = new VipData();
                            vipdata.VipId = "";
                            vipdata.VipName = "";
                            vipdata.VipAcc = "";
                            vmanager.SendVipData(vipdata);
                        }
                    }
                }
            }
            return hasValidItemLine;
        }

        /// <summary>
        /// 结束销售
        /// </summary>
        public void EndSell() {
            // When double-screen mode is off, nothing happens.
            if (RetailGlobal.IsDoubleModule) {
                ViceManager vm = ViceManager.GetViceManager();
                vm.EndSell();
            }
        }
        /// <summary>
        /// 语音播放
        /// </summary>
        /// <param name="soundsText">播报文本</param>
        /// <param name="speed">语速</param>
        public static void PlaySounds(string soundsText, int speed) {

            try {
                // Null or whitespace-only text is ignored, so no thread starts for it.
                if (soundsText != null && !string.IsNullOrEmpty(soundsText.Trim())) {

                    // Each call starts a new thread. voiceLock makes the threads take turns, and
                    // the static voice field is shared across all calls.
                    ParameterizedThreadStart playThread = new ParameterizedThreadStart((obj) => {
                        string text = obj as string;
                        if (!string.IsNullOrEmpty(text)) {
                            lock (voiceLock) {
                                try {
                                    // Any earlier speech is silenced first: it is paused, muted,
                                    // and its queue is purged with an empty purge-before-speak
                                    // call, then resumed. The new text therefore does not overlap
                                    // speech that is still playing.
                                    if (voice != null) { //强行终止线程
                                        voice.Pause();
                                        voice.Volume = 0;
                                        voice.Speak(string.Empty, SpeechLib.SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
                                        voice.Resume();
                                    }
                                    voice = new SpeechLib.SpVoice();
                                    voice.Rate = speed;
                                    // The first installed voice is used, and the rate comes from
                                    // the speed argument.
                                    voice.Voice = voice.GetVoices(string.Empty, string.Empty).Item(0);
                                    // Async speaking lets the thread leave the lock at once. The
                                    // instance stays in the static field so the next call can
                                    // purge it.
                                    voice.Speak(text, SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync);
                                } catch (Exception e)
                                {
                                    // Clearing the field stops the next call from touching an
                                    // instance that failed. The error is only logged.
                                    voice = null;
                                    Gfunc.WriteErrorLog(e.Message);
                                }
                            }
                        }
                    });
                    Thread thread = new Thread(playThread);
                    thread.Start(soundsText.Trim());
                }
            } catch (Exception e) {
                // This catch covers thread creation and start; failures are logged and not
                // rethrown.
                Gfunc.WriteErrorLog(e.Message);
            }
        }

        //语音报销活动播报，活动播报
        /// <summary>
        /// 活动信息处理
        /// </summary>
        public void itemMessage() {
            // Nothing runs unless speech or the promotion label is turned on.
            if (RetailGlobal.UseTTS || RetailGlobal.IsSaleitemMsg) {
                //判断是否有销售流水信息
                t_rm_saleflow currentSaleFlowItem = null;

                // With no sale rows, the label is cleared and nothing is spoken.
                if (this._listSaleFlow == null || this._listSaleFlow.Count == 0) {
                    if (RetailGlobal.IsSaleitemMsg) {
                        lblcxmgess.Text = "";
                    }
                    return;
                }

                //销售商品Flow档并获得此次销售商品内容
                currentSaleFlowItem = bindingSaleFlow.Current as t_rm_saleflow;
                if (currentSaleFlowItem == null) {
                    if (RetailGlobal.IsSaleitemMsg) {
                        lblcxmgess.Text = "";
                    }
                    return;
                }

                //查询当前会员信息，提取当前等级
                string levelcode = string.Empty;
                // The level comes from the member's card_type. With no member, it comes from
                // MemberKeZhi.levelCode when discountflag is not "1". Otherwise it stays empty.
                if (_vipSaleState) {
                    levelcode = VipInfo.card_type;
                }

                if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1") {
                    levelcode = MemberKeZhi.levelCode;
                }
                // Promotion rules are cached per level. They reload only on first use or when the
                // level changes, for example when a different member card is read.
                if (listMasterMage == null || oldcardType != levelcode.Trim()) {
                    listMasterMage = RetailGlobal.Bll.GetPromoteMasterMage(RetailGlobal.BranchNo, levelcode.Trim());
                    oldcardType = levelcode.Trim();
                }


                string message = string.Empty;//活动内容信息
                string stringPlanNo = string.Empty;//活动内容编号

                //活动信息内容获取
                message = getItemMessage(currentSaleFlowItem, ref stringPlanNo);


                // The label shows the plan name followed by the message; speech reads only the
                // message.
                if (!String.IsNullOrEmpty(message)) {
                    if (RetailGlobal.IsSaleitemMsg) {
                        lblcxmgess.Text = stringPlanNo + message;
                    }
                    if (RetailGlobal.UseTTS)
                        PlaySounds(message, RetailGlobal.TTSSpeed);
                }
            }
        }

        /// <summary>
        /// 获得活动信息
        /// </summary>
        /// <param name="item">销售流水对象</param>
        /// <param name="plan">方案编号</param>
        /// <returns>活动信息</returns>
        public string getItemMessage(t_rm_saleflow item, ref string plan) {
            // These locals live outside the loop. A rule without, say, an R1 key therefore reuses
            // the R1 value of the rule before it.
            string message = string.Empty;//活动内容信息
            string condition = string.Empty;//活动范围条件
            string range = string.Empty;//活动范围

            string result = string.Empty;//活动参数R1
            string result1 = string.Empty;//活动参数T1
            string result2 = string.Empty;//活动参数T2
            string giftName = string.Empty;//赠送商品名称

            // listMasterMage must already be loaded, which itemMessage does first. Each matching
            // rule overwrites message and plan, so the last matching rule in the list wins.
            foreach (t_rm_plan_master item_mage in listMasterMage)//主规则循环
            {
                bool check = false;

                //活动内容信息取得
                if (item_mage.DicParm.ContainsKey("R1")) {
                    result = item_mage.DicParm["R1"].ToString();
                }
                if (item_mage.DicParm.ContainsKey("T1")) {
                    result1 = item_mage.DicParm["T1"].ToString();
                }
                if (item_mage.DicParm.ContainsKey("T2")) {
                    result2 = item_mage.DicParm["T2"].ToString();
                }
                if (item_mage.DicParm.ContainsKey("BARCODE1")) {
                    // The gift name is looked up from the BARCODE1 item and wrapped in brackets.
                    giftName = "[" + RetailGlobal.Bll.GetItemName(item_mage.DicParm["BARCODE1"].ToString()).Trim() + "]";
                }


                //规则号对应的操作
                switch (item_mage.range_flag) {
                    case "A":
                        range = "全场";
                        check = true;
                        break;
                    case "B"://活动范畴的品牌
                        if (item_mage.DicParm.ContainsKey("BRAND1")) {
                            condition = SIString.TryStr(item_mage.DicParm["BRAND1"]).Trim();
                        }
                        // The item's brand is compared with BRAND1 through SIString.CheckString.
                        // On a match, the brand name is looked up for the text.
                        if (SIString.CheckString(item.item_brand, condition)) {
                            range = "品牌[" + RetailGlobal.Bll.GetItemBrandName(condition).Trim() + "]";
                            check = true;
                        }
                        break;
                    case "C"://活动范畴的类别
                        if (item_mage.DicParm.ContainsKey("CLS1")) {
                            condition = SIString.TryStr(item_mage.DicParm["CLS1"]).Trim();
                        }
                        // item_clsno is cut by SIString.SubChar to the length of the CLS1
                        // condition before the check.
                        if (SIString.CheckString(SIString.SubChar(item.item_clsno, condition.Length), condition)) {
                            range = "类别[" + RetailGlobal.Bll.GetItemClsName(condition).Trim() + "]";
                            check = true;
                        }
                        break;
                    case "I"://活动范畴的商品
                        if (item_mage.DicParm.ContainsKey("ITEM1")) {
                            condition = SIString.TryStr(item_mage.DicParm["ITEM1"]).Trim();
                        }
                        // The item number is compared with ITEM1, and the item's own name goes
                        // into the text.
                        if (SIString.CheckString(item.item_no, condition)) {
                            range = "商品[" + item.item_name + "]";
                            check = true;
                        }
                        break;
                }


                // The text comes from rule_no and the T1, T2 and R1 values. For example, FR with
                // T1 100 and R1 20 on an "A" rule gives "您全场购买满100元立减20元". An unknown rule_no
                // leaves the earlier message and plan untouched.
                if (check) {

                    switch (item_mage.rule_no) {
                        case "FI"://满额免费(赠送累计商品)
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result2 + "加" + result1 + "元送商品" + giftName;
                            break;
                        case "FR"://满额优惠(满额减现)
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result1 + "元立减" + result + "元";
                            break;
                        case "FS"://满额优惠(满额折扣)
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result1 + "元立减" + result + "元";
                            break;
                        case "FG"://满数量免费
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result1 + "个数量送" + giftName;
                            break;
                        case "DA"://折扣优惠
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result1 + "元打" + result + "折";
                            break;
                        case "DQ"://极差折扣(数量)
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result1 + "个数量打" + result + "折";
                            break;
                        case "PQ"://数量特价
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result1 + "个数量特价" + result + "元";
                            break;
                        case "FK"://满返
                            plan = item_mage.plan_name;
                            message = "您" + range + "购买满" + result2 + "加" + result1 + "元送商品" + giftName;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Returns empty when no rule matched; in that case plan keeps its incoming value.
            return message;

        }



        /// <summary>
        /// 打印票眼　title 添加自定义logo功能
        /// </summary>
        /// <param name="isPrint">是否打印标志</param>
        /// <returns>打印内容</returns>
        public List<PrintString> PrintTitle(bool isPrint) {
            // Builds the main title, centred and in big font when PrtBigFont is set, followed by
            // up to four extra lines. The text and alignment of each extra line are taken by Gfunc
            // from TitleAlpha1 to TitleAlpha4. Empty lines are skipped.
            var printList = new List<PrintString>();


            // 购头

            if (!string.IsNullOrEmpty(RetailGlobal.Title))
                if (RetailGlobal.PrtBigFont) {
                    printList.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center, true));

                } else {
                    printList.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center));
                }

            // 购头二

            string title2 = Gfunc.GetRealString(RetailGlobal.TitleAlpha1);
            if (!string.IsNullOrEmpty(title2)) {
                printList.Add(new PrintString(title2, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha1)));
            }

            // 购头三

            string title3 = Gfunc.GetRealString(RetailGlobal.TitleAlpha2);
            if (!string.IsNullOrEmpty(title3)) {
                printList.Add(new PrintString(title3, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha2)));
            }

            // 购头四

            string title4 = Gfunc.GetRealString(RetailGlobal.TitleAlpha3);
            if (!string.IsNullOrEmpty(title4)) {
                printList.Add(new PrintString(title4, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha3)));
            }

            // 购头五

            string title5 = Gfunc.GetRealString(RetailGlobal.TitleAlpha4);
            if (!string.IsNullOrEmpty(title5)) {
                printList.Add(new PrintString(title5, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha4)));
            }

            // 学习机小票特有标识
            if (RetailGlobal.IsStudyFlag) {
                printList.Add(new PrintString(Language.GetString("#0276"))); // 标记一个学习模式销售的单据
            }

            // The list is returned whether or not it is printed, so PrintOldHeaderContent can use
            // it as the start of its header.
            if (isPrint)
                PrintOut(printList);

            return printList;
        }

        /// <summary>
        /// 打印头
        /// </summary>
        /// <param name="saleMan">营业员</param>
        /// <param name="oldFlowNo">原单号</param>
        /// <returns>打印物表</returns>
        public bool PrintOldHeader(string saleMan, string oldFlowNo) {
            // The null lists send PrintOldHeaderContent down its fallback branch, which uses the
            // current branch, store, cashier and default time.
            return PrintOldHeaderContent(null, null, saleMan, oldFlowNo);
        }

        /// <summary>
        /// 打印小票头
        /// </summary>
        /// <param name="listSaleFlow">销售流水集合</param>
        /// <param name="listPayFlow">支付流水集合</param>
        /// <param name="saleMan">营业员</param>
        /// <param name="oldFlowNo">原单号</param>
        /// <returns>打印内容</returns>
        public bool PrintOldHeaderContent(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, string saleMan, string oldFlowNo) {
            // 获取流水表头信息
            string oper_id = string.Empty;
            // Header data comes from the first payment and sale rows only when both lists are
            // non-null and non-empty; otherwise it comes from the current global settings.
            string oper_name = string.Empty;
            string saler_name = string.Empty;
            string branch_name = string.Empty;
            string branch_no = string.Empty;
            string store_name = string.Empty;
            string store_no = string.Empty;
            DateTime flowTime;
            bool flag_list = true;
            if (listPayFlow == null)
                flag_list = false;
            else if (listPayFlow.Count < 1)
                flag_list = false;
            if (listSaleFlow == null)
                flag_list = false;
            else if (listSaleFlow.Count < 1)
                flag_list = false;
            if (flag_list == true) {
                // The branch comes from the payment row, cut by SubChar(4). The store comes from
                // the sale row's branch_no.
                t_rm_payflow pay_flow = listPayFlow[0];
                t_rm_saleflow sale_flow = listSaleFlow[0];
                branch_no = pay_flow.branch_no.SubChar(4);



                branch_name = RetailGlobal.Bll.GetBranchName(branch_no);
                store_no = sale_flow.branch_no.TryStr().Trim();

                store_name = RetailGlobal.Bll.GetBranchName(store_no);

                saler_name = RetailGlobal.Bll.GetSalerName(saleMan);
                // Salesman code "9999" always prints as "9999", whatever the name lookup returns.
                if (saleMan == "9999")
                    saler_name = "9999";
                oper_id = pay_flow.oper_id;
                oper_name = RetailGlobal.Bll.GetCashierName(oper_id);
                flowTime = pay_flow.oper_date;
                string flowNo = pay_flow.flow_no;
            } else {
                // In the fallback branch the time printed is RetailGlobal.DefDateTime.
                branch_no = RetailGlobal.BranchNo; ;
                branch_name = RetailGlobal.Bll.GetBranchName(branch_no);
                store_no = RetailGlobal.StoreNo;
                store_name = RetailGlobal.Bll.GetBranchName(store_no);
                saler_name = RetailGlobal.Bll.GetSalerName(saleMan);
                if (saleMan == "9999")
                    saler_name = "9999";
                oper_id = RetailGlobal.CashierNo;
                oper_name = RetailGlobal.Bll.GetCashierName(oper_id);

                Gfunc.GetFlowNo();
                flowTime = RetailGlobal.DefDateTime;
            }

            // 小票标题
            List<PrintString> printList = null;
            // The title lines are left out when advance printing and print-at-once are both set,
            // or when _bIsPrintTitle is already true. Otherwise PrintTitle(false) supplies them
            // without printing them.
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce) {
                printList = new List<PrintString>();
            } else if (!_bIsPrintTitle) {
                printList = this.PrintTitle(false);
            } else {
                printList = new List<PrintString>();
            }

            string strBranch, strStore, strSaleMan, strOper, strFlowNo, strTime;
            strBranch = strStore = strSaleMan = strOper = strFlowNo = strTime = string.Empty;

            // 部门管理信息
            if (RetailGlobal.PrintBranchNo || RetailGlobal.PrintBranchName) {
                // Each part appears only when its number or name flag is set. With both flags set,
                // the number comes first, then a space, then the name.
                strBranch = "分店:";
                if (RetailGlobal.PrintBranchNo)
                    strBranch += branch_no + " ";
                if (RetailGlobal.PrintBranchName)
                    strBranch += branch_name;
            }

            if (RetailGlobal.PrintStoreNo || RetailGlobal.PrintStoreName) {
                strStore = "仓库:";
                if (RetailGlobal.PrintStoreNo)
                    strStore += store_no + " ";
                if (RetailGlobal.PrintStoreName)
                    strStore += store_name;
            }

            // PrintHeaderDetail receives two strings per call, here branch and store; the same
            // pattern follows for salesman and cashier, then sheet number and time.
            PrintHeaderDetail(printList, strBranch, strStore);

            // 管理人员信息
            if (!saleMore) {
                if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName) {
                    strSaleMan = "营业员:";
                    if (RetailGlobal.PrintSaleManNo) {
                        // A blank salesman code prints as "9999". An empty name lookup, or code
                        // "9999", prints "默认营业员".
                        if (saleMan.Trim() == "")
                            strSaleMan = strSaleMan + "9999" + " ";
                        else
                            strSaleMan = strSaleMan + saleMan + " ";
                    }
                    if (RetailGlobal.PrintSaleManName) {
                        if (string.IsNullOrEmpty(saler_name) || saleMan == "9999")
                            strSaleMan += "默认营业员" + " ";
                        else
                            strSaleMan += saler_name;
                    }
                }
            }
            if (RetailGlobal.PrintOperNo || RetailGlobal.PrintOperName) {
                strOper = "收银员:";
                if (RetailGlobal.PrintOperNo)
                    strOper = strOper + oper_id + " ";
                if (RetailGlobal.PrintOperName)
                    strOper += oper_name;
            }

            PrintHeaderDetail(printList, strSaleMan, strOper);

            // 销售单号与销售时间
            if (RetailGlobal.PrintSheetNo)
                strFlowNo = "NO." + oldFlowNo;

            // The sheet number comes from the oldFlowNo argument, not from the payment row. The
            // time includes seconds only when PrintTimeSecond is set.
            if (RetailGlobal.PrintTime) {
                if (RetailGlobal.PrintTimeSecond)
                    strTime = flowTime.ToString("yyyy.MM.dd HH:mm:ss");
                else
                    strTime = flowTime.ToString("yyyy.MM.dd HH:mm");
            }

            PrintHeaderDetail(printList, strFlowNo, strTime);

            // 商品明细头
            string _lineitem = string.Empty;
            // A dashed rule PrtLen characters wide separates the header from the item columns.
            printList.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));

            // PrtItemName picks the label for the name column: codes 2, 4 and 6 share one label,
            // "7" uses a fixed text, and any other value uses the default key.
            switch (RetailGlobal.PrtItemName) {
                case "3":
                    _lineitem = Language.GetString("#0281");// NoWarning
                    break;
                case "2":
                case "4":
                case "6":
                    _lineitem = Language.GetString("#0282");// NoWarning
                    break;
                case "5":
                    _lineitem = Language.GetString("#0283");// NoWarning
                    break;
                case "7":
                    _lineitem = "英文名称";
                    break;
                default:
                    _lineitem = Language.GetString("#0284");// NoWarning
                    break;
            }
            // The name label is padded to ItemLen.
            _lineitem = Gfunc.PrintStrAlign(_lineitem, RetailGlobal.ItemLen, TextAlign.Left);
            // When the four column widths together exceed PrtLen, the name label gets its own
            // line. The price, quantity and amount labels then start a new line.
            if (RetailGlobal.PrtLen < RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen) //55 = 10 + 9 + 8 + 28
            {
                printList.Add(new PrintString(_lineitem));
                _lineitem = "";
            }

            // The three remaining labels are right-aligned in PrcLen, QtyLen and CntLen.
            _lineitem += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
            _lineitem += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
            _lineitem += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);

            printList.Add(new PrintString(_lineitem));

            // The title and header lines are printed in one PrintOut call. The method returns true
            // in every case.
            this.PrintOut(printList);
            return true;
        }

        /// <summary>
        /// 打印头
        /// </summary>
        /// <returns>是否成功打印</returns>
        public bool PrintHeader() {
            // Forwards to the three-argument PrintHeader with null lists and true.
            return PrintHeader(null, null, true);
        }

        /// <summary>
        /// Prints NumHeaderNL lines of tab characters, each PrtLen - 20 wide when that is positive
        /// and 20 otherwise. PrtLen 32 gives 12 tabs and PrtLen 20 gives 20. When NumHeaderNL is
        /// zero or less, nothing is printed.
        /// </summary>
        public void SetTicketLogo() {
            List<PrintString> printList = new List<PrintString>();
            int tmpLen = RetailGlobal.PrtLen - 20 > 0 ? RetailGlobal.PrtLen - 20 : 20;
            for (int i = 0; i < RetailGlobal.NumHeaderNL; i++) {
                printList.Add(new PrintString("".PadLeft(tmpLen, '\t')));
            }
            if (printList.Count > 0)
                PrintOut(printList);
        }
        /// <summary>
        /// 打印票眼　title 添加自定义logo功能
        /// </summary>
        /// <param name="isPrint">是否打印标志</param>
        /// <returns>打印内容</returns>
        public List<PrintString> PrintTitleCust(bool isPrint) {
            // SetTicketLogo prints right away, even when isPrint is false. After that, the title
            // lines are built exactly as in PrintTitle.
            List<PrintString> printList = new List<PrintString>();
            SetTicketLogo();
            // 购头
            if (!string.IsNullOrEmpty(RetailGlobal.Title)) if (RetailGlobal.PrtBigFont) printList.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center, true));
                else printList.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center));

            // 购头二

            string title2 = Gfunc.GetRealString(RetailGlobal.TitleAlpha1);
            if (!string.IsNullOrEmpty(title2)) {
                printList.Add(new PrintString(title2, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha1)));
            }

            // 购头三

            string title3 = Gfunc.GetRealString(RetailGlobal.TitleAlpha2);
            if (!string.IsNullOrEmpty(title3)) {
                printList.Add(new PrintString(title3, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha2)));
            }
            // 购头四

            string title4 = Gfunc.GetRealString(RetailGlobal.TitleAlpha3);
            if (!string.IsNullOrEmpty(title4)) {
                printList.Add(new PrintString(title4, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha3)));
            }
            // 购头五

            string title5 = Gfunc.GetRealString(RetailGlobal.TitleAlpha4);
            if (!string.IsNullOrEmpty(title5)) {
                printList.Add(new PrintString(title5, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha4)));
            }
            // 学习机小票特有标识
            if (RetailGlobal.IsStudyFlag) {
                printList.Add(new PrintString(Language.GetString("#0276"))); // 标记一个学习模式销售的单据
            }
            // The title lines are sent to the printer only when isPrint is set; the list is
            // returned in both cases.
            if (isPrint)
                PrintOut(printList);
            return printList;
        }
        /// <summary>
        /// 小票打印　自定义头部与自定义连续无间断打印订单打印统一
        /// </summary>
        /// <param name="cusOrder">订单</param>
        /// <param name="saleTotalAmt">金额</param>
        /// <returns>打印是否成功</returns>
        public bool PrintHeaderOCust(t_rm_cusorder cusOrder, decimal saleTotalAmt) {
            // Forwards the order and amount to PrintHeaderCust with null flow lists and false.
            return PrintHeaderCust(null, null, false, cusOrder, saleTotalAmt);
        }
    }
    #endregion
}
