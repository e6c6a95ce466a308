/*
 * Part of the main POS form that handles the deposit, pickup, credit-repayment and two
 * sheet-viewer function keys, and prints a receipt header for Zkl tickets. Deposit saving takes
 * the rows of a just-saved ticket, rebuilds the rows marked IsJC from item master data and saves
 * them with customer details through SavePosCusJC. Pickup works the other way: a dialog picks
 * source tickets, their rows are added to bindingSaleFlow as return-way lines, and the rows in
 * _listSaleFlow are saved as a pickup record and printed. The handlers share form state such as
 * _posState, CurSaleWay, bindingSaleFlow, ReturnSrcFlowNo, _lstReturnFlow and _needSpecial, which
 * is cleared before each modal dialog or message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Common;
using EVMETOR.MODEL;
using System.Data;
using System.Text;
using EVMETOR.ESHOP5.Kezhi;
using ZXing.Common;
using System.Drawing.Imaging;
using ZXing;
using System.Web;
using PubPromotionFunc;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using PubWShopFunc;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
using EVMETOR.UnionPay;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// 寄存、取货、单号退货保存返回列表明细
        /// </summary>
        /// <param name="flowNo">保存的小票单号</param>
        /// <param name="jcListSaleflow">保存的明细列表</param>
        public void FunKeyJCBySaleFlow(string flowNo, List<t_rm_saleflow> jcListSaleflow)
        {
            // Any exception raised in the body is caught and thrown again, so callers receive
            // every failure from this method.
            try
            {
                // Quick exit: a ticket with no deposit rows needs no server checks, dialogs or
                // printing.
                if (!jcListSaleflow.Exists(t => t.IsJC))//如果没有寄存的信息，这退出。
                    return;
                #region 检查异常
                string conMes;
                // Deposits are stored on the server, so the method stops with a message when the
                // connection test fails and saves nothing locally.
                if (!RetailGlobal.ServerBll.TestConnection())
                {
                    _needSpecial = false;
                    conMes = "当前已断网，寄存不成功" + "  请联网后按单号寄存！";
                    System.Windows.Forms.MessageBox.Show(conMes, RetailGlobal.AppTitle);
                    return;
                }
                // Deposit is refused in return mode, both while items are being entered (PLU
                // state) and while paying (PAY state); each case has its own message.
                if (_posState == PosOpState.PLU && CurSaleWay == PosSaleWay.Return)
                {
                    _needSpecial = false;
                    System.Windows.Forms.MessageBox.Show("退货状态下寄存功能不可用！", RetailGlobal.AppTitle);
                    return;
                }
                if (_posState == PosOpState.PAY && CurSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(Language.GetString("#0022"));
                    return;
                }
                // Training mode blocks deposits so no deposit record reaches the server.
                if (RetailGlobal.IsStudyFlag)
                {
                    ShowMessage("寄存功能在培训模式下不可用！");
                    return;
                }
                if (!jcListSaleflow.Exists(t => t.IsJC))//如果没有寄存的信息，这退出。
                    return;
                #endregion

                #region 会员卡处理
                // These hold the card of the last deposit row kept by the loop below, because each
                // kept row overwrites them.
                string cardId = "";
                string cardNo = "";
                #endregion
                List<t_rm_saleflow> jcSaleFlowList = new List<t_rm_saleflow>();
                // Line numbers for the saved rows start at 1 and count only the rows that are
                // kept, so skipped rows leave no gaps.
                int flowID = 1;

                foreach (t_rm_saleflow jcSaleFlow in jcListSaleflow)
                {
                    // Rows with negative quantity (returned lines on the ticket) are never
                    // deposited.
                    if (jcSaleFlow.sale_qnty < 0)
                        continue;

                    if (!jcSaleFlow.IsJC)
                        continue;
                    // Each deposit row is rebuilt from item master data for the current branch,
                    // and only the sale-specific values are copied over from the ticket row; items
                    // that are no longer found are skipped.
                    t_rm_saleflow rmSaleflow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, jcSaleFlow.item_no, jcSaleFlow.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                    if (rmSaleflow == null)
                        continue;
                    rmSaleflow.flow_id = flowID;
                    rmSaleflow.BarcodeQty = jcSaleFlow.sale_qnty;
                    rmSaleflow.sale_man = jcSaleFlow.sale_man;
                    rmSaleflow.sale_price = jcSaleFlow.sale_price;
                    rmSaleflow.source_price = jcSaleFlow.source_price;
                    // The amount is recalculated from the ticket row's price and barcode quantity,
                    // e.g. price 12.5 × BarcodeQty 2 gives 25.
                    rmSaleflow.sale_money = jcSaleFlow.sale_price * jcSaleFlow.BarcodeQty;
                    cardId = jcSaleFlow.card_id;
                    cardNo = jcSaleFlow.card_no;
                    rmSaleflow.sale_man = jcSaleFlow.sale_man;
                    rmSaleflow.item_barcode = jcSaleFlow.item_barcode;

                    rmSaleflow.produce_date = jcSaleFlow.produce_date;
                    rmSaleflow.valid_date = jcSaleFlow.valid_date;
                    rmSaleflow.Item_Sn_Flag = jcSaleFlow.Item_Sn_Flag;
                    flowID++;
                    jcSaleFlowList.Add(rmSaleflow);
                }
                // When every row was skipped, nothing is saved or printed.
                if (jcSaleFlowList.Count == 0)
                    return;
                {
                    // Customer fields start empty with the deposit memo, so a ticket without a
                    // card is still saved, just with a blank customer.
                    eShop5POS.MODEL.t_rm_cusorder cusInfo = new eShop5POS.MODEL.t_rm_cusorder();
                    cusInfo.CusNo = "";
                    cusInfo.CusName = "";
                    cusInfo.CusTel = "";
                    cusInfo.Memo = "寄存";
                    if (cardId != "")
                    {

                        bool isKezhi = true;
                        // First the card is looked up on the server; a VIP found there fills the
                        // customer fields and turns off the member-service fallback.
                        System.Data.DataTable dt = RetailGlobal.ServerBll.GetListVipCardNotStatus(cardId, 0, "");
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            bool isNewPayKeZhi = KzMemberFactory.EnableNewPayKeZhi;
                            EVMETOR.MODEL.t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipInfoByRow(cardId, dt, isNewPayKeZhi, true);
                            if (vipInfo != null)
                            {
                                isKezhi = false;
                                cusInfo.CusNo = vipInfo.card_id;
                                cusInfo.CusTel = vipInfo.mobile;
                                cusInfo.Memo = "寄存";
                                cusInfo.CusName = vipInfo.vip_name;
                            }
                        }
                        // When the new member payment mode is on and no server VIP matched, the
                        // customer is first set from the raw card id and card number. It is then
                        // replaced by the member service's mobile number and name, but only if a
                        // member id comes back.
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            if (isKezhi)
                            {
                                cusInfo.CusNo = cardId;
                                cusInfo.CusTel = cardNo;
                                cusInfo.Memo = "寄存";
                                MemberKeZhiDTO memberKezhiDto = KzMemberFactory.KezhiGetMemberInfo(this, cardId);
                                if (memberKezhiDto != null && !string.IsNullOrEmpty(memberKezhiDto.memberId))
                                {
                                    cusInfo.CusNo = memberKezhiDto.mobileNo;
                                    cusInfo.CusTel = memberKezhiDto.mobileNo;
                                    cusInfo.Memo = "寄存";
                                    cusInfo.CusName = memberKezhiDto.name;
                                }
                            }
                        }
                    }
                    bool isSucc;

                    // The true flag and passing the ticket number as both sheet number and source
                    // number mark this as a deposit tied to the sale that produced it; isSucc
                    // reports whether the save succeeded.
                    RetailGlobal.Bll.SavePosCusJC(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.SaleMan.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, cusInfo, jcSaleFlowList, true, flowNo.Trim(), out isSucc);

                    if (isSucc && jcSaleFlowList.Count > 0)
                    {
                        // The number of deposit slips comes from configuration, and a value of
                        // zero or less still prints one copy.
                        int prtNum = RetailGlobal.JcPrtNum;
                        if (prtNum <= 0)
                            prtNum = 1;

                        // ReturnSrcFlowNo is set to the deposit ticket before printing, so PrintJc
                        // can read it from form state.
                        ReturnSrcFlowNo = flowNo.Trim();
                        PrintJc(jcSaleFlowList, cusInfo, prtNum);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取货功能， 按照指定单号取货
        /// </summary>
        public void FunKeyJTH()
        {
            // The checks run in this order: online, not return-entry, not paying a sale or return,
            // not training, in PLU or PAY state, and an empty sale list. The first check that
            // fails shows its message and ends the method.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PLU && CurSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("退货状态下取货功能不可用！", RetailGlobal.AppTitle);
                return;
            }

            if (_posState == PosOpState.PAY)
            {
                if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(Language.GetString("#0022"));
                    return;
                }
            }
            if (RetailGlobal.IsStudyFlag)
            {
                ShowMessage("取货功能在培训模式下不可用！");
                return;
            }
            // Only the PLU and PAY states get past this point; any other state is rejected with
            // the same message as paying.
            if (_posState != PosOpState.PLU)
            {
                if (_posState != PosOpState.PAY)
                {
                    ShowMessage(Language.GetString("#0022"));
                    return;
                }
            }

            // Pickup fills bindingSaleFlow with its own rows, so it needs an empty sale list to
            // start from.
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage("销售列表存在销售数据，本功能不能使用！");
                return;
            }



            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;
            }


            try
            {

                // The empty-list check is repeated inside the try block before the grant check.
                if (bindingSaleFlow.Count > 0)
                {
                    ShowMessage("销售列表存在销售数据，本功能不能使用！");
                    return;
                }

                string opUserCode = RetailGlobal.CashierNo;
                string opUserPwd = string.Empty;
                // PosCheckGrant may switch opUserCode to the person who authorised the action. On
                // refusal, the text it left in opUserPwd is shown as the message.
                if (!Gfunc.PosCheckGrant(ref opUserCode, PosGrant.GJcGet, ref opUserPwd))
                {
                    System.Windows.Forms.MessageBox.Show(opUserPwd, RetailGlobal.AppTitle);
                    return;
                }
                #region 自动输入营业员

                // An empty salesman or the default code 9999 counts as "no salesman". Only when
                // SalesCtrlDB forces a salesman is the input dialog shown, and cancelling it
                // cancels the pickup.
                if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                {
                    if (RetailGlobal.SalesCtrlDB)  //强制营业员检查
                    {
                        #region 输入营业员
                        FrmInputSaler frm = new FrmInputSaler();
                        _needSpecial = false;
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                        {
                            ShowMessage("取消输入营业员");
                            ClearInput();
                            return;
                        }
                        RetailGlobal.SaleMan = frm.SaleMan;
                        this.SetSaleMan();
                        string msg = Language.GetString("#0172") + "[" + frm.SaleMan + "]" + frm.SaleName;
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, 1);
                        ShowMessage(msg);
                        this.ClearInput();
                        #endregion
                    }
                }
                #endregion

                // The dialog returns the chosen source ticket number and its rows. When
                // GetLstDialogJTHByLike returns false, the method returns before ResetSaleState is
                // called.
                FrmRetInputCusNo frmRetInputCusNo = new FrmRetInputCusNo(false, isALLJCItem);
                _needSpecial = false;
                frmRetInputCusNo._frmMainNew = this;
                frmRetInputCusNo.ShowDialog();
                if (!frmRetInputCusNo.GetLstDialogJTHByLike())
                {
                    return;
                }
                _returnSrcFlowNo = frmRetInputCusNo.FlowNo;
                _lstReturnFlow = frmRetInputCusNo._lstReturnFlow;
                if (this.ReturnSrcFlowNo == "")
                {
                    ShowMessage("请输入正确的小票单号!");
                    return;
                }


                if (this.ReturnSrcFlowNo != "")
                {
                    // Flags the sale as based on an existing ticket, similar to a return by sheet
                    // number.
                    _IsReturnBySheet = true;

                    if (System.Windows.Forms.DialogResult.OK == System.Windows.Forms.DialogResult.OK)
                    {
                        Dictionary<String, String> rdmWidthFlowNo = new Dictionary<string, string>();
                        // With random numbers enabled, each distinct source ticket number is
                        // looked up once, and the dictionary caches the result. The first pay-flow
                        // row supplies rdm_no, or an empty string when the ticket has no pay rows.
                        if (RetailGlobal.EnRandomNum)
                        {
                            try
                            {
                                ShowMessage("获取单据随机号......");
                                foreach (t_rm_saleflow saleflow in _lstReturnFlow)
                                {
                                    String flowNo = saleflow.flow_no;

                                    String rdmNo = string.Empty;
                                    if (!rdmWidthFlowNo.ContainsKey(flowNo))
                                    {
                                        List<eShop5POS.MODEL.t_rm_payflow> lstPos = RetailGlobal.Bll.GetListPayFlow(RetailGlobal.StoreNo, flowNo);
                                        if (lstPos != null && lstPos.Count > 0)
                                        {
                                            eShop5POS.MODEL.t_rm_payflow posTmp = lstPos[0];
                                            rdmNo = posTmp.rdm_no;
                                        }
                                        rdmWidthFlowNo.Add(flowNo, rdmNo);
                                    }

                                }
                            }
                            finally
                            {
                                // The finally block updates the status line even when a lookup
                                // throws; the exception then continues to the outer catch.
                                ShowMessage("已获取单据随机号......");
                            }

                        }

                        // Only rows whose item_flag is not "0" and whose barcode quantity is not
                        // negative become pickup lines.
                        foreach (t_rm_saleflow saleflow in _lstReturnFlow)
                        {
                            if (!saleflow.item_flag.Equals("0"))
                            {
                                if (saleflow.BarcodeQty < 0)
                                    continue;
                                t_rm_saleflow srcRmSaleflow;
                                // Each line is rebuilt from item master data and marked with the
                                // return sale way. memo keeps the source ticket number so every
                                // line can be traced back to its ticket.
                                srcRmSaleflow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, saleflow.item_no, saleflow.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                                if (srcRmSaleflow == null)
                                    continue;
                                srcRmSaleflow.BarcodeQty = saleflow.BarcodeQty;
                                srcRmSaleflow.pro_id = saleflow.pro_id;
                                srcRmSaleflow.sale_man = saleflow.sale_man;
                                srcRmSaleflow.sell_way = Convert.ToChar(PosSaleWay.Return);
                                srcRmSaleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(srcRmSaleflow.item_no, srcRmSaleflow.item_name);
                                srcRmSaleflow.item_no = saleflow.item_no;
                                srcRmSaleflow.source_price = saleflow.source_price;
                                srcRmSaleflow.sale_price = saleflow.sale_price;
                                srcRmSaleflow.source_qnty = saleflow.source_qnty;
                                srcRmSaleflow.memo = saleflow.flow_no;
                                if (RetailGlobal.EnRandomNum && rdmWidthFlowNo.ContainsKey(saleflow.flow_no))
                                {
                                    srcRmSaleflow.rdm_no = rdmWidthFlowNo[saleflow.flow_no];
                                }


                                srcRmSaleflow.card_no = saleflow.card_no;
                                srcRmSaleflow.card_id = saleflow.card_id;
                                srcRmSaleflow.item_barcode = saleflow.item_barcode;
                                srcRmSaleflow.tempStr = saleflow.tempStr;

                                srcRmSaleflow.Item_Sn_Flag = saleflow.Item_Sn_Flag;
                                // The serial number is copied only when the source row has one;
                                // otherwise the value from the item lookup is kept.
                                if (!string.IsNullOrEmpty(saleflow.Item_Sn_No))
                                {
                                    srcRmSaleflow.Item_Sn_No = saleflow.Item_Sn_No;
                                }

                                // An empty or null salesman is replaced globally with the default
                                // code 9999, and the change stays after this method.
                                if (RetailGlobal.SaleMan == "" || RetailGlobal.SaleMan == null)
                                    RetailGlobal.SaleMan = "9999";
                                // The line number follows the current list size, e.g. with two
                                // lines already present the new line gets 3.
                                srcRmSaleflow.flow_id = bindingSaleFlow.Count + 1;
                                bindingSaleFlow.Add(srcRmSaleflow);

                                // In print-at-once mode the printer is opened, one line is printed
                                // and the printer is closed for each added row.
                                if (RetailGlobal.IsPrintAtOnce)
                                {
                                    #region 打开打印机
                                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                    this.PrintAtOnceSaleRow(srcRmSaleflow, "", "", true, this.saleMore);
                                    RetailGlobal.PosPrinter.ClosePrinter();
                                    #endregion
                                }
                            }
                        }
                    }

                    #region 取货相关
                    {
                        // The pickup record is built from _listSaleFlow and is saved only when
                        // that list has rows; if it is empty the method goes straight to resetting
                        // the sale.
                        if (this._listSaleFlow.Count > 0)
                        {
                            // The pickup gets a new ticket number of its own; the source ticket is
                            // passed separately as ReturnSrcFlowNo.
                            string flowNo = Gfunc.GetFlowNo();
                            try
                            {
                                eShop5POS.MODEL.t_rm_cusorder cusInfo = new eShop5POS.MODEL.t_rm_cusorder();
                                // The customer is taken from the first pickup row's card id; an
                                // empty id skips all member lookups.
                                cusInfo.CusNo = _listSaleFlow[0].card_id;
                                cusInfo.Memo = "取货";
                                if (cusInfo.CusNo != "")
                                {
                                    bool isKezhi = true;
                                    try
                                    {
                                        ShowMessage("取货获取相关会员信息......");
                                        System.Data.DataTable dt = RetailGlobal.ServerBll.GetListVipCardNotStatus(cusInfo.CusNo, 0, "");
                                        if (dt != null && dt.Rows.Count > 0)
                                        {
                                            bool isNewPayKeZhi = KzMemberFactory.EnableNewPayKeZhi;
                                            // Unlike the deposit path, the VIP row is read here
                                            // with false as the new-payment flag.
                                            EVMETOR.MODEL.t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipInfoByRow(cusInfo.CusNo, dt, false, true);
                                            if (vipInfo != null)
                                            {
                                                isKezhi = false;
                                                cusInfo.CusName = vipInfo.vip_name;
                                                cusInfo.CusTel = vipInfo.mobile;
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        ShowMessage("已获取取货会员信息......");
                                    }

                                    if (KzMemberFactory.EnableNewPayKeZhi)
                                    {
                                        if (isKezhi)
                                        {
                                            try
                                            {
                                                ShowMessage("没有获取到会员，将从客至服务器获取客至会员信息......");
                                                // For the member-service fallback, the phone field
                                                // is first filled with the row's card number and
                                                // then replaced by the member's mobile number if a
                                                // member id comes back.
                                                cusInfo.CusTel = _listSaleFlow[0].card_no;
                                                cusInfo.Memo = "取货";
                                                MemberKeZhiDTO memberKezhiDto = KzMemberFactory.KezhiGetMemberInfo(this, cusInfo.CusNo);
                                                if (memberKezhiDto != null && !string.IsNullOrEmpty(memberKezhiDto.memberId))
                                                {
                                                    cusInfo.CusNo = memberKezhiDto.mobileNo;
                                                    cusInfo.CusTel = memberKezhiDto.mobileNo;
                                                    cusInfo.Memo = "取货";
                                                    cusInfo.CusName = memberKezhiDto.name;
                                                }
                                            }
                                            finally
                                            {
                                                ShowMessage("访问客至服务器结束......");
                                            }

                                        }
                                    }
                                }
                                bool isSucc;
                                try
                                {
                                    ShowMessage("正在提交寄存取货信息.....");
                                    // A memo typed in the pickup dialog replaces the default
                                    // pickup memo.
                                    if (frmRetInputCusNo.diymemo != "")//自定义备注
                                    {
                                        cusInfo.Memo = frmRetInputCusNo.diymemo;
                                    }
                                    // The false flag saves a pickup against the source ticket, and
                                    // the list it returns replaces _lstReturnFlow and is then
                                    // passed to PrintJTH.
                                    _lstReturnFlow = RetailGlobal.Bll.SavePosCusJC(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.SaleMan.Trim(),
                                    RetailGlobal.PosId, RetailGlobal.CashierNo, cusInfo, _listSaleFlow, false, ReturnSrcFlowNo, out isSucc);
                                }
                                finally
                                {
                                    ShowMessage("已经提交寄存取货信息.....");
                                }
                                // On a failed save the method returns here, so the sale state is
                                // not reset and the added lines stay on screen.
                                if (!isSucc)
                                {
                                    _needSpecial = false;
                                    System.Windows.Forms.MessageBox.Show("取货保存失败！", RetailGlobal.AppTitle);
                                    return;
                                }

                                {
                                    for (int i = 0; i < _listSaleFlow.Count; i++)
                                    {
                                        // Sale quantity is set from the barcode quantity before
                                        // printing, so the slip shows the picked-up quantities.
                                        _listSaleFlow[i].sale_qnty = _listSaleFlow[i].BarcodeQty;
                                    }

                                    int prtNum = RetailGlobal.JcPrtNum;
                                    if (prtNum <= 0)
                                        prtNum = 1;
                                    PrintJTH(_listSaleFlow, _lstReturnFlow, cusInfo, prtNum);
                                }
                            }
                            catch (Exception ex)
                            {
                                _needSpecial = false;
                                System.Windows.Forms.MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message);
                                return;
                            }
                        }
                    }


                    #endregion


                }
                // Reached after the pickup is processed, or when _listSaleFlow is empty; it
                // returns the form to its normal sale state.
                ResetSaleState();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void FunKeyWSH()
        {
        }
        public void FunKeyDm()
        {
            // A refused grant ends the method silently, before the connection check.
            string opUserCode = RetailGlobal.CashierNo;
            string opUserPwd = "";
            if (!Gfunc.PosCheckGrant(ref opUserCode, PosGrant.ViewDmSheet, ref opUserPwd))
                return;

            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);
                return;
            }

            // Clears the customer-order flag before the sheet dialog opens.
            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;
            }


            FrmDmSheet frmDmSheet = new FrmDmSheet();
            _needSpecial = false;
            frmDmSheet.ShowDialog();
        }

        public void FunKeyJK()
        {
            string opUserCode = RetailGlobal.CashierNo;
            string opUserPwd = "";
            // Same pattern as the DM-sheet key: grant check, then connection check, then a modal
            // sheet dialog; this one leaves the customer-order flag unchanged.
            if (!Gfunc.PosCheckGrant(ref opUserCode, PosGrant.JKSheet, ref opUserPwd))
            {
                return;
            }

            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);
                return;
            }

            FrmJKSheet frmJk = new FrmJKSheet();
            _needSpecial = false;
            frmJk.ShowDialog();
        }

        /// <summary>
        /// 挂账回款
        /// </summary>
        public bool FunKeyGsh()
        {
            // The checks run in this order: not in return mode, online, not training, and PLU
            // state with an empty sale list. Each failure clears the input and returns false.
            if (CurSaleWay == PosSaleWay.Return)
            {
                ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                ShowMessage("该功能必须在联网下才可使用！");
                ClearInput();
                return false;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show("练习模式下该功能不能使用！", RetailGlobal.AppTitle);
                ClearInput();
                return false;
            }
            //销售状态下且无商品明细时才可使用
            if (this._posState != PosOpState.PLU || bindingSaleFlow.Count != 0)
            {
                ShowMessage("销售状态下且无商品时才可使用！");
                ClearInput();
                return false;
            }

            string opUserCode = RetailGlobal.CashierNo;
            // The grant message is written to _msgString, and refusal is treated as cancelling the
            // repayment.
            if (!Gfunc.PosCheckGrant(ref opUserCode, PosGrant.GZHKAccount, ref this._msgString))
            {
                ShowMessage("挂账回款取消！");
                ClearInput();
                return false;
            }
            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;
            }


            // The dialog gets this form as its owner argument, and any result other than OK
            // cancels the repayment.
            FrmGZCusFlow frmGZCF = new FrmGZCusFlow(this);
            _needSpecial = false;
            DialogResult dre = frmGZCF.ShowDialog();
            if (dre != DialogResult.OK)
            {
                ShowMessage("取消挂账回款操作!");
                return false;
            }
            string FlowNos = "";
            // The pay table comes from the dialog, but the selected ticket numbers are read from
            // this form's gz_flow_no field; an empty value ends the method.
            this.DtGzPay = frmGZCF.DtGzPay;
            FlowNos = this.gz_flow_no;

            if (FlowNos == string.Empty)
            {
                return false;
            }

            StringBuilder sbSql = new StringBuilder();
            // gz_flow_no is placed inside an "in(...)" filter as it is, so it must already be a
            // list in a format the server query accepts.
            sbSql.AppendFormat(" and flow_no in({0}) ", FlowNos);
            System.Data.DataTable DtGCF = RetailGlobal.ServerBll.GetGZCustomerFlow(sbSql.ToString());
            // Selected tickets that the server does not return as credit records cancel the
            // repayment.
            if (DtGCF == null || DtGCF.Rows.Count == 0)
            {
                ShowMessage("选择的挂账单号无效,请重新输入！");
                ClearInput();
                return false;
            }

            decimal tempAmt = 0;
            for (int i = 0; i < DtGzPay.Rows.Count; i++)
            {
                // The amount to collect is the sum of pay_amt0 over all selected rows, e.g. 30 +
                // 20 gives 50. A total of zero or less skips the payment screen.
                tempAmt += SIString.TryDec(DtGzPay.Rows[i]["pay_amt0"]);
            }
            if (tempAmt > 0)
            {
                //进入收款界面
                SetPosState(PosOpState.PAY);
                if (!string.IsNullOrEmpty(frmGZCF.Card_Id))
                {
                    // When the dialog names a card, its VIP data is copied field by field into the
                    // existing _vipInfo object, which keeps the same object, and the member
                    // display is refreshed through SetVip.
                    EVMETOR.MODEL.t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipInfo(frmGZCF.Card_Id, 0, RetailGlobal.VipdctType);
                    if (vipInfo != null)
                    {
                        this._vipInfo.card_id = vipInfo.card_id;
                        this._vipInfo.card_flowno = vipInfo.card_flowno;
                        this._vipInfo.card_type = vipInfo.card_type;
                        this._vipInfo.type_name = vipInfo.type_name;
                        this._vipInfo.sale_way = vipInfo.sale_way;
                        this._vipInfo.price_type = vipInfo.price_type;
                        this._vipInfo.saving_flag = vipInfo.saving_flag;
                        this._vipInfo.discount = vipInfo.discount;
                        this._vipInfo.acc_num = vipInfo.acc_num;
                        this._vipInfo.dec_num = vipInfo.dec_num;
                        this._vipInfo.use_num = vipInfo.use_num;
                        this._vipInfo.residual_amt = vipInfo.residual_amt;
                        this._vipInfo.vip_name = vipInfo.vip_name;
                        this._vipInfo.card_status = vipInfo.card_status;
                        this._vipInfo.birthday = vipInfo.birthday;
                        this._vipInfo.vip_end_date = vipInfo.vip_end_date;
                        this._vipInfo.bth_flag = vipInfo.bth_flag;

                        this._vipSaleState = false;
                        SetVip();
                    }
                }
                // The repayment total takes the place of the sale total, so the balance and the
                // payment form work on the credit amount.
                this._saleTotalAmt = tempAmt;
                CalcBalancePayAmt();

                ClearInput();
                this.SuspendLayout();
                this.ResumeLayout();

                // IsGZHK marks the coming payment as a credit repayment.
                IsGZHK = true;
                // The payment form is modal and disposed when it closes; its result is not used.
                using (FrmPayEx FrmPay = new FrmPayEx(this, tempAmt))
                {
                    _needSpecial = false;
                    DialogResult dReturn = FrmPay.ShowDialog();
                }

            }
            // Every path of this method returns false, including after the payment form closes.
            return false;
        }

        public bool PrintHeaderForZkl(string item_brand = "")
        {
            // Both short overloads pass empty lists, so the header always uses the current branch,
            // salesman, a new ticket number and a random number. They differ only in the flag
            // value.
            return PrintHeaderForZkl(new List<EVMETOR.MODEL.t_rm_saleflow>(), new List<eShop5POS.MODEL.t_rm_payflow>(), true, item_brand);

        }
        public bool PrintHeaderOForZkl(string item_brand = "")
        {
            return PrintHeaderForZkl(new List<EVMETOR.MODEL.t_rm_saleflow>(), new List<eShop5POS.MODEL.t_rm_payflow>(), false, item_brand);
        }
        /// <summary>
        /// Builds the Zkl receipt header as a list of print lines, then sends it to PrintOut and
        /// returns true. The item_brand code becomes the department line.
        /// </summary>
        public bool PrintHeaderForZkl(List<t_rm_saleflow> listSaleFlow, List<eShop5POS.MODEL.t_rm_payflow> listPayFlow, bool rdmno, string item_brand = "")
        {
            //营业员编号
            string saleMan = string.Empty;
            //营业员名称
            string saleManName = string.Empty;
            //分店编号
            string branchNo = string.Empty;
            //门店品牌
            string barNoName = string.Empty;
            //商品品牌名称
            string itemBrandName = string.Empty;
            //单据编号
            string flowNo = string.Empty;
            //随机码
            string randNo = string.Empty;
            //日期 
            DateTime dateTime;

            string barCode = item_brand;
            itemBrandName = RetailGlobal.Bll.GetItemBrandName(barCode).Trim();
            bool isPayFlow = true;
            // The ticket's own data is used only when both lists are non-null and non-empty;
            // otherwise the current global values are used.
            if (listPayFlow == null)
                isPayFlow = false;
            else if (listPayFlow.Count < 1)
                isPayFlow = false;
            if (listSaleFlow == null)
                isPayFlow = false;
            else if (listSaleFlow.Count < 1)
                isPayFlow = false;
            if (isPayFlow)
            {
                // With real ticket data, branch, salesman, date, ticket number and random number
                // come from the first pay row. The branch number is passed through
                // SIString.SubChar with 4 before the name lookup.
                eShop5POS.MODEL.t_rm_payflow payflow = listPayFlow[0];
                t_rm_saleflow sale = listSaleFlow[0];
                branchNo = SIString.SubChar(payflow.branch_no, 4);
                barNoName = RetailGlobal.Bll.GetBranchName(branchNo);
                saleMan = SIString.TryStr(payflow.sale_man).Trim();
                saleManName = RetailGlobal.Bll.GetSalerName(saleMan);
                // The default salesman code 9999 is printed as its own code instead of a looked-up
                // name.
                if (saleMan == "9999") {
                    saleManName = "9999";
                }
                dateTime = payflow.oper_date;
                flowNo = payflow.flow_no;
                randNo = payflow.rdm_no;
            }
            else
            {
                branchNo = RetailGlobal.BranchNo;
                barNoName = RetailGlobal.Bll.GetBranchName(branchNo);
                saleMan = RetailGlobal.SaleMan;
                saleManName = RetailGlobal.Bll.GetSalerName(saleMan);
                if (saleMan == "9999")
                {
                    saleManName = "9999";
                }
                flowNo = Gfunc.GetFlowNo();
                randNo = Gfunc.GetRandNo();
                dateTime = RetailGlobal.DefDateTime;
            }


            List<PrintString> lstTrans = null;
            // When both advance title printing and print-at-once are on, the list starts empty.
            // Otherwise the shop title lines are added only if _bIsPrintTitle shows they have not
            // been printed yet.
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce)
            {
                lstTrans = new List<PrintString>();
            }
            else
            {
                if (!_bIsPrintTitle)
                {
                    lstTrans = PrintTitle(false);
                }
                else
                {
                    lstTrans = new List<PrintString>();
                }

            }
            // Only the first line produced by PrintTitleSolidForZkl is added.
            lstTrans.Add(PrintTitleSolidForZkl(true, 0)[0]);

            if (RetailGlobal.PrintFoodCardNo && !string.IsNullOrEmpty(FoodCardNo))
            {
                lstTrans.Add(new PrintString("牌号:" + FoodCardNo, RetailGlobal.PrtLen, TextAlign.Left, true));
            }
            if (RetailGlobal.PrintLastSheetNo)
            {
                // Only the last five characters of the ticket number are printed, e.g.
                // "ABC1234567" prints "34567"; ticket numbers shorter than five characters print
                // no number line.
                if (flowNo.Length >= 5)
                {
                    lstTrans.Add(new PrintString("单号:" + flowNo.Substring(flowNo.Length - 5), RetailGlobal.PrtLen, TextAlign.Left, true));
                }
            }

            //营业员
            string saleMessage = string.Empty;
            string logo = string.Empty;
            // The salesman line is left out when saleMore is set. Otherwise it holds the code, the
            // name, or both, depending on the two print options.
            if (!saleMore)
            {
                if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                {
                    saleMessage = "营业员:";
                    if (RetailGlobal.PrintSaleManNo)
                    {
                        // A blank code prints as 9999, and a missing name or the 9999 code prints
                        // the default-salesman label.
                        if (saleMan.Trim() == "")
                        {
                            saleMessage += "9999 ";
                        }
                        else
                        {
                            saleMessage += saleMan + " ";
                        }
                    }
                    if (RetailGlobal.PrintSaleManName)
                    {

                        if (string.IsNullOrEmpty(saleManName))
                        {
                            saleMessage += "默认营业员 ";
                        }

                        else if (saleMan == "9999")
                        {
                            saleMessage += "默认营业员 ";
                        }
                        else
                        {
                            saleMessage += saleManName;
                        }
                    }
                }
            }


            // In English print mode the salesman text is translated with GetPrintTag; logo stays
            // empty here, so an empty value is passed on.
            if (RetailGlobal.Pos_print_eg)
            {
                saleMessage = eShop5POS.Commen.ChsToEn.GetPrintTag(saleMessage);
                logo = eShop5POS.Commen.ChsToEn.GetPrintTag(logo);
            }
            PrintHeaderDetail(lstTrans, saleMessage, logo);




            // The department line shows the brand code passed in, followed by the brand name when
            // the lookup found one.
            string depMessage = "部门:";
            depMessage += barCode + " ";

            if (!string.IsNullOrEmpty(itemBrandName))
            {
                depMessage += itemBrandName;
            }

            PrintHeaderDetail(lstTrans, depMessage, string.Empty);



            #region 会员卡信息
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                if (KzMemberFactory.KZValidateCheck)//验证重置密码卡
                {
                }
            }
            #endregion

            // A dashed rule as wide as the full print line separates the header from the column
            // titles.
            lstTrans.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));



            //商品名称
            string itemMsg = string.Empty;
            // The item-name column title depends on the PrtItemName setting; "2", "4" and "6"
            // share one title, and any unlisted value uses the default title.
            switch (RetailGlobal.PrtItemName)
            {
                case "3":
                    itemMsg = Language.GetString("#0281");
                    break;
                case "2":
                case "4":
                case "6":
                    itemMsg = Language.GetString("#0282");
                    break;
                case "5":
                    itemMsg = Language.GetString("#0283");
                    break;
                case "7":
                    itemMsg = "英文名称";
                    break;
                default:
                    itemMsg = Language.GetString("#0284");
                    break;
            }
            if (RetailGlobal.Pos_print_eg)
            {
                itemMsg = Gfunc.PrintStrAlign(eShop5POS.Commen.ChsToEn.GetPrintTag(itemMsg), RetailGlobal.ItemLen, TextAlign.Left);
            }
            else
            {

                itemMsg = Gfunc.PrintStrAlign(itemMsg, RetailGlobal.ItemLen, TextAlign.Left);
            }
            //放在一行打印的话，长度超长会多出一行为空的问题

            if (RetailGlobal.PrtLen < RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen)
            {
                lstTrans.Add(new PrintString(itemMsg));
                itemMsg = "";
            }

            // The price, quantity and amount titles are right-aligned in their column widths and
            // follow the item title on the same string.
            if (RetailGlobal.Pos_print_eg)
            {
                itemMsg += Gfunc.PrintStrAlign(eShop5POS.Commen.ChsToEn.GetPrintTag(Language.GetString("#0285")), RetailGlobal.PrcLen, TextAlign.Right);
                itemMsg += Gfunc.PrintStrAlign(eShop5POS.Commen.ChsToEn.GetPrintTag(Language.GetString("#0286")), RetailGlobal.QtyLen, TextAlign.Right);
                itemMsg += Gfunc.PrintStrAlign(eShop5POS.Commen.ChsToEn.GetPrintTag(Language.GetString("#0287")), RetailGlobal.CntLen, TextAlign.Right);
            }
            else
            {
                itemMsg += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
                itemMsg += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                itemMsg += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
            }
            lstTrans.Add(new PrintString(itemMsg));


            // In English mode every collected line goes through GetPrintTag once more, including
            // the title lines and lines that were already translated.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < lstTrans.Count; i++)
                {
                    lstTrans[i].PrtSrt = eShop5POS.Commen.ChsToEn.GetPrintTag(lstTrans[i].PrtSrt);
                }
            }


            // For one specific printer name, the top image and the ticket-number image are handled
            // before the text lines are printed.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                PrintTopImageEventHandler();
                FlowNoImage(lstTrans);
            }
            // All header lines are sent in one PrintOut call, and the method then returns true.
            PrintOut(lstTrans);
            return true;

        }
    }
}
