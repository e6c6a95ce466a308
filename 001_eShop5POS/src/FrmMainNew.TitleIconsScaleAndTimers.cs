/*
 * Handles the sales screen's top-right icon keys, scale weight and error events, scale zero and
 * tare commands, launching an external price-change client, closing and minimizing the form,
 * several timers, and the message notice area. Icon clicks become either fake key presses passed
 * to FrmMain_KeyDown, or function records from GetKeyFunc that CallKeyFunc then runs. The pay-exit
 * key has its own branch that works on bindingPayFlow. Scale events arrive through event handlers
 * and are marshalled with Invoke to DisplayWeight and DisplayError. timerIdle advances the idle
 * counters that drive the lock screen, the connection check and message polling, while the order
 * and auto-print timers poll the server and drain autoPrintQueue one item at a time. Most modal
 * dialogs here are preceded by setting _needSpecial to false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.DAL;
using System.Threading;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System.Collections.Concurrent;
using System.Management;


namespace eShop5POS
{
    /// <summary>
    /// 销售操作窗口
    /// </summary>
    public partial class FrmMainNew : System.Windows.Forms.Form, IFrmMain
    {
        #region Event

        #region 销售界面右上角图标事件

        /// <summary> 销售界面右上角图标功能键响应 </summary>
        private void picPayNum_Click(object sender, System.EventArgs e)
        {

            // Any icon click counts as activity, so the idle counter that timerIdle_Tick compares
            // with ScreenTime starts over from zero.
            this._intIdle = 0;


            // The key identity comes from the PictureBox Tag; a click raised by any other kind of
            // sender ends here.
            PictureBox pic = sender as PictureBox;

            if (pic == null) return;

            // The Tag is trimmed, so " rmb " still matches. A null or blank Tag gives an empty key
            // and the click is ignored.
            string keyNo = SIString.TryStr(pic.Tag).Trim();

            if (keyNo == string.Empty)
                return;

            // key holds the function chosen by the switch and is run once after it; only payesc
            // runs its own function and returns early.
            eShop5POS.MODEL.t_rm_function key = null;
            // accountDiscount records whether this click raised RetailGlobal.IsTotRollBack, so the
            // flag is lowered again only when this handler was the one that set it.
            bool accountDiscount = false;
            // While the state is PLU, every key except enter and payesc is ignored.
            if (keyNo.ToLower() != "enter" && keyNo.ToLower() != "payesc" && this._posState == PosOpState.PLU)
                return;
            // The key is compared in lower case, so "RMB" and "rmb" reach the same branch.
            switch (keyNo.ToLower())
            {
                case "0":
                    // Digit icons reuse the keyboard path by faking a NumPad key press with a null
                    // sender, so on-screen and physical keys share the input logic in
                    // FrmMain_KeyDown.
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "1":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad1));
                    break;
                case "2":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad2));
                    break;
                case "3":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad3));
                    break;
                case "4":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad4));
                    break;
                case "5":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad5));
                    break;
                case "6":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad6));
                    break;
                case "7":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad7));
                    break;
                case "8":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad8));
                    break;
                case "9":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad9));
                    break;
                case "dot":
                    // "dot" maps to the keypad decimal key and "backspace" to Back, both through
                    // the same keyboard handler.
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.Decimal));
                    break;
                case "backspace":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.Back));
                    break;
                case "reset":
                    //清空输入
                    this._inputText = string.Empty;
                    // After _inputText is cleared, the cursor text is redrawn so the input box
                    // shows the empty value.
                    this.SetCursorText();
                    break;
                //上面的都是按键部分
                case "enter"://回车键
                // "enter" has no body of its own and falls through to "rmb", so pressing enter
                // settles by cash.
                case "rmb"://收现金
                    {
                        key = this.GetKeyFunc("rmb");
                        break;//现金
                    }
                case "cdt"://收银行卡
                    {
                        key = this.GetKeyFunc("cdt");
                        break;//银行卡
                    }
                case "zfb"://支付宝当面付
                    {
                        key = this.GetKeyFunc("zfb");
                        break;//支付宝
                    }
                case "wxf"://微信当面
                    {
                        key = this.GetKeyFunc("wxf");
                        break;
                    }
                case "csc"://储值卡
                    {
                        key = this.GetKeyFunc("csc");
                        break;
                    }
                case "gua"://挂帐
                    {
                        key = this.GetKeyFunc("gua");
                        break;
                    }
                case "cek":
                    {
                        //抵用券
                        key = this.GetKeyFunc("cek");
                        break;
                    }

                case "gwq"://购物券
                    {
                        key = this.GetKeyFunc("gwq");
                        break;

                    }
                case "payother"://其它付款方式
                    { 
                        // "payother" looks up the function under the code "fkf", not its own tag.
                        // The whole-bill keys below do the same: "alldis" maps to "dct", "allprc"
                        // to "prc" and "allcan" to "can".
                        key = this.GetKeyFunc("fkf");
                        break;
                    }
                case "alldis"://整单打折
                    {
                        key = this.GetKeyFunc("dct");
                        break;
                    }
                case "allprc"://整单改价
                    {
                        key = this.GetKeyFunc("prc");
                        break;
                    }
                case "allcan"://整单取消
                    {
                        key = this.GetKeyFunc("can");
                        break;
                    }
                case "kzp":
                    {
                        key = this.GetKeyFunc("kzp");
                        break;
                    }
                // payesc leaves the pay screen. It checks three situations in order: the IsGZHK
                // flow, other pay lines already in _listPayFlow, and otherwise a direct return to
                // the total state.
                case "payesc"://付款界面退出

                    //如果有付款信息则提示退出的时候删除付款信息
                    if (this.IsGZHK)
                    {
                        // Outside PAY state only the IsGZHK flag is dropped and a message shown;
                        // no pay lines are touched.
                        if (this._posState != PosOpState.PAY)
                        {   //如果只有国信惠卡则可以考虑退出国知皇卡付款
                            this.IsGZHK = false;
                            ShowMessage(Language.GetString("#0193"));
                            break;
                        }
                        //销售信息有可能已经输入，有付款信息则不让退出
                        if (this.bindingPayFlow.Count <= 0)
                        {
                            // With no pay lines yet, temp data is deleted and the sale state reset
                            // before the flag is cleared, so no half-started payment remains.
                            RetailGlobal.Bll.DeleteTempData();
                            this.ResetSaleState();
                            ShowMessage(Language.GetString("#0160"));
                            this.IsGZHK = false;
                            ShowMessage(Language.GetString("#0193"));
                            break;
                        }
                        this._needSpecial = false;
                        // The cashier must confirm before anything is removed; any answer but Yes
                        // leaves the pay lines as they are.
                        DialogResult d_result = MessageBox.Show("已有部分付款信息，确定要取消当前付款信息？取消后再按【取消】或【整单取消】返回销售！", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (d_result != DialogResult.Yes)
                        {
                            break;
                        }
                        // Both totals are read before the removal because the closing message
                        // reports BalancePayAmt minus the total paid plus the removed line. For
                        // example, 100 - 60 + 20 gives 60.
                        decimal totalPayed = this.GetTotalPayedAmt();
                        decimal oldPayAmt = this.BalancePayAmt;
                        decimal exchange_rate = 1.00M;
                        string payname = "";
                        // Only the line currently selected in bindingPayFlow is cancelled, not
                        // every line. pay_way is compared upper-cased, so the letter case of the
                        // stored code does not matter.
                        eShop5POS.MODEL.t_rm_payflow payInfo = this.bindingPayFlow.Current as eShop5POS.MODEL.t_rm_payflow;
                        // payname and exchange_rate are filled by reference; payname appears in
                        // the failure message of the stored-value branch.
                        RetailGlobal.Bll.GetPaymentInfo(payInfo.pay_way.ToUpper(), ref payname, ref exchange_rate);
                        //具体特殊处理在FrmPaySavCard程序里面
                        if (payInfo.pay_way.ToUpper() == "SHP")
                        {
                            // An "SHP" line whose memo is exactly "领用券" cannot be removed here;
                            // the message tells the cashier to exit directly when it is the only
                            // line.
                            if (payInfo.memo == "领用券")
                            {
                                ShowMessage("领用券付款信息不允许删除，如果信息只有此付款信息可点击直接退出");
                                break;
                            }

                        }
                        if (payInfo.pay_way.ToUpper() == "SAV")
                        {
                            // The stored-value memo is split on '#', and only a three-part memo
                            // supplies an id from its middle part; otherwise -1 is passed. For
                            // "a#17#b" the id is 17. A non-numeric middle part makes TryParse
                            // write 0.
                            string[] memo_array = payInfo.memo.Split('#');
                            int dbSeleIdNo = -1;
                            if (memo_array.Length == 3)
                                int.TryParse(memo_array[1], out dbSeleIdNo);
                            // FrmPaySavCard opens in PayCancel mode to reverse the card payment. A
                            // SavCardAmt of 0 after the dialog is treated as a failed reversal,
                            // and the line is kept.
                            FrmPaySavCard savCardForm = new FrmPaySavCard(SavPayState.PayCancel, payInfo.pay_amount, payInfo.pay_card, payInfo, this._listSaleFlow, payInfo.pay_amount, dbSeleIdNo, null, false);
                            this._needSpecial = false;
                            savCardForm.ShowDialog();
                            if (savCardForm.SavCardAmt == 0)
                            {
                                ShowMessage(string.Format(Language.GetString("0077"), payname));
                                break;
                            }
                        }
                        // An "SHP" line whose memo contains "线上优惠券" needs a second confirmation,
                        // since the prompt warns the coupon cannot be reused. The cancellation is
                        // written to the SHP log before the line is removed.
                        if (payInfo.pay_way.ToUpper() == "SHP" && payInfo.memo.IndexOf("线上优惠券") != -1)
                        {
                            this._needSpecial = false;
                            if (MessageBox.Show("线上优惠券已被使用，取消后不可再重复使用，是否取消？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                break;
                            }
                            Gfunc.WriteSHPLog(true, "线上优惠券" + payInfo.pay_card + "取消");
                        }
                        // The current line is removed from the binding source, and SetTotalAmt
                        // then refreshes the totals on screen.
                        this.bindingPayFlow.RemoveCurrent();


                        SetTotalAmt();
                        ShowMessage(string.Format(Language.GetString(("#0137")), (oldPayAmt - totalPayed + payInfo.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                        break;
                    }
                    else if (this._listPayFlow.Count > 0)
                    {
                        // Outside the IsGZHK flow, a single line with memo "领用券" is removed along
                        // with the temp data and the exit continues. Any other existing pay line
                        // blocks the exit.
                        if (this._listPayFlow.Count == 1 && this._listPayFlow[0].memo == "领用券")
                        {
                            bindingPayFlow.RemoveCurrent();
                            RetailGlobal.Bll.DeleteTempData();
                        }
                        else
                        {
                            this._needSpecial = false;
                            MessageBox.Show("已有付款信息，请先按【整单取消】键取消付款信息再按【取消】返回销售！", RetailGlobal.AppTitle);
                            ShowMessage("已存在付款记录，不能退出！");
                            break;
                        }
                    }
                    
                    // IsTotRollBack stays raised while the "tot" function runs. certUseNum is
                    // reset to an empty map at the same moment.
                    if (!RetailGlobal.IsTotRollBack)
                    {
                        RetailGlobal.IsTotRollBack = true;
                        this._inputText = string.Empty;
                        accountDiscount = true;
                        certUseNum = new Dictionary<string, int>();
                    }

                    this._inputText = string.Empty;
                    // The return to sale works by running the "tot" function; _inputText is
                    // cleared first so leftover input is not read by it.
                    key = this.GetKeyFunc("tot");
                    if (key != null)
                        this.CallKeyFunc(key);
                    if (accountDiscount)
                        RetailGlobal.IsTotRollBack = false;
                    //如果分屏是磅秤 销售结束后 每个重启一下 转换成称重状态
                    if (RetailGlobal.IsDoubleModule && ViceController.ViceManager.GetViceManager().IsOn)
                    {
                        // With the dual-screen module on and its manager active, the second screen
                        // is sent the sale data or told that the sale has ended.
                        this.SendSellDataToViceOrEndSell();
                    }

                    // The return skips the shared CallKeyFunc below, because "tot" has already
                    // been run in this branch.
                    return;
                default:
                    break;

            }
            // A null key, from the digit and reset keys or from a failed lookup, runs nothing.
            if (key != null)
                this.CallKeyFunc(key);
        }

        #endregion

        #region 计价秤事件
        /// <summary>
        /// Invoke runs DisplayWeight on the UI thread and waits for it to finish. Without a window
        /// handle the reading is dropped, because Invoke needs one.
        /// </summary>
        private void BalanceFatory_OnWgtChange(decimal wgt)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new dlgDisplayWgt(this.DisplayWeight), wgt);
            }
        }

        /// <summary>
        /// Scale errors are marshalled to DisplayError the same way, and are also dropped when no
        /// handle exists yet.
        /// </summary>
        private void BalanceFatory_OnError(string msg)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new dlgDisplayErr(this.DisplayError), msg);
            }
        }

        /// <summary>
        /// 称重
        /// </summary>
        /// <param name="weight"></param>
        public void DisplayWeight(decimal weight)
        {
            // When the sale list is empty, the money stays "0.00" and the price labels are left
            // untouched; otherwise the current row of bindingSaleFlow is used.
            lblMoney.Visible = true;
            var blHas = true;
            var totalmoney = "0.00";
            t_rm_saleflow saleFlowInfo = null;
            if (_listSaleFlow == null || _listSaleFlow.Count == 0)
                blHas = false;
            else
                saleFlowInfo = this.bindingSaleFlow.Current as t_rm_saleflow;

            if (RetailGlobal.IsQtyMultiply)
            {
                // With IsQtyMultiply the reading is doubled before it is stored and shown, so 0.75
                // becomes 1.5.
                weight = weight * 2;
            }
            // _weight keeps the latest adjusted reading for the rest of the form.
            _weight = weight;
            if (blHas)
            {
                // Only rows with measure_type "1" get weight times price. For example, 1.5 at
                // 12.00 shows 18.00 in the PosSaleAmtPoint format, while any other row keeps
                // "0.00".
                if (saleFlowInfo.measure_type == "1")//计重  计件的 不计算价格
                {
                    var money = weight * saleFlowInfo.sale_price;
                    totalmoney = money.ToString(RetailGlobal.PosSaleAmtPoint);
                }
                // With IsContinue the money label instead shows the sum of sale_money over every
                // measure_type "1" row, replacing the single-item amount.
                if (RetailGlobal.IsContinue)
                {
                    decimal decToatal = 0;
                    foreach (t_rm_saleflow flow in _listSaleFlow)
                    {
                        if (flow.measure_type != "1") continue;
                        decToatal += flow.sale_money;
                    }
                    totalmoney = decToatal.ToString(RetailGlobal.PosSaleAmtPoint);
                }

                lbPrice.Text = saleFlowInfo.sale_price.ToString();
                lbPriceShow.Visible = true;
                lbPrice.Visible = true;
            }

            // The weight is shown with no format, while the money uses the sale-amount format.
            lblWeight.Text = String.Format("{0}", weight);
            lblMoney.Text = String.Format("{0}", totalmoney);

            lblMoney.Visible = true;
            lblMoneyShow.Visible = true;
        }

        /// <summary>
        /// 显示计价秤的错误
        /// </summary>
        /// <param name="msg"></param>
        public void DisplayError(string msg)
        {
            // The error text takes the place of the weight, and the money and price labels are
            // hidden until DisplayWeight shows them again.
            lblWeight.Text = msg;
            lblMoney.Visible = false;
            lblMoneyShow.Visible = false;
            lbPriceShow.Visible = false;
            lbPrice.Visible = false;
        }

        #endregion


        #region 调整条码称midd样式代码开始
        /// <summary>
        /// 清零
        /// </summary>
        public void BalanceQL()
        {

            //SISS电子秤
            if (RetailGlobal.IsUseScaleAPI)
            {
                // When the scale API is configured, zeroing goes through it and success is
                // reported without checking any result.
                RetailGlobal.EvmetorBalanceFactory.SetZero();
                ShowMessage("清零成功!");
                return;
            }
            // Otherwise only the TLDISMART and DIGI5800 types can be zeroed; any other type only
            // gets a message.
            if (BalanceFatory.Balance != BalanceType.TLDISMART && BalanceFatory.Balance != BalanceType.DIGI5800)
            {
                string tips1 = "当前计价秤不支持清零功能!";
                ShowMessage(tips1);
                return;
            }


            // result starts at 0, so a type with no branch in the switch is reported as a failure.
            int result = 0;

            //解决超时问题
            switch (BalanceFatory.Balance)
            {
                case BalanceType.DIGI5800:
                    decimal wgt = 0.0M;
                    string wgts = string.Empty;
                    BalanceFatory.GetData(BalanceType.DIGI5800, ref wgt, ref wgts);
                    if (RetailGlobal.IsQtyMultiply)
                    {
                        wgt = wgt * 2;
                    }
                    // DIGI5800 is zeroed through its driver's zero command: 240 when the scale takes
                    // it, otherwise 0 and a failure is shown.
                    result = BalanceFatory.SetWieght(BalanceType.DIGI5800) ? PCScaleBalance.Success : 0;
                    break;
                case BalanceType.TLDISMART:
                    // The TLDISMART driver returns its own status code, which is compared with
                    // PCScaleBalance.Success below; on failure the code is shown before the
                    // message.
                    result = TLDISMART.send_zero_stdcall();
                    break;
            }

            if (result != PCScaleBalance.Success)
            {
                ShowMessage(Convert.ToString(result) + " 清零失败!");
                return;
            }
            ShowMessage("清零成功!");
        }
        /// <summary>
        /// 去皮
        /// </summary>
        public void BalanceQp()
        {
            //SISS电子秤
            if (RetailGlobal.IsUseScaleAPI)
            {
                // Tare also goes through the scale API when it is configured, and is reported as
                // done without a result check.
                RetailGlobal.EvmetorBalanceFactory.SetTare();
                ShowMessage("去皮成功!");
                return;
            }

            if (BalanceFatory.Balance != BalanceType.TLDISMART && BalanceFatory.Balance != BalanceType.DIGI5800)
            {
                string tips1 = "当前计价秤不支持去皮功能!";
                ShowMessage(tips1);
                return;
            }
            int result = 0;
            // A buffer with capacity 20 is handed to the driver's clear-tare call.
            System.Text.StringBuilder sWgt = new System.Text.StringBuilder(20);
            switch (BalanceFatory.Balance)
            {
                case BalanceType.TLDISMART:
                    // The TLDISMART tare status is checked against PCScaleBalance.Success, just as
                    // zeroing is.
                    result = TLDISMART.clear_tare_stdcall(sWgt);
                    break;
            }

            if (result != PCScaleBalance.Success)
            {
                ShowMessage(Convert.ToString(result) + " 清皮失败!");
                return;
            }
            ShowMessage("清皮成功! ");
        }
        #endregion

        #region 调价客户端

        /// <summary>
        /// 执行保存操作
        /// </summary>
        public void GoToChangeSalePrice(string PXOrDY)
        {
           
            // The client is launched only when the system parameter ChangeSalePrice or TakeGoods
            // equals "1"; otherwise the call does nothing.
            if (RetailGlobal.Bll.GetSysParm("ChangeSalePrice") == "1" || RetailGlobal.Bll.GetSysParm("TakeGoods") == "1")
            {
                //接收数据传到SISS.FOOD.Client
                string v_sn = RetailGlobal.Bll.GetSysParm("ChangeSalePriceSN");
                // These stored parameters are passed on in this order after the branch and cashier
                // numbers.
                string v_sp = RetailGlobal.Bll.GetSysParm("ChangeSalePriceSP");
                string v_pconfig = RetailGlobal.Bll.GetSysParm("ChangeSalePriceDBU");
                string v_user = RetailGlobal.Bll.GetSysParm("ChangeSalePriceDBP");
                string v_date = RetailGlobal.Bll.GetSysParm("ChangeSalePriceDBN");
                bool createdNew;//检查进程是否启动
                // The named mutex is only a probe for another holder of "EVMETOR.FOOD.Client". It is
                // closed straight away in both branches, so this form never keeps holding it.
                Mutex _singleton = new Mutex(true, "EVMETOR.FOOD.Client", out createdNew);
                // createdNew is false when the mutex name already has a holder, so the client is
                // taken as running and is not started a second time.
                if (!createdNew)
                {
                    //进程已经开启
                    _singleton.Close();
                    _singleton = null;
                    this._needSpecial = false;
                    MessageBox.Show("程序已开启，进程为SISS.FOOD.Client！", RetailGlobal.AppTitle);
                    return;
                }
                _singleton.Close();
                _singleton = null;
                // The launched program sits in the ChangesalePrice folder under the startup path.
                // Its arguments form one comma-joined string: branch, cashier, the five
                // parameters, then PXOrDY.
                System.Diagnostics.Process.Start(Application.StartupPath + @"\ChangesalePrice\EVMETOR.FOOD.Client.exe",
                    RetailGlobal.BranchNo + "," + RetailGlobal.CashierNo + "," + v_sn + "," + v_sp + "," + v_pconfig + "," + v_user + "," + v_date + "," + PXOrDY);
            }
        }
        #endregion

        #region 关闭POS

        /// <summary>
        /// 关闭POS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClose_Click(object sender, System.EventArgs e)
        {
            //关闭当前窗口的时候。退出当前登录的操作员
            if (this._posState == PosOpState.PLU)
            {
                // Closing is allowed only in PLU state; in any other state the click does nothing.
                // Before closing, the salesman and certUseNum are cleared and the login form is
                // told to return to login.
                RetailGlobal.SaleMan = string.Empty;
                _frmLogin.LoginParm = "RETURN LOGIN";
                this._needSpecial = false;
                certUseNum = new Dictionary<string, int>();
                //先关闭副屏子窗口
                if (this.frmdouble != null)
                {
                    // The second-screen form is closed first so it does not stay open after this
                    // form closes.
                    this.frmdouble.Close();
                }
                this.Close();

            }

        }

        #endregion

		
        #region 返回最小化窗口

        /// <summary>
        /// 返回到最小化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMinBox_Click(object sender, System.EventArgs e)
        {
            // The form is only minimized; the sale state and timers are left as they are.
            this.WindowState = FormWindowState.Minimized;
        }
        #endregion

        #region //小票号动态显示
        /// <summary>
        /// 销售单号动态显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_recepNo_Tick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 控制显示位置的动态显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_changelocation_Tick(object sender, System.EventArgs e)
        {
            // Each tick swaps the places of the number panel and the total panel in the title
            // table.
            ChangeControlLocaitonRandom();
        }
        /// <summary>
        /// 改变控件的 当前位置
        /// </summary>
        public void ChangeControlLocaitonRandom()
        {
            // If the number panel sits to the right of the total panel, the total moves to column
            // 2 and the number to column 0, and otherwise the reverse, so every call swaps them.
            Point sss = panelTitleNum.Location;
            if (sss.X > pl_lbTotalAmt.Location.X)
            {
                this.tpSaleTitle.SetColumn(pl_lbTotalAmt, 2);
                this.tpSaleTitle.SetColumn(panelTitleNum, 0);
            }
            else
            {
                this.tpSaleTitle.SetColumn(pl_lbTotalAmt, 0);
                this.tpSaleTitle.SetColumn(panelTitleNum, 2);
            }
        }
        /// <summary>
        /// 控制显示位置的动态显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_changepaylocation_Tick(object sender, EventArgs e)
        {
            // Each tick sets payLocation to a value from 0 to 4, because the upper bound of Next
            // is exclusive.
            System.Random ro = new Random();
            int p = ro.Next(0, 5);
            payLocation = p;
        }

        private void timer_amthavepoint_Tick(object sender, EventArgs e)
        {
            System.Random ro = new Random();
            // p runs from 0 to 8. With Va25 set, the amount always shows decimals. Otherwise
            // decimals are hidden when p is below ControlShowAmtPoint: a setting of 3 hides them
            // for 0, 1 and 2, about 3 ticks in 9.
            int p = ro.Next(0, 9);
            if (RetailGlobal.Va25)
            {
                this._blAmtHavePoint = true;
                return;
            }
            if (p < RetailGlobal.ControlShowAmtPoint)
            {
                this._blAmtHavePoint = false;

            }
            else
            {
                this._blAmtHavePoint = true;
            }
        }
        private void timertimer_cursor_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 定时器：主要实现无操作时退出，网络状态检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerIdle_Tick(object sender, System.EventArgs e)
        {
            // The whole tick is wrapped so that an exception in one tick is swallowed and the
            // timer keeps running.
            try
            {
                #region 定时器计算
                // Each of the three counters goes up by one per tick, so every limit below is
                // counted in ticks.
                this._intIdle++;
                this._testNetIdle++;
                this._checkNetIdle++;
                #endregion
                #region 退出待机
                // The lock screen appears once idle ticks exceed ScreenTime; a ScreenTime of 0 or
                // less turns it off. When _autoPos is true no lock is shown, but the counter is
                // still reset.
                if (this._intIdle > RetailGlobal.ScreenTime && RetailGlobal.ScreenTime > 0)
                {
                    if (this._autoPos == false)
                    {
                        FrmLoginLock fll = new FrmLoginLock();
                        fll.LoginParm = "SCREEN";
                        // The timer is stopped while the modal lock is open and started again
                        // afterwards.
                        this.timerIdle.Enabled = false;
                        fll.TopMost = true;
                        this._needSpecial = false;
                        fll.ShowDialog();
                    }

                    this._intIdle = 0;
                    this.timerIdle.Enabled = true;
                }
                #endregion
                #region 定时查看网络是否连接服务器
                // The limit is CheckNetTime times 60 ticks, so a setting of 5 gives 300.
                // BeginInvoke queues SetConectStatus on the UI thread without waiting for it.
                if (this._checkNetIdle > RetailGlobal.CheckNetTime * 60 && RetailGlobal.CheckNetTime > 0)
                {
                    UpConStatus up = new UpConStatus(this.SetConectStatus);
                    this.BeginInvoke(up);

                   
                }
                #endregion

                #region 定时查询平台消息
                if (this._testNetIdle > this._testNetWorkTime && this._testNetWorkTime > 0)
                {
                    // IsGetMsgByThread decides whether getMsg runs on a new thread or is queued
                    // onto the UI thread.
                    if (RetailGlobal.IsGetMsgByThread)
                    {
                        Thread t = new Thread(this.getMsg);
                        t.Start();
                    }
                    else
                    {
                        UpMsg ups = new UpMsg(getMsg);
                        this.BeginInvoke(ups);
                    }
                }
                #endregion
                #region 消息闪烁
                if (this.lbMsgInfo.Text.Length > 0 && lbMsgInfo.Visible)
                {
                    // While the label is visible and has text, its colour swaps between red and
                    // yellow on each tick.
                    this.lbMsgInfo.ForeColor = (this.lbMsgInfo.ForeColor == Color.Red) ? System.Drawing.Color.Yellow : System.Drawing.Color.Red;
                }
                #endregion
                // The clock label shows RetailGlobal.DefDateTime, not the local clock read here.
                this.lbTime.Text = RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ex)
            {
            }
        }

        #region 获取微订单是否有新订单
        private void timer_CHOrder_Tick(object sender, System.EventArgs e)
        {
            #region ////接收外卖订单
            // Orders are polled only while RetailGlobal.IsConnectonServer is true.
            if (RetailGlobal.IsConnectonServer)
            {

                #region 判断是否有需要处理的微订单  门店小票查询功能及抹零功能
                string[] _OrderCount;
                try
                {
                    // The reply is split on commas into new and total counts, so "2,5" gives 2 and
                    // 5. A missing part or a non-numeric value sets both to 0.
                    _OrderCount = RetailGlobal.ServerBll.CheckNewChOrderNew(RetailGlobal.BranchNo).Split(new char[] { ',' });
                    ChOrderCount = Convert.ToInt32(_OrderCount[0]);
                    _ChOrderCount_total = Convert.ToInt32(_OrderCount[1]);
                }
                catch (Exception ex)
                {
                    ChOrderCount = 0;
                    _ChOrderCount_total = 0;
                }

                // The prefix is 9 characters long, so the length test below is true only when
                // order text was added to it.
                string str = "新消息[F10]:";


                if (ChOrderCount > 0)
                {
                    str += string.Format("外卖单:新订单[{0}],未处理[{1}],", ChOrderCount, _ChOrderCount_total);
                }

                // The trailing comma is trimmed and the text cut to 20 characters plus "...". With
                // nothing new, the label keeps its old text.
                if (str.Length > 9)
                {
                    str = str.TrimEnd(new char[] { ',' });
                    if (str.Length > 20)
                    {
                        str = str.Substring(0, 20) + "...";
                    }
                    this.lbMsgInfo.Text = str;
                }
                #endregion
            }
            #endregion

        }
        #endregion


        #region 自动获取打印 主线程打印没有延迟
        private void timer_AutoPrint_Tick(object sender, EventArgs e)
        {
            // Auto-printing runs only with WddAutoDeal set; the queue is created on first use.
            if (RetailGlobal.WddAutoDeal)
            {
                if (this.autoPrintQueue == null) this.autoPrintQueue = new ConcurrentQueue<eShop5POS.MODEL.AutoPrint>();
                // Nothing is printed while SystemRestTime.IsFree returns false; the item simply
                // waits for a later tick.
                if (SystemRestTime.IsFree())//不在打印小票的时间中 线程枷锁了都是不在打印小票的时间中
                {
                    eShop5POS.MODEL.AutoPrint printModel;
                    // TryPeek leaves the item queued until it prints, so a failed item is retried
                    // on the next tick.
                    if (this.autoPrintQueue.TryPeek(out printModel))
                    {
                        // Each tick makes up to three print attempts for the head item.
                        for (int i = 0; i < 3; i++)
                        {
                            if (AutoPrintBill(printModel))//第一次打印不成功打印是否成功使用三次
                            {
                                // After a success, up to four TryDequeue calls are made to take
                                // the printed item off the queue.
                                int tryCount = 0;
                                while (true)//删除第一条进入队列的打印项目 如果并发情况下可能会导致错误
                                {
                                    if (this.autoPrintQueue.TryDequeue(out printModel)) break;
                                    else if (tryCount >= 3) break;

                                    tryCount++;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        private bool AutoPrintBill(eShop5POS.MODEL.AutoPrint printModel)
        {
            bool printed = false;
            // When connected, the server is asked whether the sheet may still be printed. If not,
            // the refusal is logged and true is returned, so the caller dequeues the sheet as
            // handled. Without a connection the check is skipped.
            if (RetailGlobal.IsConnectonServer)//对微信订单判断是否还可以打印  一个大于七天日期的小票有可能订单打印 所以如果不能打印不在打印
            {
                if (!RetailGlobal.ServerBll.CheckWOrderAllowPrinted(printModel.sheet_no))
                {
                    RetailGlobal.Bll.WriteInfoLog(string.Format("微订单：{0} 已经处理或者打印，不再进行自动打印机"
                        , printModel.sheet_no));
                    return true;
                    //如果订单已经结单 终止打印机
                }
            }
            try
            {
                // The printer is opened, the line buffer cleared, the header and the item body
                // from Header and Detail added, and the buffer sent. An exception logs its message
                // and returns false, so the item stays queued.
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(string.Empty, false);
                Gfunc.PrintVipDecAtOnce(printModel.Header, printModel.Detail);
                Gfunc.SendToPrint(false);
                RetailGlobal.PosPrinter.ClosePrinter();
                printed = true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(ex.Message);
            }
            return printed;
        }
        #endregion


        #region Methods

        private void lbMsgInfo_Click(object sender, EventArgs e)
        {
            GetMsgHandler();
        }

        /// <summary>
        /// 通过检查消息的个数显示订单信息
        /// </summary>
        public void GetMsgHandler()
        {
            #region 销售界面点击消息调价界面不允许弹出
            // Messages cannot be opened while in PAY state.
            if (this._posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            //如果当前操作为调价状态
            if (this.Price || this.PromotionProject)
            {
                // In price-adjust or promotion mode, the price update dialog opens instead.
                // Messages are refreshed afterwards when MsgOrWorderOrPrice is 1 or more.
                FrmUpdatePrice FrmUpdatePriceObj = new FrmUpdatePrice(true, false);
                this._needSpecial = false;
                FrmUpdatePriceObj.ShowDialog();
                if (MsgOrWorderOrPrice >= 1)
                {
                    getMsg();
                }
                return;
            }
            #endregion 

            if (lbMsgInfo.Text.Contains("外卖单"))
            {
                // Label text containing "外卖单" opens the order list for today, from midnight, which
                // is the date string converted back, up to now.
                FunKeyCH(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
            }
            else if (MsgOrWorderOrPrice == 0)
            {
                // MsgOrWorderOrPrice of 0 opens the system message dialog.
                FrmSysMsg frmSysMsgObj1 = new FrmSysMsg();
                this._needSpecial = false;
                frmSysMsgObj1.ShowDialog();

            }

                #region  判断订单信息 消息调价  消息订单
            else if (MsgOrWorderOrPrice == 1)//系统消息
            {
                // With a value of 1, system messages come first, then the other order list when
                // _WorderCount_total is positive, then the takeaway list.
                if (MsgCount > 0)//有消息
                {
                    FrmSysMsg frmSysMsgObj = new FrmSysMsg();
                    this._needSpecial = false;
                    frmSysMsgObj.ShowDialog();
                }

                else if (_WorderCount_total > 0)//显示微订单
                {
                    FunKeyWRD(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
                }

                else if (_ChOrderCount_total > 0)//显示外卖单
                {
                    FunKeyCH(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
                }

            }

            else 
            {
                // Any other value opens the selection form, which gets this form as its owner
                // argument.
                FrmMsgSelect frmMsgSelectObj = new FrmMsgSelect(this);
                this._needSpecial = false;
                frmMsgSelectObj.ShowDialog();
            }
            #endregion

            if (MsgOrWorderOrPrice >= 1)
            {
                // The message counts are refreshed after any dialog when MsgOrWorderOrPrice is 1
                // or more.
                getMsg();
            }
        }

        private void lbVipName_Click(object sender, EventArgs e)
        {

        }

        private void picVipMore_Click(object sender, EventArgs e)
        {
            // A member card must have been read first; the detail form is opened with its card_id.
            if (VipInfo == null)
            {
                MessageBox.Show("请先刷会员！");
                return;
            }
            FrmVipMainMore fvm = new FrmVipMainMore(this.VipInfo.card_id);
            fvm.ShowDialog();
        }

        private void picNotice_Click(object sender, EventArgs e)
        {
            // The notice icon opens the same message handling as clicking the message label.
            GetMsgHandler();
        }

        private void picNotice_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip shows msg_notice when it is set and a default hint otherwise; any
                // exception is swallowed.
                PictureBox picBox = sender as PictureBox;
                if (!string.IsNullOrEmpty(this.msg_notice))
                {
                    toolTip1.Show(this.msg_notice, picBox);

                }
                else
                {
                    toolTip1.Show("系统公告、调价信息等", picBox);
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, before the base form
            // disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
