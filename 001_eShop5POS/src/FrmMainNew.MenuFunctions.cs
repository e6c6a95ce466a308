/*
 * Handles the main cashier window's menu commands: member lookup, cashier reconciliation, system
 * setup, password change, promotion plan and item lookup, and recalling a past receipt. Most
 * handlers first refuse to run while the sale is in PosOpState.PAY, and several then run
 * Gfunc.PosCheckGrant or a server connection test before opening a modal form. Each
 * MessageBox.Show and ShowDialog call here is preceded by clearing _needSpecial. ItemQuery feeds a
 * chosen barcode back through FunKeyPLU as if it had been entered, and may follow it with a
 * quantity prompt. VipBillQuery loads a stored transaction into the sale and payment bindings,
 * switches the form to PosOpState.LOOK, restores the member shown, and can reprint the receipt
 * through either a PC cash-drawer printer object or RetailGlobal.PosPrinter.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using EVMETOR.MODEL;

using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.Common;
using EVMETOR.Balance;
using EVMETOR.ESHOP5.Kezhi;
using System.Collections.Generic;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    ///  收银机主窗口
    /// </summary>
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 带菜单的界面

        /// <summary>
        /// 会员查询 实现菜单方法
        /// </summary>
        public void VipQuery()
        {
            // The server connection is tested before the pay-state check, so a lost connection is
            // reported even during payment, and nothing else runs.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                this._needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }

            FrmVipQueryChoose frmVipQueryChoose;
            // Only a parameter value of exactly "1" lets the current member's card be handed to
            // the dialog; any other value opens the dialog with no card.
            bool _Hfk = RetailGlobal.Bll.GetSysParm("pos_open_vipdec") == "1" ? true : false;
            //开关开上且已录入会员时，会员查询直接带出此卡号
            if (_Hfk && this.VipInfo != null && !string.IsNullOrEmpty(this.VipInfo.card_id))
            {
                //不需要输入卡号直接调用刷卡等功能
                frmVipQueryChoose = new FrmVipQueryChoose(VipInfo.card_id);
            }
            else
            {
                frmVipQueryChoose = new FrmVipQueryChoose();
            }
            this._needSpecial = false;
            DialogResult dr = frmVipQueryChoose.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // The isVipBuy branch never logs a member in; it acts only when the card picked in
                // the dialog equals the card already on the sale, and otherwise does nothing.
                if (frmVipQueryChoose.isVipBuy)//购物券增值
                {
                    if (this.VipInfo != null && this.VipInfo.card_id != "" && this.VipInfo.card_id == frmVipQueryChoose.CardNo)
                    {

                        // The flag is set on the member even when the promotion pass below is
                        // skipped because PlusVipNoQuery is on or no card id is present.
                        _vipInfo.isVipPlus = true;

                        if (!RetailGlobal.PlusVipNoQuery && this._vipInfo != null && !string.IsNullOrEmpty(this._vipInfo.card_id))
                        {

                            PromotionsService.VipPlus power = new PromotionsService.VipPlus();
                            string promError = string.Empty;
                            // Each sale line is passed to ApplyVipPlusPromotion together with the
                            // whole list by ref, so the call may change prices on the list the
                            // grid is bound to.
                            foreach (t_rm_saleflow _sale in _listSaleFlow) // 查找商品级VIP+
                            {
                                power.ApplyVipPlusPromotion(this._vipInfo, _sale, ref _listSaleFlow, ref promError);
                            }

                            // After promotions the totals, line ids and grid binding are refreshed
                            // so the screen shows the changed amounts.
                            this.SetTotalAmt();
                            this.ResetSaleFlowId();
                            this.bindingSaleFlow.ResetBindings(false);

                        }
                    }
                }
                else
                {
                    // For any other OK result the card number read in the dialog is logged in as
                    // the member of the current sale.
                    this.VipLogin(frmVipQueryChoose.CardNo);
                }
            }
        }

        /// <summary>
        /// 收银对账 实现菜单方法
        /// </summary>
        public void CashAccount()
        {
            //判断收银员是否被授权
            string OperID = RetailGlobal.CashierNo;
            string errorMsg = "";

            // Reconciliation is refused during payment and, below, while any sale line is still on
            // screen, so it only runs between sales.
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage("付款状态下不能使用[收银对账]功能！");
                return;
            }

            if (this.bindingSaleFlow.Count > 0)
            {
                this.ShowMessage(Language.GetString("#0516"));
                return;
            }

            // OperID and errorMsg go in by ref, so the grant check can return an operator id and a
            // refusal reason; on refusal the reason is shown and the input line cleared.
            if (!Gfunc.PosCheckGrant(ref OperID, PosGrant.CashCount, ref errorMsg))
            {
                this.ShowMessage(errorMsg);
                this.ClearInput();
                return;
            }

            //判断是否有未完成的挂单
            int Count;
            // The held-bill check runs only when IsExitHangBill is set; any positive count of
            // bills held by this cashier blocks reconciliation and the count is formatted into the
            // message.
            if (RetailGlobal.IsExitHangBill)
            {
                Count = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);

                if (Count > 0)
                {
                    this._needSpecial = false;
                    MessageBox.Show(string.Format(Language.GetString("#0515"), Count), RetailGlobal.AppTitle);
                    return;
                }
            }

            this._needSpecial = false;
            FrmAccount frm = new FrmAccount();
            frm.ShowDialog();
            // When the account form reports a logout, the user is logged out and the login form is
            // told to treat the close as a shift change before this window closes.
            if (frm.IsLogout)
            {
                Gfunc.UserLogOut();
                this._frmLogin.LoginParm = "CHANGE"; //change 交接班/ exit 退出
                this.Close();

            }
        }

        /// <summary>
        /// 系统设置 实现菜单方法
        /// </summary>
        public void SysSetUp()
        {
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }

            //判断收银员是否被授权
            string OperID = RetailGlobal.CashierNo;
            // _msgString is used here as the output buffer for the grant check's refusal text,
            // which is then shown as the message.
            if (!Gfunc.PosCheckGrant(ref OperID, PosGrant.PosSysAdmin, ref this._msgString))
            {
                this.ShowMessage(this._msgString);
                this.ClearInput();
                return;
            }

            this._needSpecial = false;
            FrmSysSetup frmSysSetup = new FrmSysSetup();
            frmSysSetup.ShowDialog();
        }

        /// <summary>
        /// 收银修改登陆密码 实现菜单方法
        /// </summary>
        public void ChangePwd()
        {
            // Password change needs no sale in payment, the ChgOperPwd grant, the online flag and
            // a live server connection, checked in that order.
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }

            //判断收银员是否被授权
            string OperID = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref OperID, PosGrant.ChgOperPwd, ref this._msgString))
            {
                this.ShowMessage(this._msgString);
                this.ClearInput();
                return;
            }

            //必须连接后台才可以 修改密码
            if (!ThreadPosOnline.IsOnline)
            {
                this._needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            // A second, live connection test follows the cached IsOnline flag; both failures show
            // the same message.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                this._needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            this._needSpecial = false;
            FrmChangePwd frmChangePwd = new FrmChangePwd();
            frmChangePwd.ShowDialog();
        }


        /// <summary>
        /// 分页促销计划查询
        /// </summary>
        public bool PromotionPlanQuery()
        {
            // Returns false only when blocked by the pay state; otherwise true once the dialog
            // closes, whatever the user did in it.
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }

            FrmPromotionPlanQuery frmProPlan = new FrmPromotionPlanQuery();
            this._needSpecial = false;
            frmProPlan.ShowDialog();
            return true;
        }

        /// <summary>
        /// 商品全信息查询
        /// </summary>
        public bool ItemQuery()
        {
            if (this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }
            //判断收银员是否被授权
            string OperID = RetailGlobal.CashierNo;
            // Item lookup requires the ItemQuery grant; a refusal returns false after showing the
            // reason.
            if (!Gfunc.PosCheckGrant(ref OperID, PosGrant.ItemQuery, ref this._msgString))
            {
                this.ShowMessage(this._msgString);
                this.ClearInput();
                return false;
            }
            // The line count before the lookup is kept so the quantity step below can tell whether
            // the chosen item actually added a sale line.
            int Count = this.bindingSaleFlow.Count;
            // Exactly one lookup form is used: the stock form when ItemQueryStockQty is set, else
            // the old form when IsPosItemSelectOld is set, else the default form.
            if (RetailGlobal.ItemQueryStockQty)
            {
                FrmItemStockQuery form = new FrmItemStockQuery();
                this._needSpecial = false;
                form.ShowDialog();
                //如果查询的窗体 有选中的数据 那么将条码赋值 return true
                if (form.itemF5 != string.Empty)
                {
                    // The chosen code is put into _inputText and FunKeyPLU(false) processes it as
                    // though it had been typed or scanned.
                    this._inputText = form.itemF5.ToString();
                    FunKeyPLU(false);
                }
            }
            else if (RetailGlobal.IsPosItemSelectOld)
            {
                FrmItemQueryOld form = new FrmItemQueryOld();
                this._needSpecial = false;
                form.ShowDialog();
                //如果查询的窗体 有选中的数据 那么将条码赋值 return true
                if (form.itemF5 != string.Empty)
                {
                    this._inputText = form.itemF5.ToString();
                    FunKeyPLU(false);
                }
            }
            else
            {
                FrmItemQuery form = new FrmItemQuery();
                this._needSpecial = false;
                form.ShowDialog();
                //如果查询的窗体 有选中的数据 那么将条码赋值 return true
                if (form.itemF5 != string.Empty)
                {
                    this._inputText = form.itemF5.ToString();
                    FunKeyPLU(false);
                }
            }

            //一般用不上在 这里体现 因为 前面赋值只有一件一件的增加 这里是最后添加自动输入 数量
            if (bindingSaleFlow.Count > Count && RetailGlobal.IsAutoShowNum
                && !RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsSumItem)
            {
                if (bindingSaleFlow != null && bindingSaleFlow.Count > 0)
                {
                    // The binding's Current row is taken as the line just added by FunKeyPLU.
                    t_rm_saleflow t_rm_saleflow = (bindingSaleFlow.Current as t_rm_saleflow);
                    // A blank measure type is normalised to "0"; only type "0" gets the quantity
                    // prompt, other types keep the quantity set when the line was added.
                    if (string.IsNullOrEmpty(t_rm_saleflow.measure_type.Trim()))
                    {
                        t_rm_saleflow.measure_type = "0";
                    }
                    //扫码一次默认的 数量1 不能 叠加 就检查
                    if (t_rm_saleflow.measure_type == "0")
                    {
                        // IsInputNum is raised only for the duration of this FunKeyNum call and
                        // lowered straight after.
                        this.IsInputNum = true;
                        FunKeyNum(t_rm_saleflow);
                        this.IsInputNum = false;
                    }
                }
            }

            // True is returned whether or not an item was chosen or a quantity entered.
            return true;
        }

        /// <summary>
        /// 调出小票 实现菜单方法
        /// </summary>
        public void VipBillQuery()
        {

            // Recalling a receipt needs a live server connection, since member and point figures
            // are read from the server below.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                this._needSpecial = false;
                MessageBox.Show(Language.GetString("#0022"), RetailGlobal.AppTitle);
                return;
            }

            // The member's card_flowno is passed to the receipt query dialog, or empty text when
            // no member is entered.
            string vipNo = this.VipInfo != null ? this.VipInfo.card_flowno : string.Empty;

            // The dialog receives the member's card_flowno and hands back the flow number, a
            // reprint flag and a cancel flag.
            FrmVipBillQueryFlowNo frmPlugIn = new FrmVipBillQueryFlowNo(vipNo);
            this._needSpecial = false;
            frmPlugIn.ShowDialog();

            // The flow number and reprint flag are stored before the cancel check, so they are
            // kept even when the user cancels.
            this._lookBillFlowNo = frmPlugIn.FlowNo;
            this._bIsPrintAgaint = frmPlugIn.RePrint;
            if (frmPlugIn.IsCancel)
            {
                this.ShowMessage(Language.GetString("#0087"));      //已经取消操作
                return;
            }

            // Both lists are replaced with the stored lines and payments of the chosen flow,
            // discarding whatever sale was on screen.
            this._listSaleFlow = RetailGlobal.Bll.GetListSaleFlow(string.Empty, LookBillFlowNo);
            this._listPayFlow = RetailGlobal.Bll.GetListPayFlow(string.Empty, LookBillFlowNo);

            //重打印时  是否打印 会员本单消费积分明细：打印  Y/ 不打印  N
            bool _vipPrt = RetailGlobal.PrtVipConsumePoints;
            // Lines are scanned in order: a 'B' line sets Return and the scan continues, the first
            // 'A' line sets Sale and stops it; for example B, B, A ends as Sale, and lines after
            // that 'A' are not looked at for member data.
            foreach (t_rm_saleflow _sf in this._listSaleFlow)
            {
                // For a line carrying a card id, while connected, the member and three point
                // figures for this flow are reloaded; a later carded line overwrites the earlier
                // one's values.
                if (!string.IsNullOrEmpty(_sf.card_id) && RetailGlobal.IsConnectonServer)
                {
                    t_rm_vip_info _info = CommonMethod.GetVipInfo(_sf.card_id, 0, RetailGlobal.VipdctType);
                    if (_info != null)
                    {
                        this._vipInfo = _info;
                        this._vipSaleState = true;

                        decimal point = new decimal();
                        object oPoint = RetailGlobal.ServerBll.GetVipPayPoint(this.LookBillFlowNo, _sf.branch_no, _sf.card_id);
                        if (oPoint != null)
                        {
                            // TryParse leaves the value at 0 when the server returns text that is
                            // not a number, and the value also stays 0 when the result is null.
                            decimal.TryParse(oPoint.ToString(), out point);
                        }
                        this._vipCurPoint = point;

                        decimal remainPoint = new decimal();
                        object oremainPoint = RetailGlobal.ServerBll.GetVipPayRemainPoint(this.LookBillFlowNo, _sf.branch_no, _sf.card_id);
                        if (oremainPoint != null)
                        {
                            decimal.TryParse(oremainPoint.ToString(), out remainPoint);
                        }
                        this._vipRePrintRemainPoint = remainPoint;

                        decimal vpoint = new decimal();
                        object ovPoint = RetailGlobal.ServerBll.GetVipPVpoint(LookBillFlowNo, _sf.branch_no, _sf.card_id);
                        if (ovPoint != null)
                        {
                            decimal.TryParse(ovPoint.ToString(), out vpoint);

                        }
                        _vipCurVipPoint = vpoint;
                    }
                }

                if (_sf.sell_way == 'A')
                {
                    this._curSaleWay = PosSaleWay.Sale;
                    break;
                }

                if (_sf.sell_way == 'B')
                {
                    this._curSaleWay = PosSaleWay.Return;
                    continue;
                }
            }

            // Rebinding to the new lists and resetting both bindings makes the grids show the
            // recalled transaction.
            this.bindingSaleFlow.DataSource = this._listSaleFlow;
            this.bindingPayFlow.DataSource = this._listPayFlow;

            this.bindingSaleFlow.ResetBindings(false);
            this.bindingPayFlow.ResetBindings(false);

            // A flow with no lines or no payments is treated as not found: the message is shown,
            // both bindings are emptied and the form state is left as it was.
            if (this.bindingSaleFlow.Count == 0 || this.bindingPayFlow.Count == 0)
            {
                this.ShowMessage(Language.GetString("#0189"));
                this.bindingPayFlow.Clear();
                this.bindingSaleFlow.Clear();
                return;
            }

            // Moving both bindings to their last rows makes Current refer to the last sale line
            // and last payment, which the closing message relies on.
            this._posState = PosOpState.LOOK;
            this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
            this.bindingPayFlow.Position = this.bindingPayFlow.Count - 1;
            this.SetTotalAmt();

            // The member is resolved again from the first payment's vip_no; when found, this
            // replaces any member set in the line scan above.
            if (bindingPayFlow.Count > 0)
            {
                t_rm_payflow payflow = _listPayFlow[0];
                string vipNo1 = payflow.vip_no;
                if (!String.IsNullOrEmpty(vipNo1))
                {
                    t_rm_vip_info _info = CommonMethod.GetVipInfo(vipNo1, 0, RetailGlobal.VipdctType);
                    if (_info != null)
                    {
                        // When the local account list for the flow exists its figures overwrite
                        // the member's counts, points and balance and _islocalremain is set;
                        // otherwise _islocalremain is cleared and the server figures stay.
                        t_rm_vip_acclist _acclist = RetailGlobal.Bll.GetAccList(frmPlugIn.FlowNo);
                        if (_acclist != null)
                        {
                            _info.acc_num = _acclist.Acc_Num;
                            _info.dec_num = _acclist.Dec_Num;
                            // Use_Num is converted to int and the balance kept as text with two
                            // decimals, so a residual of 12.5 is stored as "12.50".
                            _info.use_num = Convert.ToInt32(_acclist.Use_Num);
                            _vipCurPoint = _acclist.Cur_Num;
                            _info.residual_amt = _acclist.Residual_Amt.ToString("0.00");
                            _vipCurVipPoint = _acclist.Vip_acc;
                            _islocalremain = true;
                        }
                        else
                        {
                            _islocalremain = false;
                        }
                        this._vipInfo = _info;
                        this._vipSaleState = true;
                        this.SetVip();
                    }
                }
            }

            if (this._bIsPrintAgaint)
            {
                // The balance object decides the print path: with a printer name set and a PC
                // balance, that object opens and finally prints and closes; otherwise
                // RetailGlobal.PosPrinter is opened, cut and closed directly.
                BalanceBase balance = BalanceFatory.GetBll(BalanceFatory.Balance);
                #region MyRegion

                // A first payment with pay way "CFP" is printed entirely by TendPrint using the
                // current member's card_flowno and name, skipping the receipt layout below.
                if (_listPayFlow[0].pay_way.Equals("CFP") == true)
                {
                    TendPrint(LookBillFlowNo, this.VipInfo.card_flowno, this.VipInfo.vip_name, this._listSaleFlow, this._listPayFlow[0].sell_way.ToString());
                }
                else//非拿缴费
                {
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance)
                    {
                        ((IPCPrinterCashDrawerBase)balance).OpenPrinter();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    }

                    // With advance titles on and no title printed yet, three blank lines are fed
                    // and the paper cut before the title, so the title starts a fresh receipt.
                    if (RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");

                        RetailGlobal.PosPrinter.PrintCut();
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                    }

                    // The header is printed once per receipt, preceded by an empty line only when
                    // no title has just been printed.
                    if (!_bIsPrintHeader)
                    {
                        if (!_bIsPrintTitle)
                        {
                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                        }
                        PrintHeader(_listSaleFlow, _listPayFlow, true);
                        _bIsPrintHeader = true;
                    }

                    this.PrintSaleItem(_listSaleFlow);

                    //W订单打印会员 收货人地址

                    bool isWStore = false;
                    DataTable dt = null;
                    // A first payment whose trimmed voucher_no is exactly 24 characters is treated
                    // as a W order; the first detail row's card, name and balance are copied onto
                    // every payment for printing.
                    if (_listPayFlow.Count > 0 && _listPayFlow[0].voucher_no.Trim().Length == 24)
                    {
                        isWStore = true;
                        dt = RetailGlobal.Bll.GetWOrderNewDetail(_listPayFlow[0].voucher_no.Trim());
                        if (dt.Rows.Count > 0)
                        {
                            foreach (t_rm_payflow item in _listPayFlow)
                            {
                                item.pay_card = dt.Rows[0]["card_id"].ToString();
                                item.pay_card_name = dt.Rows[0]["vip_name"].ToString();
                                item.remainMoney = SIString.TryDec(dt.Rows[0]["residual_amt"].ToString());
                            }
                            _isWStorePrintScore = true;
                        }
                    }

                    //G广州会销
                    if (gzcustomer_info != null)
                    {
                        gzcustomer_info = null;
                    }
                    if (_listPayFlow.Find(delegate(t_rm_payflow t) { return t.pay_way == "GZH"; }) != null && RetailGlobal.IsConnectonServer)
                    {
                        // The filter text quotes the first payment's flow number, doubling any
                        // single quote in it.
                        DataTable dgzh = RetailGlobal.ServerBll.GetGZHCustomer("and flow_no='" + (_listPayFlow[0].flow_no ?? string.Empty).Replace("'", "''") + "'");
                        if (dgzh.Rows.Count > 0)
                        {
                            WebServicePosInfo.t_rm_gzcustomer _t_gzcc = new WebServicePosInfo.t_rm_gzcustomer();
                            _t_gzcc.flow_no = dgzh.Rows[0]["flow_no"].ToString().Trim();
                            _t_gzcc.cust_name = dgzh.Rows[0]["cust_name"].ToString().Trim();
                            _t_gzcc.cust_man = dgzh.Rows[0]["cust_man"].ToString().Trim();
                            _t_gzcc.cust_tel = dgzh.Rows[0]["cust_tel"].ToString().Trim();
                            _t_gzcc.cust_addr = dgzh.Rows[0]["cust_addr"].ToString().Trim();
                            _t_gzcc.cust_other1 = dgzh.Rows[0]["cust_other1"].ToString().Trim();
                            _t_gzcc.cust_other2 = dgzh.Rows[0]["cust_other2"].ToString().Trim();
                            gzcustomer_info = _t_gzcc;
                        }
                    }
                    //G广州会销


                    this.PrintPayInfo(_listPayFlow, _listSaleFlow, RetailGlobal.PrtVipReprint, false);

                    //W订单打印收货信息
                    if (isWStore && dt != null && dt.Rows.Count > 0)
                    {
                        List<PrintString> LWS = new List<PrintString>();
                        LWS.Add(new PrintString("微单号:" + dt.Rows[0]["sheet_no"].ToString()));
                        if (dt.Rows[0]["deal_type"].ToString() == "1")
                        {
                            LWS.Add(new PrintString("收货人:" + dt.Rows[0]["orderman"].ToString()));
                            LWS.Add(new PrintString("收货人电话:" + dt.Rows[0]["ordertel"].ToString()));
                            string straddress = "收货地址:" + dt.Rows[0]["send_address"].ToString();
                            // The address is measured in bytes under Encoding.Default against
                            // PrtLen; when too long it is cut into 16-character pieces, so a
                            // 40-character address gives pieces of 16, 16 and 8, and exactly 32
                            // gives two pieces.
                            if (Encoding.Default.GetByteCount(straddress) > RetailGlobal.PrtLen)
                            {
                                int num = straddress.Length / 16;
                                for (int i = 0; i < num + 1; i++)
                                {
                                    if (straddress.Length - 16 * i > 0)
                                    {
                                        LWS.Add(new PrintString(straddress.Substring(16 * i, straddress.Length - 16 * i > 16 ? 16 : straddress.Length - 16 * i)));
                                    }
                                }
                            }
                            else
                            {
                                LWS.Add(new PrintString("收货地址:" + dt.Rows[0]["send_address"].ToString()));
                            }
                            LWS.Add(new PrintString("送货时间:" + Convert.ToDateTime(dt.Rows[0]["dealtime"].ToString()).ToString("yyyy-MM-dd HH:mm")));
                        }

                        this.PrintOut(LWS);
                    }
                    //礼券
                    if (RetailGlobal.PrtGiftCert)
                    {
                        List<PrintString> LG = new List<PrintString>();
                        DataTable gtb = RetailGlobal.ServerBll.GetGiftCertInfoBySaleFlowNo(_lookBillFlowNo);
                        if (!RetailGlobal.PosPrinter.IsWindowPrinter)
                        {
                            if (gtb != null && gtb.Rows.Count > 0)
                            {

                                LG.Add(new PrintString(" ", RetailGlobal.PrtLen, TextAlign.Left));
                                LG.Add(new PrintString("购物券", RetailGlobal.PrtLen, TextAlign.Center, RetailGlobal.PrtBigFont));
                                LG.Add(new PrintString("您本单消费获得以下购物券：", RetailGlobal.PrtLen, TextAlign.Left));
                                foreach (DataRow r in gtb.Rows)
                                {
                                    string cname = r["memo"].ToString().Trim();
                                    string cmoney = r["gift_money"].ToString().Trim();
                                    string cno = r["giftcert_no"].ToString().Trim();
                                    // cert_type "2" is printed with the unit 折; every other type
                                    // uses 元.
                                    string punit = r["cert_type"].ToString().Trim() == "2" ? "折" : "元";

                                    LG.Add(new PrintString("券号【" + cno + "】", RetailGlobal.PrtLen, TextAlign.Left));
                                    LG.Add(new PrintString("说明【" + cname + "】", RetailGlobal.PrtLen, TextAlign.Left));
                                    LG.Add(new PrintString("面额【" + cmoney + punit + "】", RetailGlobal.PrtLen, TextAlign.Left));
                                    if (RetailGlobal.PrtGiftVaildDate)
                                    {
                                        string vdate = r["giftcert_day"].ToString().Trim();
                                        LG.Add(new PrintString("有效期【" + vdate + "】", RetailGlobal.PrtLen, TextAlign.Left));
                                    }

                                    if (RetailGlobal.PrtGiftWeek)
                                    {
                                        string cweek = r["week"].ToString().Trim();
                                        // A week list that has a comma after its first character
                                        // loses its last character and gets the 星期 prefix, so
                                        // "1,3," prints as 星期1,3; anything else prints 无效.
                                        if (!string.IsNullOrEmpty(cweek) && cweek.IndexOf(",") > 0)
                                        {
                                            cweek = "星期" + cweek.Substring(0, cweek.Length - 1);
                                        }
                                        else
                                        {
                                            cweek = "无效";
                                        }
                                        LG.Add(new PrintString("使用日【" + cweek + "】", RetailGlobal.PrtLen, TextAlign.Left));
                                    }
                                    if (RetailGlobal.PrtGiftUseAmt)
                                    {
                                        string cuseamt = r["consume_amt"].ToString().Trim();
                                        // An empty or zero minimum spend prints 不限制; other values
                                        // are rounded to two places, so "50.456" prints as 50.46元.
                                        if (string.IsNullOrEmpty(cuseamt))
                                        {
                                            cuseamt = "不限制";
                                        }
                                        else if (decimal.Parse(cuseamt) == 0)
                                        {
                                            cuseamt = "不限制";
                                        }
                                        else
                                        {
                                            cuseamt = Math.Round(decimal.Parse(cuseamt), 2).ToString() + "元";
                                        }
                                        LG.Add(new PrintString("最低使用消费额【" + cuseamt + "】", RetailGlobal.PrtLen, TextAlign.Left));
                                    }

                                    LG.Add(new PrintString(" ", RetailGlobal.PrtLen, TextAlign.Left));


                                }
                                this.PrintOut(LG);
                            }
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.Coupon = gtb;
                        }
                    }
                    ////打印尾部
                    this.PrintFooter(true);
                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    if (RetailGlobal.IsAdvancePrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                    }

                    //判断是否为PC钱柜
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName)
                        && balance != null
                        && balance._isPCBalance)
                    {
                        ((IPCPrinterCashDrawerBase)balance).StartPrintAndClose();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.PrintCut();
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                    //打印结束关闭 二次打印标志
                    this._bIsPrintAgaint = false;
                }

                #endregion

            }

            // Every recall that reaches this point is written to the system log at debug level
            // with its flow number.
            this._msgString = "查询交易。交易流水号：" + LookBillFlowNo;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, this._msgString, this._msgString, LogErrorLevel.Debug);

            // Because of the positions set earlier, these are the last sale line and last payment
            // of the recalled transaction.
            t_rm_saleflow fs = (t_rm_saleflow)this.bindingSaleFlow.Current;
            t_rm_payflow gd = (t_rm_payflow)this.bindingPayFlow.Current;

            this._msgString = Language.GetString("#0192");
            // A spec_flag of "pv", in any letter case, prefixes the last line's card id to the
            // message; the flow number and payment time fill the message's placeholders.
            if (fs.spec_flag.ToLower() == "pv")
            {
                this._msgString = "会员[" + fs.card_id.Trim() + "]消费->" + this._msgString;
            }
            //恢复会员积分显示
            RetailGlobal.PrtVipConsumePoints = _vipPrt;
            this.ShowMessage(string.Format(this._msgString, LookBillFlowNo, gd.oper_date.ToString("yyyy.MM.dd HH:mm")));

        }


        #endregion
    }
}
