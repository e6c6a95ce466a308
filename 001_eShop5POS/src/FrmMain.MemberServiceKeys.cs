/*
 * Handles the cashier's function keys for member and service operations on the main POS form. Each
 * public method checks a chain of preconditions (server reachability, an operator grant through
 * Gfunc.PosCheckGrant, not being in the PAY state) and then opens a modal form or starts an
 * external program. Several methods share FrmMain state: _listSaleFlow holds the current sale
 * lines and bindingSaleFlow shows them. When a dialog changes those lines, the code resets the
 * bindings, renumbers lines with ResetSaleFlowId and recalculates totals with SetTotalAmt. The
 * deposit path saves a customer order with one pay line, prints a receipt and then resets the sale
 * state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using eShop5POS.Commen;
using System.Data;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// 功能说明：
    /// 进入我的电脑－控制面板－区域语言选项，将区域语言设置为中文/Chinese（PRC），否则在显示价格时会出现＃符号。
    /// </summary>
    public partial class FrmMain : Form,IFrmMain
    {
        #region --08 控件事件--

        #region 会员服务
       
        /// <summary>
        /// Opens the member query chooser. On OK with isVipBuy for the card already logged in, the
        /// sale is marked as a renewal and renewal promotions are reapplied. On OK otherwise, the
        /// chosen card is logged in through VipLogin. Any other dialog result leaves the sale
        /// untouched.
        /// </summary>
        public void VipQuery()
        {
            // The connection check runs first, so an offline POS returns before the PAY-state
            // check and before any dialog opens.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            // Member changes are refused once the POS is in the PAY state, so sale lines are not
            // altered during payment.
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmVipQueryChoose fm;
            //如果会员续费，那么会员账号框里默认出来，防止再次输入会员卡号，要弹出输入密码的界面
            var isDecVip = RetailGlobal.Bll.GetSysParm("pos_open_vipdec") == "1";
            // A card number is passed only when a member is logged in with a non-empty card_id.
            if (isDecVip && VipInfo != null && !string.IsNullOrEmpty(VipInfo.card_id))
            {
                fm = new FrmVipQueryChoose(VipInfo.card_id);
            }
            else
            {
                fm = new FrmVipQueryChoose();
            }
            _needSpecial = false;
            
            DialogResult isOk = fm.ShowDialog();
            
            if (isOk == DialogResult.OK)
            {
                if (fm.isVipBuy)
                {
                    // A renewal is recognised only when the card bought in the dialog equals the
                    // logged-in card; a purchase for another card changes nothing on the current
                    // sale.
                    if (VipInfo != null && VipInfo.card_id != "" && VipInfo.card_id == fm.CardNo)
                    {
                        //声明本次是会员续费
                        _vipInfo.isVipPlus = true;
                        //会员日 续费不进行会员日折扣校验
                        if(!RetailGlobal.PlusVipNoQuery) {
                            // Each sale line is passed to ApplyVipPlusPromotion together with the
                            // whole list by reference, so the promotion can rewrite line prices.
                            if(_vipInfo != null && !string.IsNullOrEmpty(_vipInfo.card_id)) {
                                var vipPlus = new PromotionsService.VipPlus();
                                var retrunMsg = string.Empty;
                                foreach(var sale in _listSaleFlow) {
                                    vipPlus.ApplyVipPlusPromotion(_vipInfo, sale, ref _listSaleFlow, ref retrunMsg);
                                }
                                // After the promotions, totals are recomputed and line ids
                                // renumbered. The grid is then rebound without a schema change
                                // (ResetBindings(false)) so the display shows the new prices.
                                SetTotalAmt();
                                ResetSaleFlowId();
                                bindingSaleFlow.ResetBindings(false);
                            }
                        }
                    }
                }
                else
                {
                    // For a non-renewal OK, the card number from the dialog becomes the sale's
                    // member.
                    VipLogin(fm.CardNo);
                }


               
            }
        }
        #endregion


        #region --02 会员服务--

        /// <summary>
        /// Uses the same guard order as VipQuery (connection, then PAY state) but opens a different
        /// chooser. Its dialog result is not read, so the sale is not changed here.
        /// </summary>
        public void VELREVIAVipQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmVELREVIAVipQueryChoose fm = new FrmVELREVIAVipQueryChoose();
            _needSpecial = false;
            DialogResult isOk = fm.ShowDialog();
           
        }
        #endregion

        #region 计次
       
        /// <summary>
        /// The grant check comes before the connection check, so an operator without the JCRecharge
        /// grant sees the refusal text even when offline. PosCheckGrant takes oper by ref and fills
        /// msg when it refuses.
        /// </summary>
        public void JiCiRecharge()
        {
            // 计次充值权限之前是计次卡销售权限
            string oper = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref oper, PosGrant.JCRecharge, ref msg))
            {
                _needSpecial = false;
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }

            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmJiCiRecharge fm = new FrmJiCiRecharge();
            _needSpecial = false;
            fm.ShowDialog();
        }
      
        /// <summary>
        /// Follows the same order as JiCiRecharge but checks the JCSale grant. The dialog result is
        /// stored but not read afterwards.
        /// </summary>
        public void JiCiConsume()
        {
            // 计次销售权限之前是计次消费权限
            string oper = RetailGlobal.CashierNo;
            string msg = "";
            bool isSale = Gfunc.PosCheckGrant(ref oper, PosGrant.JCSale, ref msg);
          
            if (!isSale)
            {
                _needSpecial = false;
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            FrmJiCiConsume fm = new FrmJiCiConsume();
            _needSpecial = false;
            DialogResult isOk = fm.ShowDialog();
        }
        
        #endregion

        private void JiCiPackageRecharge()
        {

        }

        private void JiCiPackageRetOrder()
        {

        }
        #region 增值服务
       
        /// <summary>
        /// Value-added service query: connection check, then PAY-state check, then a modal
        /// FrmVASQuery whose result does not touch the sale.
        /// </summary>
        public void VASQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmVASQuery fm = new FrmVASQuery();
            _needSpecial = false;
            DialogResult isOk = fm.ShowDialog();
        }
        #endregion
        #region 租金服务
       
        /// <summary>
        /// Rent service uses the same guard chain as VASQuery and does not change the sale.
        /// </summary>
        public void RentQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmRentService fm = new FrmRentService();
            _needSpecial = false;
            DialogResult isOk = fm.ShowDialog();
         
        }
        #endregion
        #region 物业接待服务

        /// <summary>
        /// Reception service uses the same guard chain as VASQuery and does not change the sale.
        /// </summary>
        public void Reception()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmReception fm = new FrmReception();
            _needSpecial = false;
            DialogResult isOk = fm.ShowDialog();
        }
        #endregion

        #region Record

        //记录销售员，在POS上称为记录，在全渠道叫导购
        public void Record()
        {
            // The PAY state is checked first. Unlike the other keys, being offline does not abort:
            // FrmRecord opens in limited mode (false) after a warning.
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmRecord fm = null;
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                fm = new FrmRecord(false);
                MessageBox.Show(@"断网模式下部分功能将被限制", RetailGlobal.AppTitle);
            }
            else
            {
                fm = new FrmRecord(true);
            }
           
            _needSpecial = false;
            DialogResult isOk = fm.ShowDialog();
            if (isOk == DialogResult.OK)
            {
                // On OK, RecordGuideDiscount may change line discounts through ref _listSaleFlow.
                // The binding is then reset, the cursor moved to the last row, ids renumbered,
                // both grids redrawn and the total recomputed.
                RecordGuideDiscount(ref _listSaleFlow);
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                ResetSaleFlowId();
                GvSaleFlow.Refresh();
                GvSaleFlowNt.Refresh();
                SetTotalAmt();
            }

        }
        #endregion
       
        #region 数字键盘
        //数字键盘
        public void KeyBoardInputMode()
        {
            // The keyboard mode switch is delegated entirely to ChangeKeyBoard.
            ChangeKeyBoard();
        }

        #endregion
        #region 一键登录

        /// <summary>
        /// Builds a back-office login URL from the cashier number, the encrypted password and an
        /// expiry stamp, logs a masked copy, then copies the URL or opens it in a browser. It is
        /// refused when offline.
        /// </summary>
        public void FunKeyLogin()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show("断网模式下该功能不可用！",RetailGlobal.AppTitle);
                return;
            }

            //获取当前时间毫秒数加30秒，用来自动登录的时间戳，超时无法自动登录（防恶意爆破攻击）
            long nowTimeMiseconds;
            // The stamp is UtcNow plus 30 seconds, in milliseconds since the Unix epoch. Its
            // decimal digits are turned into bytes with the default code page and then
            // base64-encoded for the _r parameter; for example, a stamp of 1000 gives the string
            // "1000", which becomes "MTAwMA==".
            var utc = DateTime.UtcNow;
            var timeStr =
                utc.AddSeconds(30)
                    .Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            nowTimeMiseconds = (long)timeStr.TotalMilliseconds;
            var encodestr = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(nowTimeMiseconds + ""));
            //在URL中加入密码字段（加密） 同时防止故意加载URL地址（浏览器也可限制URL加载）
            
            string loginUrl = RetailGlobal.HttpAddress + "login.aspx?oper_id=" + RetailGlobal.CashierNo + "&psw=" + Gfunc.Encrypt(RetailGlobal.CashierPassword) + "&isPOS=1&_r=" + encodestr; ;
            // The logged URL is identical to loginUrl except that the psw value is replaced by
            // ***, so the log does not contain the encrypted password.
            string logUrl = RetailGlobal.HttpAddress + "login.aspx?oper_id=" + RetailGlobal.CashierNo + "&psw=***&isPOS=1&_r=" + encodestr;
            RetailGlobal.Bll.WriteOtherLog("一键登录地址：" + logUrl);

            // With XPOneKeyLogin, the URL goes to the clipboard to be pasted within the 30-second
            // window. Otherwise a configured browser (ExplorerAddrCk with a non-empty
            // ExplorerAddrText) is started with the URL as its argument; failing that, the shell
            // opens the URL with its default handler. The main form is minimised in every branch.
            if (RetailGlobal.XPOneKeyLogin)
            {
                Clipboard.SetDataObject(loginUrl);
                MessageBox.Show("已将登录地址复制到剪贴板,请在30秒内粘贴到浏览器地址栏进行访问,超时该地址将失效！",RetailGlobal.AppTitle);
                
                WindowState = FormWindowState.Minimized;
            }
            else
            {
               
                if (RetailGlobal.ExplorerAddrCk && !String.IsNullOrEmpty(RetailGlobal.ExplorerAddrText))
                {
                    WindowState = FormWindowState.Minimized;
                    System.Diagnostics.Process.Start(RetailGlobal.ExplorerAddrText, loginUrl);
                }
                else
                {
                    WindowState = FormWindowState.Minimized;
                    // 浏览器适应
                    System.Diagnostics.Process.Start(loginUrl);
                }
            }
           
        }

        #endregion
        #region 重置环境
        /// <summary>
        /// 重置环境
        /// </summary>
        public void FunReset()
        {
            // Starts the transfer program from the application folder only if no process with that
            // name is running. GetProcessesByName matches names without the .exe extension, which
            // is why the check omits it while Process.Start uses the full file name.
            if (Process.GetProcessesByName("EVMETOR.bakbsTransfer").Length > 0)
            {
                _needSpecial = false;
                MessageBox.Show("传输服务已运行！",RetailGlobal.AppTitle);
                return;
            }
            Process.Start(Application.StartupPath + "\\EVMETOR.bakbsTransfer.exe");
           
            _needSpecial = false;
            MessageBox.Show("传输服务已启动成功！",RetailGlobal.AppTitle);
        }
        #endregion

        #region 充值卡

        /// <summary>
        /// Sums sale_money over lines that have a giftcert_no and Gift_type "1", and returns true
        /// if any line matched. Because amt is reset to 0 first, a false result always comes with
        /// amt 0. Example: lines (cert A, type "1", 50), (cert B, type "2", 30) and (no cert, 20)
        /// give amt 50 and true.
        /// </summary>
        public bool ReSetGiftCert(List<t_rm_saleflow> saleList,ref decimal amt)
        {
            amt = 0;
            var flg = false;
            foreach (var t in saleList)
            {
                if (!String.IsNullOrEmpty(t.giftcert_no) && t.Gift_type == "1")
                {
                    amt =amt +t.sale_money ;
                    flg = true;
                }
            }
            return flg;

        }

        #endregion

        #region 订金收取

        /// <summary>
        /// Deposit collection passes five guards in order: connection, not in return mode, not in
        /// training mode, not in the PAY state, and an empty sale list. The last guard means a
        /// deposit is always a transaction of its own with no goods.
        /// </summary>
        private void FunKeyOrdAmt()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            
            if (CurSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                MessageBox.Show("退货状态下订金收取不可用！",RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show("订金收取在培训模式下不可用",RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (_listSaleFlow.Count > 0)
            {
                _needSpecial = false;
                MessageBox.Show("有销售商品订金收取不可用",RetailGlobal.AppTitle);
                return;
            }
            FrmCustomerAmt fm = new FrmCustomerAmt();
            _needSpecial = false;
            DialogResult isOk = fm.ShowDialog();
            if (isOk == DialogResult.OK)
            {
                var cusOrder = fm.CusOrder;

                // The deposit is recorded as a single pay line: pay_way ORD, RMB at rate 1,
                // sale_amount 0 and pay_amount equal to the deposit, so money is taken without
                // goods. sell_way is the current sale way cast to char.
                t_rm_payflow walFlow = new t_rm_payflow();
                walFlow.pay_way = "ORD";
                walFlow.pay_name = "订货订金";
                walFlow.coin_no = "RMB";
                walFlow.coin_rate = 1;

                walFlow.sale_amount = 0;
                walFlow.pay_amount = cusOrder.CusOrdAmt;
                walFlow.sell_way = Convert.ToChar(CurSaleWay);
                walFlow.memo = "ORDER_PAY";
                
                // A new flow number is taken before saving. If SavePosCusAmt throws, the error is
                // shown and the method returns before any printing or ResetSaleState, so the
                // screen stays as it was.
                string flowNo = Gfunc.GetFlowNo();

                try
                {
                    RetailGlobal.Bll.SavePosCusAmt(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrder, walFlow);
                }
                catch (Exception ex)
                {
                    _needSpecial = false;
                    MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message, RetailGlobal.AppTitle);
                    return;
                }
                
                // A PC-type balance device with a printer name opens through
                // IPCPrinterCashDrawerBase; otherwise the POS printer is opened by name and port.
                // The same condition later picks the matching close call, so open and close always
                // go through the same device.
                var balance = BalanceFatory.GetBll(BalanceFatory.Balance);
                if (!String.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance)
                {
                    ((IPCPrinterCashDrawerBase) balance).OpenPrinter();
                }
                else
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                }
                saleMore = DiffSaleItem(_listSaleFlow);
                PrintHeaderO();
                var print = new List<PrintString>();
                if (RetailGlobal.IsPrintAtOnce) // 是保存即打印
                {
                    // In print-at-once mode, a dashed separator of PrtLen characters is added
                    // first. A negative PrtLen is clamped to 0, which produces an empty line.
                    print.Add(new PrintString("".PadLeft((RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen), '-')));
                }
                
                string end = string.Empty;
                end = Language.GetString("#0294") + SaleTotalAmt.ToString();
                PrintHeaderDetail(print, "", end);
                //order
                print.Add(new PrintString("交易类型:预付订金"));
                // The deposit amount is printed with two decimals; for example, 100 prints as
                // 100.00.
                print.Add(new PrintString("订金金额:" + cusOrder.CusOrdAmt.ToString("0.00")));
                print.Add(new PrintString("客户名称:" + cusOrder.CusName));
                print.Add(new PrintString("客户电话:" + cusOrder.CusTel));
                print.Add(new PrintString("客户地址:" + cusOrder.CusAddr));
                print.Add(new PrintString(""));
                print.Add(new PrintString("客户签名:"));

                PrintOut(print);
                PrintFooter(true);

                _bIsPrintHeader = false;

                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
                // Runs only in print-at-once mode with advance title printing, and only once. It
                // prints three blank lines and a cut, then the next receipt's title, and sets
                // _bIsPrintTitle so the title is not printed again.
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                {
                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                    RetailGlobal.PosPrinter.PrintCut();

                    PrintTitle(true);
                    _bIsPrintTitle = true;
                }
                if (!String.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance) //打印机
                {

                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    ((IPCPrinterCashDrawerBase) balance).StartPrintAndClose();
                }
                else
                {
                    RetailGlobal.PosPrinter.ClosePrinter();
                }

               
                // The sale state is reset only after a successful save and print.
                ResetSaleState();
            }
        }
        #endregion

        #region 折扣券

        /// <summary>
        /// The discount coupon is refused when offline and when restoring goods sale prices is
        /// turned on for this sale. FrmInputZKQ receives the member and the sale list and may
        /// change the lines.
        /// </summary>
        public void FunKeyZKQ()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_recoverGoodsSalePrice)
            {
                _needSpecial = false;
                MessageBox.Show("目前该单已开启恢复商品售价功能，折扣券功能暂不可用！",RetailGlobal.AppTitle);
                return;
            }
            FrmInputZKQ fm = new FrmInputZKQ(_vipInfo, _listSaleFlow);
            _needSpecial = false;
            fm.ShowDialog();
            if (fm.DialogResult == DialogResult.OK)//refresh after FunkeyZKQ
            {
                string temp = RetailGlobal.GiftCertNos;
                // Appends "number|value" to the comma-separated GiftCertNos, adding a comma only
                // when the list is not empty. Example: "" becomes "A1|10", and a second coupon
                // makes it "A1|10,B2|5".
                RetailGlobal.GiftCertNos = temp + ((RetailGlobal.GiftCertNos == "") ? "" : ",") + fm._giftCertNo + "|" + fm._giftVal.ToString();
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                ResetSaleFlowId();
                GvSaleFlow.Refresh();
                GvSaleFlowNt.Refresh();
                SetTotalAmt();
            }
        }
        #endregion
        #region 电子秤
        public void FunKeyDZC()
        {
            string msg = "";
            string person = RetailGlobal.CashierNo;
            // Requires the BalanceSetup grant. The scale program must then exist before
            // RunElectronicScale is called, which repeats that file check and also requires a
            // registered PosId.
            if (!Gfunc.PosCheckGrant(ref person, PosGrant.BalanceSetup, ref msg))
            {
                _needSpecial = false;
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (File.Exists(Application.StartupPath + "\\EVMETOR.ElectronicScale.exe"))
            {
                RunElectronicScale();
            }
            else
            {
                _needSpecial = false;
                MessageBox.Show("未发现有效电子秤程序，请前往前台设置进行下载或更新！", RetailGlobal.AppTitle);
            }
        }    

        private void RunElectronicScale()
        {
            string exeName = "EVMETOR.ElectronicScale.exe";
            string formCall = Application.StartupPath + "\\" + exeName;
            if (File.Exists(formCall) == false)
            {
                _needSpecial = false;
                MessageBox.Show("未发现有效电子秤程序：" + exeName,RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(RetailGlobal.PosId))
            {
                _needSpecial = false;
                MessageBox.Show("本机尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中登记POS机。",RetailGlobal.AppTitle);
                return;
            }
            string password = "";
            
            // The program receives space-separated arguments in a fixed order: the literal ESHOP5,
            // the quoted password, branch, store, cashier and POS id.
            string paramString = "";
            paramString = paramString + " ESHOP5";        //第1个固定的
            paramString = paramString + " \"" + password +"\"";  //第2个是软件本身的权限密码，为避免被人调用所以加的
            paramString = paramString + " " + RetailGlobal.BranchNo;
            paramString = paramString + " " + RetailGlobal.StoreNo;
            paramString = paramString + " " + RetailGlobal.CashierNo;
            paramString = paramString + " " + RetailGlobal.PosId;
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.FileName = formCall;
            processInfo.Arguments = paramString;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = processInfo;
            _needSpecial = false;
            process.Start();
        }       
        #endregion

        #region --10 公用方法--
        /// <summary>
        /// 检查单据是否可以被引用
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool checkWOrderNewState(string sheetNo)
        {
            // The server state decides the result. "1" (already referenced) and "2" (cancelled)
            // show a message and return false; any other value returns true.
            var isCorrect = true;
            var newState = String.Empty;
            newState = RetailGlobal.Bll.checkWOrderNewState(sheetNo);
            if (newState == "1")
            {
                isCorrect = false;
                _needSpecial = false;
                MessageBox.Show("您所引用的单据" + sheetNo + "已经被引入，请取消交易！", RetailGlobal.AppTitle);
            }
            else if (newState == "2")
            {
                isCorrect = false;
                _needSpecial = false;
                MessageBox.Show("您所引用的单据" + sheetNo + "已经被取消，请取消交易！", RetailGlobal.AppTitle);
            }
            return isCorrect;
        }
        #endregion
        #region 	上门取货
        public void FunKeySMG()
        {

            // Pickup orders need a server connection first and then the SMGOrder grant. A refusal
            // is shown through ShowMessage with the text PosCheckGrant wrote into _msgString, and
            // the input box is cleared.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            var oper = RetailGlobal.CashierNo;
                if (!Gfunc.PosCheckGrant(ref oper, PosGrant.SMGOrder, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput();
                    return;
                }

            // FrmSOrder receives this form, so the dialog can act on the main form while it is
            // open.
            FrmSOrder fm = new FrmSOrder(this);

            fm.ShowDialog();
        }
        #endregion
        #endregion

    }
}
