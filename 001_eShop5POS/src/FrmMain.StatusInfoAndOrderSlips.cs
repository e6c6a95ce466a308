/*
 * Part of the main POS form that reacts to commands from the automatic checkout component, keeps
 * the typed-input cursor and the status labels up to date, and builds delivery slips for web-shop
 * and takeaway orders. Automatic checkout commands are marshalled onto the UI thread and then
 * rewrite the shared sale lines (bindingSaleFlow), the current member (_vipInfo, _vipSaleState) or
 * the scan flag (_autoPosChecking). Most label refreshes write the same text into the touch,
 * no-touch (Nt) and, for the member labels, keyboard (Kb) layouts. Both slip builders wrap long
 * text by byte count in the system default encoding; the web-shop slip is queued on
 * autoPrintQueue, while the takeaway slip is printed at once between OpenPrinter and ClosePrinter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using EVMETOR.Common;
using EVMETOR.MODEL;
using System.Data;

using eShop5POS.Commen;
using eShop5POS.MODEL;

using AutoPosAPI;
using AutoPosAPI.Model;
using FaceRecognition;
using EVMETOR.Balance;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 自动巡检控制

        /// <summary>
        /// Callback for automatic checkout events, which may arrive on a worker thread. It only
        /// acts while the form exists and is not disposed, re-enters itself on the UI thread when
        /// needed, then handles exactly one command and returns; a command type not listed here
        /// changes nothing.
        /// </summary>
        public void AutoPosCommandDelegate(AutoPosCommandType CommandType, object obj)
        {
            if (this.Created && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    // Invoke is synchronous, so the calling thread waits until the UI thread has
                    // finished handling this command.
                    Invoke(new Action<AutoPosCommandType, object>(AutoPosCommandDelegate), CommandType, obj);
                }
                else
                {
                    if (CommandType == AutoPosCommandType.NEWTORDERLOADED)
                    {
                        // Clearing first makes a newly loaded order replace the current sale lines
                        // instead of being appended to them.
                        this.bindingSaleFlow.Clear();
                        SaleData saledata = obj as SaleData;
                        if (saledata.ItemInfoList != null)
                        {
                            foreach (AutoPosAPI.Model.ItemInfo item in saledata.ItemInfoList)
                            {
                                t_rm_saleflow saleflow = new t_rm_saleflow();
                                saleflow.item_no = item.ItemNo;
                                // Each line is sold with sell_way 'A', and the source price and
                                // money are copied from the sale values, so no discount is
                                // recorded. Example: price 3.50 and qty 2 give sale_money 7.00 and
                                // source_money 7.00.
                                saleflow.sell_way = 'A';
                                saleflow.item_name = item.ItemName;
                                saleflow.sale_price = item.ItemPrice;
                                saleflow.sale_qnty = item.ItemQty;
                                saleflow.sale_money = (saleflow.sale_price * saleflow.sale_qnty);
                                saleflow.source_price = saleflow.sale_price;
                                saleflow.source_money = saleflow.sale_money;
                                this.bindingSaleFlow.Add(saleflow);
                                // Moving Position to the last row after every add leaves the most
                                // recently added item selected.
                                this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                            }
                        }
                        // Totals are recalculated once, after every item of the order has been
                        // added.
                        SetTotalAmt(true, true);
                        return;
                    }
                    if (CommandType == AutoPosCommandType.VIPLOADED)
                    {
                        // The full member record is looked up by card id with the global member
                        // discount type, stored as the current member with member-sale state on,
                        // and then shown by SetVip. A null obj leaves the member state as it was.
                        VipInfo v_vipInfo = (VipInfo)obj;
                        if (v_vipInfo != null)
                        {
                            EVMETOR.MODEL.t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(v_vipInfo.CardId, 0, eShop5POS.RetailGlobal.VipdctType);

                            this._vipInfo = vipInfo;
                            this._vipSaleState = true;

                            this.SetVip();
                        }
                        return;
                    }
                    else if (CommandType == AutoPosCommandType.SCANINPUT_STARTING)
                    {
                        // The scan flag is true from SCANINPUT_STARTING until SCANINPUT_ENDING,
                        // SAVECARD or a later start/end pair changes it.
                        this._autoPosChecking = true;
                        return;
                    }
                    else if (CommandType == AutoPosCommandType.SCANINPUT_ENDING)
                    {
                        this._autoPosChecking = false;
                        return;
                    }
                    else if (CommandType == AutoPosCommandType.SAVECARD)
                    {
                        // SAVECARD and CLEAR both empty the sale lines and reset the sale state;
                        // only SAVECARD also clears the scan flag.
                        this.bindingSaleFlow.Clear();
                        this.ResetSaleState();
                        this._autoPosChecking = false;
                        return;
                    }
                    else if (CommandType == AutoPosCommandType.CLEAR)
                    {
                        this.bindingSaleFlow.Clear();
                        this.ResetSaleState();
                        return;
                    }
                }
            }
        }

        private void SaveCardAdd()
        {
            // Only the exact value "1" turns the option on; any other value, including an empty
            // one, counts as off.
            bool vipIsDec = RetailGlobal.Bll.GetSysParm("pos_open_vipdec") == "1" ? true : false;
            // With the option on and a current member that has a card id, the chooser is opened
            // for that scanned card; otherwise it is created without a card. SaveCardAdd is called
            // on the chooser in both cases.
            if (vipIsDec && this.VipInfo != null && !string.IsNullOrEmpty(this.VipInfo.card_id))
            {
                FrmVipQueryChoose frmVipQuery = new FrmVipQueryChoose(this.VipInfo.card_id);//扫到的会员卡号
                frmVipQuery.SaveCardAdd();
            }
            else
            {
                FrmVipQueryChoose frmVipQuery = new FrmVipQueryChoose();
                frmVipQuery.SaveCardAdd();
            }
        }
        #endregion

        #region 光标控制

        void ResetSaleCursor()
        {
            // Measures one "A" in each input label's font to get a character width, then centres
            // the cursor vertically and derives how many characters fit. Example: a 300 px label
            // with 12 px characters gives 300 / 12 - 1 = 24.
            TextGraphics textGraph = new TextGraphics(this.CreateGraphics());

            _sizeInputText = textGraph.MeasureText("A", lbInput.Font);
            _sizeInputTextNt = textGraph.MeasureText("A", lbInputNt.Font);
            // The measuring graphics object is disposed right after both measurements.
            textGraph.Dispose();

            lbCursor.Top = (lbInput.Height - lbCursor.Height) / 2;
            _inputDisplayMax = lbInput.Width / _sizeInputText.Width - 1;
            _inputNoTouchDisplayMax = lbInputNt.Width / _sizeInputTextNt.Width - 1;
        }

        void ResetPayCursor()
        {
        }

        private void timertimer_cursor_Tick(object sender, EventArgs e)
        {
            // During payment the cursors are left in whatever state they have; otherwise each tick
            // flips both of them, which makes them blink.
            if (_posState == PosOpState.PAY)
                return;

            lbCursor.Visible = !lbCursor.Visible;
            lbCursorNt.Visible = !lbCursorNt.Visible;
        }

        public void SetCursorText()
        {
            if (_posState == PosOpState.PAY)
                return;

            // These limits are recomputed on every call with different formulas from
            // ResetSaleCursor. Example: a 300 px no-touch label with 12 px characters gives 300 /
            // (12 - 4) = 37.
            _inputNoTouchDisplayMax = lbInputNt.Width / (_sizeInputTextNt.Width - 4);

            // Example: a 300 px label with 12 px characters gives 300 / (12 - 2) - 6 = 24.
            _inputDisplayMax = lbInput.Width / (_sizeInputText.Width - 2) - 6;

            // When the text is longer than the limit, only its tail is shown so the latest typed
            // characters stay visible. Example: 30 characters with a limit of 24 display
            // Substring(6, 24).
            if (_inputText.Length > _inputDisplayMax)
            {
                lbInput.Text = _inputText.Substring(_inputText.Length - _inputDisplayMax, _inputDisplayMax);
            }
            else
            {
                lbInput.Text = _inputText;
            }

            if (_inputText.Length > _inputNoTouchDisplayMax)
            {
                lbInputNt.Text = _inputText.Substring(_inputText.Length - _inputNoTouchDisplayMax, _inputNoTouchDisplayMax);
            }
            else
            {
                lbInputNt.Text = _inputText;
            }

            // The labels are repainted with the new text before the cursor is placed 10 px to the
            // right of the text width.
            lbInput.Refresh();
            lbInputNt.Refresh();
            // The cursor is hidden while it moves; the next timer tick toggles it visible again.
            lbCursor.Visible = false;

            lbCursor.Left = lbInput.Left + GetInputWidth(lbInput) + 10;

            lbCursorNt.Visible = false;
            lbCursorNt.Left = lbInputNt.Left + GetInputWidth(lbInputNt) + 10;
        }

        private void HideCursor()
        {
            // Stopping the timer keeps the cursors hidden. ShowCursor only restarts the timer and
            // relies on the next tick to make them visible.
            timer_cursor.Enabled = false;
            lbCursor.Visible = false;
            lbCursorNt.Visible = false;
        }

        private void ShowCursor()
        {
            if (!timer_cursor.Enabled)
            {
                timer_cursor.Enabled = true;
            }

        }
        #endregion

        #region 界面设置

        private void SetPosInfo()
        {
            // The flow number is padded to four digits, e.g. 7 becomes "0007", and then each
            // status label group is refreshed.
            lbFlowNo.Text = RetailGlobal.FlowNo.ToString("0000");
            SetSaleMan();
            SetStoreInfo();
            SetCashier();
            SetPosId();
            SetVip();
            SetScreenForLastSheet();
        }

        private void SetVip()
        {
            // There are three cases: member state with a record, member state without a record,
            // and no member state. The last two reset the labels the same way.
            if (this._vipSaleState)
            {
                if (this._vipInfo != null)
                {
                    string pChr_Name = "";
                    string FormatCardId = "";
                    decimal DecimalAvailPoint = 0;
                    if (RetailGlobal.IsVipNoInvisible)
                    {
                        // When card numbers are hidden, the number is replaced by as many
                        // asterisks as it has characters, e.g. 8 characters become "********". An
                        // empty number still yields a single "*", because PadLeft never shortens
                        // the string.
                        FormatCardId = "*".PadLeft(_vipInfo.card_flowno.Length, '*');
                    }
                    else
                    {
                        FormatCardId = _vipInfo.card_flowno;
                    }

                    if (string.IsNullOrEmpty(_vipInfo.vip_name))
                    {
                        // A member without a name is shown with the localized text for key #02002.
                        pChr_Name = Language.GetString("#02002");
                    }
                    else
                    {
                        pChr_Name = _vipInfo.vip_name;
                    }

                    // Available points are the accumulated points minus the deducted points, e.g.
                    // 500 - 120 = 380. The format string has only {0} and {1}, so the points value
                    // never appears in the text.
                    DecimalAvailPoint = _vipInfo.acc_num - _vipInfo.dec_num;
                    string vipDetail = string.Format("[{0}]{1}", FormatCardId, pChr_Name, DecimalAvailPoint.ToString(RetailGlobal.PosSaleAmtPoint));

                    // The balance labels are only filled while EnableVipShowRetAmt is false; when
                    // it is true, just the keyboard balance label is hidden.
                    if (!RetailGlobal.EnableVipShowRetAmt)
                    {
                        decimal Ret_Amt = 0;
                        // residual_amt is converted to decimal. The main and keyboard labels use
                        // the global amount format, while the no-touch label always uses two
                        // decimals, e.g. 12.5 becomes "余额：12.50".
                        Ret_Amt = Convert.ToDecimal(_vipInfo.residual_amt);
                        vipDetail = string.Format("[{0}]{1}", FormatCardId, pChr_Name, DecimalAvailPoint.ToString(RetailGlobal.PosSaleAmtPoint));
                        lbVipRetAmt.Text = "余额：";
                        lbVipRetAmt.Text += Ret_Amt.ToString(RetailGlobal.PosSaleAmtPoint);

                        this.lbVipRetAmtNt.Text = "余额：";
                        this.lbVipRetAmtNt.Text += Ret_Amt.ToString("0.00");

                        this.lbVipRetAmtKb.Text = "余额：";
                        this.lbVipRetAmtKb.Text += Ret_Amt.ToString(RetailGlobal.PosSaleAmtPoint);
                    }
                    else
                    {
                        this.lbVipRetAmtKb.Visible = false;
                    }

                    lbVipName.Text = vipDetail;
                    this.lbVipNameNt.Text = vipDetail;
                    // The keyboard layout shows only the name, without the card number.
                    this.lbVipNameKb.Text = pChr_Name;
                }
                else
                {
                    lbVipName.Text = "未输入会员";
                    this.lbVipNameNt.Text = "未输入会员";
                    this.lbVipNameKb.Text = "未输入会员";
                    // The plus-sign markers are hidden whenever no member is shown; the
                    // member-present branch above does not change their visibility.
                    vipPlusSign.Visible = false;
                    vipPlusSignNt.Visible = false;
                    vipPlusSignKb.Visible = false;

                    if (!RetailGlobal.EnableVipShowRetAmt)
                    {
                        lbVipRetAmt.Text = "";
                        this.lbVipRetAmtKb.Text = "余额：";
                        this.lbVipRetAmtNt.Text = "余额：0";
                    }
                }
            }
            else
            {
                lbVipName.Text = "未输入会员";
                this.lbVipNameNt.Text = "未输入会员";
                this.lbVipNameKb.Text = "未输入会员";
                vipPlusSign.Visible = false;
                vipPlusSignNt.Visible = false;
                vipPlusSignKb.Visible = false;

                if (!RetailGlobal.EnableVipShowRetAmt)
                {
                    lbVipRetAmt.Text = "";
                    this.lbVipRetAmtKb.Text = "余额：";
                    this.lbVipRetAmtNt.Text = "余额：0";
                }
            }
        }

        private void SetCashier()
        {
            // Cashier text has the form "[number]name", and the no-touch label copies it.
            lbCashier.Text = "[" + RetailGlobal.CashierNo + "]" + RetailGlobal.CashierName;
            lbCashierNt.Text = lbCashier.Text;
        }

        private void SetPosId()
        {
            lbPosId.Text = RetailGlobal.PosId;
            lbPosIdNt.Text = RetailGlobal.PosId;
            // Branch text has the form "[BranchNo]BranchName" on both layouts.
            lblBranchName.Text = "[" + RetailGlobal.BranchNo + "]" + RetailGlobal.BranchName;
            lblBranchNameNt.Text = "[" + RetailGlobal.BranchNo + "]" + RetailGlobal.BranchName;
        }

        private void SetStoreInfo()
        {
            lbStockNo.Text = RetailGlobal.StoreNo;
        }

        public void SetSaleMan()
        {
            // An empty salesman defaults to "9999", and that value is written back to the global
            // so later reads see it. Only an empty string matches this test; a null value takes
            // the else branch. Example: "0012" gives "[0012]" followed by the looked-up name.
            if (RetailGlobal.SaleMan == string.Empty)
            {
                lbSaleMan.Text = "[9999]" + RetailGlobal.Bll.GetSalerName("9999");
                RetailGlobal.SaleMan = "9999";
            }
            else
            {
                lbSaleMan.Text = "[" + RetailGlobal.SaleMan + "]" + RetailGlobal.Bll.GetSalerName(RetailGlobal.SaleMan);
            }
            lbSaleManNt.Text = lbSaleMan.Text;

        }
        private void SetConectStatus()
        {
            // Resets the idle counter, probes the server, records the result in IsConnectonServer
            // and colours both status labels. While offline, it writes at most one offline log
            // record per day.
            this._checkNetIdle = 0;

            #region 测试网络

            try
            {
                // The connection counts as online only when the database test passes and the lock
                // is not flagged as having lost its connection.
                if (RetailGlobal.ServerBll.TestConnectionBD() && !Register.IsLockLostConnect)
                {
                    RetailGlobal.IsConnectonServer = true;
                    try
                    {
                        if (Register.IsLockLostConnect && Register.LockReOnline())
                        {
                            if (Register.IsNetChecking)
                                Register.StopNetCheck();
                        }
                    }
                    catch
                    {
                    }

                }
                else
                {
                    RetailGlobal.IsConnectonServer = false;
                    try
                    {
                        // When offline, a network check is started only if Register is running,
                        // LockOffline succeeds and no check is already running. Exceptions from
                        // Register are swallowed so the status labels still get updated.
                        if ((Register.IsRunning && Register.LockOffline()) && (!Register.IsNetChecking))
                        {
                            Register.StartNetCheck();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the connection test stores its message in ErrMsg and is
                // treated as offline.
                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + ex.Message;
                RetailGlobal.IsConnectonServer = false;
            }
            #endregion

            if (RetailGlobal.IsConnectonServer)
            {
                RetailGlobal.IsConnectonServer = true;
                lblStatus.Text = "联网";
                lblStatus.ForeColor = Color.Green;

                lblStatusNt.Text = "联网";
                lblStatusNt.ForeColor = Color.Green;
            }
            else
            {
                lblStatus.Text = "断网";
                lblStatus.ForeColor = Color.Red;

                lblStatusNt.Text = "断网";
                lblStatusNt.ForeColor = Color.Red;
                RetailGlobal.IsConnectonServer = false;

                try
                {
                    // ExistsLosLog returns the time of the last offline record. If that time falls
                    // on the same date as DefDateTime, the method returns without writing, so at
                    // most one record is written per day.
                    string losLogTime = RetailGlobal.Bll.ExistsLosLog(RetailGlobal.BranchNo);
                    if (!string.IsNullOrEmpty(losLogTime))
                    {
                        // Dates are compared as short-date strings, so any two times on the same
                        // calendar day match.
                        if (RetailGlobal.DefDateTime.ToShortDateString() == DateTime.Parse(losLogTime).ToShortDateString()) return;
                    }
                    RetailGlobal.Bll.WriteLosLog();
                }
                catch (Exception ex)
                {
                    // If writing the offline record fails, a timestamped message is appended to
                    // Log\Los<yyyyMMdd>.txt under the application's startup folder.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("时间：{0},插入离线记录出错", RetailGlobal.DefDateTime.ToString());
                    sb.AppendLine();
                    sb.AppendFormat("错误信息：{0}", ex.Message);
                    sb.AppendLine();
                    sb.Append("----------------------");
                    RetailGlobal.Bll.WriteDateLog(Application.StartupPath + string.Format("\\Log\\Los{0}.txt", RetailGlobal.DefDateTime.ToString("yyyyMMdd")), sb.ToString());
                }
                return;
            }
        }
        #endregion
        /// <summary>
        /// 打印备注
        /// </summary>
        /// <param name="memo"></param>
        public List<string> SplitMemo(string memo)
        {
            // Only a memo with exactly one "||" yields lines; any other memo returns an empty
            // list. Items come from the second part first, then from the first part. Example:
            // "a，b||x|y,z" returns x, y, z, a, b.
            StringBuilder _strbulider = new StringBuilder();
            List<string> listMemo = new List<string>();
            string[] strArr = memo.Split(new string[] { "||" }, StringSplitOptions.None);
            if (strArr.Length == 2)
            {
                // If the second part has no ',', none of it is used, and only the first part's
                // items are returned.
                if (strArr[1].LastIndexOf(",") >= 0)
                {
                    string strOption = strArr[1].Substring(0, strArr[1].LastIndexOf(","));
                    string[] strOptionArr = strOption.Split(new char[] { '|' });
                    foreach (string item in strOptionArr)
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            _strbulider.AppendLine(item);
                            listMemo.Add(item);
                        }
                    }
                    string strLaskOption = strArr[1].Substring(strArr[1].LastIndexOf(",") + 1);
                    if (!string.IsNullOrWhiteSpace(strLaskOption))
                    {
                        _strbulider.AppendLine(strLaskOption);
                        listMemo.Add(strLaskOption);
                    }

                }
                // The first part is split on the full-width comma '，', not the ASCII one, and
                // blank pieces are skipped.
                string[] strArr1 = strArr[0].Split(new char[] { '，' });
                foreach (string item in strArr1)
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        _strbulider.AppendLine(item);
                        listMemo.Add(item);
                    }
                }
            }
            return listMemo;
        }
        /// <summary>
        ///打印微商店订单
        /// </summary>
        /// <param name="drs"></param>
        public void PrintWOrder(DataRow[] drs)
        {
            // Every header field comes from the first row, so drs must hold at least one row. The
            // detail lines come from all rows.
            string _header1 = "          接    单          ";
            string _header2 = "==========发货凭证==========";
            string _header3 = string.Format("订单类型:微商店订单");
            string _header4 = string.Format("微订单号:{0}", drs[0]["sheet_no"].ToString().Trim());
            string _header5 = string.Format("客户姓名:{0}", drs[0]["orderman"].ToString().Trim());
            string _header6 = string.Format("联系电话:{0}", drs[0]["ordertel"].ToString().Trim());
            string _header7 = string.Format("地    址:{0}", drs[0]["send_address"].ToString().Trim());
            string _header8 = string.Format("下单日期:{0}", Convert.ToDateTime(drs[0]["oper_date"]).ToString("yyyy-MM-dd  HH:mm:ss"));
            string _header9 = "签    收:";

            string _memo = SIString.TryStr(drs[0]["memo"]);
            string[] _arrMemo = _memo.Split(new char[] { '|' });

            string _memo1 = "";
            if (_arrMemo.Length >= 1)
            {
                _memo1 = _arrMemo[_arrMemo.Length - 1].ToString() != "" ? _arrMemo[_arrMemo.Length - 1].ToString() : "";
            }

            string _header10 = string.Format("备    注:{0}", _memo1.Trim());
            List<string> _header = new List<string>();
            _header.Add(_header1);
            _header.Add(_header2);
            _header.Add(_header3);
            _header.Add(_header4);
            _header.Add(_header5);
            _header.Add(_header6);

            //处理地址长度大于单行打印长度的情况
            int _len7 = System.Text.Encoding.Default.GetByteCount(_header7);
            // The address is wrapped by byte count in the system default encoding. If a chunk of
            // PrtLen bytes decodes with a trailing '?', the cut most likely split a multi-byte
            // character, so the chunk is shortened one byte at a time. Example: PrtLen 32 and a
            // 50-byte address give a 32-byte (or 31-byte) line followed by the remaining 18 (or
            // 19) bytes.
            byte[] _byte = System.Text.Encoding.Default.GetBytes(_header7);
            int _prtlen = eShop5POS.RetailGlobal.PrtLen;
            int _start7 = 0;
            string _temp7 = "";
            while (_len7 > _prtlen)
            {
                _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _prtlen);
                while (_temp7.EndsWith("?"))
                {
                    _prtlen--;
                    _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _prtlen);
                }
                _len7 = _len7 - _prtlen;
                _start7 = _start7 + _prtlen;
                PrintString _pStr = new PrintString(_temp7, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
                _header.Add(_temp7);
                // The width is reset for each line because the previous chunk may have been
                // shortened.
                _prtlen = eShop5POS.RetailGlobal.PrtLen;
            }
            _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _len7);
            PrintString _4 = new PrintString(_temp7, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
            _header.Add(_temp7);

            _header.Add(_header8);
            // The loop runs once per memo item, numbering them from 1 as "备注1:", "备注2:" and so on.
            // Each line is wrapped the same way as the address.
            List<string> _list = SplitMemo(drs[0]["memo"].ToString().Trim());
            for (int i = _list.Count; i < _list.Count + _list.Count; i++)
            {
                int _j = i - _list.Count + 1;
                int _n = (i - _list.Count);
                string _headerN = string.Format("备注" + _j + ":{0}", _list[_n]);
                #region 排列备注内容
                if (_list[_n].Length > 0)
                {
                    int _len11 = System.Text.Encoding.Default.GetByteCount(_headerN);
                    byte[] _byteN = System.Text.Encoding.Default.GetBytes(_headerN);
                    int _prtlenN = eShop5POS.RetailGlobal.PrtLen;
                    int _startN = 0;
                    string _tempN = "";
                    while (_len11 > _prtlenN)
                    {
                        _tempN = System.Text.Encoding.Default.GetString(_byteN, _startN, _prtlenN);
                        while (_tempN.EndsWith("?"))
                        {
                            _prtlenN--;
                            _tempN = System.Text.Encoding.Default.GetString(_byteN, _startN, _prtlenN);
                        }
                        _len11 = _len11 - _prtlenN;
                        _startN = _startN + _prtlenN;

                        PrintString _pStr = new PrintString(_tempN, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
                        _header.Add(_tempN);
                        _prtlenN = eShop5POS.RetailGlobal.PrtLen;
                    }
                    _tempN = System.Text.Encoding.Default.GetString(_byteN, _startN, _len11);
                    PrintString _6 = new PrintString(_tempN, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
                    _header.Add(_tempN);
                    #endregion
                }
            }

            _header.Add(_header9);
            List<string> _detail = new List<string>();
            // The quantity column is half of what remains after the item name width, e.g. (32 -
            // 16) / 2 = 8.
            int _itemlen = (eShop5POS.RetailGlobal.PrtLen - eShop5POS.RetailGlobal.ItemLen) / 2;
            _detail.Add(string.Format("{0}{1}",
                Gfunc.PrintStrAlign("品名", eShop5POS.RetailGlobal.ItemLen, TextAlign.Left),
                Gfunc.PrintStrAlign("数量", _itemlen, TextAlign.Right)));
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow data in drs)
                {
                    string _itemname = SIString.TryStr(data["item_name"]);
                    decimal _qty = SIString.TryDec(data["real_qty"]);

                    // Each row prints the item name padded to ItemLen and its real_qty with two
                    // decimals.
                    _detail.Add(string.Format("{0}{1}",
                        Gfunc.PrintStrAlign(_itemname, eShop5POS.RetailGlobal.ItemLen, TextAlign.Left),
                        Gfunc.PrintStrAlign(_qty.ToString("0.00"), _itemlen, TextAlign.Right)));
                }
            }

            // The slip is not printed here; it is queued on autoPrintQueue together with its sheet
            // number.
            AutoPrint _print = new AutoPrint();
            _print.sheet_no = drs[0]["sheet_no"].ToString().Trim();
            _print.Header = _header;
            _print.Detail = _detail;
            autoPrintQueue.Enqueue(_print);
        }

        /// <summary>
        ///打印外卖平台订单
        /// </summary>
        /// <param name="drs"></param>
        public void PrintCHOrder(DataRow[] drs)
        {
            string _header1 = "          接    单          ";
            string _header2 = "==========发货凭证==========";
            // The platform label is "#" plus the day sequence number, followed by one name when
            // ch_billno starts with "EL" and the other name for any other prefix. ch_billno must
            // therefore have at least two characters. All header fields come from the first row.
            string _header3 = "外卖平台:#" + drs[0]["dayseq"].ToString().Trim() + (drs[0]["ch_billno"].ToString().Trim().Substring(0, 2) == "EL" ? "饿了么" : "美团");
            string _header4 = string.Format("外卖单号:{0}", drs[0]["orderno"].ToString().Trim());

            string _header5 = string.Format("下单时间:{0}", drs[0]["dt_operdate"].ToString().Trim());
            string _header6 = "交易类型:配送";

            // The order amount is printed exactly as stored, without number formatting.
            string _header7 = "订单金额:" + drs[0]["payAmt"].ToString().Trim() + "(含其它费)";
            string _header8 = "客户名称:" + drs[0]["contact"].ToString().Trim();
            string _header9 = "客户电话:" + drs[0]["mobile"].ToString().Trim();
            string _header10 = "客户地址:" + drs[0]["vch_address"].ToString().Trim();
            string _header11 = "客户备注:" + drs[0]["vch_dish_memo"].ToString().Trim();

            List<string> _header = new List<string>();
            _header.Add(_header1);
            _header.Add(_header2);
            _header.Add(_header3);
            _header.Add(_header4);
            _header.Add(_header5);
            _header.Add(_header6);
            _header.Add(_header7);
            _header.Add(_header8);
            _header.Add(_header9);

            //处理地址长度大于单行打印长度的情况
            int _len7 = System.Text.Encoding.Default.GetByteCount(_header10);
            // The customer address is wrapped by bytes in the same way as in PrintWOrder, with a
            // shorter chunk whenever a multi-byte character would be split.
            byte[] _byte = System.Text.Encoding.Default.GetBytes(_header10);
            int _prtlen = eShop5POS.RetailGlobal.PrtLen;
            int _start7 = 0;
            string _temp7 = "";
            while (_len7 > _prtlen)
            {
                _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _prtlen);
                while (_temp7.EndsWith("?"))
                {
                    _prtlen--;
                    _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _prtlen);
                }
                _len7 = _len7 - _prtlen;
                _start7 = _start7 + _prtlen;
                PrintString _pStr = new PrintString(_temp7, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
                _header.Add(_temp7);
                _prtlen = eShop5POS.RetailGlobal.PrtLen;
            }
            _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _len7);
            PrintString _4 = new PrintString(_temp7, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
            _header.Add(_temp7);

            // The customer memo is wrapped next, reusing the same variables, so every one of them
            // is reset before the loop starts.
            _len7 = System.Text.Encoding.Default.GetByteCount(_header11);
            _byte = System.Text.Encoding.Default.GetBytes(_header11);
            _prtlen = eShop5POS.RetailGlobal.PrtLen;
            _start7 = 0;
            _temp7 = "";
            while (_len7 > _prtlen)
            {
                _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _prtlen);
                while (_temp7.EndsWith("?"))
                {
                    _prtlen--;
                    _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _prtlen);
                }
                _len7 = _len7 - _prtlen;
                _start7 = _start7 + _prtlen;
                PrintString _pStr = new PrintString(_temp7, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
                _header.Add(_temp7);
                _prtlen = eShop5POS.RetailGlobal.PrtLen;
            }
            _temp7 = System.Text.Encoding.Default.GetString(_byte, _start7, _len7);
            _4 = new PrintString(_temp7, eShop5POS.RetailGlobal.PrtLen, TextAlign.Left);
            _header.Add(_temp7);

            List<string> _detail = new List<string>();
            int _itemlen = (eShop5POS.RetailGlobal.PrtLen - eShop5POS.RetailGlobal.ItemLen) / 2;
            _detail.Add(string.Format("{0}{1}",
                Gfunc.PrintStrAlign("品名", eShop5POS.RetailGlobal.ItemLen, TextAlign.Left),
                Gfunc.PrintStrAlign("数量", _itemlen, TextAlign.Right)));

            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow data in drs)
                {
                    string _itemname = SIString.TryStr(data["item_name"]);
                    // Quantities come from num_num here, where the web-shop slip uses real_qty.
                    decimal _qty = SIString.TryDec(data["num_num"]);

                    _detail.Add(string.Format("{0}{1}",
                        Gfunc.PrintStrAlign(_itemname, eShop5POS.RetailGlobal.ItemLen, TextAlign.Left),
                        Gfunc.PrintStrAlign(_qty.ToString("0.00"), _itemlen, TextAlign.Right)));
                }
            }

            // Unlike the web-shop slip, this one is printed at once. The print steps run in order:
            // open the printer, clear the buffered lines, add the header, add the order lines,
            // send the job, then close the printer.
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty, false);
            Gfunc.PrintVipDecAtOnce(_header, _detail);
            Gfunc.SendToPrint(true);

            RetailGlobal.PosPrinter.ClosePrinter();
        }
    }
}
