/*
 * Formats delivery slips for two kinds of online orders and resets and recalculates the state of
 * the current sale on the main POS form. PrintWOrder builds header and item lines and only
 * enqueues them on autoPrintQueue, while PrintCHOrder builds similar lines and prints them at once
 * through RetailGlobal.PosPrinter. ResetSaleState clears the per-sale fields. When loading with
 * saved sale rows, it rebuilds the sale from bindingSaleFlow instead, then refreshes the screen
 * through SetPosInfo. SetTotalAmt recomputes totals from _listSaleFlow, with signs set by the sale
 * direction, or in the payment phase shows the remaining amount or change. _posState, set only
 * through SetPosState here, decides which branch it takes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using EVMETOR.UnionPay;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using Evmetor.Payments;
using ObneNex;
using System.Threading;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;


namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 打印部分

        #region 微信部分
        /// <summary>
        /// Every row in drs is one item of the same order, and the header fields are read from
        /// drs[0], so the array must hold at least one row.
        /// </summary>
        public void PrintWOrder(DataRow[] drs)
        {
            string title = "          接    单          ";
            string title1 = "==========发货凭证==========";
            string typeline = string.Format("订单类型:微商店订单");
            string ordernoline = string.Format("微订单号:{0}", drs[0]["sheet_no"].ToString().Trim());
            string contactline = string.Format("客户姓名:{0}", drs[0]["orderman"].ToString().Trim());
            string phonelne = string.Format("联系电话:{0}", drs[0]["ordertel"].ToString().Trim());
            string addressline = string.Format("地    址:{0}", drs[0]["send_address"].ToString().Trim());
            string dateline = string.Format("下单日期:{0}", Convert.ToDateTime(drs[0]["oper_date"]).ToString("yyyy-MM-dd  HH:mm:ss"));
            string sinvalids = string.Format("签    收:");
            string memo = SIString.TryStr(drs[0]["memo"]);
            // Only the text after the last '|' is kept: a memo of "A|B" gives "B", and a memo
            // without '|' is kept whole.
            string[] memostring = memo.Split('|');
            string memostr = "";
            if (memostring.Length >= 1)
            {
                memostr = memostring[memostring.Length - 1].ToString() != "" ? memostring[memostring.Length - 1].ToString() : "";
            }
            string memoline = string.Format("备    注:{0}", memostr.Trim());
            // Header lines, in print order; the item table goes into a separate list and becomes
            // the Detail part of the queued record.
            List<string> lstVipDec = new List<string>();  // 要打印的信息

            lstVipDec.Add(title);
            lstVipDec.Add(title1);
            lstVipDec.Add(typeline);
            lstVipDec.Add(ordernoline);
            lstVipDec.Add(contactline);
            lstVipDec.Add(phonelne);

            // 送货地址分行
            int lenv = System.Text.Encoding.Default.GetByteCount(addressline);
            byte[] arrBytev = System.Text.Encoding.Default.GetBytes(addressline);
            int lenthv = RetailGlobal.PrtLen;
            int i = 0;
            string strv = "";
            while (lenv > lenthv)
            {
                strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenthv);
                // A cut through the middle of a double-byte character decodes to a trailing '?',
                // so the window shrinks one byte at a time until the line ends on a whole
                // character. With PrtLen 32 and a 40-byte address whose 32nd byte starts such a
                // character, the first line takes 31 bytes and the last line takes the remaining
                // 9. A literal '?' at the cut point is also moved to the next line this way.
                while (strv.EndsWith("?"))
                {
                    lenthv -= 1;
                    strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenthv);
                }
                lenv -= lenthv;
                i += lenthv;
                PrintString ps = new PrintString(strv, RetailGlobal.PrtLen, TextAlign.Left);
                lstVipDec.Add(strv);
                // The width is restored after each line, because the inner loop may have shortened
                // it for the previous cut.
                lenthv = RetailGlobal.PrtLen;
            }
            // The bytes that remain after the loop (at most PrtLen of them) form the last address
            // line, which is emitted even when the address fits on one line.
            strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenv);
            PrintString ps1 = new PrintString(strv, RetailGlobal.PrtLen, TextAlign.Left);
            lstVipDec.Add(strv);

            lstVipDec.Add(dateline);
            List<string> fmemos = SplitMemo(drs[0]["memo"].ToString().Trim());
            // The index shift only numbers the notes: with three entries, j runs 3, 4, 5, which
            // gives labels 1 to 3 (k) over entries 0 to 2 (l). An empty entry is skipped, but its
            // number is still used up.
            for (int j = fmemos.Count; j < (fmemos.Count + fmemos.Count); j++)
            {
                int k = (j + 1) - fmemos.Count;
                int l = j - fmemos.Count;
                string stri = string.Format("备注" + k + ":{0}", fmemos[l]);
                if (fmemos[l].Length > 0)
                {
                    //判断发送内容是否超长;打印内容超过此长度要分行打印。
                    int leni = Encoding.Default.GetByteCount(stri);
                    byte[] arrBytei = Encoding.Default.GetBytes(stri);
                    int lenthi = RetailGlobal.PrtLen;
                    int i1 = 0;
                    string strl = "";
                    while (leni > lenthi)
                    {
                        strl = Encoding.Default.GetString(arrBytei, i1, lenthi);
                        while (strl.EndsWith("?"))
                        {
                            lenthi -= 1;
                            strl = Encoding.Default.GetString(arrBytei, i1, lenthi);
                        }
                        leni -= lenthi;
                        i1 += lenthi;
                        PrintString ps = new PrintString(strl, RetailGlobal.PrtLen, TextAlign.Left);
                        lstVipDec.Add(strl);
                        lenthi = RetailGlobal.PrtLen;
                    }
                    strl = Encoding.Default.GetString(arrBytei, i1, leni);
                    PrintString ps1i = new PrintString(strl, RetailGlobal.PrtLen, TextAlign.Left);
                    lstVipDec.Add(strl);
                }
            }
            lstVipDec.Add(sinvalids);
            List<string> tksItem = new List<string>();
            // The quantity column gets half of the width that is left after the item-name column.
            // For example, PrtLen 32 and ItemLen 16 give 8 bytes.
            int linelen = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            tksItem.Add(String.Format("{0}{1}", Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign("数量", linelen, TextAlign.Right)));


            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    string itemname = SIString.TryStr(dr["item_name"]);
                    decimal itemqty = SIString.TryDec(dr["real_qty"]);
                    // The quantity comes from real_qty and is printed with two decimals. A value
                    // that SIString.TryDec cannot read goes in as whatever that helper returns.
                    tksItem.Add(String.Format("{0}{1}", Gfunc.PrintStrAlign(itemname, RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign(itemqty.ToString("0.00"), linelen, TextAlign.Right)));
                }
            }
            // Nothing is printed here: the record is queued, keyed by the order's sheet_no, and
            // whatever drains autoPrintQueue prints it later.
            AutoPrint printData = new AutoPrint();
            printData.sheet_no = drs[0]["sheet_no"].ToString().Trim();
            printData.Header = lstVipDec;
            printData.Detail = tksItem;
            this.autoPrintQueue.Enqueue(printData);
        }
        #endregion
        #region 餐厅同步美团、饿了么订单
        /// <summary>
        /// Prints at once rather than queuing. It reads other column names than PrintWOrder
        /// (dayseq, ch_billno, orderno, num_num), and its rows must likewise hold at least one
        /// entry.
        /// </summary>
        public void PrintCHOrder(DataRow[] drs)
        {
            string title = "          接    单          ";
            string title1 = "==========发货凭证==========";

            // ch_billno must have at least two characters after trimming. A value starting with
            // "EL" selects the first platform label, and any other prefix selects the second.
            string typeline = "外卖平台:#" + drs[0]["dayseq"].ToString().Trim()+(drs[0]["ch_billno"].ToString().Trim().Substring(0,2)=="EL"?"饿了么":"美团");
            string ordernoline = string.Format("外卖单号:{0}", drs[0]["orderno"].ToString().Trim());
            string dateline = string.Format("下单时间:{0}", drs[0]["dt_operdate"].ToString().Trim());
            string transtypeline = "交易类型:配送";
            // payAmt is printed exactly as stored, with no number formatting.
            string payamountline = "订单金额:" + drs[0]["payAmt"].ToString().Trim()+"(含其它费)";
            string namingline = "客户名称:" + drs[0]["contact"].ToString().Trim();
            string mobilephline = "客户电话:" + drs[0]["mobile"].ToString().Trim();
            string addressline = "客户地址:" + drs[0]["vch_address"].ToString().Trim();
            string memoline = "客户备注:" + drs[0]["vch_dish_memo"].ToString().Trim();
            List<string> lstVipDec = new List<string>();  // 要打印的信息



            lstVipDec.Add(title);
            lstVipDec.Add(title1);
            lstVipDec.Add(typeline);
            lstVipDec.Add(ordernoline);
            lstVipDec.Add(dateline);
            lstVipDec.Add(transtypeline);
            lstVipDec.Add(payamountline);
            lstVipDec.Add(namingline);
            lstVipDec.Add(mobilephline);

            // 送货地址分行
            int lenv = System.Text.Encoding.Default.GetByteCount(addressline);
            byte[] arrBytev = System.Text.Encoding.Default.GetBytes(addressline);
            int lenthv = RetailGlobal.PrtLen;
            int i = 0;
            string strv = "";
            while (lenv > lenthv)
            {
                strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenthv);
                while (strv.EndsWith("?"))
                {
                    lenthv -= 1;
                    strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenthv);
                }
                lenv -= lenthv;
                i += lenthv;
                PrintString ps = new PrintString(strv, RetailGlobal.PrtLen, TextAlign.Left);
                lstVipDec.Add(strv);
                lenthv = RetailGlobal.PrtLen;
            }
            strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenv);
            PrintString ps1 = new PrintString(strv, RetailGlobal.PrtLen, TextAlign.Left);
            lstVipDec.Add(strv);
            //送货地址分行结束


            //客户备注分行
            lenv = System.Text.Encoding.Default.GetByteCount(memoline);
             arrBytev = System.Text.Encoding.Default.GetBytes(memoline);
             lenthv = RetailGlobal.PrtLen;
            i = 0;
             strv = "";
            while (lenv > lenthv)
            {
                strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenthv);
                while (strv.EndsWith("?"))
                {
                    lenthv -= 1;
                    strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenthv);
                }
                lenv -= lenthv;
                i += lenthv;
                PrintString ps = new PrintString(strv, RetailGlobal.PrtLen, TextAlign.Left);
                lstVipDec.Add(strv);
                lenthv = RetailGlobal.PrtLen;
            }
            strv = System.Text.Encoding.Default.GetString(arrBytev, i, lenv);
            PrintString ps2 = new PrintString(strv, RetailGlobal.PrtLen, TextAlign.Left);
            lstVipDec.Add(strv);
            //客户备注分行结束


            List<string> tksItem = new List<string>();
            int linelen = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            tksItem.Add(String.Format("{0}{1}", Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign("数量", linelen, TextAlign.Right)));

            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    string itemname = SIString.TryStr(dr["item_name"]);
                    decimal itemqty = SIString.TryDec(dr["num_num"]);
                    tksItem.Add(String.Format("{0}{1}", Gfunc.PrintStrAlign(itemname, RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign(itemqty.ToString("0.00"), linelen, TextAlign.Right)));
                }
            }

            // The printer is opened before the line buffer is cleared and filled, and it is closed
            // only after SendToPrint has sent the buffered header and items.
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            //打印表头
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader("", false);
            Gfunc.PrintVipDecAtOnce(lstVipDec, tksItem);

            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }
        #endregion
        #endregion

        private void lblStatus_Click(object sender, EventArgs e)
        {
            // Clicking the status label re-checks and redraws the connection status.
            SetConectStatus();
        }

        #region 输入控制类

        public void ClearInput()
        {
            // Empties the typed input and redraws the cursor text. ResetSaleState calls this as
            // one of its last steps.
            _inputText = string.Empty;
            SetCursorText();
        }

        #endregion

        #region "业务处理类"

        /// <summary>
        /// 重置销售状态
        /// </summary>
        public void ResetSaleState()
        {
            // Normal end of a sale: this is not a power-loss restore, and a new flow number is
            // assigned.
            ResetSaleState(false, true);
        }

        /// <summary>
        /// [功能说明:重置销售状态]
        /// </summary>
        /// <param name="bOnLoading"></param>
        /// <param name="bSetFlowNo"></param>
        private void ResetSaleState(bool bOnLoading, bool bSetFlowNo)
        {


            // The sale rows are handed to a background upload only for a finished sale that has
            // rows. Each entry passes through Clone, and the thread receives its own list, so the
            // caller does not wait for the upload. IsBackground stops the thread from keeping the
            // process alive on exit.
            if (!bOnLoading)
            {
                if (bSetFlowNo && _listSaleFlow.Count > 0)
                {
                    List<t_rm_saleflow> saleFlowsCopy = new List<t_rm_saleflow>();
                    _listSaleFlow.ForEach(u => saleFlowsCopy.Add(u.Clone() as t_rm_saleflow));
                    PromotionsService.VipBirthday vipBirthdayWorker = new PromotionsService.VipBirthday();
                    ParameterizedThreadStart dlgt = new ParameterizedThreadStart(vipBirthdayWorker.UploadVipBirthdayPlanFlow);
                    Thread uploadTask = new Thread(dlgt) { IsBackground = true };
                    uploadTask.Start(saleFlowsCopy);
                }
            }
            if (bSetFlowNo)
            {
                // A new flow number is set only after the upload has been handed its copy of the
                // finished sale.
                Gfunc.SetFlowNo();
            }

            if (_vipSaleState)
            {
                // Member data is kept only when _isDelAllItem is set and DelItemCleanVip is off.
                // That lets a member stay attached after all items are deleted; every other case
                // drops the member.
                if (!_isDelAllItem || RetailGlobal.DelItemCleanVip)
                    CancelVipInfo();
            }
            eShop5POS.Commen.JalviNoJSFHelper.JSFClearData();
            // The store number is re-read through GetLocalSysParam, with the current value as the
            // default.
            RetailGlobal.StoreNo = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, RetailGlobal.InitFile);        //缓存销售门店
            RetailGlobal.IsRetSavAmt = false;
            if (!_isDelAllItem || RetailGlobal.DelItemCleanVip)
            {
                _vipSaleState = false;
                _vipInfo.card_id = "";
                _vipInfo.vip_name = "";
                _vipInfo.card_flowno = "";
                _vipInfo.card_type = "";
            }

            _returnSrcFlowNo = "";
            //是否返回定单
            _IsReturnBySheet = false;
            _returnSavCardNo = "";
            saleMore = false;
            speBll = null;
            // Fields tied to a loaded W or CH order (sheet number, pay type, memo, paid flag) are
            // reset, so the next sale does not inherit them.
            IsWRD = false; _isWPayed = false; _wPayType = ""; _isSendToHome = false; _wSheetNo = ""; _wMemo = ""; _ZfbdiscountAmt = 0; _recoverGoodsSalePrice = false;
            _blCancelOper = false;
            IsCHRD = false; _isCHPayed = false; _cHPayType = ""; _cHSheetNo = "";
            _defaultItemQnty = 1.0M;
            _balancePayAmt = 0;
            _bIsPrintHeader = false;

            _lookBillFlowNo = "";

            // _lstTendVipInfo is set to null, not just emptied, so any code that uses it later
            // must create it again. _pdjFlowNoList is only emptied.
            if (_lstTendVipInfo != null)
            {
                _lstTendVipInfo.Clear();
                _lstTendVipInfo = null;
            }
            if(_pdjFlowNoList!=null)
                _pdjFlowNoList.Clear();
           
            //添加Kezhi会员信息重置功能
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                KzMemberFactory.KezhiClearMemberInfo(this);
            }

            if (_lstReturnFlow != null)
            {
                _lstReturnFlow.Clear();
                _lstReturnFlow = null;
            }

            // certUseNum gets a fresh dictionary on every reset, so use counts start from zero for
            // each sale.
            certUseNum = new Dictionary<string, int>();

            _isOpenCusOrderFlow = false;

            // The restore branch runs only while loading with saved rows. The last row's sell_way
            // decides whether the whole restored sale is treated as a sale or as a return, and a
            // return sets the return pay way to "RMB".
            if (bOnLoading && bindingSaleFlow.Count > 0)
            {//电源恢复
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                // The binding rows must be t_rm_saleflow objects; the "as" cast gives null
                // otherwise, and the next line dereferences it.
                t_rm_saleflow saleflow = bindingSaleFlow.Current as t_rm_saleflow;

                if (saleflow.sell_way == Convert.ToChar(PosSaleWay.Sale))
                {
                    _curSaleWay = PosSaleWay.Sale;
                }
                else
                {
                    _curSaleWay = PosSaleWay.Return;
                    _returnPayWay = "RMB";
                }


                if (!string.IsNullOrEmpty(saleflow.card_id))
                {
                        // The member is looked up again by the saved card_id. If no member is
                        // found, the sale continues without member state.
                        t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(saleflow.card_id.Trim(), 0, RetailGlobal.VipdctType);
                        if (vipInfo == null)
                        {
                            _vipSaleState = false;
                        }
                        else
                        {
                            _vipSaleState = true;
                            _vipInfo = vipInfo;
                            //不查询积分为true的情况下校验是否存在
                            if (!RetailGlobal.PlusVipNoQuery)
                                CheckVipPlus();
                            //会员消费特殊价处理
                            if (_posState == PosOpState.PLU&&RetailGlobal.IsSaleSpec)
                            {
                                // Member special prices are set up only in item-entry (PLU) state,
                                // and only when IsSaleSpec is on.
                                speBll = new eShop5POS.BLL.SpePriceBll(_vipInfo.card_type, _listSaleFlow,_vipInfo.card_id, null);
                            }
                        }
                }
                if (!string.IsNullOrEmpty(saleflow.sale_man))
                {
                    RetailGlobal.SaleMan = saleflow.sale_man;
                }

                // When receipts print line by line, the restored sale is printed again in the same
                // order as a live sale: footer spacing, an optional title with a cut, then the
                // header and the items. The header blank line is skipped if the title block
                // already printed it.
                if (RetailGlobal.IsPrintAtOnce)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    //打印结尾空行
                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    //预先打印标题
                    if (RetailGlobal.IsAdvancePrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        PrintTitle( true);
                        _bIsPrintTitle = true;
                        RetailGlobal.PosPrinter.PrintCut();
                    }

                    if (!_bIsPrintTitle)
                    {//上边没打印表头空行
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                    }
                    saleMore = DiffSaleItem(_listSaleFlow);
                    PrintHeader();
                    _bIsPrintHeader = true;
                    PrintSaleItem(_listSaleFlow);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                SetTotalAmt();
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", "掉电恢复SaleFlow", 2);
                // If pay rows were saved, the restore goes on straight into payment through
                // FunKeyTOT; otherwise it returns to item entry.
                if (bindingPayFlow.Count == 0)
                {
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
                // Fresh reset: the pay and sale bindings are cleared before SetTotalAmt, so the
                // totals and the customer display drop to zero.
                bindingPayFlow.Clear();
                bindingSaleFlow.Clear();
                SetPosState(PosOpState.PLU);
                _curSaleWay = PosSaleWay.Sale;

                SetTotalAmt();

                SetMatchItem("暂无", string.Empty);

                // The print-at-once setting is re-read only while it is on and printing-after-pay
                // is off. This step can therefore switch it off from the stored value, but it
                // never switches it on.
                if (RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsPrtAfterPay) { RetailGlobal.IsPrintAtOnce = Gfunc.GetLocalSysParam("pos", "print_atonce", "1", RetailGlobal.InitFile) == "1"; }
                RetailGlobal.StoreNo = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, RetailGlobal.InitFile);

                // Temporary data is deleted only on a fresh reset, never on a restore.
                RetailGlobal.Bll.DeleteTempData();
                ShowMessage(Language.GetString("#0193"));
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", Language.GetString("#0193"), 2);
                _vipIsFirst = true;
            }

            // Both branches end by clearing the input, refreshing the screen and clearing RecepNo.
            ClearInput();
            SetPosInfo();
            SendSellDataToViceOrEndSell();
            RetailGlobal.RecepNo = "";

        }

        /// <summary>
        /// 将界面显示的单据信息更新
        /// </summary>
        private void SetPosInfo()
        {
            // Runs the screen refresh steps in a fixed order; SetStoreInfo currently has an empty
            // body.
            SetSaleMan();
            SetStoreInfo();
            SetCashier();
            SetPosId();
            SetVip();
            SetScreenForLastSheet();
        }


        /// <summary>
        /// 坐上方显示会员信息
        /// </summary>
        private void SetVip()
        {
            // There are three cases. The member state is on with member data present, it is on
            // with no data, or it is off. The last two set identical placeholder labels and show
            // the member-select button.
            if (_vipSaleState)
            {
                if (_vipInfo != null)
                {
                    string vipname = "";
                    string vipCardId = "";
                    decimal vipRetPoint = 0;

                    if (RetailGlobal.IsVipNoInvisible)
                    {
                        // The mask keeps the card number's length: "12345678" is shown as
                        // "********".
                        vipCardId = "*".PadLeft(_vipInfo.card_flowno.Length, '*');
                    }
                    else
                    {
                        vipCardId = _vipInfo.card_flowno;
                    }

                    if (string.IsNullOrEmpty(_vipInfo.vip_name))
                    {
                        vipname = Language.GetString("#02002");
                    }
                    else
                    {
                        vipname = _vipInfo.vip_name;
                    }
                    // Available points are earned minus used points: acc_num 500 and dec_num 120
                    // give 380.
                    vipRetPoint = _vipInfo.acc_num - _vipInfo.dec_num;

                    string.Format("[{0}]{1}", vipCardId, vipname, vipRetPoint.ToString(RetailGlobal.PosSaleAmtPoint));
                    // The balance and points labels are updated only when EnableVipShowRetAmt is
                    // off; otherwise they keep their previous text.
                    if (!RetailGlobal.EnableVipShowRetAmt)
                    {
                        decimal vipRetAmt = 0;
                        vipRetAmt = Convert.ToDecimal(_vipInfo.residual_amt);
                        string.Format("[{0}]{1}", vipCardId, vipname, vipRetPoint.ToString(RetailGlobal.PosSaleAmtPoint));
                        lbVipRetAmt.Text = vipRetAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        lbVipRetPoint.Text = vipRetPoint.ToString(RetailGlobal.PosSaleAmtPoint);
                    }
                    lbVipName.Text = string.Format("{0}", _vipInfo.vip_name);
                    // The phone label falls back to mobile when vip_tel is empty.
                    lbVipPhone.Text = string.IsNullOrEmpty(_vipInfo.vip_tel) ? _vipInfo.mobile : _vipInfo.vip_tel;
                    // The label's Tag holds the fixed prefix, and the member's date is appended as
                    // yyyy-MM-dd when it has a value.
                    lbLastPayDate.Text = string.Format("{0}{1}", SIString.TryStr(lbLastPayDate.Tag), _vipSaleState ? VipInfo.vip_date.HasValue ? VipInfo.vip_date.Value.ToString("yyyy-MM-dd") : "" : "");
                    lbVipNameNo.Text = _vipInfo.card_id;
                    lbVipType.Text = _vipInfo.type_name;
                    ShowSelectVipBtn(false);
                }
                else
                {
                    lbVipNameNo.Text = "未输入会员";
                    lbVipName.Text = "未输入会员";
                    lbVipRetAmt.Text = "0.00";
                    lbVipRetPoint.Text = "0.00";
                    lbLastPayDate.Text = string.Format("{0}{1}", SIString.TryStr(lbLastPayDate.Tag), "");
                    lbVipType.Text = "";
                    ShowSelectVipBtn(true);
                }
            }
            else
            {
                lbVipNameNo.Text = "未输入会员";
                lbVipName.Text = "未输入会员";
                lbVipRetAmt.Text = "0.00";
                lbVipRetPoint.Text = "0.00";
                lbLastPayDate.Text = string.Format("{0}{1}", SIString.TryStr(lbLastPayDate.Tag), "");
                lbVipType.Text = "";
                ShowSelectVipBtn(true);
            }
        }

        /// <summary>
        /// 坐下方显示收银员信息
        /// </summary>
        private void SetCashier()
        {
            // Shows the cashier as "[number]name".
            lbCashier.Text = "[" + RetailGlobal.CashierNo + "]" + RetailGlobal.CashierName;
        }

        /// <summary>
        /// 坐上方显示终端信息
        /// </summary>
        private void SetPosId()
        {
            // Shows the branch as "[number]name".
            lblBranchName.Text = "[" + RetailGlobal.BranchNo + "]" + RetailGlobal.BranchName;
        }

        /// <summary>
        /// 功能说明:设置门店信息
        /// </summary>
        private void SetStoreInfo()
        {
        }

        /// <summary>
        /// 显示导购员信息
        /// </summary>
        public void SetSaleMan()
        {
            // Only an empty string is replaced by the default; a null SaleMan stays null.
            if (RetailGlobal.SaleMan == string.Empty)
            {
                RetailGlobal.SaleMan = "9999";
            }
        }

        /// <summary>
        /// 根据输入法状态来进行切换
        /// </summary>
        public void ChangeKeyBoard()
        {
        }

        /// <summary>
        /// 重新设置流水号
        /// </summary>
        private void ResetFlowNo()
        {
            // Characters after the first ten of a flow number are read as its sequence. If the
            // database has flows from today, the sequence always follows today's maximum. If it
            // has none, today's maximum is adopted only when it is larger: with a current sequence
            // of 40 and a database maximum of 57, FlowNo becomes 57, but with a maximum of 30 it
            // stays as it is.
            Gfunc.SetFlowNo();
            string curMaxNo = Gfunc.GetFlowNo();
            DateTime dtNow = RetailGlobal.DefDateTime;
            string curDateNo = RetailGlobal.PosId + dtNow.ToString("yyyyMMdd");
            int todayCount = RetailGlobal.Bll.GetTodayFlowCount(curMaxNo, RetailGlobal.BranchNo);
            int curMax = 0;
            int toMax = 0;
            string todayMax = string.Empty;
            if (todayCount > 0)
            {
                todayMax = RetailGlobal.Bll.GetTodayFlowMax(curDateNo, RetailGlobal.BranchNo);
                if (todayMax != string.Empty && todayMax != null)
                {
                    // int.Parse requires the part after the first ten characters to be numeric.
                    // The other branch uses SIString.TryInt for the same step.
                    toMax = int.Parse(todayMax.Substring(10, todayMax.Length - 10));
                    RetailGlobal.FlowNo = toMax;
                    Gfunc.SetFlowNo();
                }
            }
            else
            {
                curMax = SIString.TryInt(curMaxNo.Substring(10, curMaxNo.Length - 10));
                todayMax = RetailGlobal.Bll.GetTodayFlowMax(curDateNo, RetailGlobal.BranchNo);
                if (todayMax != string.Empty && todayMax != null)
                {
                    toMax = SIString.TryInt(todayMax.Substring(10, todayMax.Length - 10));
                    if (toMax > curMax)
                    {
                        RetailGlobal.FlowNo = toMax;
                        // After FlowNo is overwritten, SetFlowNo is called again with the new
                        // value.
                        Gfunc.SetFlowNo();
                    }
                }
            }
        }

        /// <summary>
        /// 销售界面数量合计
        /// </summary>
        /// <returns></returns>
        private decimal GetTotalQty()
        {
            // A row with item_flag "1" counts as one unit whatever its quantity: one such row with
            // quantity 2.5 plus an ordinary row with quantity 3 gives 4. Sell way is ignored here,
            // unlike in SetTotalAmt.
            decimal totalQty = 0.0M;
            foreach (t_rm_saleflow tSaleflow in _listSaleFlow)
            {
                if (tSaleflow.item_flag.Equals("1"))
                {
                    totalQty += 1;
                }
                else
                {
                    totalQty += tSaleflow.sale_qnty;
                }
            }
            return totalQty;
        }


// 备注:2020-07-28 输出日志测试延迟原因
       private void LogChen(string content)
        {
            // Appends one CRLF-terminated line to the devLog temp log; SetTotalAmt calls this at
            // each stage.
            Gfunc.WriteTempLog($"{content}\r\n", "devLog", "devLog");
        }



        #region 计算和修改销售金额
        public void SetTotalAmt()
        {
            // Default call: the balance is not recalculated, and the customer display is updated.
            SetTotalAmt(false, true);
        }

        public void SetTotalAmt(bool isRefreshSaleAmt,bool showDiplay=true)
        {
            // A null list leaves all labels and the display untouched.
            if (_listSaleFlow == null) return;

            LogChen("进入SetTotalAmt");

            decimal totalQty = 0;

            // Totals are rebuilt from the rows in item entry, in look-up, when a refresh is
            // forced, or when SavEnjoyVipPrice is on. Every other case is the payment phase in the
            // else branch.
            if ((_posState == PosOpState.PLU || _posState == PosOpState.LOOK || isRefreshSaleAmt) || RetailGlobal.SavEnjoyVipPrice)
            {
                LogChen("进入 销售扫入商品");
                _saleTotalAmt = 0;
                _saleTotalPreAmt = 0;
                foreach (t_rm_saleflow tSaleflow in _listSaleFlow)
                {
                    // The signs flip with the sale direction. In return mode "B" rows add and
                    // other rows subtract, and in sale mode the reverse holds. A sale row of 20
                    // plus a "B" row of 5 gives 15 in sale mode.
                    if (CurSaleWay == PosSaleWay.Return)
                    {
                        if (tSaleflow.sell_way.ToString().Equals("B"))
                        {
                            // The number of decimals is the second character of PosSaleAmtPointF,
                            // for example 2 for "F2". Math.Round on a decimal rounds half to even
                            // here, so 12.345 becomes 12.34.
                            _saleTotalAmt += Math.Round(tSaleflow.sale_money, Convert.ToInt32( RetailGlobal.PosSaleAmtPointF.Substring(1,1)));
                            _saleTotalPreAmt += Math.Round(tSaleflow.pref_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            totalQty += tSaleflow.sale_qnty;
                        }
                        else
                        {
                            _saleTotalAmt -= Math.Round(tSaleflow.sale_money,Convert.ToInt32( RetailGlobal.PosSaleAmtPointF.Substring(1,1)));
                            _saleTotalPreAmt -= Math.Round(tSaleflow.pref_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            totalQty -= tSaleflow.sale_qnty;
                        }
                    }
                    else
                    {
                        if (tSaleflow.sell_way == Convert.ToChar("B"))
                        {
                            _saleTotalAmt -=Math.Round( tSaleflow.sale_money,Convert.ToInt32( RetailGlobal.PosSaleAmtPointF.Substring(1,1)));
                            _saleTotalPreAmt -= Math.Round(tSaleflow.pref_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            totalQty -= tSaleflow.sale_qnty;
                        }
                        else
                        {
                            _saleTotalAmt += Math.Round(tSaleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            _saleTotalPreAmt += Math.Round( tSaleflow.pref_amt,Convert.ToInt32( RetailGlobal.PosSaleAmtPointF.Substring(1,1)));
                            totalQty += tSaleflow.sale_qnty;
                        }
                    }
                }

                // RetailGlobal.PayAmt gets the signed total before it is formatted for display.
                RetailGlobal.PayAmt = _saleTotalAmt;
                LogChen(" RetailGlobal.PayAmt:"+ RetailGlobal.PayAmt);
                if (CurSaleWay == PosSaleWay.Return)
                {
                    // In return mode the total is shown as "-" plus its absolute value. The Nt
                    // text uses "0.##", so 15.50 shows as 15.5 while zero shows as 0.00.
                    pl_lbTotalAmt_val = "-" + Math.Abs(_saleTotalAmt).ToString("0.00");
                    lbBalQnty.Text = "-" + Math.Abs(totalQty).ToString("0.00");
                    pl_lbTotalAmtNt_val = "-" + ((_saleTotalAmt == 0) ? Math.Abs(_saleTotalAmt).ToString("0.00")
                        : _saleTotalAmt.ToString("0.##"));
                }
                else
                {
                    pl_lbTotalAmt_val = (_saleTotalAmt).ToString("0.00");
                    lbBalQnty.Text = totalQty.ToString("0.00");
                    pl_lbTotalAmtNt_val = (_saleTotalAmt == 0) ? _saleTotalAmt.ToString("0.00")
                        : _saleTotalAmt.ToString("0.##");
                }

                if (isRefreshSaleAmt)
                {
                    // The balance still to pay is recalculated only when the caller asks for a
                    // refresh.
                    CalcBalancePayAmt();
                }
                pl_lbTotalAmt.Refresh();
                LogChen(string.Format("bindingSaleFlow.Count:{0}", bindingSaleFlow.Count));

                if (showDiplay)
                {
                    if (bindingSaleFlow.Count > 0 && bindingSaleFlow.Position != -1)
                    {
                        // The current row can be null while the grid cursor is moving, and then
                        // the display is blanked instead.
                        t_rm_saleflow saleflow = bindingSaleFlow.Current as t_rm_saleflow;//光标移动时可能为空
                        if (saleflow != null)
                            RetailGlobal.PosDisplay.Display(_posState, saleflow.item_name, saleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint), saleflow.sale_money.ToString(RetailGlobal.PosSaleAmtPoint), _saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                        else
                        {
                            RetailGlobal.PosDisplay.Display(_posState, "", "", "", "");
                        }
                    }
                    else
                    {
                        RetailGlobal.PosDisplay.Display(_posState, "", "", (0).ToString(RetailGlobal.PosSaleAmtPoint), (0).ToString(RetailGlobal.PosSaleAmtPoint));
                    }
                }

                LogChen(" showDiplay:" + showDiplay);
            }
            else//备注:支付成功
            {
                // Payment phase, in three cases. A negative balance in sale mode shows balance
                // minus paid: -5 and 0 show -5.00. Underpayment shows what is left: 100 and 60
                // show 40.00, or -40.00 in return mode. Otherwise change is shown only on the
                // customer display, and the labels keep their last values.
                decimal totalPayedAmt = GetTotalPayedAmt();

                if (BalancePayAmt < 0 && CurSaleWay != PosSaleWay.Return)
                {
                    pl_lbTotalAmt_val = (BalancePayAmt - totalPayedAmt).ToString("0.00");
                    pl_lbTotalAmtNt_val = (BalancePayAmt - totalPayedAmt).ToString("0.00");
                    if (showDiplay)
                        RetailGlobal.PosDisplay.Display(PosOpState.PAY, "", "", pl_lbTotalAmt_val, pl_lbTotalAmt_val);
                }
                else if (totalPayedAmt < BalancePayAmt)
                {
                    if (CurSaleWay == PosSaleWay.Return)
                    {
                        pl_lbTotalAmt_val = "-" + (BalancePayAmt - totalPayedAmt).ToString("0.00");
                        pl_lbTotalAmtNt_val = "-" + (BalancePayAmt - totalPayedAmt).ToString("0.00");
                    }
                    else
                    {
                        pl_lbTotalAmt_val = (BalancePayAmt - totalPayedAmt).ToString("0.00");
                        pl_lbTotalAmtNt_val = (BalancePayAmt - totalPayedAmt).ToString("0.00");
                    }
                    if (showDiplay)
                    RetailGlobal.PosDisplay.Display(PosOpState.PAY, "", "", pl_lbTotalAmt_val, pl_lbTotalAmt_val);
                    pl_lbTotalAmt.Refresh();
                }
                else
                {
                    decimal totalChgAmt = 0.0000M;
                    totalChgAmt = totalPayedAmt != BalancePayAmt ? (totalPayedAmt - BalancePayAmt) : 0.0000M;//存余额其实没有找零
                    //屏蔽储值卡找零
                    object dataSource = bindingPayFlow.DataSource;
                    // The pay binding must be backed by a List<t_rm_payflow>; otherwise payLst is
                    // null and the loop below fails.
                    List<t_rm_payflow> payLst = dataSource as List<t_rm_payflow>;
                    decimal yEChargeAmt = 0;
                    foreach (t_rm_payflow tp in payLst)
                    {
                        if (!string.IsNullOrEmpty(tp.pay_way) && tp.pay_way.Trim().Equals("LEV"))
                        {
                            yEChargeAmt += SIString.TryDec(tp.pay_amount);
                        }
                    }
                    // "LEV" payments are taken off the change only when the change covers them.
                    // Paid 120 against 100 gives 20 change: LEV payments of 15 reduce it to 5,
                    // while 30 of LEV leaves it at 20.
                    if (yEChargeAmt > 0 && totalChgAmt >= yEChargeAmt)//存余额要找零
                    {
                        totalChgAmt -= yEChargeAmt;
                    }
                    if (showDiplay)
                        RetailGlobal.PosDisplay.Display(PosOpState.CHG, "", "", totalChgAmt.ToString(RetailGlobal.PosSaleAmtPoint), totalChgAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                }
            }
        }
        #endregion

        /// <summary>
        /// [功能说明:双屏幕显示]
        /// </summary>
        /// <param name="state"></param>
        /// <param name="TotalAmt"></param>
        /// <param name="RemainAmt"></param>
        /// <param name="PaedAmt"></param>
        /// <param name="ChgAmt"></param>
        /// <param name="TotalQty"></param>
        /// <param name="cardid"></param>
        public void SetDoubleDisplay(string state, string TotalAmt, string RemainAmt, string PaedAmt, string ChgAmt, string TotalQty, string cardid)
        {
            // Forwards to the second-screen form only when double-screen mode is on and that form
            // exists; otherwise the call does nothing.
            if (RetailGlobal.IsDoubleModule)
            {
                if (frmdouble != null)
                    frmdouble.SetDoubleDisplay(state, TotalAmt, RemainAmt, PaedAmt, ChgAmt, TotalQty, cardid);
            }
        }




        /// <summary>
        /// 计算销售金额
        /// </summary>
        /// <returns></returns>
        public decimal GetTotalAmt()
        {
            // Sums every row with no sign for sell way, and rounds halves away from zero, so
            // 12.345 becomes 12.35. The result can differ from the _saleTotalAmt that SetTotalAmt
            // computes.
            decimal totalAmt = 0;
            foreach (t_rm_saleflow tSaleflow in _listSaleFlow)
            {
                totalAmt += Math.Round(tSaleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1,1)),MidpointRounding.AwayFromZero);
            }
            return totalAmt;
        }
        #endregion

        public void SetPosState(PosOpState opState)
        {
            // Only stores the state; nothing is redrawn here. SetTotalAmt reads this field to
            // decide between rebuilding totals and showing payment amounts.
            _posState = opState;
        }
    }
}
