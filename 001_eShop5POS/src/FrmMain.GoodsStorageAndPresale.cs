using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 寄存与取货
        public bool isOriJCFlow = false;
        public bool isALLJCItem = false;

        /// <summary>
        /// 寄存：选寄存方式(原单寄存、全部寄存或本单商品寄存)
        /// </summary>
        public void FunKeyJCModeSelect()
        {
            if (!CheckJCState("寄存"))
                return;
            string grantCashierNo = RetailGlobal.CashierNo;
            string msg = string.Empty;
            if (!Gfunc.PosCheckGrant(ref grantCashierNo, PosGrant.GJcSet, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (!InputSaleManIfNeeded())
                return;
            FrmJCModeSelect frmModSel = new FrmJCModeSelect();
            _needSpecial = false;
            frmModSel.ShowDialog();
            if (frmModSel.isCancelJC)
                return;
            isOriJCFlow = frmModSel.IsOriJCFlow;
            isJCItemNo = frmModSel.IsJCItemNo;
            isALLJCItem = frmModSel.IsAllItemJC;
            if (isOriJCFlow || isALLJCItem)
            {
                FunKeyJC();
            }
            else if (_isOpenCusOrderFlow)
            {
                isJCItemNo = false;
                ShowMessage("当前是订货状态，不允许发生本单销售寄存！");
            }
        }

        /// <summary>
        /// 寄存/取货前检查：联网、非退货、非培训、在录入状态
        /// </summary>
        private bool CheckJCState(string funcName)
        {
            _needSpecial = false;
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return false;
            }
            if (CurSaleWay == PosSaleWay.Return && (_posState == PosOpState.PLU || _posState == PosOpState.PAY))
            {
                MessageBox.Show("退货状态下" + funcName + "功能不可用！", RetailGlobal.AppTitle);
                return false;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                ShowMessage(funcName + "功能在培训模式下不可用！");
                return false;
            }
            if (_posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 营业员管控时，未选营业员先输入营业员
        /// </summary>
        private bool InputSaleManIfNeeded()
        {
            if ((!string.IsNullOrEmpty(RetailGlobal.SaleMan) && RetailGlobal.SaleMan != "9999") || !RetailGlobal.SalesCtrlDB)
                return true;
            FrmInputSaler fis = new FrmInputSaler();
            _needSpecial = false;
            if (fis.ShowDialog() == DialogResult.Cancel)
            {
                ShowMessage("取消输入营业员");
                ClearInput();
                return false;
            }
            RetailGlobal.SaleMan = fis.SaleMan;
            SetSaleMan();
            string msgInput = Language.GetString("#0172") + "[" + fis.SaleMan + "]" + fis.SaleName;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msgInput, msgInput, 1);
            ShowMessage(msgInput);
            ClearInput();
            return true;
        }

        /// <summary>
        /// 按原小票寄存：选小票的可寄存项，保存寄存单并打印寄存凭证
        /// </summary>
        private void FunKeyJC()
        {
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage("销售列表存在销售数据，本功能不能使用！");
                return;
            }
            _isOpenCusOrderFlow = false;
            FrmRetInputCusNo frmInput = new FrmRetInputCusNo(true, isALLJCItem);
            frmInput._frmMain = this;
            _needSpecial = false;
            frmInput.ShowDialog();
            if (!frmInput.GetLstDialogJCByLike())
                return;
            _returnSrcFlowNo = frmInput.FlowNo;
            _lstReturnFlow = frmInput._lstReturnFlow;
            if (ReturnSrcFlowNo == "")
            {
                ShowMessage("请输入正确的小票单号!");
                return;
            }
            if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
            {
                ShowMessage(string.Format("小票单号{0}不存在或无有效可寄存项！", ReturnSrcFlowNo));
                return;
            }
            string cardNo = "";
            string cardXh = "";
            List<t_rm_saleflow> results = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow item in _lstReturnFlow)
            {
                // 线下退货项不寄存
                if (item.item_flag.Equals("0") || item.BarcodeQty < 0)
                    continue;
                t_rm_saleflow drow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, item.item_no, item.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                if (drow == null)
                    continue;
                drow.flow_id = results.Count + 1;
                drow.BarcodeQty = item.BarcodeQty;
                drow.sale_price = item.sale_price;
                drow.source_price = item.source_price;
                drow.sale_money = item.sale_price * item.BarcodeQty;
                drow.sale_man = item.oper_id;
                drow.item_barcode = item.item_barcode;
                drow.produce_date = item.produce_date;
                drow.valid_date = item.valid_date;
                drow.Item_Sn_No = item.Item_Sn_No;
                drow.Item_Sn_Flag = item.Item_Sn_Flag;
                cardNo = item.card_id;
                cardXh = item.card_no;
                results.Add(drow);
            }
            if (results.Count == 0)
                return;
            t_rm_cusorder cusOrderInfo = GetJcCustomer(cardNo, cardXh, "寄存", frmInput.diymemo);
            bool flag;
            RetailGlobal.Bll.SavePosCusJC(ReturnSrcFlowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.SaleMan.Trim(),
                 RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrderInfo, results, true, ReturnSrcFlowNo, out flag);
            if (!flag)
                return;
            PrintJcBill("====寄存凭证====", ReturnSrcFlowNo, results, cusOrderInfo);
            SetSaleMan();
            if (isALLJCItem)
            {
                ResetSaleState();
            }
        }

        /// <summary>
        /// 寄存/取货的客户：会员卡取会员资料，客至开启时取客至会员
        /// </summary>
        private t_rm_cusorder GetJcCustomer(string cardNo, string cardXh, string memo, string diymemo)
        {
            t_rm_cusorder cus = new t_rm_cusorder();
            cus.CusNo = cardNo ?? "";
            cus.CusName = "";
            cus.CusTel = "";
            cus.Memo = memo;
            if (cus.CusNo != "")
            {
                t_rm_vip_info vipInfo = null;
                DataTable dtVip = RetailGlobal.ServerBll.GetListVipCardNotStatus(cardNo, 0, "");
                if (dtVip != null && dtVip.Rows.Count > 0)
                {
                    vipInfo = CommonMethod.GetVipInfoByRow(cardNo, dtVip, false, true);
                }
                if (vipInfo != null)
                {
                    cus.CusNo = vipInfo.card_id;
                    cus.CusName = vipInfo.vip_name;
                    cus.CusTel = vipInfo.mobile;
                }
                else if (KzMemberFactory.EnableNewPayKeZhi)
                {
                    cus.CusTel = cardXh;
                    MemberKeZhiDTO kezhiInfo = KzMemberFactory.KezhiGetMemberInfo(this, cardNo);
                    if (kezhiInfo != null && !string.IsNullOrEmpty(kezhiInfo.memberId))
                    {
                        cus.CusNo = kezhiInfo.mobileNo;
                        cus.CusName = kezhiInfo.name;
                        cus.CusTel = kezhiInfo.mobileNo;
                    }
                }
            }
            if (!string.IsNullOrEmpty(diymemo))
            {
                cus.Memo = diymemo;
            }
            return cus;
        }

        /// <summary>
        /// 取货：选寄存小票的商品作为取货行，保存取货单并打印取货凭证
        /// </summary>
        public void FunKeyJTH()
        {
            if (!CheckJCState("取货"))
                return;
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage("销售列表存在销售数据，本功能不能使用！");
                return;
            }
            _isOpenCusOrderFlow = false;
            string opUserCode = RetailGlobal.CashierNo;
            string opUserPwd = string.Empty;
            if (!Gfunc.PosCheckGrant(ref opUserCode, PosGrant.GJcGet, ref opUserPwd))
            {
                MessageBox.Show(opUserPwd, RetailGlobal.AppTitle);
                return;
            }
            if (!InputSaleManIfNeeded())
                return;
            FrmRetInputCusNo frmInput = new FrmRetInputCusNo(false, isALLJCItem);
            frmInput._frmMain = this;
            _needSpecial = false;
            frmInput.ShowDialog();
            if (!frmInput.GetLstDialogJTHByLike())
                return;
            _returnSrcFlowNo = frmInput.FlowNo;
            _lstReturnFlow = frmInput._lstReturnFlow;
            if (ReturnSrcFlowNo == "")
            {
                ShowMessage("请输入正确的小票单号!");
                return;
            }
            _IsReturnBySheet = true;
            Dictionary<string, string> rdmNos = new Dictionary<string, string>();
            foreach (t_rm_saleflow saleflow in _lstReturnFlow)
            {
                if (saleflow.item_flag.Equals("0") || saleflow.BarcodeQty < 0)
                    continue;
                t_rm_saleflow line = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, saleflow.item_no, saleflow.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                if (line == null)
                    continue;
                // 随机码取原单的付款流水
                if (RetailGlobal.EnRandomNum && !rdmNos.ContainsKey(saleflow.flow_no))
                {
                    List<t_rm_payflow> lstPos = RetailGlobal.Bll.GetListPayFlow(RetailGlobal.StoreNo, saleflow.flow_no);
                    rdmNos.Add(saleflow.flow_no, lstPos != null && lstPos.Count > 0 ? lstPos[0].rdm_no : string.Empty);
                }
                line.BarcodeQty = saleflow.BarcodeQty;
                line.pro_id = saleflow.pro_id;
                line.sale_man = saleflow.sale_man;
                line.sell_way = Convert.ToChar(PosSaleWay.Return);
                line.last_item_name = RetailGlobal.Bll.ItemNameFormat(line.item_no, line.item_name);
                line.source_price = saleflow.source_price;
                line.sale_price = saleflow.sale_price;
                line.source_qnty = saleflow.source_qnty;
                line.memo = saleflow.flow_no;
                if (rdmNos.ContainsKey(saleflow.flow_no))
                    line.rdm_no = rdmNos[saleflow.flow_no];
                line.card_no = saleflow.card_no;
                line.card_id = saleflow.card_id;
                line.item_barcode = saleflow.item_barcode;
                line.tempStr = saleflow.tempStr;
                line.Item_Sn_Flag = saleflow.Item_Sn_Flag;
                if (!string.IsNullOrEmpty(saleflow.Item_Sn_No))
                    line.Item_Sn_No = saleflow.Item_Sn_No;
                if (string.IsNullOrEmpty(RetailGlobal.SaleMan))
                    RetailGlobal.SaleMan = "9999";
                line.flow_id = bindingSaleFlow.Count + 1;
                bindingSaleFlow.Add(line);
                if (RetailGlobal.IsPrintAtOnce)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    PrintAtOnceSaleRow(line, "", "", true, saleMore);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
            if (_listSaleFlow.Count > 0)
            {
                string flowNo = Gfunc.GetFlowNo();
                try
                {
                    t_rm_cusorder cusInfo = GetJcCustomer(_listSaleFlow[0].card_id, _listSaleFlow[0].card_no, "取货", frmInput.diymemo);
                    bool isSucc;
                    ShowMessage("正在提交寄存取货信息.....");
                    _lstReturnFlow = RetailGlobal.Bll.SavePosCusJC(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.SaleMan.Trim(),
                        RetailGlobal.PosId, RetailGlobal.CashierNo, cusInfo, _listSaleFlow, false, ReturnSrcFlowNo, out isSucc);
                    ShowMessage("已经提交寄存取货信息.....");
                    if (!isSucc)
                    {
                        _needSpecial = false;
                        MessageBox.Show("取货保存失败！", RetailGlobal.AppTitle);
                        return;
                    }
                    foreach (t_rm_saleflow line in _listSaleFlow)
                    {
                        line.sale_qnty = line.BarcodeQty;
                    }
                    PrintJcBill("====取货凭证====", flowNo, _listSaleFlow, cusInfo);
                }
                catch (Exception ex)
                {
                    _needSpecial = false;
                    MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message);
                    return;
                }
            }
            ResetSaleState();
        }

        /// <summary>
        /// 寄存/取货凭证(份数按设置)：单号、客户与商品行
        /// </summary>
        private void PrintJcBill(string title, string flowNo, List<t_rm_saleflow> lines, t_rm_cusorder cus)
        {
            if (lines == null || lines.Count == 0)
                return;
            BalanceBase balance = BalanceFatory.GetBll(BalanceFatory.Balance);
            bool pcPrinter = !string.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance;
            if (pcPrinter)
                ((IPCPrinterCashDrawerBase)balance).OpenPrinter();
            else
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            string saleMan = RetailGlobal.JcqhOldSaleman ? lines[0].sale_man : RetailGlobal.SaleMan;
            for (int copy = Math.Max(RetailGlobal.JcPrtNum, 1); copy > 0; copy--)
            {
                List<PrintString> listStr = new List<PrintString>();
                listStr.Add(new PrintString(title, RetailGlobal.PrtLen, TextAlign.Center));
                listStr.Add(new PrintString("门店：" + RetailGlobal.BranchNo + " " + RetailGlobal.Bll.GetBranchName(RetailGlobal.BranchNo)));
                listStr.Add(new PrintString("收银员：" + RetailGlobal.CashierNo + " " + RetailGlobal.Bll.GetCashierName(RetailGlobal.CashierNo)));
                listStr.Add(new PrintString("营业员：" + saleMan + " " + (saleMan == "9999" ? "9999" : RetailGlobal.Bll.GetSalerName(saleMan))));
                listStr.Add(new PrintString("单号：" + flowNo));
                listStr.Add(new PrintString("时间：" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                if (!string.IsNullOrEmpty(cus.CusNo))
                    listStr.Add(new PrintString("客户：" + cus.CusNo + " " + cus.CusName + " " + cus.CusTel));
                listStr.Add(new PrintString("备注：" + cus.Memo));
                listStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                PrintOut(listStr);
                PrintSaleItemJC(lines);
                PrintFooter(false);
            }
            if (pcPrinter)
            {
                ((IPCPrinterCashDrawerBase)balance).StartPrintAndClose();
            }
            else
            {
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }
        #endregion

        #region 预售单、核销、券包、预包装、套餐换项
        /// <summary>
        /// 预售单/销售定单：选单后按单上的商品、数量、价格与营业员录入
        /// </summary>
        public void FunKeyPdjFlow()
        {
            if (!CheckServer())
                return;
            if (RetailGlobal.IsStudyFlag)
            {
                ShowMessage("培训模式下不允许使用该键!");
                return;
            }
            if (_posState != PosOpState.PLU)
            {
                ShowMessage("当前销售状态不是正常销售，不能使用该键!");
                return;
            }
            FrmQueryPdjFlow frm = new FrmQueryPdjFlow();
            _needSpecial = false;
            frm.ShowDialog();
            if (frm.IsCancel || frm.SaleflowList == null || frm.SaleflowList.Count == 0)
                return;
            if (!_pdjFlowNoList.Contains(frm.PdjFlowNo.Trim()))
            {
                _pdjFlowNoList.Add(frm.PdjFlowNo.Trim());
            }
            // 录入时不取秤上重量
            bool isDisplayWgt = BalanceFatory.IsDisplayWgt;
            BalanceFatory.IsDisplayWgt = false;
            t_rm_vip_info vipInfo = new t_rm_vip_info();
            if (!string.IsNullOrEmpty(frm.SaleflowList[0].card_id))
            {
                t_rm_vip_info foundVip = CommonMethod.GetVipInfo(frm.SaleflowList[0].card_id, 0, RetailGlobal.VipdctType);
                if (foundVip != null)
                {
                    vipInfo = foundVip;
                    _vipInfo = vipInfo;
                    _vipSaleState = true;
                    SetVip();
                }
            }
            List<t_rm_saleflow> temp = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow saleflow in frm.SaleflowList)
            {
                InputText = saleflow.item_no;
                t_rm_saleflow curFlow = FunKeyPLU(false) == 0 ? bindingSaleFlow.Current as t_rm_saleflow : null;
                if (curFlow == null)
                    continue;
                curFlow.sale_qnty = saleflow.sale_qnty;
                if (saleflow.is_saleprice || saleflow.sell_way == 'C')
                {
                    curFlow.is_saleprice = true;
                    curFlow.sale_price = saleflow.sell_way == 'C' ? 0 : saleflow.sale_price;
                }
                if (saleflow.sell_way == 'C')
                    curFlow.sell_way = 'C';
                curFlow.sale_money = curFlow.sale_price * curFlow.sale_qnty;
                curFlow.pref_amt = Math.Round(curFlow.sale_qnty * (curFlow.source_price - curFlow.sale_price), 2);
                curFlow.spec_flag = saleflow.sell_way != 'C' && curFlow.sale_price != curFlow.source_price ? "pc" : string.Empty;
                curFlow.spec_sheet_no = string.Empty;
                curFlow.sale_man = saleflow.sale_man;
                curFlow.card_id = saleflow.card_id;
                curFlow.card_no = vipInfo.card_flowno;
                RetailGlobal.SaleMan = saleflow.sale_man;
                SetSaleMan();
                temp.Add(curFlow.Clone() as t_rm_saleflow);
                bindingSaleFlow.RemoveCurrent();
            }
            temp.ForEach(p => bindingSaleFlow.Add(p));
            bindingSaleFlow.MoveLast();
            GvSaleFlow.Refresh();
            SetTotalAmt();
            BalanceFatory.IsDisplayWgt = isDisplayWgt;
        }

        /// <summary>
        /// 核销：按单号取暂存的未结单据，校验储值付款后保存、更新积分与礼券
        /// </summary>
        public void FunKeyCAVFlow()
        {
            ClearInput();
            if (_posState != PosOpState.PLU && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0184"));
                return;
            }
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0183"));
                return;
            }
            FrmCAVQueryFlowNo queryForm = new FrmCAVQueryFlowNo();
            _needSpecial = false;
            queryForm.ShowDialog();
            _CavFlowNo = queryForm.FlowNo;
            if (queryForm.IsCancel)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }
            if (_CavFlowNo == "")
                return;
            if (RetailGlobal.Bll.GetCavFlowNo(_CavFlowNo, RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum) != "")
            {
                ShowMessage(Language.GetString("#90003"));
                return;
            }
            string sheetNo = _CavFlowNo;
            ResetSaleCursor();
            List<t_rm_saleflow> cavSale = RetailGlobal.Bll.GetCavTempSaleRow(sheetNo);
            List<t_rm_payflow> cavPay = RetailGlobal.Bll.GetCavTempPayRow(sheetNo);
            if (cavPay.Count <= 0)
            {
                MessageBox.Show("核销数据不存在，不能进行核销！", RetailGlobal.AppTitle);
                return;
            }
            // 按原单的收银员、班次与机号核销，完成后恢复
            string[] saved = { RetailGlobal.SaleMan, RetailGlobal.CounterNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, RetailGlobal.PosId };
            t_rm_payflow payrow = cavPay[0];
            if (!string.IsNullOrEmpty(payrow.card_id))
            {
                t_rm_vip_info vip = CommonMethod.GetVipInfo(payrow.card_id.Trim(), 0, RetailGlobal.VipdctType);
                _vipSaleState = vip != null;
                if (vip != null)
                    _vipInfo = vip;
            }
            if (!string.IsNullOrEmpty(payrow.sale_man))
                RetailGlobal.SaleMan = payrow.sale_man;
            RetailGlobal.CounterNo = payrow.counter_no;
            RetailGlobal.CashierNo = payrow.oper_id;
            RetailGlobal.ShiftNumber = payrow.shift_no;
            RetailGlobal.PosId = payrow.posid;
            try
            {
                if (!RetailGlobal.IsStudyFlag && RetailGlobal.SavPayBefore)
                {
                    string result = RetailGlobal.ServerBll.CheckSaveCard(sheetNo, cavPay);
                    _listPayFlow = cavPay;
                    if (result != "" || cavPay[0].sale_amount != GetTotalPayedAmt())
                    {
                        WriteCavLog(sheetNo, "该单付款数据存在残缺异常无法直接核销，需要重新付款进行核销！");
                        if (MessageBox.Show("该单付款数据存在残缺异常无法直接核销，需要重新付款进行核销（数据将以新单号补录）！\n" +
                                "选“是”将确认核销此笔数据！\n选“否”将取消此操作！", RetailGlobal.AppTitle,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // 以新单号补录：带出商品，付款作废的重新付款
                            _listSaleFlow = cavSale;
                            bindingSaleFlow.DataSource = cavSale;
                            if (result.Contains("可能未正确付款"))
                                _listPayFlow.Clear();
                            bindingPayFlow.DataSource = _listPayFlow;
                            ResetSaleState(true, false);
                            Gfunc.SetFlowNo();
                            RetailGlobal.Bll.UpdateCAVData(sheetNo);
                            _CavFlowNo = "";
                            return;
                        }
                        ShowMessage(Language.GetString("#90003"));
                        WriteCavLog(sheetNo, "核销操作取消！");
                        ClearCav();
                        return;
                    }
                }
                try
                {
                    RetailGlobal.Bll.SavePosBill(SIString.TryStr(sheetNo).Trim(), SIString.TryStr(RetailGlobal.StoreNo).Trim(), SIString.TryStr(RetailGlobal.CounterNo).Trim(),
                        SIString.TryStr(RetailGlobal.SaleMan).Trim(), SIString.TryStr(RetailGlobal.ShiftNumber).Trim(), SIString.TryStr(RetailGlobal.PosId).Trim(),
                        SIString.TryStr(RetailGlobal.CashierNo).Trim(), _vipSaleState ? VipInfo : null, cavSale, cavPay);
                    WriteCavLog(sheetNo, "保存核销数据成功");
                }
                catch (Exception ex)
                {
                    ShowMessage("保存核销数据失败!");
                    WriteCavLog(sheetNo, "保存核销数据失败，" + ex.Message);
                    ClearCav();
                    return;
                }
                // 会员零钱包
                List<t_rm_payflow> changePays = cavPay.FindAll(a => a.pay_way == "LEV" || a.pay_way == "LEP");
                if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1" && cavPay.Exists(a => a.sell_way == 'A' || a.sell_way == 'D') && changePays.Count > 0)
                {
                    try
                    {
                        RetailGlobal.Bll.UpdateVipChangeAmt(changePays);
                    }
                    catch (Exception ex)
                    {
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "会员零钱包金额更新失败！", "更新会员零钱包金额时出错！当前更新会员[" + payrow.card_id + "],当前单号[" + payrow.flow_no + "]----" + ex.Message, 2);
                    }
                }
                if (cavPay.Exists(a => a.pay_way == "SHP") && RetailGlobal.IsCertUse
                    && RetailGlobal.Bll.UpdateGift(cavPay, VipInfo != null ? VipInfo.card_id : ""))
                {
                    WriteCavLog(Gfunc.GetFlowNo(false), "礼券状态更新");
                }
                if (RetailGlobal.GiftCertNos_Ter != "")
                {
                    RetailGlobal.ServerBll.UpdateGiftCertStatus("'" + string.Join("','", RetailGlobal.GiftCertNos_Ter.Split(',')) + "'", "2");
                    RetailGlobal.GiftCertNos_Ter = "";
                }
                if (_vipSaleState && !GetIsVipPay())
                {
                    RetailGlobal.Bll.InsertAccList(sheetNo, _vipCurPoint, VipInfo);
                    _vipCurVipPoint = VipInfo.accCurKj;
                    WriteCavLog(Gfunc.GetFlowNo(false), "增加本地积分流水记录.");
                }
                RetailGlobal.Bll.UpdateCAVData(sheetNo);
                ClearCav();
                MessageBox.Show("核销成功！", RetailGlobal.AppTitle);
            }
            finally
            {
                RetailGlobal.SaleMan = saved[0];
                RetailGlobal.CounterNo = saved[1];
                RetailGlobal.CashierNo = saved[2];
                RetailGlobal.ShiftNumber = saved[3];
                RetailGlobal.PosId = saved[4];
            }
        }

        private void ClearCav()
        {
            _listPayFlow.Clear();
            bindingPayFlow.DataSource = _listPayFlow;
            _listSaleFlow.Clear();
            ResetSaleState(true, false);
            _CavFlowNo = "";
        }

        private static void WriteCavLog(string sheetNo, string memo)
        {
            RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = sheetNo, operType = "TOT", money = 0M, operId = RetailGlobal.CashierNo, strMemo = memo, itemNo = "", salePrice = 0M, isGenFlowNo = false });
        }

        /// <summary>
        /// 券包销售：无商品时读会员卡(IC 卡或输入)，校验后打开券包销售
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
            _isOpenCusOrderFlow = false;
            t_rm_vip_info vipInfo = ReadVipCard(null, 0, "此卡是无效卡！", false);
            if (vipInfo == null)
                return;
            string msg = "";
            string grant = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref grant, PosGrant.CardAdd, ref msg))
            {
                _needSpecial = false;
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            using (FrmCertBagSale frm = new FrmCertBagSale(vipInfo))
            {
                _needSpecial = false;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 预包装：为当前称重/计数商品在标签秤打印预包装标签
        /// </summary>
        public void PrePackage()
        {
            PubWShopFunc.WShopMain.UpdateMenuHitCount(RetailGlobal.HttpAddress, PubWShopFunc.Config.V008);
            if (_listSaleFlow == null || _listSaleFlow.Count == 0 || GvSaleFlow.CurrentRow == null || GvSaleFlow.CurrentRow.Index < 0)
            {
                ShowMessage("请先选择商品");
                return;
            }
            t_rm_saleflow drvalue = _listSaleFlow[GvSaleFlow.CurrentRow.Index];
            if (drvalue.measure_type != "1" && drvalue.measure_type != "2")
            {
                ShowMessage("非称重和非计数商品不需要预包装.");
                return;
            }
            // 条码里的货号位数
            int itemLen = RetailGlobal.PluFreshNo.Length == 2 ? 5 : RetailGlobal.PluFreshNo.Length == 1 ? 6 : 0;
            if (drvalue.measure_type == "1" && itemLen > 0 && drvalue.item_no.Length != itemLen)
            {
                ShowMessage("货号长度必须为" + itemLen + "位，否则无法生成标签");
                return;
            }
            string model = Gfunc.GetLocalSysParam("pos", "label_printer_model", "NONE", RetailGlobal.InitFile);
            string name = Gfunc.GetLocalSysParam("pos", "label_printer_name", "", RetailGlobal.InitFile);
            string port = Gfunc.GetLocalSysParam("pos", "label_printer_port", "NONE", RetailGlobal.InitFile);
            if (model.Equals("NONE") || port.Equals("NONE") && model != "中科英泰ACS-S500")
            {
                MessageBox.Show("预包装功能目前暂只支持S500PC秤！", RetailGlobal.AppTitle);
                return;
            }
            Device.LabelPrinterSetting setting = new Device.LabelPrinterSetting
            {
                PrinterName = string.IsNullOrEmpty(name) ? model : name,
                CommunicationPort = port,
                LabelHeight = LabelSize("label_print_height", "33"),
                LabelWidth = LabelSize("label_print_width", "60"),
                Model = model,
                RowHeight = LabelSize("label_print_rowheight", "20"),
                CodeHeight = 0
            };
            StringBuilder sb = new StringBuilder(40);
            sb.Append(model);
            SIPinYinHelper.getpy(sb, 3);
            string printerClass = sb.ToString().ToUpper().Insert(2, "_").Replace("-", "_") + "Printer";
            string amtFormat;
            switch (RetailGlobal.PluFreshAmt.ToString())
            {
                case "1": amtFormat = "###0.".PadRight(RetailGlobal.WeightLen, '#'); break;
                case "10": amtFormat = "###0.0".PadRight(RetailGlobal.WeightLen, '#'); break;
                case "100": amtFormat = "##0.00"; break;
                case "1000": amtFormat = "#0.000"; break;
                default: amtFormat = "###0.00"; break;
            }
            drvalue.sale_money = SIString.TryDec(drvalue.sale_money.ToString(amtFormat));
            string qtyFormat;
            switch (SIString.TryInt(RetailGlobal.WeightDec))
            {
                case 0: qtyFormat = "###0.".PadRight(RetailGlobal.WeightLen, '#'); break;
                case 1: qtyFormat = "###0.0".PadRight(RetailGlobal.WeightLen, '#'); break;
                case 3: qtyFormat = "##0.000"; break;
                case 4: qtyFormat = "#0.0000"; break;
                default: qtyFormat = "###0.00"; break;
            }
            Device.LabelData ld = new Device.LabelData();
            ld.ItemName = drvalue.item_name;
            ld.ItemNo = drvalue.item_no;
            ld.Price = drvalue.sale_price;
            ld.Amount = drvalue.sale_money;
            ld.CompanyName = RetailGlobal.BranchName;
            ld.Weight = SIString.TryDec(drvalue.sale_qnty.ToString(qtyFormat));
            ld.item_barcode = drvalue.item_barcode;
            ld.produce_date = DateTime.Now.ToString("yyyy-MM-dd");
            ld.Card_No = drvalue.card_no;
            if (VipInfo != null)
                ld.Card_Name = VipInfo.vip_name;
            ld.valid_date = DateTime.Now.AddDays(Convert.ToInt32(drvalue.valid_days)).ToString("yyyy-MM-dd");
            // 标签码：前缀+货号+重量或金额(5 位)+校验位
            string codeValue = RetailGlobal.IsPluBarWght ? ld.Weight.ToString() : drvalue.sale_money.ToString();
            ld.LabelCode = string.Format("{0}{1}3", RetailGlobal.PluFreshNo + drvalue.item_no, codeValue.Replace(".", "").PadLeft(5, '0'));
            Device.LabelPrinter labelPrinter = printerClass.Contains("ZK_YTACS_S500Printer")
                ? new Device.ZK_YTACS_S500Printer(setting, ld)
                : (Device.LabelPrinter)new Device.JB_GP_3120TLPrinter(setting);
            labelPrinter.PrintDelegate = new Device.Print(labelPrinter.PrepackegePrint);
            if (model != "托利多ISMART-EVO" && model != "中科英泰ACS-S500")
            {
                Device.LabelPrinter.openport(labelPrinter.PrinterSetting.PrinterName);
            }
            labelPrinter.PrintLabel();
            Device.LabelPrinter.closeport();
        }

        private static int LabelSize(string key, string defaultValue)
        {
            string value = Gfunc.GetLocalSysParam("pos", key, defaultValue, RetailGlobal.InitFile);
            return Convert.ToInt32(value == "0" ? defaultValue : value);
        }

        /// <summary>
        /// 套餐换项：当前套餐明细换成同一明细位可替换的商品(另加价 add_price)
        /// </summary>
        public void FunKeySuitChange()
        {
            if (_posState != PosOpState.PLU || bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            t_rm_saleflow cur = bindingSaleFlow.Current as t_rm_saleflow;
            if (cur == null || cur.suit_flag != "N")
            {
                ShowMessage("请选择套餐明细商品！");
                return;
            }
            DataTable dt = RetailGlobal.Bll.GetSuitItemChange(cur.suit_item_no, cur.suit_no.ToString());
            List<t_bd_item_info> items = new List<t_bd_item_info>();
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["item_no"].ToString().Trim() != cur.item_no)
                    items.Add(new t_bd_item_info { item_no = dr["item_no"].ToString().Trim(), item_name = dr["item_name"].ToString().Trim(), sale_price = SIString.TryDec(dr["add_price"]) });
            }
            if (items.Count == 0)
            {
                ShowMessage("该套餐明细没有可换的商品！");
                return;
            }
            FrmZJMSel frm = new FrmZJMSel(items);
            _needSpecial = false;
            frm.ShowDialog();
            DataRow sel = string.IsNullOrEmpty(frm.ItemNo) ? null : Array.Find(dt.Select(), dr => dr["item_no"].ToString().Trim() == frm.ItemNo);
            if (sel == null)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }
            t_rm_saleflow line = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, frm.ItemNo, cur.sale_qnty, true, "0");
            if (line == null)
            {
                ShowMessage(string.Format("套餐明细商品[{0}]不存在！", frm.ItemNo));
                return;
            }
            line.flow_id = cur.flow_id;
            line.flow_no = cur.flow_no;
            line.sell_way = cur.sell_way;
            line.sale_man = cur.sale_man;
            line.suit_flag = "N";
            line.suit_no = cur.suit_no;
            line.suit_item_no = cur.suit_item_no;
            line.parent_flowid = cur.parent_flowid;
            line.suit_item_qty = SIString.TryDec(sel["item_qty"]);
            line.sale_qnty = cur.sale_qnty;
            line.add_price = SIString.TryDec(sel["add_price"]);
            line.sale_price = line.add_price + line.maf_add_price;
            line.sale_money = Math.Round(line.sale_qnty * line.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            int index = _listSaleFlow.IndexOf(cur);
            _listSaleFlow[index] = line;
            bindingSaleFlow.ResetBindings(false);
            bindingSaleFlow.Position = index;
            GvSaleFlow.Refresh();
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            ShowMessage(string.Format("套餐明细[{0}]已换为[{1}]", cur.item_no, line.item_no));
        }
        #endregion
    }
}
