/*
 * Handles the return shortcut key on the main sale form. It checks the register state and the
 * cashier's return grant, and asks for a memo and pay way. It can then take a source receipt
 * number and test that receipt's pay rows against a series of refund rules. If they pass, it may
 * fix the stock store and the member, let the cashier pick lines from the original sale, and
 * rebuild them as return lines on bindingSaleFlow before promotions and totals are recalculated.
 * State is shared through form fields such as _curSaleWay, _returnPayWay, _returnSrcFlowNo,
 * RetInfo and _vipInfo, and through RetailGlobal settings such as StoreNo, TotalGiftAmt and
 * Record_Sheet_No.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using EVMETOR.MODEL;
using EVMETOR.Balance;
using eShop5POS.Commen;
using eShop5POS.Device;
using eShop5POS.BLL;
using eShop5POS.MODEL;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;


namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 快捷键 退   退货
        /// <summary>
        /// Every rejection shows a message and returns at once. A rejection that comes before a
        /// branch sets _curSaleWay to Return leaves the register in sale mode, because the sale way
        /// is reset to Sale before the state checks. Each path that accepts the return sets Return
        /// and ends with the status message and the system log entry at the bottom.
        /// </summary>
        private void FunKeyRET()
        {
            // A return that is already in progress and holds lines blocks a second return entry.
            if (_posState == PosOpState.PLU && CurSaleWay == PosSaleWay.Return && bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0127"));
                return;
            }

            // In PLU state with isJCItemNo set, returns are refused before any return field is
            // reset. The message says returns are not allowed in deposit (寄存) mode.
            if (_posState == PosOpState.PLU && isJCItemNo)
            {
                _needSpecial = false;
                MessageBox.Show("寄存状态下不允许使用退货功能", RetailGlobal.AppTitle);
                return;
            }
            // Return state is cleared here, before the remaining checks. An attempt rejected later
            // therefore carries no memo, source sheet, card number or by-sheet flag over from an
            // earlier return.
            _returnMemo = "";
            _returnPayWay = "RMB";
            _returnSrcFlowNo = "";
            _IsReturnBySheet = false;
            _returnSavCardNo = "";

            // Sale is set first, so a rejection below leaves sale mode active. Starting a return
            // while in the PAY state is refused.
            _curSaleWay = PosSaleWay.Sale;
            if ((_posState != PosOpState.PLU && CurSaleWay != PosSaleWay.Sale) || _posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0126"));
                return;
            }

            // Any line already on the current sale blocks the return, whatever the sale way.
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0127"));
                return;
            }
            ClearInput();
            ShowMessage(Language.GetString("#0156"));


            // A return is never combined with an open customer-order flow, so that flag is dropped
            // here.
            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;
            }

            // The return starts with no member. A member is attached again only from the source
            // sheet's card, the Kezhi lookup or the score-refund prompt below.
            _vipInfo = new t_rm_vip_info();
            _vipSaleState = false;
            SetVip();
            // cashierNo goes into the grant check by ref, so the value written to the system log
            // at the end is whatever the check leaves in it.
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Return, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            else
            {
                // The customer display is told about the return only after the grant check has
                // passed.
                if (RetailGlobal.DevOSDWriter != null)
                {
                    RetailGlobal.DevOSDWriter.Send("退货");
                }
            }
            FrmReturnMemo shiftMemo = new FrmReturnMemo();
            _needSpecial = false;
            // Cancelling the memo dialog ends the command with nothing changed beyond the resets
            // above.
            DialogResult dr = shiftMemo.ShowDialog();
            if (dr == DialogResult.Cancel)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }

            IsTendReturnState = false;
            Gfunc.WriteErrorLog("IsTendReturnState:" + IsTendReturnState);

            // The pay way picked here is only a default. For a sheet return it is replaced by the
            // pay_way of the source flow's first pay row when that value is non-empty.
            _returnMemo = shiftMemo.ReturnMemo;
            _returnPayWay = shiftMemo.PayWay;

            _msgString = Language.GetString("#0130");

            // With IsOnlyReturnBySheet set, the question is skipped and drd stays OK, so the
            // receipt-number dialog always follows. Otherwise Cancel leads to a return without a
            // source sheet, handled in the last else branch.
            bool blOnlyRtsheet = RetailGlobal.IsOnlyReturnBySheet;
            DialogResult drd=DialogResult.OK;
            if (!blOnlyRtsheet)
            {
                _needSpecial = false;
                drd = MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }

            // A new RetInfo is built for each attempt. The source sheet's pay rows and sale lines
            // are stored in it below.
            _retInfo = new t_rm_ret_info();
            RetInfo.IsReturnBySheet = false;
            if (drd == DialogResult.OK)
            {
                FrmRetInputFlowNo flow = new FrmRetInputFlowNo();
                _needSpecial = false;
                flow.ShowDialog();
                _returnSrcFlowNo = flow.FlowNo;

                // When random receipt numbers are both printed and enabled, the typed number is
                // passed through GetFlowNo before any lookup uses it.
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    _returnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(_returnSrcFlowNo, true);
                }

                RetInfo.IsReturnBySheet = true;
                // An empty number ends the command here, after RetInfo has already been marked as
                // a by-sheet return.
                if (ReturnSrcFlowNo == "")
                {
                    ShowMessage(Language.GetString("#0141"));
                    return;
                }
                string inFlowBranchno = RetailGlobal.Bll.GetFlowBranchNo(ReturnSrcFlowNo);
                // When a branch is found for the flow, its first four characters replace the first
                // four characters of the typed number. For example, branch "020301" and typed
                // "01019001" give "0203" + "9001" = "02039001". Both strings need at least four
                // characters for Substring.
                if (!string.IsNullOrEmpty(inFlowBranchno))
                {
                    inFlowBranchno = (inFlowBranchno.Substring(0, 4));
                    ReturnSrcFlowNo = inFlowBranchno + ReturnSrcFlowNo.Substring(4);
                }
                RetInfo.ReturnSrcFlowNo = ReturnSrcFlowNo;

                if (ReturnSrcFlowNo != "")
                {
                    string flowno = string.Empty;
                    // GetReturnPay returns the source sheet's pay rows. Through the ref argument
                    // it can also return a flow number that differs from the typed one. The later
                    // checks match rows by flow_no against ReturnSrcFlowNo.
                    List<t_rm_payflow> lstpayflow = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, ReturnSrcFlowNo, ref flowno);

                    #region 计算赠品总金额
                    // The gift total sums pay_amount over the pay rows of that flow. For rows of
                    // 30 and 20, it stores 50 in RetailGlobal.TotalGiftAmt. It runs only when
                    // ReturnGift or RefundByPayWay is on; otherwise TotalGiftAmt keeps whatever
                    // value it had.
                    if (lstpayflow != null && (RetailGlobal.ReturnGift || RetailGlobal.RefundByPayWay))
                    {
                        List<t_rm_payflow> arr = lstpayflow.FindAll(p => p.flow_no == (string.IsNullOrEmpty(flowno) ? ReturnSrcFlowNo : flowno));
                        decimal totalAmt = 0;
                        arr.ForEach(delegate(t_rm_payflow p) { totalAmt += p.pay_amount; });
                        RetailGlobal.TotalGiftAmt = totalAmt;
                    }

                    // The flow number from GetReturnPay replaces the typed one after the gift
                    // total is computed; that total is filtered on the returned number when present.
                    if (!string.IsNullOrEmpty(flowno))
                    {
                        _returnSrcFlowNo = flowno;
                    }
                    #endregion

                    // A null or empty pay-row list stops the return. The null case has to be
                    // tested here because the gift block above only skips it.
                    if (lstpayflow == null || lstpayflow.Count == 0)
                    {
                        ShowMessage(string.Format(Language.GetString("#0142"), ReturnSrcFlowNo));
                        return;
                    }
                    // A pay row whose memo contains 外卖单 refuses the whole sheet. Its message says
                    // the refund must be applied for online.
                    if (lstpayflow.Exists(p => p.memo.Contains("外卖单")))
                    {
                        ShowMessage(string.Format("该单[{0}]是外卖单，必须要线上填单申请退款！", ReturnSrcFlowNo));
                        return;
                    }
                    RetInfo.PayWayDt = lstpayflow;
                    // With the new Kezhi payment on, SetRetInfoAsKzNo runs first and a non-empty
                    // RetInfo.KzMobile is then used for the member lookup. Only a result with a
                    // memberId is applied to the screen and to the sale state.
                    if (KzMemberFactory.EnableNewPayKeZhi)
                    {
                        KzMemberFactory.SetRetInfoAsKzNo(this);
                        string kzMobile = RetInfo.KzMobile;
                        if (!string.IsNullOrEmpty(kzMobile))
                        {
                            MemberKeZhi = KzMemberFactory.KezhiGetMemberInfo(this, kzMobile);
                            if (MemberKeZhi != null && !string.IsNullOrWhiteSpace(MemberKeZhi.memberId))
                            {
                                KzMemberFactory.KezhiMemberComplement(this);
                                SetScreenForPosId();
                                SetKeZhiMemberSaleState(MemberKeZhi);
                                SetScreenForKeZhiMember();
                            }
                        }
                    }
                    // A source flow sold with sell_way 'A' is refused when any memo contains 外送退单.
                    // The message calls such a sheet the return of a delivery order.
                    if (lstpayflow.Exists(p => p.flow_no == ReturnSrcFlowNo && p.sell_way == 'A'))
                    {
                        if (lstpayflow.Exists(p => p.memo.Contains("外送退单")))
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单的退单，禁止退货！", ReturnSrcFlowNo));
                            return;
                        }
                    }
                    // For a GZH pay row, the status lookup decides. A negative value means the
                    // message demands an online return, zero means payment must be collected
                    // first, and any positive value lets the return continue.
                    if (lstpayflow.Exists(p => p.flow_no == ReturnSrcFlowNo && p.pay_way == "GZH"))
                    {
                        int rtn_gzh_flag = 0;
                        rtn_gzh_flag = RetailGlobal.Bll.GetGZHStauts(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                        if (rtn_gzh_flag < 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是挂账单，必须联网退货！", ReturnSrcFlowNo));
                            return;
                        }
                        if (rtn_gzh_flag == 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是挂账单，必须先回款！", ReturnSrcFlowNo));
                            return;
                        }
                    }
                    // A sell_way 'B' sheet passes only when some memo contains 外送 and both server
                    // lookups come back positive. For the send status, negative asks for an online
                    // return and zero for payment first. For the return status, negative asks for
                    // an online return and zero says the sheet was already returned.
                    if (lstpayflow.Exists(a => a.flow_no == ReturnSrcFlowNo && a.sell_way == 'B'))
                    {
                        if (!lstpayflow.Exists(a => a.memo.Contains("外送")))
                        {
                            ShowMessage(string.Format(Language.GetString("#815"), ReturnSrcFlowNo));
                            return;
                        }
                        int rtn_cust_flag = 0;
                        rtn_cust_flag = RetailGlobal.ServerBll.GetCusSendStauts(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                        if (rtn_cust_flag < 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单，必须联网退货！", ReturnSrcFlowNo));
                            return;
                        }
                        if (rtn_cust_flag == 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单，必须先回款！", ReturnSrcFlowNo));
                            return;
                        }
                        int rtn_cust_status = 0;
                        rtn_cust_status = RetailGlobal.ServerBll.GetReturnPayByCustSend(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                        if (rtn_cust_status < 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单，必须联网退货！", ReturnSrcFlowNo));
                            return;
                        }
                        if (rtn_cust_status == 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单且已退单，禁止退货！", ReturnSrcFlowNo));
                            return;
                        }
                    }
                    // Unless system parameter pos_ret_more is "1", any pay row whose voucher_no
                    // equals the source number blocks the return.
                    if (RetailGlobal.Bll.GetSysParm("pos_ret_more") != "1")
                    {
                        if (lstpayflow.Exists(a => a.voucher_no == ReturnSrcFlowNo))
                        {
                            ShowMessage(string.Format(Language.GetString("#0144"), ReturnSrcFlowNo));
                            return;
                        }

                    }

                    //需获取pay_way
                    t_rm_payflow srcPayFlow = lstpayflow.Find(a => a.flow_no == ReturnSrcFlowNo);
                    // srcPayFlow is the first pay row of the source flow, or null. When present,
                    // its record_no goes to RetailGlobal.Record_Sheet_No and its pay_way overrides
                    // the memo dialog's choice.
                    if (srcPayFlow != null)
                    {
                        RetailGlobal.Record_Sheet_No = srcPayFlow.record_no;
                        if (!string.IsNullOrEmpty(srcPayFlow.pay_way))
                        {
                            _returnPayWay = srcPayFlow.pay_way;
                        }
                        // CFP sheets stop here. The message sends them to the project stored-value
                        // return.
                        if (srcPayFlow.pay_way == "CFP")
                        {
                            ShowMessage(string.Format("单号[{0}]属于项目储值消费，请在项目储值中退货！", ReturnSrcFlowNo));
                            return;
                        }
                    }

                    #region  退购物券验证
                    // isSanShiHe records that the SHP (购物券, shopping voucher) confirmation was
                    // shown, which suppresses the non-RMB prompt further down. The prompt quotes
                    // the SHP row's pay_amount, and Cancel ends the command.
                    bool isSanShiHe = false;
                    t_rm_payflow srcPayFlow1 = lstpayflow.Find(a => a.flow_no == ReturnSrcFlowNo && a.pay_way == "SHP");
                    if (srcPayFlow1 != null && srcPayFlow1.pay_way == "SHP")
                    {
                        isSanShiHe = true;

                        _needSpecial = false;
                        DialogResult result_dr = MessageBox.Show(string.Format("单号[{0}]存在购物券付款消费；购物券金额：" + srcPayFlow1.pay_amount + "，请确认是否继续退货！", ReturnSrcFlowNo), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (result_dr == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    #endregion

                    #region 退单门店控制逻辑
                    // store_no chooses which branch's sale lines are loaded. With cross-branch
                    // returns off and a source pay row found, store_no always becomes the source
                    // branch; only RetailGlobal.StoreNo may differ. When both codes share their
                    // first four characters but differ in full, the cashier is asked: Cancel also
                    // switches the current store to the source branch and refreshes it, while OK
                    // keeps the current store. Any other pair switches the current store without
                    // asking.
                    string store_no = RetailGlobal.StoreNo;
                    if (!RetailGlobal.PosBackitemCrossBranch && srcPayFlow != null)
                    {
                        if (RetailGlobal.StoreNo.Substring(0, 4) == srcPayFlow.branch_no.Substring(0, 4) && RetailGlobal.StoreNo != srcPayFlow.branch_no)
                        {
                            DialogResult dr_store = MessageBox.Show("原单仓库[" + srcPayFlow.branch_no + "]与当前仓库[" + RetailGlobal.StoreNo + "]不相同,\r\n请确认是否退回当前仓库？\r\n取消则退回原单仓库并且选择原单仓库作为当前仓库！", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (dr_store == DialogResult.Cancel)
                            {
                                RetailGlobal.StoreNo = srcPayFlow.branch_no;
                                SetStoreInfo();
                                store_no = srcPayFlow.branch_no;
                            }
                            else
                            {
                                store_no = srcPayFlow.branch_no;
                            }
                        }
                        else
                        {
                            RetailGlobal.StoreNo = srcPayFlow.branch_no;
                            SetStoreInfo();
                            store_no = srcPayFlow.branch_no;
                        }
                    }
                    #endregion
                    // Only when connected to the server is the source sheet's member reloaded,
                    // from the first pay row of the flow that carries a card_id. A null lookup
                    // keeps the empty member set earlier.
                    if (RetailGlobal.IsConnectonServer)
                    {
                        // 验证退会员
                        srcPayFlow = lstpayflow.Find(a => a.flow_no == ReturnSrcFlowNo && !string.IsNullOrEmpty(a.card_id));
                        string curr_card_id1 = string.Empty;
                        if (srcPayFlow != null)
                        {
                            curr_card_id1 = srcPayFlow.card_id;
                            if (!string.IsNullOrEmpty(curr_card_id1))
                            {
                                t_rm_vip_info cur_card_info = CommonMethod.GetVipInfo(curr_card_id1, 0, RetailGlobal.VipdctType);
                                if (cur_card_info != null)
                                {
                                    _vipInfo = cur_card_info;
                                    _vipSaleState = true;
                                    SetVip();
                                }
                            }
                        }
                    }
                    #region 是否退储值卡券
                    // A SAV return needs the card number (vip_no) from the flow's SAV pay row.
                    // Without it the return stops; with it RetailGlobal.IsRetSavAmt is set for the
                    // refund.
                    if (ReturnPayWay.Equals("SAV"))
                    {
                        _returnSavCardNo = string.Empty;
                        srcPayFlow = lstpayflow.Find(a => a.flow_no == ReturnSrcFlowNo && a.pay_way == "SAV");
                        if (srcPayFlow != null)
                        {
                            _returnSavCardNo = srcPayFlow.vip_no;
                        }
                        if (string.IsNullOrEmpty(ReturnSavCardNo))
                        {
                            ShowMessage(string.Format(Language.GetString("#0143"), ReturnSrcFlowNo));
                            return;
                        }
                        RetailGlobal.IsRetSavAmt = true;

                    }
                    #endregion
                    #region 退货提示参数
                    // Skipped when the SHP prompt was already shown. Otherwise any pay row of the
                    // flow other than RMB or CHG asks for confirmation, and Cancel ends the
                    // command.
                    if (RetailGlobal.RetMsg_NoRMB && !isSanShiHe)
                    {
                        if (lstpayflow.Exists(a => a.flow_no == ReturnSrcFlowNo && a.pay_way != "RMB" && a.pay_way != "CHG"))
                        {
                            _needSpecial = false;
                            DialogResult result_RetMsg_NoRMB = MessageBox.Show(string.Format("单号[{0}]存在非人民币付款消费，请确认是否继续退货！", ReturnSrcFlowNo), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (result_RetMsg_NoRMB == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                    #endregion 退货提示参数
                    // Lines are loaded for store_no, which can be the source branch chosen above
                    // rather than the current store.
                    _lstReturnFlow = RetailGlobal.Bll.GetSaleReturnList(store_no, ReturnSrcFlowNo);
                    // lstReturnFlow1 holds clones, so whatever the selection dialog does to its
                    // list touches only copies. _lstReturnFlow keeps the loaded rows for the
                    // promotion recalculation.
                    List<t_rm_saleflow> lstReturnFlow1 = new List<t_rm_saleflow>();
                    if (_lstReturnFlow != null && _lstReturnFlow.Count > 0)
                    {
                        // With cross-branch returns on, both the pay rows and the sale rows are
                        // relabelled with the current store before they are stored in RetInfo.
                        if (RetailGlobal.PosBackitemCrossBranch)
                        {
                            //通过控制门店跨门店退单处理
                            lstpayflow.ForEach(r => r.branch_no = RetailGlobal.StoreNo);
                            _lstReturnFlow.ForEach(r => r.branch_no = RetailGlobal.StoreNo);
                        }
                        RetInfo.PayDt = _lstReturnFlow;
                        foreach (t_rm_saleflow srcFlow in _lstReturnFlow)
                        {
                            lstReturnFlow1.Add((t_rm_saleflow)srcFlow.Clone());
                        }
                    }

                    // When IsRiOpenWindow is off, no line list is shown; the else branch below
                    // only switches into by-sheet return mode.
                    if (RetailGlobal.IsRiOpenWindow)
                    {
                        if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                        {
                            // With no sale lines, a coupon-pack sale (memo 券包销售) gets message
                            // #90004 and any other sheet gets #0144.
                            if (lstpayflow.Exists(a => a.flow_no == ReturnSrcFlowNo && a.memo == "券包销售"))
                            {
                                ShowMessage(string.Format(Language.GetString("#90004"), ReturnSrcFlowNo));
                                return;
                            }
                            ShowMessage(string.Format(Language.GetString("#0144"), ReturnSrcFlowNo));
                            return;
                        }
                        // Goods in deposit are looked up only while connected. Offline, yjcgoods
                        // stays null and the full line list is offered.
                        DataTable yjcgoods = null;
                        if (RetailGlobal.IsConnectonServer)
                        {
                            yjcgoods = RetailGlobal.ServerBll.GetYJCGoods(ReturnSrcFlowNo);
                        }
                        if (yjcgoods != null && yjcgoods.Rows.Count > 0)
                        {
                            // Each line is matched on item number, price and, when present, batch
                            // barcode, using only the first match. A matched line keeps sale_qnty
                            // minus (limit_qty − real_qty). With 5 sold, limit 3 and real 1, 5 − 2
                            // = 3 remain and sale_money becomes price × 3; with 2 sold, nothing
                            // remains and the line is dropped. Kept matched lines are renumbered
                            // by nI from 1, while unmatched lines keep their flow_id but still
                            // advance nI.
                            int nI = 1;
                            List<t_rm_saleflow> lst_new = new List<t_rm_saleflow>();
                            foreach (t_rm_saleflow thisrow in _lstReturnFlow)
                            {
                                string filter = "item_no='" + thisrow.item_no.Trim() + "' and sale_price='" + thisrow.sale_price + "'";
                                if (!string.IsNullOrEmpty(thisrow.item_barcode))
                                {
                                    filter += " and item_barcode='" + thisrow.item_barcode.Trim() + "'";
                                }
                                // The filter runs against a copy of yjcgoods and yields a new
                                // table, so the source table is not changed by the lookups.
                                DataTable yjcr = new DataView(yjcgoods.Copy(), filter, "", DataViewRowState.CurrentRows).ToTable();
                                if (yjcr.Rows.Count > 0)
                                {
                                    decimal jisu1 = Convert.ToDecimal(yjcr.Rows[0]["limit_qty"].ToString()) - Convert.ToDecimal(yjcr.Rows[0]["real_qty"].ToString());
                                    decimal def_qty = thisrow.sale_qnty - jisu1;
                                    if (def_qty > 0)
                                    {
                                        thisrow.flow_id = nI;
                                        thisrow.sale_qnty = def_qty;
                                        thisrow.sale_money = thisrow.sale_price * def_qty;
                                        lst_new.Add(thisrow);
                                        nI++;
                                    }
                                }
                                else
                                {
                                    lst_new.Add(thisrow);
                                    nI++;
                                }
                            }
                            // If no line survives the deposit deduction, the return stops.
                            // Otherwise the list and its clones are rebuilt from the reduced
                            // lines.
                            if (lst_new.Count <= 0)
                            {
                                ShowMessage("未查找到可退货的未寄存商品！");
                                return;
                            }
                            _lstReturnFlow = lst_new;
                            lstReturnFlow1.Clear();
                            foreach (t_rm_saleflow srcFlow in _lstReturnFlow)
                            {
                                lstReturnFlow1.Add((t_rm_saleflow)srcFlow.Clone());
                            }
                        }
                        // From here the register is in by-sheet return mode, even when line
                        // selection is later cancelled or a batch dialog aborts.
                        _curSaleWay = PosSaleWay.Return;
                        _IsReturnBySheet = true;
                        srcPayFlow = null;
                        _isVipScoreRefund = false;
                        // Score refund is offered only with ScorePayReturn set and VIP pay rows on
                        // the source sheet. Yes copies the card of the first card-bearing pay row
                        // onto _vipInfo field by field. A failed lookup is swallowed, and a
                        // missing card_id then stops the command with #811. No turns score refund
                        // off and resets the pay way to RMB.
                        if (RetailGlobal.ScorePayReturn && IsReturnBySheet)
                        {
                            List<t_rm_payflow> lstvipflow = RetInfo.PayWayDt.FindAll(t => t.pay_way == "VIP");
                            if (lstvipflow != null && lstvipflow.Count > 0)
                            {
                                _isVipScoreRefund = true;
                                isSanShiHe = true;
                                _needSpecial = false;
                                DialogResult ydr = MessageBox.Show("是否使用积分退款?", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                                if (ydr == DialogResult.Yes)
                                {
                                    _isVipScoreRefund = true;
                                    srcPayFlow = lstpayflow.Find(a => a.flow_no == ReturnSrcFlowNo && !string.IsNullOrEmpty(a.card_id));
                                    string curr_card_id = string.Empty;
                                    if (srcPayFlow != null)
                                    {
                                        curr_card_id = srcPayFlow.card_id;
                                    }
                                    if (curr_card_id != "")
                                    {
                                        try
                                        {
                                            t_rm_vip_info cur_card_info = CommonMethod.GetVipInfo(curr_card_id, 0, RetailGlobal.VipdctType);
                                            if (cur_card_info != null)
                                            {
                                                _vipInfo.card_id = cur_card_info.card_id;
                                                _vipInfo.card_flowno = cur_card_info.card_flowno;
                                                _vipInfo.card_type = cur_card_info.card_type;
                                                _vipInfo.type_name = cur_card_info.type_name;
                                                _vipInfo.sale_way = cur_card_info.sale_way;
                                                _vipInfo.price_type = cur_card_info.price_type;
                                                _vipInfo.saving_flag = cur_card_info.saving_flag;
                                                _vipInfo.discount = cur_card_info.discount;
                                                _vipInfo.acc_num = cur_card_info.acc_num;
                                                _vipInfo.dec_num = cur_card_info.dec_num;
                                                _vipInfo.use_num = cur_card_info.use_num;
                                                _vipInfo.vip_name = cur_card_info.vip_name;
                                                _vipInfo.card_status = cur_card_info.card_status;
                                                _vipInfo.birthday = cur_card_info.birthday;
                                                _vipInfo.vip_end_date = cur_card_info.vip_end_date;
                                                _vipInfo.bth_flag = cur_card_info.bth_flag;
                                                _vipSaleState = true;
                                            }
                                        }
                                        catch { }
                                    }
                                    if (string.IsNullOrEmpty(curr_card_id) || _vipInfo == null || string.IsNullOrEmpty(_vipInfo.card_id))
                                    {
                                        ShowMessage(string.Format(Language.GetString("#811"), ReturnSrcFlowNo));
                                        return;
                                    }
                                }
                                else
                                {
                                    _isVipScoreRefund = false;
                                    ShowMessage(string.Format("取消积分退款！"));
                                    _returnPayWay = "RMB";
                                }
                                srcPayFlow = null;
                            }
                        }

                        FrmReturnSelectPLU frmSelectPLU = new FrmReturnSelectPLU(lstReturnFlow1, 0); //from return list      
                        _needSpecial = false;
                        var selectResult = frmSelectPLU.ShowDialog();
                        // Only OK turns the selection into return lines. Any other result goes
                        // straight to the promotion and total steps with nothing added.
                        if (selectResult == DialogResult.OK)
                        {
                            bool deleteitem = false;
                            StringBuilder sb = new StringBuilder();
                            // The DiffSaleItem result is used only as an argument to the immediate
                            // per-line print.
                            bool b = DiffSaleItem(lstReturnFlow1);
                            foreach (t_rm_saleflow saleRow in lstReturnFlow1)
                            {
                                // Lines with item_flag "0" or a negative quantity are skipped.
                                // Each remaining line is rebuilt from the current item record
                                // returned by GetItemInfoSale, and a null record skips the line.
                                if (!(saleRow.item_flag.Equals("0")) && saleRow.sale_qnty >= 0)
                                {
                                    t_rm_saleflow thisRow = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, saleRow.item_no, saleRow.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0", true);
                                    if (thisRow != null)
                                    {
                                        // Items with item_saleflag "2" are refused unless
                                        // IsReturnWash is set. Their names are collected with a
                                        // full-width comma and reported together after the loop.
                                        if (!RetailGlobal.IsReturnWash && thisRow.item_saleflag == "2")
                                        {
                                            sb.AppendFormat("{0}，", thisRow.item_name);
                                            deleteitem = true;
                                            continue; //如果不允许单品退货淘汰商品，终止
                                        }

                                        // A No from the serial-number dialog skips only this line.
                                        // OK and any other result carry on with it.
                                        DialogResult dr_item_sn =ItemSnBLL.SnDialogByRET( this,thisRow);

                                        if (dr_item_sn == System.Windows.Forms.DialogResult.OK)
                                        {
                                            
                                            thisRow.Item_Sn_No = thisRow.Item_Sn_No;
                                        }
                                        else if (dr_item_sn == System.Windows.Forms.DialogResult.No)
                                        {
                                            continue;
                                        }
                                        #region 强制批次商品
                                        // Batch items (stock_type "P") outside a customer-order
                                        // flow need a real batch. A source barcode equal to TMPPC
                                        // always opens the dialog and refuses TMPPC again.
                                        // Otherwise a single batch is taken silently and several
                                        // batches open the dialog. Aborting here ends the whole
                                        // command: lines already added stay in bindingSaleFlow,
                                        // and the promotion, temp-save and total steps are
                                        // skipped.
                                        if (thisRow.stock_type == "P" && !IsOpenCusOrderFlow)
                                        {
                                            if (saleRow.item_barcode.Trim().ToUpper() == TMPPC)
                                            {
                                                FrmItemBarCodeSelect moreFrm = new FrmItemBarCodeSelect(thisRow, CurSaleWay, new List<t_rm_saleflow>(), false);
                                                _needSpecial = false;
                                                if (moreFrm.ShowDialog() == DialogResult.OK)
                                                {
                                                    if (moreFrm._itemBarCode.Trim().ToUpper() == TMPPC)
                                                    {
                                                        ShowMessage("请输入正式批次号！"); return;
                                                    }
                                                    else
                                                    {
                                                        thisRow.item_barcode = moreFrm._itemBarCode;
                                                        thisRow.produce_date = moreFrm._produceDate;
                                                        thisRow.valid_date = moreFrm._validDate;

                                                    }
                                                }
                                                else
                                                {
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                FrmItemBarCodeSelect moreFrm = new FrmItemBarCodeSelect(thisRow, CurSaleWay, new List<t_rm_saleflow>(), false);
                                                if (moreFrm.GetBatchCount() == 1)
                                                {
                                                    thisRow.item_barcode = moreFrm._itemBarCode;
                                                    thisRow.produce_date = moreFrm._produceDate;
                                                    thisRow.valid_date = moreFrm._validDate;
                                                }
                                                else
                                                {
                                                    _needSpecial = false;
                                                    if (moreFrm.ShowDialog() != DialogResult.OK)
                                                    {
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        thisRow.item_barcode = moreFrm._itemBarCode;
                                                        thisRow.produce_date = moreFrm._produceDate;
                                                        thisRow.valid_date = moreFrm._validDate;
                                                    }
                                                }
                                            }

                                        }
                                        #endregion
                                        // Prices come from the source line, rounded to the digit
                                        // at index 1 of the format setting; a setting such as "F2"
                                        // gives 2 decimals. A full-quantity return keeps the
                                        // original sale_money, rounded to the amount setting. A
                                        // partial one recomputes quantity × sale_price.
                                        thisRow.source_price = Math.Round(saleRow.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                        thisRow.sale_price = Math.Round(saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                        if (saleRow.source_qnty == saleRow.sale_qnty)
                                        {
                                            thisRow.sale_money = Math.Round(saleRow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        }
                                        else
                                        {
                                            thisRow.sale_money = Math.Round(thisRow.sale_qnty * thisRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        }
                                        thisRow.suit_flag = saleRow.suit_flag;
                                        thisRow.maf_price_memo = saleRow.maf_price_memo;
                                        thisRow.maf_add_price = saleRow.maf_add_price;
                                        thisRow.suit_no = saleRow.suit_no;
                                        thisRow.suit_item_no = saleRow.suit_item_no;
                                        thisRow.suit_item_qty = saleRow.suit_item_qty;
                                        thisRow.add_price = saleRow.add_price;
                                        thisRow.parent_flowid = saleRow.parent_flowid;
                                        thisRow.spec_flag = saleRow.spec_flag;
                                        // pref_amt is the per-unit markdown times quantity. For
                                        // example, 2 units at source_price 10 and sale_price 8
                                        // give 2 × (10 − 8) = 4.
                                        thisRow.pref_amt = Math.Round(thisRow.sale_qnty * (thisRow.source_price - thisRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        thisRow.counter_no = saleRow.counter_no;
                                        thisRow.sale_man = saleRow.sale_man;
                                        thisRow.sell_way = Convert.ToChar(PosSaleWay.Return);
                                        thisRow.last_item_name = RetailGlobal.Bll.ItemNameFormat(thisRow.item_no, thisRow.item_name);
                                        thisRow.card_id = saleRow.card_id;
                                        thisRow.card_no = saleRow.card_no;
                                        thisRow.spec_sheet_no = saleRow.spec_sheet_no;
                                        // RetailGlobal.SaleMan ends up holding the salesman of the
                                        // last line added.
                                        RetailGlobal.SaleMan = saleRow.sale_man;
                                        thisRow.flow_id = saleRow.flow_id; //back to flow id value
                                        // The return memo is put in front of any source memo,
                                        // which goes in parentheses, and the result is cut to 20
                                        // characters. "damaged" with source memo "promo gift"
                                        // gives "damaged(promo gift)", 19 characters, which is
                                        // kept whole.
                                        if (string.IsNullOrEmpty(saleRow.memo))
                                        {
                                            thisRow.memo = _returnMemo;
                                        }
                                        else
                                        {
                                            thisRow.memo = _returnMemo + "(" + saleRow.memo + ")";
                                        }
                                        if (!string.IsNullOrEmpty(thisRow.memo) && thisRow.memo.Length > 20)
                                        {
                                            thisRow.memo = thisRow.memo.Substring(0, 20);
                                        }
                                        //return flow by sheet No.
                                        thisRow.shift_no = saleRow.shift_no;
                                        bindingSaleFlow.Add(thisRow);
                                        // With IsPrintAtOnce set, the printer is opened and closed
                                        // around each line, so every return line prints as it is
                                        // added.
                                        if (RetailGlobal.IsPrintAtOnce)
                                        {
                                            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                            PrintAtOnceSaleRow(thisRow, "", "", true, b);
                                            RetailGlobal.PosPrinter.ClosePrinter();
                                        }
                                        if (RetailGlobal.DevOSDWriter != null)
                                        {
                                            // Each line goes to the customer display. The last
                                            // argument is true while the binding position is at or
                                            // before the first row.
                                            if (bindingSaleFlow.Position <= 0)
                                            {
                                                OSDFunction.SendData2OSD(1, OSDFunction.SetSale2OSD(thisRow, CurSaleWay), true);
                                            }
                                            else
                                            {
                                                OSDFunction.SendData2OSD(1, OSDFunction.SetSale2OSD(thisRow, CurSaleWay), false);
                                            }
                                        }


                                    }
                                }
                            }
                            // Refused items are reported once, with the trailing separator
                            // trimmed.
                            if (deleteitem)
                            {
                                _needSpecial = false;
                                MessageBox.Show(string.Format("商品[{0}]为淘汰商品,不能退货！", sb.ToString().TrimEnd('，')), RetailGlobal.AppTitle);
                            }
                            #region 退单处理促销优惠
                            // Promotions over the source lines are recalculated for returns. The
                            // card type comes from the loaded member, or from the Kezhi level when
                            // no member is loaded and its discountflag is not "1".
                            if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                            {
                                string cardtype = "";
                                if (_vipSaleState)
                                {
                                    cardtype = VipInfo.card_type;
                                }
                                if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                                {
                                    cardtype = MemberKeZhi.levelCode;
                                }
                                PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null), cardtype, _vipInfo, VipTypeClsDiscount);
                            }
                            #endregion
                        }

                        #region 退单处理促销优惠
                        // The same recalculation runs again here, after the selection block,
                        // whether or not the dialog was confirmed.
                        if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                        {
                            string typeno = "";
                            if (_vipSaleState)
                            {
                                typeno = VipInfo.card_type;
                            }
                            if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                            {
                                typeno = MemberKeZhi.levelCode;
                            }
                            PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null), typeno, _vipInfo, VipTypeClsDiscount);
                        }
                        #endregion

                        // When lines exist, the sale is saved as temporary rows and the cursor
                        // moves to the last line. The total is refreshed in every case.
                        if (bindingSaleFlow.Count > 0)
                        {
                            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                        }

                        SetTotalAmt();
                    }
                    else
                    {

                        // Without the line window, the sheet checks above still apply and RetInfo
                        // keeps the source data, but no lines are added.
                        _curSaleWay = PosSaleWay.Return;
                        _IsReturnBySheet = true; //如果用户修改小票后退货用这个
                    }
                }
                else
                {
                    _curSaleWay = PosSaleWay.Return;
                    _IsReturnBySheet = false; //如果用户修改小票后退货用这个

                }
            }
            else
            {
                // When the receipt question was declined and IsReturnBySheet reads true, return
                // mode starts directly. Otherwise SAV and VIP pay ways from the memo dialog are
                // refused with #810 or #812 and reset to RMB, and any other pay way starts return
                // mode. Both starting paths clear RetailGlobal.RetInSales.
                if (IsReturnBySheet)
                {
                    _curSaleWay = PosSaleWay.Return;
                    RetailGlobal.RetInSales = false;
                }
                else
                {
                    if (ReturnPayWay == "SAV")
                    {
                        ShowMessage(Language.GetString("#810"));
                        _returnPayWay = "RMB";
                        return;
                    }
                    else
                    {
                        if (ReturnPayWay == "VIP")
                        {
                            ShowMessage(Language.GetString("#812"));
                            _returnPayWay = "RMB";
                            return;
                        }
                        else
                        {
                            _curSaleWay = PosSaleWay.Return;
                            RetailGlobal.RetInSales = false;
                        }
                    }
                }
            }
            // Only the accepted paths reach here. They show a by-sheet or plain return message and
            // log the return under the cashier number left by the grant check.
            if (IsReturnBySheet)
            {
                ShowMessage(Language.GetString("#0159"));
            }
            else
            {
                ShowMessage(Language.GetString("#0150"));
            }
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "退货:" + cashierNo, "退货:" + cashierNo, 1);
        }
        #endregion
    }
}
