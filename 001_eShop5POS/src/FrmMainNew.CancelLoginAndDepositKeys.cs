/*
 * Handles several function keys of the main POS form. These are deleting a sale row, one-key web
 * login, starting the transfer and scale programs, collecting an order deposit and entering a
 * discount coupon. Row deletion works on bindingSaleFlow and the list behind it, which is
 * _listSaleFlow. It then redraws the grid, recalculates totals, saves the temporary sale and
 * writes logs. Most branches set _needSpecial to false before opening a modal MessageBox or
 * dialog. The deposit key prints its own receipt and ends with ResetSaleState.
 */
using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Only in the PLU state during a sale or return does this delete a row. In the PAY state
        /// it only clears the customer display when there are no payment rows. Every other state
        /// shows a message and does nothing.
        /// </summary>
        private void FunKeyCAN()
        {
            // IsGZHK blocks the whole cancel key before any state is checked.
            if (IsGZHK)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // The copy is passed by ref to PosCheckGrant, so the call can change it without
            // touching RetailGlobal.CashierNo.
            string cashierNoTemp = RetailGlobal.CashierNo;
            ShowMessage("取消操作中！");
            if (_posState == PosOpState.PLU && (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return))
            {
                #region 浏览页面删除小票中的记录
                int rows;
                if (bindingSaleFlow.Count > 0)
                {
                    // The permission check comes before any confirmation, so an unauthorised
                    // cashier never reaches the delete prompts.
                    if (!Gfunc.PosCheckGrant(ref cashierNoTemp, PosGrant.DeleteRow, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }
                    //该功能受参数管理
                    if (RetailGlobal.IsDelItemType)
                    {
                        // If the user answers Yes, _isCancel is set and the method returns without
                        // deleting, while any other answer goes on to the deletion below. A press
                        // made while _isCancel is already set clears it and the message, then
                        // returns.
                        if (!_isCancel)
                        {
                            _needSpecial = false;
                            if (MessageBox.Show(Language.GetString("#0133"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                _isCancel = true;
                                ShowMessage(Language.GetString("#0134"));
                                ClearInput();
                                return;
                            }
                        }
                        else
                        {
                            _isCancel = false;
                            ShowMessage("");
                            return;
                        }
                    }
                    rows = Gfunc.TypeToInt(InputText, -1);
                    // A typed row number is one-based and is used only when it is from 1 up to Count. Any other
                    // input, including non-numeric text (which parses to -1), falls back to the
                    // grid's current row.
                    if (rows <= 0 || rows > bindingSaleFlow.Count)
                    {
                        rows = bindingSaleFlow.Position;
                    }
                    else
                    {
                        // Converts the typed one-based number to the grid index, so input "3"
                        // selects index 2.
                        rows = rows - 1;
                    }

                    t_rm_saleflow saleRow = (t_rm_saleflow)bindingSaleFlow[rows];
                    //这里不允许单独对套餐明细进行删除
                    if (saleRow.suit_flag == "N")//套餐明细
                    {
                        // A package detail row (suit_flag "N") is blocked only while its parent
                        // still exists. The parent is the "Y" row whose item_no equals the
                        // detail's suit_item_no and whose flow_id equals its parent_flowid. A
                        // detail row with no parent can be deleted.
                        var listSaleFlow = bindingSaleFlow.DataSource as List<t_rm_saleflow>;//销售列表
                        if (listSaleFlow.Exists(x => (x.item_no == saleRow.suit_item_no) && (x.suit_flag == "Y") && (x.flow_id == saleRow.parent_flowid)))
                        {
                            ShowMessage("不允许单独删除套餐明细，请删除对应的主套餐！");
                            return;
                        }
                    }

                    if (saleRow.pro_flag == "1") //有影视服务的商品不允许删除.
                    {
                        ShowMessage(Language.GetString("#0135"));
                        ClearInput();
                        return;
                    }

                    // Continuous weighing of a weighed item not yet flagged IsContiue needs
                    // confirmation that the goods left the scale. Yes subtracts the row from the
                    // running weight and amount totals. No returns before anything has changed.
                    if (RetailGlobal.IsContinue && "1".Equals(saleRow.measure_type) && !saleRow.IsContiue)
                    {
                        _needSpecial = false;
                        if (MessageBox.Show("是否已取下秤上相应重量的商品", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            _totalWeight -= saleRow.sale_qnty;
                            _totalAmt -= saleRow.sale_money;
                        }
                        else
                        {
                            return;
                        }
                    }

                    // Moves the selection before removal. With 5 rows and Position 2, Position
                    // becomes 3. A Position of 0 is left as it is.
                    if (bindingSaleFlow.Position >= 1)
                    {
                        bindingSaleFlow.Position = bindingSaleFlow.Count - 2;
                    }
                    // The customer display gets the row in mode 3 while the row is still in the
                    // list.
                    if (RetailGlobal.DevOSDWriter != null)
                    {
                        eShop5POS.Device.OSDFunction.SendData2OSD(3
                            , eShop5POS.Device.OSDFunction.SetSale2OSD(saleRow, CurSaleWay)
                            , false);
                    }
                    //将商品从销售列表中移出
                    bindingSaleFlow.Remove(saleRow);
                    // Deleting a package row also removes every detail row with suit_item_no equal
                    // to its item_no and parent_flowid equal to its flow_id. These are removed
                    // from the underlying list, not through the binding source, so the grid must
                    // be refreshed afterwards.
                    if (saleRow.suit_flag == "Y")//如果删除的是主套餐行
                    {
                        List<t_rm_saleflow> list = bindingSaleFlow.DataSource as List<t_rm_saleflow>;//销售列表
                        List<t_rm_saleflow> listSuit = list.FindAll(
                            x => (x.suit_flag == "N") 
                                && (x.suit_item_no == saleRow.item_no) 
                                && (x.parent_flowid == saleRow.flow_id));
                        if (listSuit != null && listSuit.Count > 0)
                            foreach (t_rm_saleflow itemSuit in listSuit)
                            {
                                list.Remove(itemSuit);
                            }
                    }
                    bindingSaleFlow.MoveLast();
                    // Refreshing the CurrencyManager and invalidating the grid makes it show rows
                    // that were removed directly from the list.
                    CurrencyManager cm = (CurrencyManager)GvSaleFlow.BindingContext[bindingSaleFlow];
                    if (cm != null) cm.Refresh();
                    GvSaleFlow.Invalidate(true);
                    //20160422退货商品不可以进行修改
                    if (saleRow.sale_price != 0 && CurSaleWay != PosSaleWay.Return)
                    {
                        // Called with the row's full quantity only for priced rows outside return
                        // mode. Rows with a price of zero and return rows skip it.
                        SaleQtyDecInPLU(_listSaleFlow, saleRow, saleRow.sale_qnty);
                    }
                    // This tests the payment rows, not the sale rows. With no payments it clears
                    // the matched-item display, resets _currentrow to -1 and drops any CRD order
                    // state.
                    if (bindingPayFlow.Count == 0)
                    {
                        SetMatchItem("暂无", string.Empty);
                        _currentrow = -1;

                        if (IsCRD)
                        {
                            IsCRD = false;
                            crdOrderAmt = 0;
                        }
                    }
                    // For returns with promotion enabled, the level code comes from the VIP card
                    // type in VIP sale state. Otherwise it comes from MemberKeZhi when its
                    // discountflag is not "1", and stays empty in every other case. Return
                    // promotions are then recalculated over the remaining rows.
                    if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                    {
                        string levelcode = "";
                        if (_vipSaleState)
                        {
                            levelcode = VipInfo.card_type;
                        }
                        else
                        {
                            if (MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                            {
                                levelcode = MemberKeZhi.levelCode;
                            }
                        }
                        //退货流水
                        PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, ((_vipSaleState && (VipInfo != null)) || (!_vipSaleState && (MemberKeZhi != null))), levelcode, _vipInfo, VipTypeClsDiscount);
                    }
                    if (BalanceFatory.Balance == BalanceType.ACSSY)//如过是乐为证
                    {
                        // After MoveLast this is the last remaining row, or null when the list is
                        // now empty.
                        var sale = bindingSaleFlow.Current as t_rm_saleflow;
                        var bll = new PosBll();
                        var currbll = BalanceFatory.GetBll(BalanceFatory.Balance);
                        var acssyBll = (ACSSY)currbll;
                        bll.ShowPriceVIVA(sale,acssyBll.SendData);
                    }
                    //删单行打印小票
                    if (RetailGlobal.IsPrintAtOnce)
                    {
                        //暂时打印的小票添加退货和正常销售的标志
                        if (CurSaleWay == PosSaleWay.Return)
                        {
                            // The printed row is marked 'A' for return mode and 'B' otherwise.
                            saleRow.sell_way = 'A';
                        }
                        else
                        {
                            saleRow.sell_way = 'B';
                        }
                        // With IsRiOpenWindow set, a return made from a sheet (_IsReturnBySheet)
                        // is not printed, while every other case prints. Each print is bracketed
                        // by OpenPrinter and ClosePrinter.
                        if (RetailGlobal.IsRiOpenWindow)
                        {
                            if (CurSaleWay != PosSaleWay.Return || (!_IsReturnBySheet))
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                //删单打印的小票 在小票后面空一行 由于删的时候会退库存
                                PrintAtOnceSaleRow(saleRow, "", "", true, false);
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                            //删单打印的小票 在小票后面空一行 由于删的时候会退库存
                            PrintAtOnceSaleRow(saleRow, "", "", true, false);
                            RetailGlobal.PosPrinter.ClosePrinter();
                        }                            
                    }
                    // Data and bindings are rebuilt and the last row selected before totals are
                    // set. SaveTempSaleRow comes last, so the saved temporary sale matches the
                    // list after the deletion.
                    ResetSaleFlowData();
                    bindingSaleFlow.ResetBindings(false);
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                    GvSaleFlow.Refresh();
                    SetTotalAmt();
                    RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                    ShowMessage("删除商品<" + saleRow.item_no + ">数量为<" + saleRow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint) + ">");
                    //新增商品删除日志       
                    string flowNo = Gfunc.GetFlowNo(false);
                    // The logged money is quantity times price, so 2 × 3.50 logs 7.00 with
                    // operType "DEL".
                    RetailGlobal.OperLogger.WriteLog(new eShop5POS.Common.LoggerModel { sheetNo = flowNo, operType = "DEL", money = (saleRow.sale_qnty) * saleRow.sale_price, strMemo = "", operId = RetailGlobal.CashierNo, itemNo = saleRow.item_no, salePrice = saleRow.sale_price, isGenFlowNo = false });

                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, string.Format(Language.GetString("#0136"), (saleRow.item_no + " " + saleRow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint))),
                        string.Format(Language.GetString("#0136"), (saleRow.item_no + " " + saleRow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint))), 1);
                }
                // This also runs when the list was already empty on entry. An empty list resets
                // the salesman to "9999" and clears _pdjFlowNoList.
                if (bindingSaleFlow.Count <= 0)
                {
                    RetailGlobal.SaleMan = "9999";
                    SetSaleMan();
                    if (_pdjFlowNoList.Count > 0)
                        _pdjFlowNoList.Clear();
                }
                #endregion
            }
            else if (_posState == PosOpState.PAY)
            {
                // Payment rows are not removed here. The only effect is the mode 5 display update
                // with empty text when no payment rows exist.
                if (RetailGlobal.DevOSDWriter != null && bindingPayFlow.Count <= 0)
                {
                    eShop5POS.Device.OSDFunction.SendData2OSD(5, "", false);
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0022"));
            }
        }
        /// <summary>
        /// TPOS操作功能
        /// </summary>
        public void FunKeyLogin()
        {
            // One-key login needs a live server connection and stops with a message otherwise.
            if (!RetailGlobal.ServerBll.TestConnection())//判断是否断网登录
            {
                _needSpecial = false;
                MessageBox.Show("断网模式下该功能不可用！", RetailGlobal.AppTitle);
                return;
            }
            long ticks;
            string _r, LongUrl;
            // _r is the number of milliseconds since the Unix epoch for the moment 30 seconds from
            // now, written as decimal digits and Base64-encoded. A value of 1000000 becomes
            // "MTAwMDAwMA==".
            DateTime oDate = DateTime.UtcNow;
            DateTime oDate30s = oDate.AddSeconds(30);
            System.TimeSpan ts = oDate30s.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            ticks = (long)ts.TotalMilliseconds;
            _r = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(ticks + ""));
            // The URL carries the cashier id, the password passed through Gfunc.Encrypt, isPOS=1
            // and _r. The logged copy on the next line leaves out the psw parameter.
            LongUrl = RetailGlobal.HttpAddress + "login.aspx?oper_id=" + RetailGlobal.CashierNo + "&psw=" + Gfunc.Encrypt(RetailGlobal.CashierPassword) + "&isPOS=1&_r=" + _r;
            RetailGlobal.Bll.WriteOtherLog("一键登录地址：" + RetailGlobal.HttpAddress + "login.aspx?oper_id=" + RetailGlobal.CashierNo + "&isPOS=1&_r=" + _r);
            // In XPOneKeyLogin mode the URL is only copied to the clipboard and the window
            // minimised, and no browser is started.
            if (RetailGlobal.XPOneKeyLogin)
            {
                Clipboard.SetDataObject(LongUrl);
                MessageBox.Show("已将登录地址复制到剪贴板,请在30秒内粘贴到浏览器地址栏进行访问,超时该地址将失效！", RetailGlobal.AppTitle);
                this.WindowState = FormWindowState.Minimized;//XP最小化
                return;
            }
            else
            {
                // The configured browser is started with the URL as its argument only when both
                // the flag and the path are set. Otherwise Process.Start on the URL lets the shell
                // open its default handler.
                if (RetailGlobal.ExplorerAddrCk && !string.IsNullOrEmpty(RetailGlobal.ExplorerAddrText))
                {
                    //在XP系统下，启动登陆时，窗口最小化
                    this.WindowState = FormWindowState.Minimized;//XP最小化
                    Process.Start(RetailGlobal.ExplorerAddrText, LongUrl);//打开第指定三方浏览器
                }
                else
                {
                    //在XP系统下，启动登陆时，窗口最小化
                    this.WindowState = FormWindowState.Minimized;//XP最小化
                    Process.Start(LongUrl);
                }
            }
        }
        /// <summary>
        /// 启动交易传输程序
        /// </summary>
        public void FunReset()
        {
            // A new transfer process is started from the application folder only when none with
            // that process name is running. The success message is shown right after Process.Start
            // returns.
            Process[] processName = Process.GetProcessesByName("EVMETOR.bakbsTransfer");
            if (processName.Length > 0)
            {
                _needSpecial = false;
                MessageBox.Show("传输服务已运行！", RetailGlobal.AppTitle);
                return;
            }
            Process.Start(Application.StartupPath + "\\EVMETOR.bakbsTransfer.exe");
            _needSpecial = false;
            MessageBox.Show("传输服务已启动成功！", RetailGlobal.AppTitle);
        }

        /// <summary>
        /// amt is reset to 0, then sale_money is added for each row that has a giftcert_no and
        /// Gift_type "1". Qualifying rows of 10 and 5 give amt 15 and true, while an empty list
        /// gives 0 and false.
        /// </summary>
        public bool ReSetGiftCert(List<t_rm_saleflow> saleList, ref decimal amt)
        {
            amt = 0;
            bool giftCert = false;
            foreach (t_rm_saleflow saleFlow in saleList)
            {
                if (!string.IsNullOrEmpty(saleFlow.giftcert_no) && saleFlow.Gift_type == "1")
                {
                    amt += saleFlow.sale_money;
                    giftCert = true;
                }
            }
            return giftCert;
        }
        /// <summary>
        /// 订金收取
        /// </summary>
        private void FunKeyOrdAmt()
        {
            // The guards run in order: connection, return mode, training mode, PAY state and
            // non-empty sale list. Only after all pass does the deposit dialog open.
            if (!RetailGlobal.ServerBll.TestConnection())//判断是否断网登录
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (CurSaleWay == PosSaleWay.Return)
            {
                //退货时
                _needSpecial = false;
                MessageBox.Show("退货状态下订金收取不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                //培训模式下
                _needSpecial = false;
                MessageBox.Show("订金收取在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            //支付时
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (_listSaleFlow.Count > 0)
            {
                //销售时
                _needSpecial = false;
                MessageBox.Show("有销售商品订金收取不可用", RetailGlobal.AppTitle);
                return;
            }
            FrmCustomerAmt frmCusAmt = new FrmCustomerAmt();
            _needSpecial = false;
            DialogResult dr = frmCusAmt.ShowDialog();
            if (dr == DialogResult.OK)
            {
                t_rm_cusorder cusOrder = frmCusAmt.CusOrder;
                // The deposit is saved as a single "ORD" payment row in RMB at rate 1. Its
                // sale_amount is 0, its pay_amount is the deposit and its sell_way is the
                // character of CurSaleWay.
                t_rm_payflow payFlow = new t_rm_payflow();
                payFlow.pay_way = "ORD";
                payFlow.pay_name = "订货订金";
                payFlow.coin_no = "RMB";
                payFlow.coin_rate = 1;
                payFlow.sale_amount = 0;
                payFlow.pay_amount = cusOrder.CusOrdAmt;
                payFlow.sell_way = Convert.ToChar(CurSaleWay);
                payFlow.memo = "ORDER_PAY";
                // A fresh flow number is taken before saving. If saving throws, a message is shown
                // and the method returns before any printing or state reset.
                string flowNo = Gfunc.GetFlowNo();
                try
                {
                    RetailGlobal.Bll.SavePosCusAmt(
                        flowNo.Trim(),
                        RetailGlobal.StoreNo,
                        RetailGlobal.CounterNo.Trim(),
                        RetailGlobal.SaleMan.Trim(),
                        RetailGlobal.ShiftNumber.Trim(),
                        RetailGlobal.PosId,
                        RetailGlobal.CashierNo,
                        cusOrder,
                        payFlow
                        );
                }
                catch (Exception ex)
                {
                    _needSpecial = false;
                    MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message, RetailGlobal.AppTitle);
                    return;
                }

                BalanceBase blBase = BalanceFatory.GetBll(BalanceFatory.Balance);
                // A PC balance is used as the printer when a printer name is set. Otherwise the
                // POS printer is opened, and the same test later picks how to close it.
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && blBase != null && blBase._isPCBalance)
                {
                    ((IPCPrinterCashDrawerBase)blBase).OpenPrinter();
                }
                else
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                }
                saleMore = DiffSaleItem(_listSaleFlow); //区分打印头
                PrintHeaderO();
                List<PrintString> list = new List<PrintString>();
                if (RetailGlobal.IsPrintAtOnce)
                {
                    // The dashed separator is PrtLen characters long, and a negative PrtLen gives
                    // an empty line.
                    list.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                }
                //合计数由于订金收取单里面没有商品购买，所以此处用SaleTotalAmt替代
                string strTotalAmt = string.Empty;
                strTotalAmt = Language.GetString("#0294") + SaleTotalAmt.ToString();
                PrintHeaderDetail(list, "", strTotalAmt);
                list.Add(new PrintString("交易类型:预付订金"));
                list.Add(new PrintString("订金金额:" + cusOrder.CusOrdAmt.ToString("0.00")));
                list.Add(new PrintString("客户名称:" + cusOrder.CusName));
                list.Add(new PrintString("客户电话:" + cusOrder.CusTel));
                list.Add(new PrintString("客户地址:" + cusOrder.CusAddr));
                list.Add(new PrintString(""));
                list.Add(new PrintString("客户签名:"));
                PrintOut(list);
                PrintFooter(true);
                _bIsPrintHeader = false;  // 打印一次货号和单价标题
                //进入销售日志
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"),
                           Language.GetString("#0178"), 1);
                // Advance title printing happens once: it feeds three lines, cuts, prints the next
                // title and sets _bIsPrintTitle.
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                {
                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");  //下一张小票打印向上下降一行
                    RetailGlobal.PosPrinter.PrintCut();
                    PrintTitle(true);
                    _bIsPrintTitle = true;
                }
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && blBase != null && blBase._isPCBalance)
                {
                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    ((IPCPrinterCashDrawerBase)blBase).StartPrintAndClose();
                }
                else
                {
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                // The sale state is reset only after a deposit has been saved and printed. A
                // cancelled dialog leaves it untouched.
                ResetSaleState();
            }
        }

        /// <summary>
        /// 折扣券
        /// </summary>
        public void FunKeyZKQ()
        {
            // The discount coupon key needs the server and is refused while the restore-sale-price
            // option is active on this sale.
            if (!RetailGlobal.ServerBll.TestConnection())//判断是否断网登录
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_recoverGoodsSalePrice)
            {
                _needSpecial = false;
                MessageBox.Show("目前该单已开启恢复商品售价功能，折扣券功能暂不可用！", RetailGlobal.AppTitle);
                return;
            }
            FrmInputZKQ frm = new FrmInputZKQ(_vipInfo, _listSaleFlow);
            _needSpecial = false;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                string zkqs = RetailGlobal.GiftCertNos;
                // Appends "number|value" to the comma-separated GiftCertNos. An empty list plus A1
                // worth 5 gives "A1|5", and adding B2 worth 3 gives "A1|5,B2|3".
                RetailGlobal.GiftCertNos = zkqs + (RetailGlobal.GiftCertNos == "" ? "" : ",") + frm._giftCertNo + "|" + frm._giftVal;
                // The grid is rebuilt with the last row selected, and the totals are recalculated
                // with the new coupon string.
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                ResetSaleFlowId();
                this.GvSaleFlow.Refresh();
                SetTotalAmt();
            }
        }

        /// <summary>
        /// 打开电子秤程序
        /// </summary>
        public void FunKeyDZC()
        {
            string msg = "";
            string cashierNoTemp = RetailGlobal.CashierNo;
            // The BalanceSetup permission is checked before looking for the scale program, which
            // RunElectronicScale then checks again.
            if (!Gfunc.PosCheckGrant(ref cashierNoTemp, PosGrant.BalanceSetup, ref msg))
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

        /// <summary>
        /// Starts the scale program with positional arguments after checking that the file exists
        /// and that a POS id is set.
        /// </summary>
        void RunElectronicScale()
        {
            string FileName = "EVMETOR.ElectronicScale.exe";
            string filePathName = Application.StartupPath + "\\" + FileName;
            if (!File.Exists(filePathName))
            {
                _needSpecial = false;
                MessageBox.Show("未发现有效电子秤程序：" + FileName, RetailGlobal.AppTitle);
                return;
            }

            if (string.IsNullOrEmpty(RetailGlobal.PosId)
                 && RetailGlobal.PosId == string.Empty)
            {
                _needSpecial = false;
                MessageBox.Show("本机尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中登记POS机。", RetailGlobal.AppTitle);
                return;
            }

            // saleDataName stays empty, so it appears as a quoted empty argument. Branch 01, store
            // 02, cashier 1001 and POS 3 give ` ESHOP5 "" 01 02 1001 3`.
            string saleDataName = string.Empty;

            string arguments = string.Empty;
            arguments += " ESHOP5";
            arguments += " \"" + saleDataName + "\"";
            arguments += " " + RetailGlobal.BranchNo;
            arguments += " " + RetailGlobal.StoreNo;
            arguments += " " + RetailGlobal.CashierNo;
            arguments += " " + RetailGlobal.PosId;

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = filePathName;
            startInfo.Arguments = arguments;
            Process proc = new Process();
            proc.StartInfo = startInfo;
            _needSpecial = false;
            // The program is started without waiting for it to exit or reading its result.
            proc.Start();
        }
    }


}
