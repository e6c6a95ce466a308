/*
 * Handles the weighing function keys and the member prompts of the main POS form. FunKeyWGT checks
 * that the current sale row is a weighed item and starts the background worker. worker_DoWork
 * reads a weight either from the on-screen weight label or from the balance.
 * worker_RunWorkerCompleted writes that weight and its money back into the current row, then
 * refreshes the grid and totals. FunKeyContiueWGT works on its own: it compares the scale reading
 * with _totalWeight to mark the one weighed row that was lifted off the scale. The member methods
 * fetch gift data, dispatch it to the gift handlers and show birthday, due-date and credit
 * prompts, with each MessageBox.Show here preceded by clearing _needSpecial.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// 称重
        /// </summary>
        private void FunKeyWGT()
        {
            //连续取重启用时,点击称重无效
            if (RetailGlobal.IsContinue) //连续取重情况
            {
                // With continuous weighing on, weights are taken another way, so this key is
                // refused before any state or row checks.
                _needSpecial = false;
                MessageBox.Show("已经启用连续取重功能，此功能键无效！", RetailGlobal.AppTitle);
                return;
            }
            // Weighing is allowed only while entering items and only in sale or return mode.
            if (_posState != PosOpState.PLU ||
                (_curSaleWay != PosSaleWay.Sale &&
                _curSaleWay != PosSaleWay.Return))
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }

            // Current can be null or a different type even when the list has rows, so the cast
            // result is checked.
            EVMETOR.MODEL.t_rm_saleflow saleRow = (bindingSaleFlow.Current as EVMETOR.MODEL.t_rm_saleflow);
            if (saleRow == null)
            {
                _needSpecial = false;
                MessageBox.Show("未选中商品记录！", RetailGlobal.AppTitle);
                return;
            }
            if (saleRow.measure_type != "1")
            {
                _needSpecial = false;
                MessageBox.Show("非计重商品，无法获取重量！", RetailGlobal.AppTitle);
                return;
            }
            //"1"表示称重计量单位
            
            DateTime tStart = RetailGlobal.DefDateTime;
            try
            {
                // A press is silently ignored while a weighing is still running or while
                // miscontince is false; RunWorkerAsync would throw if the worker were already
                // busy.
                if (!worker.IsBusy && miscontince)
                {                
                    tStart = RetailGlobal.DefDateTime;
                    worker.RunWorkerAsync();//取重,后台执行
                }
               
                
            }
            catch (Exception exc)
            {
                _needSpecial = false;
                MessageBox.Show("数量无效！" + exc.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 连续取重
        /// </summary>
        public void FunKeyContiueWGT()
        {
            if (!RetailGlobal.IsContinue)
            {
                _needSpecial = false;
                MessageBox.Show("未启用连续取重功能，此功能键无效！", RetailGlobal.AppTitle);
                return;
            }

            if (_listSaleFlow != null && _listSaleFlow.Count > 0) {
                // The label text is the weight followed by the text kept in Tag, so removing the
                // Tag text leaves just the number to parse.
                string strWeight = lblWeight.Tag.ToString();
                decimal decWeight = SIString.TryDec(lblWeight.Text.Replace(strWeight, ""));
                // If the scale still reads the full accumulated weight, nothing has been removed
                // yet, so no row can be matched.
                if (decWeight == _totalWeight)
                {
                    ShowMessage("请先取下的商品再使用<连称>功能");
                    return;
                }
                // The difference is the weight just taken off; e.g. _totalWeight 1.500 and a
                // reading of 1.000 give 0.500.
                decimal decTmp = _totalWeight - decWeight;
                
                foreach (EVMETOR.MODEL.t_rm_saleflow tmp in _listSaleFlow)
                {
                    // The first weighed row in list order whose quantity equals the removed weight
                    // exactly and that is not yet marked is taken; marking it stops the same row
                    // from matching twice.
                    if (tmp.measure_type == "1" && tmp.sale_qnty == decTmp && !tmp.IsContiue)
                    {
                        // Both running totals drop by that row, so the next press compares against
                        // the weight still on the scale.
                        _totalWeight = _totalWeight - tmp.sale_qnty;
                        _totalAmt = _totalAmt - tmp.sale_money;
                        tmp.IsContiue = true;
                        ShowMessage("请继续称重");
                        return;
                    }
                }
                // Reached when no row matches exactly; an empty or null list skips all of this
                // without a message.
                ShowMessage("<连称>失败，请重新按<连称>键");
            }
        }
        /// <summary>
        /// Exposes miscontince, which FunKeyWGT requires to be true before it starts a weighing.
        /// </summary>
        public bool Iscontince
        {
            get
            {
                return miscontince;
            }
            set
            {
                miscontince = value;
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {

            // Runs on the worker thread; the result is passed to the completed handler as a
            // string, or left null when the balance read reports failure.
            try {
                //20201103取重逻辑调整由界面上的实时重量取值
                if (eShop5POS.Commen.BalanceFatory.IsDisplayWgt)
                {
                    // In display mode the weight already shown on screen is used instead of
                    // querying the balance again.
                    string strWeight = lblWeight.Text;
                    string strInfo = lblWeight.Tag.ToString();
                    decimal decWeight = SIString.TryDec(strWeight.Replace(strInfo, ""));
                    e.Result = decWeight.ToString();
                }
                else
                {
                    decimal quantity = 0;
                    string strGoodInfo = string.Empty;
                    bool isSuccess = eShop5POS.Commen.BalanceFatory.GetData(eShop5POS.Commen.BalanceFatory.Balance, ref quantity, ref strGoodInfo);
                    if (isSuccess)
                    {
                        e.Result = quantity.ToString();
                    }
                }

            }
            catch(Exception se) {
                // Any exception yields "0.00", which the completed handler treats as an invalid
                // quantity.
                e.Result = "0.00";
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The row is read again here because the selection may have moved while the worker
            // ran; a non-weighed or missing row discards the result.
            var saleRow = (bindingSaleFlow.Current as EVMETOR.MODEL.t_rm_saleflow);
            if (saleRow == null || saleRow.measure_type != "1")
            {
                return;
            }
            //超时
            if (e.Result == null && saleRow != null && saleRow.measure_type != "1")
            {
                miscontince = false;
                _needSpecial = false;
                miscontince = MessageBox.Show("超时，未取到数据!", RetailGlobal.AppTitle) == DialogResult.OK;
            }

            //在称重而且没有超时情况下，才执行下面的代码
            if (e.Result != null && saleRow.measure_type == "1")
            {
                decimal saleQty = 0;
                // A null result (failed balance read) skips this block, so nothing changes and no
                // message appears.
                saleQty = Convert.ToDecimal(e.Result);

                decimal preSaleQty = saleRow.sale_qnty;
                // Zero or negative weights fall through to the invalid-quantity message below and
                // leave the row unchanged.
                if (saleQty > 0)
                {
                    // The digit count comes from the second character of the format setting, e.g.
                    // "F3" gives 3, so 1.23456 becomes 1.235.
                    saleRow.sale_qnty = Math.Round(saleQty, Convert.ToInt32(RetailGlobal.PosSaleNumPointF.Substring(1, 1)));
                    // Money uses the rounded quantity and the amount setting's digits, e.g. 1.235
                    // × 12.80 = 15.808, which rounds to 15.81 with two digits.
                    saleRow.sale_money = Math.Round(saleRow.sale_qnty * saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    SaleQtyAddInPLU(_listSaleFlow, saleRow, saleRow.sale_qnty, null);
                    // The binding is reset before totals are recalculated so the grid and totals
                    // reflect the new quantity.
                    bindingSaleFlow.ResetBindings(false);
                    ResetSaleFlowData();
                    // Blocks the UI thread for 100 ms before the total is recalculated.
                    System.Threading.Thread.Sleep(100);
                    SetTotalAmt();
                    GvSaleFlow.Refresh();
                    this.ClearInput();
                    // In double-module mode the updated sale is also sent on through
                    // SendSellDataToViceOrEndSell.
                    if (RetailGlobal.IsDoubleModule)
                    {
                        SendSellDataToViceOrEndSell();
                    }

                    //避免托单或夯单时品项信息表中的计重商品取不到正确的重量数据
                    RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                    this.ClearInput();
                    return;
                }
                _needSpecial = false;
                MessageBox.Show("数量无效！", RetailGlobal.AppTitle);
            }
        }
       
        /// <summary>
        /// 会员消费明细日志
        /// </summary>
        /// <param name="content"></param>
        public void LogVipInput(string content)
        {
            // Forwards the text to the member trace log; the gift and mother-baby handlers bracket
            // each stage with start and end entries through this.
            RetailGlobal.Bll.WriteVIPTraceLog(content);
        }
       
        /// <summary>
        /// 处理会员宝宝生日提醒逻辑
        /// </summary>
        /// <param name="vipInfo"></param>
        private void FunKeyVipSaleVipBabyBirthdayAlert(EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            //融入母婴行业特性

            if (RetailGlobal.TradeVersions == "2")
            {
                // The mother-baby prompts run only when TradeVersions is "2"; spec info is looked
                // up by the member's card id.
                this.LogVipInput(string.Format("开始母婴行业特性"));
                WebServicePosInfo.t_rm_vip_info_spec_mombaby mombabyInfo = RetailGlobal.Bll.GetMombabySpecInfo(vipInfo.card_id);
                if (mombabyInfo != null)
                {
                    //宝宝生日提醒
                    if (mombabyInfo.BabyBirthday != null)
                    {
                        // Only month and day are compared, so the prompt appears on each
                        // anniversary, and only when a baby name exists, IsBBSRQK is on and
                        // BabyIsBirth is "1".
                        if (Convert.ToDateTime(mombabyInfo.BabyBirthday).Month.CompareTo(System.DateTime.Now.Month) == 0 &&
                          Convert.ToDateTime(mombabyInfo.BabyBirthday).Day.CompareTo(System.DateTime.Now.Day) == 0 && !string.IsNullOrEmpty(mombabyInfo.BabyName) && RetailGlobal.IsBBSRQK && mombabyInfo.BabyIsBirth == "1")
                        {
                            _needSpecial = false;
                            string sDays = "";
                            TimeSpan tsDays = System.DateTime.Now - Convert.ToDateTime(mombabyInfo.BabyBirthday);
                            int days = tsDays.Days;
                            // Age in months is whole days divided by 30, truncated; e.g. 500 days
                            // gives 16 months and 1096 days gives 36.
                            int months = days / 30;//计算月份也不准了
                            sDays = months.ToString();

                            // From 36 months on the age is shown in whole years, e.g. 36 → 3 and
                            // 47 → 3; below that it is shown in months.
                            if (Convert.ToInt32(sDays) >= 36)
                            {
                                //大于36个月，以年份显示
                                System.Windows.Forms.MessageBox.Show
                                    (
                                        string.Format("当前会员【{0}】的宝宝【{1}】，{2}，{3}岁，今天生日【{4}】\n\n        祝宝宝生日快乐！",
                                            new object[] { vipInfo.vip_name, mombabyInfo.BabyName, mombabyInfo.BabySex == "F" ? "女" : "男", (Convert.ToInt32(sDays) / 12).ToString(), ((DateTime)mombabyInfo.BabyBirthday).Date.ToString("yyyy年MM月dd日"), "宝宝生日提醒" }), RetailGlobal.AppTitle
                                     );
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show
                                    (
                                        string.Format("当前会员【{0}】的宝宝【{1}】，{2}，{3}个月，今天生日【{4}】\n\n        祝宝宝生日快乐！",
                                            new object[] { vipInfo.vip_name, mombabyInfo.BabyName, mombabyInfo.BabySex == "F" ? "女" : "男", sDays, ((DateTime)mombabyInfo.BabyBirthday).Date.ToString("yyyy年MM月dd日"), "宝宝生日提醒" }), RetailGlobal.AppTitle
                                     );
                            }
                        }
                    }
                }

                //孕婴店孕妇预产期提醒
                if (mombabyInfo != null && RetailGlobal.IsYHHYQK)
                {
                    // The due-date prompt needs IsYHHYQK, a due date and BabyIsBirth "0", so it
                    // never overlaps with the baby birthday case.
                    if (mombabyInfo.PreBirthDate != null && mombabyInfo.BabyIsBirth == "0")
                    {
                        //计算孕妇怀孕天数
                        int tsTotalDays = 280;//怀孕周期一般280天
                        string sMDays = "";
                        bool isTrue = false;
                        bool isPTrue = true;
                        if (mombabyInfo.PreBirthDate != null)
                        {
                            
                            // Dates are compared as short date strings so any time of day on the
                            // due date counts as "today", which is shown as week 40.
                            if (Convert.ToDateTime(mombabyInfo.PreBirthDate).ToShortDateString() == DateTime.Now.ToShortDateString())
                            {

                                sMDays = "40";//预产期为当天

                            }
                            else if (mombabyInfo.PreBirthDate > DateTime.Now)
                            {
                                TimeSpan tsCurrDate = Convert.ToDateTime(mombabyInfo.PreBirthDate) - System.DateTime.Now;
                                // Weeks pregnant are 280 minus the whole days remaining, divided
                                // by 7; e.g. 70 days left gives 210 / 7 = 30.
                                int tsMDays = tsTotalDays - tsCurrDate.Days;
                                int months = tsMDays / 7;
                                sMDays = months.ToString();

                            }
                            else if (mombabyInfo.PreBirthDate < DateTime.Now)
                            {
                                isTrue = true;

                                TimeSpan tsDDays = System.DateTime.Now - Convert.ToDateTime(mombabyInfo.PreBirthDate);
                                int dmDays = tsDDays.Days;
                                // Past the due date the count keeps rising from 40, e.g. 10 days
                                // past gives 41, and isTrue adds the reminder to update the member
                                // record.
                                int dmonths = dmDays / 7 + 40;

                                sMDays = dmonths.ToString();
                                // More than 30 days past the due date suppresses the prompt
                                // altogether.
                                if (dmDays > 30)
                                {
                                    isPTrue = false;
                                }
                            }
                            
                        }
                        if (isPTrue)
                        {
                            _needSpecial = false;
                            System.Windows.Forms.MessageBox.Show
                                (
                                    string.Format("当前会员孕妇姓名【{0}】，预产期【{1}】，已怀孕【{2}】周{3}",
                                        new object[] { mombabyInfo.MotherName, Convert.ToDateTime(mombabyInfo.PreBirthDate).Year.ToString() + "-" + Convert.ToDateTime(mombabyInfo.PreBirthDate).Month.ToString("00") + "-" + Convert.ToDateTime(mombabyInfo.PreBirthDate).Day.ToString("00"), sMDays, isTrue ? "，请注意及时更新会员信息！" : "！" }), RetailGlobal.AppTitle
                                 );
                        }
                    }
                }

                this.LogVipInput(string.Format("结束母婴行业特性"));
            }   
        }
      
        /// <summary>
        /// 处理会员生日提醒逻辑
        /// </summary>
        /// <param name="vipInfo"></param>
        private void FunKeyVipSaleVipBirthdayAlert(EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {

            // A null, empty or "0" flag means the solar calendar; any other value means the lunar
            // calendar.
            string vipReminder = vipInfo.bth_flag;
            if (vipReminder == string.Empty || vipReminder == null)
                vipReminder = "公历";
            else if (vipReminder == "0")
                vipReminder = "公历";
            else
                vipReminder = "农历";

            // In lunar mode the birthday's MMdd is compared with this string, trimmed, instead of
            // today's date.
            string s = eShop5POS.Commen.CommonMethod.GetLaunDayMD();
            string strMsg;
            if ((vipInfo.birthday.ToString("MMdd") == System.DateTime.Today.ToString("MMdd") && vipReminder == "公历") || (vipInfo.birthday.ToString("MMdd") == s.Trim() && vipReminder == "农历"))
            {
                // Birthdays not after 1900-01-01 never produce the prompt.
                if (vipInfo.birthday > System.Convert.ToDateTime("1900-01-01"))
                {

                    strMsg = string.Format(Language.GetString("#0351"), vipInfo.vip_name);
                    _needSpecial = false;
                    System.Windows.Forms.MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                }

            }
        }

        /// <summary>
        /// 处理会员挂账回款提醒
        /// </summary>
        /// <param name="vipCreditAmt"></param>
        private void FunKeyVipSaleVipCreditAmtAlert(decimal vipCreditAmt)
        {
            // Shown only when GZNoPay is on and an amount is outstanding, formatted to two
            // decimals.
            if (RetailGlobal.GZNoPay && vipCreditAmt > 0)
            {
                _needSpecial = false;
                MessageBox.Show("温馨提示：当前会员存在【" + vipCreditAmt.ToString("0.00") + "元】挂账未回款金额！", RetailGlobal.AppTitle);
            }

        }

        /// <summary>
        /// 处理会员赠送商品
        /// </summary>
        /// <param name="vipInfo"></param>
        private void FunKeyVipSalePart(EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            decimal vipCreditAmt = vipInfo.vip_creditamt;
            // With GZNoPay off the member's credit amount is forced to zero, so the credit stage
            // further down never runs.
            if (!RetailGlobal.GZNoPay)//没有配置不开启则不显示挂账金额
            {
                vipCreditAmt = 0;
            }

            DataSet dsVip = new DataSet();

            #region 方法二：乐财
            if (RetailGlobal.VipQuerySimple)
            {
                // The cached tables are used only when all four are present; each is copied
                // because a DataTable already held by VipSumDs cannot be added to another DataSet.
                if (VipSumDs.Tables.Contains("GetVipGiftGoodsInfo") && VipSumDs.Tables.Contains("GetVipCumalativeFullGiftGoodsDic") 
                    && VipSumDs.Tables.Contains("GetVipGiftCertInfo") && VipSumDs.Tables.Contains("GetGZVipAllAmt"))
                {
                    DataTable table1 = VipSumDs.Tables["GetVipGiftGoodsInfo"].Copy();
                    DataTable table2 = VipSumDs.Tables["GetVipCumalativeFullGiftGoodsDic"].Copy();
                    DataTable table3 = VipSumDs.Tables["GetVipGiftCertInfo"].Copy();
                    DataTable table4 = VipSumDs.Tables["GetGZVipAllAmt"].Copy();

                    dsVip.Tables.Add(table1);
                    dsVip.Tables.Add(table2);
                    dsVip.Tables.Add(table3);
                    dsVip.Tables.Add(table4);
                }
            }
            // Fewer than four tables, including when VipQuerySimple is off, means the data is
            // fetched from the server instead.
            if (dsVip.Tables.Count != 4)
            {
                dsVip = RetailGlobal.ServerBll.GetVipGiftInfo(vipInfo.card_id, vipInfo.card_type, vipInfo.vip_creditamt, RetailGlobal.IsNoticeGiftInfo);
            }

            // No data means none of the gift, certificate or credit stages run, and nothing is
            // logged.
            if (dsVip == null || dsVip.Tables.Count == 0)
            {
                return;
            }

            //赠送商品的录入

            this.LogVipInput(string.Format("开始会员赠送商品处理"));
            if (dsVip.Tables.Contains("GetVipGiftGoodsInfo"))
            {
                GiftVipGoods(true, dsVip.Tables["GetVipGiftGoodsInfo"]);

            }
            this.LogVipInput(string.Format("结束会员赠送商品处理"));

            this.LogVipInput(string.Format("开始会员累积买满赠送商品处理"));
            if (dsVip.Tables.Contains("GetVipCumalativeFullGiftGoodsDic"))
            {
                // The first cell of this table is passed as a string, empty when it cannot be
                // read, to the cumulative gift handler.
                string xsType = SIString.TryStr(dsVip.Tables["GetVipCumalativeFullGiftGoodsDic"].Rows[0][0], "");
                this.GiftVipCumalativeFullGiftGoods(true, xsType);
            }
            this.LogVipInput(string.Format("结束会员累积买满赠送商品处理"));

            //用于VIP赠券显示界面
            if (RetailGlobal.IsNoticeGiftInfo)
            {
                this.LogVipInput(string.Format("开始获取会员礼券信息"));
                if (dsVip.Tables.Contains("GetVipGiftCertInfo"))
                {
                    GetVipGiftCertInfo(dsVip.Tables["GetVipGiftCertInfo"]);
                }
               
                this.LogVipInput(string.Format("结束获取会员礼券信息"));
            }

            //挂账金额的显示
            if (RetailGlobal.GZNoPay && vipCreditAmt > 0)//挂账
            {
                this.LogVipInput(string.Format("开始获取会员挂账金额")); 
                decimal decGZAmt = 0;
                if (dsVip.Tables.Contains("GetGZVipAllAmt"))
                {
                    decGZAmt = SIString.TryDec(dsVip.Tables["GetGZVipAllAmt"].Rows[0][0], new decimal(0));
                }
                FunKeyVipSaleVipCreditAmtAlert(decGZAmt);
                this.LogVipInput(string.Format("结束获取会员挂账金额"));
            }

            #endregion

        }
    }
}
