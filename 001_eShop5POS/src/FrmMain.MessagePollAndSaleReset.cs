/*
 * Polls the server for notices, online orders, takeaway orders, parked bills and price or
 * promotion changes, then updates counters, message labels, icons and an optional tip sound, and
 * auto-prints the day's unprinted orders. It also resets the sale state, either restoring an
 * unfinished sale when loading or clearing member, return, payment and order fields after a sale,
 * and then refreshes the input, the info area and the customer-facing second screen. The
 * second-screen helpers send either the whole item list or the current line with a running total,
 * and end the sale display when there is nothing to send. The layout helpers switch between
 * keyboard entry and touch item selection, save the choice to an ini file and rebuild the column
 * styles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Evmetor.Payments;

using EVMETOR.MODEL;
using EVMETOR.Common;

using System.Data.Common;

namespace eShop5POS
{
    public partial class FrmMain : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// Runs one poll only when RetailGlobal.IsConnectonServer is true; otherwise no counter,
        /// label or icon changes. MsgOrWorderOrPrice counts the categories that have something new
        /// (notices, new online orders, new takeaway orders, price or promotion changes), not the
        /// number of items. The notice icons light when it is above zero. An exception outside the
        /// inner handlers is logged and ends the poll, which leaves the labels and icons as the
        /// previous poll set them.
        /// </summary>
        public void getMsg()
        {
            // _testNetIdle is set back to 0 on every call, before the connection check.
            _testNetIdle = 0;
            if (RetailGlobal.IsConnectonServer)
            {
                try
                {
                    // The flags and the category counter start at false and 0 before any server
                    // call. A failure part way through therefore cannot leave the previous poll's
                    // price or promotion flags standing.
                    Price = false;
                    PromotionProject = false;
                    MsgOrWorderOrPrice = 0;
                    // The notice count also drives RetailGlobal.IsMailMsg, which is true only when
                    // the count is above zero.
                    MsgCount = RetailGlobal.ServerBll.NewCheckNewMailMsg(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                    RetailGlobal.IsMailMsg = MsgCount > 0 ? true : false;
                    if (MsgCount > 0)
                    {
                        MsgOrWorderOrPrice++;
                    }
                    // Both totals are cleared each poll. In the older online-order path (_isWNew
                    // false) _WorderCount_total stays 0, so the online-order icons and the
                    // total-based tip check only react in the newer path.
                    _WorderCount_total = 0;
                    _GdorderCount_total = 0;
                    if (_isWNew)
                    {
                        try
                        {
                            // The server answers with a "new,total" pair. For example, "3,7" gives
                            // WorderCount 3 and _WorderCount_total 7. A missing second part or a
                            // non-numeric part throws, and the catch sets both back to 0, even if
                            // the first part had already parsed.
                            string[] ss = RetailGlobal.ServerBll.CheckNewWOrderNew(RetailGlobal.BranchNo).Split(',');
                            WorderCount = Convert.ToInt32(ss[0]);
                            _WorderCount_total = Convert.ToInt32(ss[1]);
                        }
                        catch (Exception)
                        {
                            WorderCount = 0;
                            _WorderCount_total = 0;
                        }
                    }
                    else
                    {
                        // The older call returns the new online-order count alone, with no pending
                        // total.
                        WorderCount = RetailGlobal.ServerBll.CheckNewWOrder(RetailGlobal.BranchNo);
                    }
                    //判断如果有微订单信息，就添加到提示内容
                    if (WorderCount > 0)
                    {
                        MsgOrWorderOrPrice++;
                    }
                    // The parked-bill count is read from BillCount on a freshly built FrmHungBill,
                    // and the form is disposed when the using block ends. msg_gzorder is built
                    // here but is not added to msg.
                    using (FrmHungBill frmBill = new FrmHungBill())
                    {
                        _GdorderCount_total = frmBill.BillCount;
                        msg_gzorder = string.Format("挂单:未处理[{0}],", _GdorderCount_total);
                    }
                    _ChOrderCount_total = 0;
                    // Takeaway orders are polled only when the system variable pos_n_chorder
                    // equals "是". The count and the total then use the same "new,total" format and
                    // the same fall-back to 0 as the online orders.
                    if (RetailGlobal.Bll.GetSystemVarValue("pos_n_chorder") == "是")
                    {
                        
                        try
                        {
                            string[] ss = RetailGlobal.ServerBll.CheckNewChOrderNew(RetailGlobal.BranchNo).Split(',');
                            ChOrderCount = Convert.ToInt32(ss[0]);
                            _ChOrderCount_total = Convert.ToInt32(ss[1]);
                        }
                        catch (Exception)
                        {
                            ChOrderCount = 0;
                            _ChOrderCount_total = 0;
                        }

                        // A new takeaway order adds one category to the counter, however many
                        // orders there are.
                        if (ChOrderCount > 0)
                        {
                            MsgOrWorderOrPrice++;
                        }
                    }
                    // Both checks run on every poll. Either change counts as one category, so both
                    // together still add only 1.
                    Price = RetailGlobal.ServerBll.CheckPrice();
                    PromotionProject = RetailGlobal.ServerBll.CheckPromotionProject();
                    if (Price || PromotionProject)
                    {
                        MsgOrWorderOrPrice++;
                    }

                    // The header is 9 characters long, so a length above 9 later means at least
                    // one part was appended. msg feeds the short on-screen label. msg_notice
                    // collects the price, takeaway and notice parts. The online-order text goes to
                    // msg_wxorder.
                    string msg = "新消息[F10]:";
                    msg_notice = "";
                    if (Price || PromotionProject)
                    {
                        msg += "促销或价格调整[新],";
                        // msg_notice is cleared at the start of each poll and built again here.
                        msg_notice += "促销或价格调整[新],";
                    }
                    // New online orders show their count on the top label. The function-button
                    // label shows it only when _isShowWddNum is set.
                    if (WorderCount > 0)
                    {
                        lbWddTopNum.Text = WorderCount.ToString();
                        lbWddTopNum.Visible = true;
                        if (_isShowWddNum)//判断是否显示状态按钮上的数量
                        {
                            lbWddNumFunc.Text = WorderCount.ToString();
                            lbWddNumFunc.Visible = true;
                        }
                        //处理订单打印
                        if (RetailGlobal.WddAutoDeal)//自动处理
                        {
                            // Limits the query to today from 00:00:00 to 23:59:59 and to rows
                            // whose is_printed is not '1', where a null is read as '0'.
                            string sWhere = " and A.oper_date between '" + DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("yyyy-MM-dd HH:mm:ss") + "' ";
                            sWhere += " and isnull(a.is_printed,'0')<>'1' ";
                            DataTable dtWOrderNew = RetailGlobal.Bll.GetWOrderNewByWhere(RetailGlobal.BranchNo, sWhere);
                            string[] sItem = new string[] { "sheet_no", "orderman", "ordertel", "oper_date", "dealtime", "branch_no", "branch_name", "card_id", "send_address", "dealTypeName", "payTypeName", "payStatusName", "is_printed" };
                            // ToTable with distinct=true reduces the detail rows to one row per
                            // distinct header combination. The detail lines of each order are then
                            // fetched back by sheet_no with Select and passed to PrintWOrder.
                            DataTable dt1 = dtWOrderNew.DefaultView.ToTable(true, sItem);
                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                if (dr1["is_printed"].ToString() == "1")
                                    continue;
                                try
                                {
                                    // Each order has its own try block, so a failed print is
                                    // logged and the loop moves on to the next order.
                                    DataRow[] drs = dtWOrderNew.Select(string.Format(" sheet_no='{0}' ", dr1["sheet_no"].ToString()));
                                    PrintWOrder(drs);
                                    // The order is marked printed on the server only after
                                    // PrintWOrder returns. If printing throws, the mark is skipped
                                    // and the order stays unprinted, so a later poll picks it up
                                    // again.
                                    RetailGlobal.ServerBll.SetWOrderPrint(dr1["sheet_no"].ToString());
                                    System.Threading.Thread.Sleep(100);//打印后，延迟一下，避免打印顺序和显示顺序不一致
                                }
                                catch (Exception e)
                                {
                                    Gfunc.WriteErrorLog(e.Message);
                                }

                            }
                        }
                        // The newer path reports both new and pending counts, and the older path
                        // only the new count. The same text also goes to msg_wxorder.
                        if (_isWNew)
                        {
                            msg += string.Format("微订单:新[{0}],未处理[{1}],", WorderCount, _WorderCount_total);
                            msg_wxorder = string.Format("微订单:新[{0}],未处理[{1}],", WorderCount, _WorderCount_total);
                        }
                        else
                        {
                            msg += string.Format("微订单[{0}],", WorderCount);
                            msg_wxorder = string.Format("微订单[{0}],", WorderCount);
                        }
                    }
                    else
                    {
                        // With no new online orders both count labels are hidden. The newer path
                        // still reports a pending total above zero.
                        lbWddTopNum.Visible = false;
                        lbWddNumFunc.Visible = false;
                        if (_isWNew && _WorderCount_total > 0)
                        {
                            msg += string.Format("微订单:未处理[{0}],", _WorderCount_total);
                            msg_wxorder = string.Format("微订单:未处理[{0}],", _WorderCount_total);
                        }
                    }
                    // Takeaway text goes to both the label text and msg_notice, with the new and
                    // pending counts.
                    if (ChOrderCount > 0)
                    {
                        msg += string.Format("外卖单:新订单[{0}],未处理[{1}],", ChOrderCount, _ChOrderCount_total);
                        msg_notice += string.Format("外卖单:新订单[{0}],未处理[{1}],", ChOrderCount, _ChOrderCount_total);
                    }
                    // Takeaway auto-printing does not depend on ChOrderCount or on pos_n_chorder.
                    // It needs WddAutoDeal plus the local parameter stop_worder_print, which reads
                    // as "0" when absent. It selects today's orders in state '1' or '9'. Already
                    // printed ones are skipped in the loop by their is_printed column rather than
                    // by the query.
                    if (RetailGlobal.WddAutoDeal && Gfunc.GetLocalSysParam("pos", "stop_worder_print", "0", RetailGlobal.InitFile) == "0")//自动打印
                    {
                        string sWhere = " and (a.ch_state = '1' or a.ch_state = '9') "
                            + " and A.dt_operdate between '" + DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss")
                            + "' and '" + DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("yyyy-MM-dd HH:mm:ss") + "' ";
                        DataTable dtCHOrderNew = RetailGlobal.Bll.GetCHOrderNewByWhere(RetailGlobal.BranchNo, sWhere);
                        if (dtCHOrderNew != null)
                        {
                            string[] sItem = new string[] { "orderno", "contact", "mobile", "dt_operdate", "diningtime", "vch_address", "ch_branchno", "branch_name", "card_id", "vip_name", "back_reason", "ch_state", "paymodeDesc", "note", "ch_payflag", "payAmt", "ch_billno", "returnFlowNo", "refundStatus", "refundStatusDesc", "RefundReson", "RefundAmt", "BusinessType", "is_printed", "vch_dish_memo", "dayseq" };
                            // As with the online orders, the distinct header rows give one print
                            // per order, and the detail rows are taken back by orderno.
                            DataTable dt1 = dtCHOrderNew.DefaultView.ToTable(true, sItem);

                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                if (dr1["is_printed"].ToString() == "1")
                                    continue;
                                try
                                {
                                    DataRow[] drs = dtCHOrderNew.Select(string.Format(" orderno='{0}' ", dr1["orderno"].ToString()));
                                    PrintCHOrder(drs);
                                    // The order is marked printed only after PrintCHOrder
                                    // succeeds. The 100 ms pause keeps the print order in step
                                    // with the display order.
                                    RetailGlobal.ServerBll.SetCHOrderPrint(dr1["orderno"].ToString());
                                    System.Threading.Thread.Sleep(100);//打印后，延迟一下，避免打印顺序和显示顺序不一致
                                }
                                catch (Exception e)
                                {
                                    Gfunc.WriteErrorLog(e.Message);
                                }
                            }
                        }
                    }

                    // The notice count is appended last, so it ends up at the end of both texts.
                    if (MsgCount > 0)
                    {
                        msg += string.Format("公告[{0}],", MsgCount);
                        msg_notice += string.Format("公告[{0}],", MsgCount);
                    }
                    // The prefix is added only when at least one part was collected, so msg_notice
                    // stays empty when there is nothing new.
                    if (!string.IsNullOrEmpty(msg_notice))
                    {
                        msg_notice = string.Format("新消息:{0}", msg_notice);
                    }
                    // Worked example: the header plus a notice part with a count of 2 is 15
                    // characters. Trimming the trailing comma gives 14, which is within 20, so the
                    // text is shown whole. A longer text is cut to its first 20 characters
                    // followed by "...". A bare header hides the label.
                    if (msg.Length > 9)
                    {
                        msg = msg.TrimEnd(',');
                        if (msg.Length > 20)
                        {
                            msg = msg.Substring(0, 20) + "...";
                        }
                        lbMsgInfo.Text = msg;
                        lbMsgInfo.Visible = true;
                    }
                    else
                    {
                        // The label is hidden when there is nothing to show, and shown again once
                        // there is.
                        lbMsgInfo.Text = "";
                        lbMsgInfo.Visible = false;
                    }
                    // The online-order icons follow the pending total, not the new count. The
                    // parked-bill icons follow BillCount, and the notice icons follow the category
                    // counter. Each pair is set together so both layouts match.
                    if (_WorderCount_total > 0)
                    {
                        picWxOrderNt.Image = Properties.Resources.wx_order_yes;
                        picWxOrder.Image = Properties.Resources.wx_order_yes;
                    }
                    else
                    {
                        picWxOrderNt.Image = Properties.Resources.wx_order_no;
                        picWxOrder.Image = Properties.Resources.wx_order_no;
                    }
                    if (_GdorderCount_total > 0)
                    {
                        picGZOrder.Image = Properties.Resources.Gd_yes;
                        picGzOrderNt.Image = Properties.Resources.Gd_yes;
                    }
                    else
                    {
                        picGZOrder.Image = Properties.Resources.Gd_no;
                        picGzOrderNt.Image = Properties.Resources.Gd_no;
                    }
                    if (MsgOrWorderOrPrice > 0)
                    {
                        picNoticeNt.Image = Properties.Resources.notice_yes;
                        picNotice.Image = Properties.Resources.notice_yes;
                    }
                    else
                    {
                        picNoticeNt.Image = Properties.Resources.notice_no;
                        picNotice.Image = Properties.Resources.notice_no;
                    }
                    //声音提示
                    if (RetailGlobal.TipVoiceFile != string.Empty && File.Exists(RetailGlobal.TipVoiceFile))
                    {
                        RetailGlobal.Bll.LogInfo("设置过音频文件，开始判断是否提醒");
                        bool IsTip = false;
                        if (ChOrderCount > ChOrderTipCount || WorderCount > WorderTipCount || _WorderCount_total> WorderTipCount_total)
                        {
                            IsTip = true;
                        }
                        if (RetailGlobal.AutoConSoundMsg)//持续提醒  有普通新微订单 或已有新微订单未处理
                        {
                            RetailGlobal.Bll.LogInfo("已经启用持续提醒，当前未处理订单数：" + WorderCount);
                            if (WorderCount > 0 || _WorderCount_total > 0)
                            {
                                IsTip = true;
                            }
                        }
                        if (IsTip)
                        {
                            try
                            {
                                // When the player reports that loading is complete it plays.
                                // Otherwise LoadAsync is the only call made, so this poll makes no
                                // sound and a later poll plays once loading has finished.
                                if (tipSoundPlayer.IsLoadCompleted)
                                {
                                    tipSoundPlayer.Play();
                                }
                                else
                                {
                                    tipSoundPlayer.LoadAsync();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure to play is shown to the cashier, who is asked to
                                // choose a valid wav file or turn the tip off, and is also written
                                // to the error log.
                                MessageBox.Show(ex.Message + "\r\n请到[前台设置]-[其他]设置正确wav格式的文件或取消该语音提示");
                                Gfunc.WriteErrorLog("订单提示音:" + ex.Message);
                            }
                        }
                        // The baselines are updated after every check whether or not a sound
                        // played. They change only inside this block, so without a sound file they
                        // keep their old values.
                        ChOrderTipCount = ChOrderCount;
                        WorderTipCount = WorderCount;
                        WorderTipCount_total = _WorderCount_total;
                    }
                }
                catch (Exception ex)
                {
                    RetailGlobal.Bll.WriteErrorLog("查询公告/微订单出错：" + ex.ToString());
                }
            }
        }


        private void lblStatus_Click(object sender, EventArgs e)
        {
            // Clicking the status label runs SetConectStatus again.
            SetConectStatus();
        }
        /// <summary>
        /// EVMETOR.ESHOP5.Kezhi.IFrmMain
        /// </summary>
        /// <param name="Message"></param>
        public void ShowMessage(string Message)
        {

            // Prefixes the text and pads it on the right to at least 60 characters, then copies
            // the same text to txtMessageNt so that both layouts show it.
            lbMessage.Text = "提示：" + SIString.TryStr(Message).PadRight(60);

            txtMessageNt.Text = lbMessage.Text;
        }

        /// <summary>
        /// EVMETOR.ESHOP5.Kezhi.IFrmMain
        /// </summary>
        public void ClearInput()
        {
            // Empties the typed-input buffer and both input labels before the cursor text is
            // redrawn.
            _inputText = "";
            lbInput.Text = "";
            lbInputNt.Text = "";
            SetCursorText();
        }

        public void ResetSaleState()
        {
            // The public form is a normal reset: it is not a load-time restore, and it takes a new
            // flow number.
            ResetSaleState(false,true);
        }

        /// <summary>
        /// 重新设置销售状态
        /// </summary>
        /// <param name="bOnLoading"></param>
        private void ResetSaleState(bool bOnLoading, bool bSetFlowNo)
        {
            // In auto-POS mode its data is cleared and shown first. The rest resets member,
            // return, payment and order fields. It then either restores the last unfinished sale
            // (load time with rows present) or clears everything for a new sale. Input, info and
            // the second screen are refreshed at the end in both cases.
            if (_autoPos)
            {
                AutoPOS.AutoPOSManager.ClearAutoPosData();
                AutoPOS.AutoPOSManager.ShowAutoPos();
            }
            if (!bOnLoading)
            {
                if (bSetFlowNo)
                {
                    // On a normal reset with sale lines present, a new list of Clone() results is
                    // handed to a background thread running UploadVipBirthdayPlanFlow. The thread
                    // therefore never holds _listSaleFlow itself, and being a background thread it
                    // does not keep the process alive.
                    if (_listSaleFlow.Count > 0)
                    {
                        List<t_rm_saleflow> saleFlowsCopy = new List<t_rm_saleflow>();
                        _listSaleFlow.ForEach(u => { saleFlowsCopy.Add(u.Clone() as t_rm_saleflow); });

                        eShop5POS.PromotionsService.VipBirthday vipBirthday = new eShop5POS.PromotionsService.VipBirthday();
                        ParameterizedThreadStart tScoreContainUpload = new ParameterizedThreadStart(vipBirthday.UploadVipBirthdayPlanFlow);
                        Thread ts = new Thread(tScoreContainUpload);
                        ts.IsBackground = true;
                        ts.Start(saleFlowsCopy);
                    }
                }
            }

            if (bSetFlowNo)
            {
                // The flow number is set when bSetFlowNo is true, both for a restore and for a
                // normal reset.
                Gfunc.SetFlowNo();
            }
            if (_vipSaleState)
            {
                // The member is cancelled unless every item was deleted and DelItemCleanVip is
                // off. The same condition decides whether the member fields are blanked below.
                if (!_isDelAllItem || RetailGlobal.DelItemCleanVip)
                {
                    CancelVipInfo();
                }
            }


            

            eShop5POS.Commen.JalviNoJSFHelper.JSFClearData();//积分方式清空数据

            // The store number is read back from the ini file, with the current value as the
            // default when the key is absent.
            RetailGlobal.StoreNo = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, RetailGlobal.InitFile);

            RetailGlobal.IsRetSavAmt = false;//会员退储值卡

            if (!_isDelAllItem || RetailGlobal.DelItemCleanVip)
            {
                _vipSaleState = false;
                _vipInfo.card_id = "";
                _vipInfo.vip_name = "";
                _vipInfo.card_flowno = "";
                _vipInfo.card_type = "";
            }

            _returnSrcFlowNo = "";
            _IsReturnBySheet = false;
            _returnSavCardNo = "";

            saleMore = false;

            // The special-price helper is dropped here. It is rebuilt only during a restore, when
            // a member is found in item-entry state with special pricing on.
            speBll = null;

            IsWRD = false;
            _isWPayed = false;
            _wPayType = "";
            _isSendToHome = false;
            _wSheetNo = "";
            _wMemo = "";
            _ZfbdiscountAmt = 0;

            _recoverGoodsSalePrice = false;

            _blCancelOper = false;

            IsCHRD = false;
            _isCHPayed = false;
            _cHPayType = "";
            _cHSheetNo = "";

            _defaultItemQnty = 1;

            _balancePayAmt = 0;

            _bIsPrintHeader = false;

            plOtherFunc.Visible = false;
            _lookBillFlowNo = "";//单据查询

            // The tender-member and return-flow lists are cleared and set to null. _pdjFlowNoList
            // is only cleared, so it stays allocated.
            if (_lstTendVipInfo != null)
            {
                _lstTendVipInfo.Clear();
                _lstTendVipInfo = null;
            }

            if (_pdjFlowNoList != null)
            {
                _pdjFlowNoList.Clear();
            }

            if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
            {
                EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiClearMemberInfo(this);
            }
            //清除PC退货正单
            if (_lstReturnFlow != null)
            {
                _lstReturnFlow.Clear();
                _lstReturnFlow = null;
            }
            // Coupon use counts start again from a new empty dictionary.
            certUseNum = new Dictionary<string, int>();//清空优惠卷

            _isOpenCusOrderFlow = false;
            // Restore path: the binding moves to its last row, and that row's sell_way decides the
            // sale way. Anything other than the Sale code counts as a return with the pay way
            // "RMB". A card id on the row is looked up again, and a failed lookup leaves member
            // mode off.
            if (bOnLoading && bindingSaleFlow.Count > 0)
            {
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                t_rm_saleflow nRow = bindingSaleFlow.Current as t_rm_saleflow;
                if (nRow.sell_way == Convert.ToChar(PosSaleWay.Sale))
                {
                    _curSaleWay = PosSaleWay.Sale;
                }
                else
                {
                    _curSaleWay = PosSaleWay.Return;
                    _returnPayWay = "RMB";
                }
                if (!string.IsNullOrEmpty(nRow.card_id))
                {
                    t_rm_vip_info vipinfo = eShop5POS.Commen.CommonMethod.GetVipInfo(nRow.card_id.Trim(), 0, RetailGlobal.VipdctType);
                    if (vipinfo == null)
                    {
                        _vipSaleState = false;
                    }
                    else
                    {
                        _vipSaleState = true;
                        _vipInfo = vipinfo;
                        if (!RetailGlobal.PlusVipNoQuery)
                        {
                            // The plus-member check runs only when PlusVipNoQuery is off.
                            CheckVipPlus();
                        }
                        if (_posState == PosOpState.PLU && RetailGlobal.IsSaleSpec)
                        {
                            speBll = new eShop5POS.BLL.SpePriceBll(_vipInfo.card_type, _listSaleFlow, _vipInfo.card_id, null);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(nRow.sale_man))
                {
                    RetailGlobal.SaleMan = nRow.sale_man;
                }
                //判断是否立即打印，如果是才执行打印 重新操作check
                if (RetailGlobal.IsPrintAtOnce)
                {
                    // With print-at-once on, the restored sale is printed again: an optional title
                    // with a cut, then the header and every item line. _bIsPrintTitle is not
                    // cleared in this method, so a title printed earlier also skips the extra
                    // header feed.
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    RetailGlobal.PosPrinter.FooterEmptyLine();//打印机停一下
                    if (RetailGlobal.IsAdvancePrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();//打印机停一下
                        PrintTitle(true);//已经打过小票了，隐藏已经打印过的内容 
                        _bIsPrintTitle = true;
                        RetailGlobal.PosPrinter.PrintCut();//切纸
                    }
                    if (!_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();//打印机停一下
                    }
                    // saleMore is worked out again from the restored lines before the header is
                    // printed.
                    saleMore = DiffSaleItem(_listSaleFlow);//是否大于三件
                    PrintHeader();//打印小票头 当前营业员,交易单号一类信息 只打印不记录信息
                    _bIsPrintHeader = true;
                    PrintSaleItem(_listSaleFlow);//打印销售商品明细 只打印不记录行
                    RetailGlobal.PosPrinter.ClosePrinter();//关闭小票机
                }
                SetTotalAmt();
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", "掉电恢复SaleFlow", 2);

                //判断 pay数据是否有也一起掉电恢复
                if (bindingPayFlow.Count == 0)
                {
                    // With no payment rows restored the sale goes back to item entry. Otherwise
                    // FunKeyTOT resumes tendering with the loading flag.
                    SetPosState(PosOpState.PLU);
                }
                else
                {
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", "掉电恢复PayFlow", 2);
                    FunKeyTOT(bOnLoading, "");
                }
                ShowMessage(Language.GetString("#0194"));
            }
            else
            {
                // Normal-reset path: both bindings are emptied, the sale way goes back to Sale,
                // and totals and the matched-item display are reset.
                bindingPayFlow.Clear();
                bindingSaleFlow.Clear();
                SetPosState(PosOpState.PLU);
                _curSaleWay = PosSaleWay.Sale;
                SetTotalAmt();
                SetMatchItem("暂无", string.Empty);
                if (RetailGlobal.OpenFoodSale)
                {
                    lbFoodCard.Text = "";
                }
                // When print-at-once is on and print-after-pay is off, the flag is read again from
                // the ini file (default "1"), so it returns to its configured value.
                if (RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsPrtAfterPay)//如果当前为立即打印且交易结束打印，
                {
                    RetailGlobal.IsPrintAtOnce = Gfunc.GetLocalSysParam("pos", "print_atonce", "1", RetailGlobal.InitFile) == "1";//重新从配置文件里读取

                }

                RetailGlobal.StoreNo = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, RetailGlobal.InitFile);//重置当前交易单号为配置文件

                // Temporary data is deleted only on the normal path. A restore leaves it in place.
                RetailGlobal.Bll.DeleteTempData();

                ShowMessage(Language.GetString("#0193"));
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", Language.GetString("#0193"), 2);//写入销售日志
                _vipIsFirst = true;
            }
            // Both paths finish by clearing input, refreshing the info area, updating the second
            // screen and blanking the receipt number.
            ClearInput();
            
            SetPosInfo();

            SendSellDataToViceOrEndSell();
            RetailGlobal.RecepNo = "";
            lbRecepNoNt.Text = "";
        }

        private void CancelVipInfo()
        { 
            // A VipData is always sent to the second screen. Its fields are set blank only when
            // member mode was on with member info present; otherwise it goes as constructed. The
            // _vipInfo fields below are used regardless of that check, so callers need _vipInfo to
            // be non-null.
            ViceController.ViceManager vm = ViceController.ViceManager.GetViceManager();
            ViceController.VipData vpd = new ViceController.VipData();
            if (_vipSaleState && _vipInfo != null)
            {
                vpd.VipId = "";
                vpd.VipName = "";
                vpd.VipAcc = "";
            }
            vm.SendVipData(vpd);

            _vipSaleState = false;
            // A salesman taken from the member is replaced by "9999" only when no sale lines
            // remain. The flag is cleared in either case.
            if (_vipHaveSaleMan && bindingSaleFlow.Count <= 0)
            {
                RetailGlobal.SaleMan = "9999";
                SetSaleMan();
            }
            _vipHaveSaleMan = false;
            // The balance labels are cleared only when EnableVipShowRetAmt is off.
            if (!RetailGlobal.EnableVipShowRetAmt)
            {
                lbVipRetAmt.Text = "";
                lbVipRetAmtKb.Text = "余额：";
                lbVipRetAmtNt.Text = "余额：0";
            }

            _vipInfo.card_id = "";
            _vipInfo.card_flowno = "";
            _vipInfo.sale_way = "0";
            _vipInfo.discount = 0;
            _vipInfo.price_type = "0";
            _vipInfo.card_type = "";
            _lstVipTypeClsDis.Clear();
            _lstVipDayClsDis.Clear();
            lbVipName.Text = "未输入会员";
            lbVipNameNt.Text = "未输入会员";
            lbVipNameKb.Text = "未输入会员";

            vipPlusSign.Visible = false;
            vipPlusSignNt.Visible = false;
            vipPlusSignKb.Visible = false;
            DisplayMsg("VIP", true);
        }

        /// <summary>
        /// 发送销售数据到副屏，若发送失败则结束副屏销售显示
        /// </summary>
        public void SendSellDataToViceOrEndSell()
        {

            // Does anything only in double-screen mode. When SendSellDataToVice reports that
            // nothing was sent, the sale display is ended.
            if (RetailGlobal.IsDoubleModule)
            {
                if (!SendSellDataToVice())
                {
                    EndSell();
                }
            }
        }

        public bool SendSellDataToVice()
        {
            // Returns true only when data actually reached the second screen. It needs
            // double-screen mode, a non-null binding and a Position below Count. The list mode is
            // used when ShowItemListStatus is 1, and the single-item mode otherwise.
            bool bl = false;
            if (RetailGlobal.IsDoubleModule && bindingSaleFlow != null && bindingSaleFlow.Position < bindingSaleFlow.Count)
            {
                ViceController.ViceManager vm = ViceController.ViceManager.GetViceManager();
                if (vm.ShowItemListStatus == 1)
                {
                    List<ViceController.SellListData> l = new List<ViceController.SellListData>();
                    decimal count = 0;
                    decimal total = 0;
                    foreach (t_rm_saleflow info in bindingSaleFlow)
                    {
                        // Lines with sell_way 'B' are negated. For example, a sale line of qty 1
                        // and money 5 plus a 'B' line of qty 2 and money 10 give a count of -1 and
                        // a total of -5. Lines with sell_way 'C' get the gift affix.
                        int qtsign = 1;
                        if (info.sell_way == 'B')
                        {
                            qtsign = -1;
                        }
                        ViceController.SellListData d = new ViceController.SellListData();
                        d.ItemNo = SIString.TryStr(info.item_no).Trim();
                        d.ItemName = string.Format("{0}", SIString.TryStr(info.item_name).Trim());
                        if (info.sell_way == 'C')
                        {
                            d.ItemNameAffix = "赠";
                        }
                        d.ItemQty = (info.sale_qnty * qtsign).ToString(RetailGlobal.PosSaleNumPoint);
                        d.ItemPrice = info.sale_price.ToString(RetailGlobal.PosSaleAmtPoint);
                        d.ItemAmt = (info.sale_money * qtsign).ToString(RetailGlobal.PosSalePrcPoint);
                        l.Add(d);
                        total += (info.sale_money * qtsign);
                        count += (info.sale_qnty * qtsign);
                    }
                    string picturepath = string.Empty;
                    // The picture belongs to the current row, and the current Position is sent
                    // with the list so the second screen can mark it.
                    t_rm_saleflow info1 = bindingSaleFlow.Current as t_rm_saleflow;
                    if (info1 != null)
                    {
                        picturepath = RetailGlobal.Bll.SearchProductPicture(info1.item_no);
                    }
                    vm.SendSellListData(l, count.ToString(RetailGlobal.PosSaleNumPoint), total.ToString(RetailGlobal.PosSalePrcPoint), picturepath, bindingSaleFlow.Position);
                    // An empty list still counts as sent. Pay and sale display are ended, and the
                    // member area is blanked only when no member is active.
                    if (l.Count <= 0)
                    {
                        ViceController.ViceManager.GetViceManager().EndPay();
                        ViceController.ViceManager.GetViceManager().EndSell();
                        if (!_vipSaleState)
                        {
                            ViceController.ViceManager vm2 = ViceController.ViceManager.GetViceManager();
                            ViceController.VipData vpd = new ViceController.VipData();
                            vpd.VipId = "";
                            vpd.VipName = "";
                            vpd.VipAcc = "";
                            vm2.SendVipData(vpd);
                        }
                    }

                    bl = true;
                }
                else
                {
                    // Single-item mode sends the current line with a total summed over
                    // _listSaleFlow rather than over the binding, using the same sign rule. With
                    // no current row it ends the display and returns false, so the caller ends it
                    // once more.
                    t_rm_saleflow info = bindingSaleFlow.Current as t_rm_saleflow;
                    if (info != null)
                    {
                        int qtsign = 1;
                        if (info.sell_way == 'B')
                        {
                            qtsign = -1;
                        }
                        ViceController.SellData d = new ViceController.SellData();
                        d.ItemName = info.item_name;
                        d.ItemPicPath = RetailGlobal.Bll.SearchProductPicture(info.item_no);
                        d.ItemPrice = info.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                        d.ItemQty = (info.sale_qnty * qtsign).ToString(RetailGlobal.PosSaleNumPoint);
                        d.ItemAmt = (info.sale_money * qtsign).ToString(RetailGlobal.PosSalePrcPoint);
                        decimal total = 0.00m;
                        foreach (t_rm_saleflow info2 in _listSaleFlow)
                        {
                            qtsign = 1;
                            if (info2.sell_way == 'B')
                            {
                                qtsign = -1;
                            }
                            total += (info2.sale_money * qtsign);
                        }
                        d.TotalAmt = total.ToString(RetailGlobal.PosSalePrcPoint);
                        vm.SendSellData(d);
                        bl = true;
                    }
                    else
                    {
                        ViceController.ViceManager.GetViceManager().EndPay();
                        ViceController.ViceManager.GetViceManager().EndSell();
                        if (!_vipSaleState)
                        {
                            ViceController.ViceManager vm2 = ViceController.ViceManager.GetViceManager();
                            ViceController.VipData vpd = new ViceController.VipData();
                            vpd.VipId = "";
                            vpd.VipName = "";
                            vpd.VipAcc = "";
                            vm2.SendVipData(vpd);
                        }
                    }
                }
            }
            return bl;
        }

        public void EndSell()
        {
            // Only double-screen mode talks to the second screen.
            if (RetailGlobal.IsDoubleModule)
            {
                ViceController.ViceManager.GetViceManager().EndSell();
            }
        }

        /// <summary>
        /// 切换到键盘录入界面
        /// </summary>
        public void ChangeKeyBoard()
        {
            // Switches to keyboard entry by hiding the item panels and showing the number pad. It
            // saves keyboard_display=1 to sxebakPOS.ini in the startup folder, rebuilds the layout
            // in keyboard mode and rebinds the sale grids. ResetSaleCursor runs only when tblNum
            // reports itself visible, which in WinForms also depends on its parents being shown.
            ShowMessage("切换键盘操作！");
            plItem.Visible = false;
            tblClsAndItem.Visible = false;
            tblNum.Visible = true;
            if (tblNum.Visible)
            {
                ResetSaleCursor();
            }
            btnFuncItemPredict.Text = "风格切换";
            btnFuncItemPredict.Tag = "chk";
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Display", "keyboard_display", "1", System.Windows.Forms.Application.StartupPath + "\\sxebakPOS.ini");
            RetailGlobal.IsSelectKeyboard = true;
            ResetLoyout(false);
            bindingSaleFlow.ResetBindings(false);
            ResetSaleFlowData();
            GvSaleFlow.Refresh();
            GvSaleFlowNt.Refresh();
        }
        /// <summary>
        /// 切换到商品选择界面
        /// </summary>
        private void ChangeItemSelect()
        {
            // The reverse of ChangeKeyBoard: it saves keyboard_display=0, switches the layout to
            // touch mode and builds the touch-screen items only when plItem has no controls yet.
            ShowMessage("切换选择商品操作！");
            plItem.Visible = true;
            tblClsAndItem.Visible = true;
            tblNum.Visible = false;
            btnFuncItemPredict.Text = "风格切换";
            btnFuncItemPredict.Tag = "chk";
            eShop5POS.Commen.SIIniFile.SetLocalSysParam("Display", "keyboard_display", "0", System.Windows.Forms.Application.StartupPath + "\\sxebakPOS.ini");
            RetailGlobal.IsSelectKeyboard = false;
            ResetLoyout(true);
            if (plItem.Controls.Count == 0)
            {
                InitTouchScreen();
            }
            bindingSaleFlow.ResetBindings(false);
            ResetSaleFlowData();
            GvSaleFlow.Refresh();
            GvSaleFlowNt.Refresh();
        }

        private void ResetLoyout(bool isTouch)
        {
            // Layout is suspended while the column styles are rebuilt and resumed afterwards. The
            // middle column is always a fixed 92 px. Touch mode on screens up to 800 px wide
            // splits 45/55 percent and records the plItem width; wider screens give the left side
            // a fixed 450 px. Keyboard mode splits 50/50.
            this.SuspendLayout();
            if (isTouch)
            {
                tblMain.ColumnStyles.Clear();
                tlCenter.ColumnStyles.Clear();
                if (Screen.PrimaryScreen.Bounds.Width <= 800)
                {
                    tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
                    tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));

                    tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
                    tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
                    tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
                    _plItemSize = this.plItem.Width;
                }
                else
                {
                    tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 450F));
                    tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                    tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 450F));
                    tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
                    tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                }
                InitControls();
                // _blinit marks that touch controls were just built. ChangeControlLocaiton then
                // runs once after ResumeLayout, so it sees the new column sizes, and the flag is
                // cleared.
                _blinit = true;
            }
            else
            {
                tblMain.ColumnStyles.Clear();
                tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

                tlCenter.ColumnStyles.Clear();
                tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
                tlCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
                InitKeyBoardControls();
            }
            this.ResumeLayout();

            if (_blinit)
            {
                ChangeControlLocaiton();
                _blinit = false;
            }
        }
    }
}
