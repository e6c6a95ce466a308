/*
 * Handles the return key on the till: it checks the till state, the cashier's return right and a
 * memo/pay-way dialog, then switches to return mode either freely or against an original sale
 * number. For a return by sheet it loads the sale's payment rows, applies a chain of blocking
 * checks (order type, credit, delivery, repeat return, pay way), may switch the current store,
 * member and refund pay way, then loads the sale lines, lets the cashier pick lines and rebuilds
 * each as a return row in bindingSaleFlow. State travels through FrmMain fields (_curSaleWay,
 * _returnPayWay, _returnSrcFlowNo, _vipInfo, RetInfo) and RetailGlobal settings, so the order of
 * steps matters. The fields are reset near the start, so exits before the mode is set leave
 * sale-mode defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL;
using Newtonsoft.Json;
using System.Timers;
using eShop5POS.Device;
using eShop5POS.Commen;

using System.Net.Sockets;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Management;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Runtime.InteropServices.ComTypes;

namespace eShop5POS
{
    /// <summary>
    /// 销售退货
    /// </summary>
    public partial class FrmMain : IFrmMain
    {
        /// <summary>
        /// Every rejection path shows a message and returns; only the paths that reach the end
        /// write the system log.
        /// </summary>
        private void FunKeyRET()
        {
            // Passed by ref to the grant check, and whatever value it holds afterwards is what the
            // final log line records.
            string cashierNo;

            // A return that already has lines in the cart cannot be restarted; this test runs
            // before the state fields below are reset, so those lines keep their return settings.
            if ((_posState == PosOpState.PLU) && (CurSaleWay == PosSaleWay.Return) && (bindingSaleFlow.Count > 0))
            {
                ShowMessage(Language.GetString("#0127"));
                return;
            }
            // isJCItemNo marks the storage mode, in which this key is refused outright.
            if ((_posState == PosOpState.PLU) && isJCItemNo)
            {
                _needSpecial = false;
                MessageBox.Show("寄存状态下不允许使用退货功能", RetailGlobal.AppTitle);
                return;
            }
            // Reset the return context to defaults (no memo, cash "RMB", no source number, not by
            // sheet, no stored-value card, sale mode), so nothing from an earlier return leaks
            // into this one when the method exits early.
            _returnMemo = "";
            _returnPayWay = "RMB";
            _returnSrcFlowNo = "";
            _IsReturnBySheet = false;
            _returnSavCardNo = string.Empty;
            _curSaleWay = PosSaleWay.Sale;
            // Refused while paying, or when not on the item-entry screen with a non-sale mode.
            if ((_posState != PosOpState.PLU && CurSaleWay != PosSaleWay.Sale) || _posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0126"));
                return;
            }
            // Any line already in the cart blocks the switch, so a sale and a return never share
            // one cart.
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0127"));
                return;
            }

            ClearInput();
            ShowMessage(Language.GetString("#0156"));
            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;
            }
            // Member data is cleared before the permission check; a member is only reattached
            // later from the original sale's payments.
            _vipInfo = new t_rm_vip_info();
            _vipSaleState = false;
            SetVip();
            cashierNo = RetailGlobal.CashierNo;
            // On failure the message text comes back through _msgString.
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Return, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            // The customer display only gets text when that device is configured.
            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send("退货");
            }

            FrmReturnMemo tfrmmemo = new FrmReturnMemo();
            // _needSpecial is cleared right before each modal dialog or message box in this
            // method.
            _needSpecial = false;
            // The memo dialog supplies both the return memo and the pay way the refund defaults
            // to.
            System.Windows.Forms.DialogResult tResult = tfrmmemo.ShowDialog();
            if (tResult == System.Windows.Forms.DialogResult.Cancel)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }
            // Logged through the error log so the flag's value can be traced afterwards.
            IsTendReturnState = false;
            Gfunc.WriteErrorLog("IsTendReturnState:" + IsTendReturnState);
            _returnMemo = tfrmmemo.ReturnMemo;
            _returnPayWay = tfrmmemo.PayWay;

            _msgString = Language.GetString("#0130");

            // With the only-by-sheet setting, the question below is skipped and tRet stays OK,
            // forcing the by-sheet path.
            bool OnlyReturnBySheet = RetailGlobal.IsOnlyReturnBySheet;

            System.Windows.Forms.DialogResult tRet = System.Windows.Forms.DialogResult.OK;

            if (!OnlyReturnBySheet)
            {
                _needSpecial = false;
                tRet = MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }
            // A fresh return record for this attempt; the by-sheet flag is set true only once the
            // number dialog has run.
            _retInfo = new t_rm_ret_info();

            RetInfo.IsReturnBySheet = false;
            if (tRet == System.Windows.Forms.DialogResult.OK)
            {
                FrmRetInputFlowNo tFrmRifn = new FrmRetInputFlowNo();
                _needSpecial = false;
                //调到退货单输入界面
                tFrmRifn.ShowDialog();
                // The number typed may carry a printed check code; when random-number printing is
                // on, GetFlowNo converts it before any lookup.
                _returnSrcFlowNo = tFrmRifn.FlowNo;
                //加入随机校验码
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    _returnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(_returnSrcFlowNo, true);
                }
                RetInfo.IsReturnBySheet = true;

                // An empty number aborts here, with RetInfo already marked by-sheet but the till
                // still in sale mode.
                if (ReturnSrcFlowNo == "")
                {
                    ShowMessage(Language.GetString("#0141"));
                    return;
                }
                //是否跨店退货
                string branchno = RetailGlobal.Bll.GetFlowBranchNo(ReturnSrcFlowNo);
                // When the sale's branch is found, its first four characters replace the first
                // four of the number. Example: branch "0102..." and number "9999000123" give
                // "0102000123". Both strings need at least four characters.
                if (!string.IsNullOrEmpty(branchno))
                {
                    branchno = branchno.Substring(0, 4);
                    ReturnSrcFlowNo = branchno + ReturnSrcFlowNo.Substring(4);
                }
                // RetInfo keeps this number even if the payment lookup below swaps
                // _returnSrcFlowNo for another.
                RetInfo.ReturnSrcFlowNo = ReturnSrcFlowNo;
                if (ReturnSrcFlowNo != "")
                {
                    //退赠品加载
                    string strOldReturn = string.Empty;
                    // strOldReturn is filled by ref. It is used below to swap in the flow number
                    // the return is tied to, after the gift total has been taken from the payments
                    // of that number when present.
                    List<t_rm_payflow> lstPayFlow = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, ReturnSrcFlowNo, ref strOldReturn);
                    // The gift amount is only summed when gift returns or refund-by-pay-way are
                    // enabled; PayAmountTotal.Add accumulates each matching payment into totalAmt,
                    // starting from zero.
                    if ((RetailGlobal.ReturnGift || RetailGlobal.RefundByPayWay) && lstPayFlow != null)
                    {
                        // Payments are matched on strOldReturn when the lookup filled it,
                        // otherwise on the number entered.
                        List<t_rm_payflow> lstp = lstPayFlow.FindAll(p => (p.flow_no == (string.IsNullOrEmpty(strOldReturn) ? this.ReturnSrcFlowNo : strOldReturn)));

                        PayAmountTotal m = new PayAmountTotal();

                        m.totalAmt = 0;

                        lstp.ForEach(m.Add);

                        //记录退赠品金额
                        
                        RetailGlobal.TotalGiftAmt = m.totalAmt;
                       
                    }
                    //退原单单号
                    if (!string.IsNullOrEmpty(strOldReturn))
                    {
                        //记录新旧流水号关系
                        _returnSrcFlowNo = strOldReturn;
                    }
                    // No payment rows means the sale cannot be found, so the return stops with the
                    // number in the message.
                    if (lstPayFlow == null || lstPayFlow.Count == 0)
                    {
                        ShowMessage(string.Format(Language.GetString("#0142"), ReturnSrcFlowNo));
                        return;
                    }
                    // A payment memo containing "外卖单" marks a takeout order, whose refund must be
                    // requested online.
                    if (lstPayFlow.Exists(a => a.memo.Contains("外卖单")))
                    {
                        ShowMessage(string.Format("该单[{0}]是外卖单，必须要线上填单申请退款！", ReturnSrcFlowNo));
                        return;
                    }
                    // Kept for later steps; the score-refund check reads the VIP rows back from
                    // RetInfo.PayWayDt.
                    RetInfo.PayWayDt = lstPayFlow;
                    // With the new member payment path, the member is fetched by the mobile stored
                    // on RetInfo, and the screen is only refreshed when a member id comes back.
                    if (KzMemberFactory.EnableNewPayKeZhi)
                    {
                        KzMemberFactory.SetRetInfoAsKzNo(this);
                        var kzMobile = RetInfo.KzMobile;
                        if (!string.IsNullOrEmpty(kzMobile))
                        {
                            this.MemberKeZhi = KzMemberFactory.KezhiGetMemberInfo(this, kzMobile);
                            if (this.MemberKeZhi != null && !string.IsNullOrWhiteSpace(this.MemberKeZhi.memberId))
                            {
                                KzMemberFactory.KezhiMemberComplement(this);
                                SetScreenForPosId();
                                SetKeZhiMemberSaleState(MemberKeZhi);
                                SetScreenForKeZhiMember();
                            }
                        }
                    }
                    // For a source sale with sell_way 'A', any payment memo containing "外送退单"
                    // blocks the return.
                    if (lstPayFlow.Exists(a => a.flow_no == this.ReturnSrcFlowNo && a.sell_way == 'A'))
                    {
                        if (lstPayFlow.Exists(a => a.memo.Contains("外送退单")))
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单的退单，禁止退货！", ReturnSrcFlowNo));
                            return;
                        }
                    }
                    //防止跨产线单挂账支付数据丢失问题
                    if (lstPayFlow.Exists(a => a.flow_no == ReturnSrcFlowNo && a.pay_way == "GZH"))
                    {
                        int _gzhStatus = 0;
                        _gzhStatus = RetailGlobal.Bll.GetGZHStauts(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                        if (_gzhStatus < 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是挂账单，必须联网退货！", ReturnSrcFlowNo));
                            return;
                        }
                        if (_gzhStatus == 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是挂账单，必须先回款！", ReturnSrcFlowNo));
                            return;
                        }
                    }
                    //外送限制
                    if (lstPayFlow.Exists(a => a.flow_no == ReturnSrcFlowNo && a.sell_way == 'B'))
                    {
                        if (!lstPayFlow.Exists(a => a.memo.Contains("外送")))
                        {
                            ShowMessage(string.Format(Language.GetString("#815"), ReturnSrcFlowNo));
                            return;
                        }
                        // Only a positive value passes.
                        int _cusSendsStatus = 0;
                        _cusSendsStatus = RetailGlobal.ServerBll.GetCusSendStauts(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                        if (_cusSendsStatus < 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单，必须联网退货！", ReturnSrcFlowNo));
                            return;
                        }
                        if (_cusSendsStatus == 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单，必须先回款！", ReturnSrcFlowNo));
                            return;
                        }
                        // Only a positive value passes.
                        int _siteForCusSend = 0;
                        _siteForCusSend = RetailGlobal.ServerBll.GetReturnPayByCustSend(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                        if (_siteForCusSend < 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单，必须联网退货！", ReturnSrcFlowNo));
                            return;
                        }
                        if (_siteForCusSend == 0)
                        {
                            ShowMessage(string.Format("该单[{0}]是外送单且已退单，禁止退货！", ReturnSrcFlowNo));
                            return;
                        }
                    }
                    // Unless system parameter "pos_ret_more" is exactly "1", a payment whose
                    // voucher_no equals the source number blocks the return.
                    if (RetailGlobal.Bll.GetSysParm("pos_ret_more") != "1")
                    {
                        if (lstPayFlow.Exists(a => a.voucher_no == ReturnSrcFlowNo))
                        {
                            ShowMessage(string.Format(Language.GetString("#0144"), ReturnSrcFlowNo));
                            return;
                        }
                    }
                    t_rm_payflow flow = null;
                    // The first payment row of the source sale sets the record number and, when
                    // its pay way is non-empty, replaces the pay way chosen in the memo dialog.
                    flow = lstPayFlow.Find(a => a.flow_no == ReturnSrcFlowNo);
                    if (flow != null)
                    {
                        RetailGlobal.Record_Sheet_No = flow.record_no;
                        if (!String.IsNullOrEmpty(flow.pay_way))
                        {
                            _returnPayWay = flow.pay_way;
                        }
                        // Project stored-value consumption ("CFP") must be returned through its
                        // own function.
                        if (flow.pay_way == "CFP")
                        {
                            ShowMessage(string.Format("单号[{0}]属于项目储值消费，请在项目储值中退货！", ReturnSrcFlowNo));
                            return;
                        }
                    }
                    bool blnShare = false;
                    // A shopping-voucher payment ("SHP") asks for confirmation showing its amount;
                    // blnShare then suppresses the non-cash prompt further down.
                    t_rm_payflow fShare = lstPayFlow.Find(a => a.flow_no == ReturnSrcFlowNo && a.pay_way == "SHP");
                    if (fShare != null && fShare.pay_way == "SHP")
                    {
                        blnShare = true;
                        _needSpecial = false;
                        DialogResult dialogShare = MessageBox.Show(string.Format("单号[{0}]存在购物券付款消费；购物券金额：" + fShare.pay_amount + "，请确认是否继续退货！", ReturnSrcFlowNo), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                        if (dialogShare == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    // Store whose sale lines are loaded below; it starts as the current store.
                    string bracnchno_invent = RetailGlobal.StoreNo;

                    // Without cross-branch returns, the lines always come from the original sale's
                    // store. When both stores share their first four characters but differ, the
                    // cashier is asked, and only Cancel also makes the original store current.
                    // Example: current "010201", original "010203" prompts; original "020101"
                    // switches silently.
                    if (!RetailGlobal.PosBackitemCrossBranch && flow != null)
                    {
                        if (RetailGlobal.StoreNo.Substring(0, 4) == flow.branch_no.Substring(0, 4) && RetailGlobal.StoreNo != flow.branch_no)
                        {
                            DialogResult _tmp_result = MessageBox.Show("原单仓库[" + flow.branch_no + "]与当前仓库[" + RetailGlobal.StoreNo + "]不相同,\r\n请确认是否退回当前仓库？\r\n取消则退回原单仓库并且选择原单仓库作为当前仓库！"
                                , RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (_tmp_result == System.Windows.Forms.DialogResult.Cancel)
                            {
                                RetailGlobal.StoreNo = flow.branch_no;
                                SetStoreInfo();
                                bracnchno_invent = flow.branch_no;
                            }
                            else
                            {
                                bracnchno_invent = flow.branch_no;
                            }
                        }
                        else
                        {
                            RetailGlobal.StoreNo = flow.branch_no;
                            SetStoreInfo();
                            bracnchno_invent = flow.branch_no;
                        }
                    }
                    //获取会员信息
                    if (RetailGlobal.IsConnectonServer)//联网
                    {
                        // Online only: a payment carrying a card id reattaches that member, and
                        // SetVip recalculates the member discount.
                        flow = lstPayFlow.Find(a => a.flow_no == ReturnSrcFlowNo && !string.IsNullOrEmpty(a.card_id));
                        var tmpCardId = string.Empty;
                        if (flow != null)
                        {
                            tmpCardId = flow.card_id;
                            if (!string.IsNullOrEmpty(tmpCardId))
                            {
                                var tmpVip = CommonMethod.GetVipInfo(tmpCardId, 0, RetailGlobal.VipdctType);
                                if (tmpVip != null)
                                {
                                    _vipInfo = tmpVip;
                                    _vipSaleState = true;
                                    SetVip();//重新获取折扣
                                }
                            }
                        }
                    }
                    // ReturnPayWay may already be the original payment's pay way here, not the
                    // dialog choice.
                    if (ReturnPayWay.Equals("SAV"))
                    {
                        _returnSavCardNo = string.Empty;
                        //如果是原单退预付金，则查询出该单的储值卡信息
                        flow = lstPayFlow.Find(a => a.flow_no == ReturnSrcFlowNo && a.pay_way == "SAV");
                        if (flow != null)
                        {
                            _returnSavCardNo = flow.vip_no;
                        }
                        if (string.IsNullOrEmpty(ReturnSavCardNo))
                        {
                            ShowMessage(string.Format(Language.GetString("#0143"), ReturnSrcFlowNo));
                            return;
                        }
                        RetailGlobal.IsRetSavAmt = true;
                    }
                    // When enabled and no voucher prompt was shown, any payment other than "RMB"
                    // or "CHG" asks the cashier to confirm.
                    if (RetailGlobal.RetMsg_NoRMB && !blnShare)
                    {
                        if (lstPayFlow.Exists(a => a.flow_no == this.ReturnSrcFlowNo && a.pay_way != "RMB" && a.pay_way != "CHG"))
                        {
                            _needSpecial = false;
                            DialogResult dialogNoRMB = MessageBox.Show(string.Format("单号[{0}]存在非人民币付款消费，请确认是否继续退货！", ReturnSrcFlowNo), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (dialogNoRMB == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                    // Lines come from bracnchno_invent, which may be the original store rather
                    // than the current one.
                    _lstReturnFlow = RetailGlobal.Bll.GetSaleReturnList(bracnchno_invent, ReturnSrcFlowNo);
                    List<t_rm_saleflow> _backup_lstReturnFlow = new List<t_rm_saleflow>();
                    if (_lstReturnFlow != null && _lstReturnFlow.Count > 0)
                    {
                        // For cross-branch returns, every payment row and sale line is restamped
                        // with the current store before being stored.
                        if (RetailGlobal.PosBackitemCrossBranch)
                        {
                            lstPayFlow.ForEach(r => { r.branch_no = RetailGlobal.StoreNo; });
                            _lstReturnFlow.ForEach(r => { r.branch_no = RetailGlobal.StoreNo; });
                        }
                        RetInfo.PayDt = _lstReturnFlow;
                        // The selection dialog works on the list of Clone() results, kept apart
                        // from _lstReturnFlow, which RetInfo.PayDt holds and the promotion
                        // calculation reads.
                        foreach (t_rm_saleflow info in _lstReturnFlow)
                        {
                            _backup_lstReturnFlow.Add((t_rm_saleflow)info.Clone());
                        }
                    }
                    // Only with IsRiOpenWindow are lines picked here; otherwise the method just
                    // switches to by-sheet return mode.
                    if (RetailGlobal.IsRiOpenWindow)
                    {
                        if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                        {
                            // A sale with no returnable lines gets a specific message when it was
                            // a coupon-pack sale ("券包销售").
                            if (lstPayFlow.Exists(a => a.flow_no == this.ReturnSrcFlowNo && a.memo == "券包销售"))
                            {
                                ShowMessage(string.Format(Language.GetString("#90004"), ReturnSrcFlowNo));
                                return;
                            }
                            else
                            {
                                ShowMessage(string.Format(Language.GetString("#0144"), ReturnSrcFlowNo));
                                return;
                            }
                        }
                        // Stored-goods data is only fetched online; offline, dt stays null and no
                        // quantity is held back.
                        DataTable dt = null;
                        //寄存商品信息
                        if (RetailGlobal.IsConnectonServer)
                        {
                            dt = RetailGlobal.ServerBll.GetYJCGoods(ReturnSrcFlowNo);
                        }
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            int flow_ix = 1;
                            //如果单号第一次寄存退出，剩余的商品数量未寄存数量
                            List<t_rm_saleflow> res_lst = new List<t_rm_saleflow>();
                            foreach (t_rm_saleflow tt in _lstReturnFlow)
                            {
                                // Each line is matched to stored goods by item, price and, when
                                // present, barcode.
                                string strFilter = "item_no='" + tt.item_no.Trim() + "' and sale_price='" + tt.sale_price + "'";
                                if (!String.IsNullOrEmpty(tt.item_barcode))
                                {
                                    strFilter += " and item_barcode='" + tt.item_barcode.Trim() + "'";
                                }
                                DataTable tempDt = new DataView(dt.Copy(), strFilter, "", DataViewRowState.CurrentRows).ToTable();

                                //找寄存表
                                if (tempDt.Rows.Count > 0)
                                {
                                    // Quantity still stored = limit_qty − real_qty, and only the
                                    // rest may be returned. Example: sold 5, limit 3, taken 1
                                    // gives 2 held back, so 3 are returned and sale_money becomes
                                    // price × 3. Lines left with zero or less are dropped.
                                    decimal noopenqty = Convert.ToDecimal(tempDt.Rows[0]["limit_qty"].ToString()) - Convert.ToDecimal(tempDt.Rows[0]["real_qty"].ToString());
                                    decimal retqty = tt.sale_qnty - noopenqty;
                                    if (retqty > 0)
                                    {
                                        //未寄存的商品数量
                                        tt.flow_id = flow_ix;
                                        tt.sale_qnty = retqty;
                                        tt.sale_money = tt.sale_price * retqty;
                                        res_lst.Add(tt);
                                        flow_ix++;
                                    }
                                }
                                else
                                {
                                    //未寄存的商品数量
                                    res_lst.Add(tt);
                                    // Unmatched lines keep their own flow_id but still advance the
                                    // counter, so later matched lines take ids from their
                                    // position.
                                    flow_ix++;
                                }
                            }
                            // If every line was held back in storage, nothing can be returned and
                            // the method stops.
                            if (res_lst.Count > 0)
                            {
                                _lstReturnFlow = res_lst;
                                _backup_lstReturnFlow.Clear();
                                foreach (t_rm_saleflow info in _lstReturnFlow)
                                {
                                    _backup_lstReturnFlow.Add((t_rm_saleflow)info.Clone());
                                }
                            }
                            else
                            {
                                ShowMessage("未查找到可退货的未寄存商品！");
                                return;
                            }
                        }
                        // From here on the till is in by-sheet return mode, so the exits below
                        // leave that mode set.
                        _curSaleWay = PosSaleWay.Return;
                        _IsReturnBySheet = true;
                        flow = null;
                        _isVipScoreRefund = false;
                        // When score refunds are enabled and the sale was paid partly by "VIP",
                        // the cashier picks score refund or an ordinary cash refund.
                        if (RetailGlobal.ScorePayReturn && IsReturnBySheet)
                        {
                            List<t_rm_payflow> _flow = RetInfo.PayWayDt.FindAll(t => t.pay_way == "VIP");
                            if (_flow != null && _flow.Count > 0)
                            {
                                _isVipScoreRefund = true;
                                blnShare = true;
                                _needSpecial = false;
                                DialogResult _res = MessageBox.Show("是否使用积分退款?", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                                if (_res == System.Windows.Forms.DialogResult.Yes)
                                {
                                    _isVipScoreRefund = true;
                                    flow = lstPayFlow.Find(a => a.flow_no == ReturnSrcFlowNo && !string.IsNullOrEmpty(a.card_id));
                                    string tmpCardId = string.Empty;
                                    if (flow != null)
                                    {
                                        tmpCardId = flow.card_id;
                                    }
                                    if (tmpCardId != "")
                                    {
                                        try
                                        {
                                            // Selected fields are copied onto the existing
                                            // _vipInfo object; lookup exceptions are swallowed,
                                            // and the card check below then decides.
                                            var tmpVip = CommonMethod.GetVipInfo(tmpCardId, 0, RetailGlobal.VipdctType);
                                            if (tmpVip != null)
                                            {
                                                _vipInfo.card_id = tmpVip.card_id;
                                                _vipInfo.card_flowno = tmpVip.card_flowno;
                                                _vipInfo.card_type = tmpVip.card_type;
                                                _vipInfo.type_name = tmpVip.type_name;
                                                _vipInfo.sale_way = tmpVip.sale_way;
                                                _vipInfo.price_type = tmpVip.price_type;
                                                _vipInfo.saving_flag = tmpVip.saving_flag;
                                                _vipInfo.discount = tmpVip.discount;
                                                _vipInfo.acc_num = tmpVip.acc_num;
                                                _vipInfo.dec_num = tmpVip.dec_num;
                                                _vipInfo.use_num = tmpVip.use_num;
                                                _vipInfo.vip_name = tmpVip.vip_name;
                                                _vipInfo.card_status = tmpVip.card_status;
                                                _vipInfo.birthday = tmpVip.birthday;
                                                _vipInfo.vip_end_date = tmpVip.vip_end_date;
                                                _vipInfo.bth_flag = tmpVip.bth_flag;
                                                _vipSaleState = true;
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    // Choosing a score refund without a resolvable member card
                                    // stops the return.
                                    if (string.IsNullOrEmpty(tmpCardId) || _vipInfo == null || string.IsNullOrEmpty(_vipInfo.card_id))
                                    {
                                        ShowMessage(string.Format(Language.GetString("#811"), ReturnSrcFlowNo));
                                        return;
                                    }
                                }
                                else
                                {
                                    _isVipScoreRefund = false;
                                    ShowMessage(string.Format("取消积分退款！"));
                                    // Declining falls back to cash.
                                    _returnPayWay = "RMB";//取消退款,默认为普通退款
                                }
                                flow = null;
                            }
                        }
                        // The dialog edits the cloned lines; its result decides whether any return
                        // rows are built.
                        FrmReturnSelectPLU tFrm = new FrmReturnSelectPLU(_backup_lstReturnFlow, 0);
                        _needSpecial = false;
                        DialogResult tResult2 = tFrm.ShowDialog();
                        if (tResult2 == DialogResult.OK)
                        {
                            bool flag_nosales = false;
                            StringBuilder retGoodsName = new StringBuilder();
                            // Computed once over all lines and passed to each immediate receipt
                            // print.
                            bool isDifferPrice = DiffSaleItem(_backup_lstReturnFlow);
                            foreach (t_rm_saleflow info in _backup_lstReturnFlow)
                            {
                                // Only lines whose item_flag differs from "0" and whose quantity
                                // is not negative become return rows.
                                if (!info.item_flag.Equals("0") && !(info.sale_qnty < 0))
                                {
                                    // Each line is rebuilt from the current item record for the
                                    // branch; a line whose lookup returns null is skipped without
                                    // a message.
                                    t_rm_saleflow tempSale = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, info.item_no, info.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0", true);
                                    if (tempSale != null)
                                    {
                                        //淘汰商品不允许退货
                                        if (!RetailGlobal.IsReturnWash && tempSale.item_saleflag == "2")
                                        {
                                            retGoodsName.AppendFormat("{0}，", tempSale.item_name);
                                            flag_nosales = true;
                                            continue;
                                        }
                                        /*********** 退货录入保质期号 *********/
                                        DialogResult rst = eShop5POS.BLL.ItemSnBLL.SnDialogByRET(this, tempSale);
                                        if (rst == DialogResult.OK)
                                        {
                                            tempSale.Item_Sn_No = tempSale.Item_Sn_No;
                                        }
                                        else if (rst == DialogResult.No)
                                        {
                                            continue;
                                        }
                                        /******************* End ***************/

                                        if (tempSale.stock_type == "P" && !this.IsOpenCusOrderFlow)
                                        {
                                            if (info.item_barcode.Trim().ToUpper() == this.TMPPC)
                                            {
                                                FrmItemBarCodeSelect tfrmib =
                                                    new FrmItemBarCodeSelect(tempSale, this.CurSaleWay, new List<t_rm_saleflow>(), false);
                                                this._needSpecial = false;
                                                if (tfrmib.ShowDialog() == DialogResult.OK)
                                                {
                                                    if (tfrmib._itemBarCode.Trim().ToUpper() == this.TMPPC)
                                                    {
                                                        ShowMessage("请输入正式批次号！");
                                                        // Returning from inside the loop ends the whole
                                                        // handler: rows already added stay in
                                                        // bindingSaleFlow, and the save and total steps
                                                        // below are not reached.
                                                        return;
                                                    }
                                                    tempSale.item_barcode = tfrmib._itemBarCode;
                                                    tempSale.produce_date = tfrmib._produceDate;
                                                    tempSale.valid_date = tfrmib._validDate;
                                                }
                                                else
                                                {
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                FrmItemBarCodeSelect tfrmBatch =
                                                    new FrmItemBarCodeSelect(tempSale, this.CurSaleWay, new List<t_rm_saleflow>(), false);
                                                // With exactly one batch it is taken without showing
                                                // the dialog; otherwise cancelling the dialog aborts
                                                // the handler.
                                                if (tfrmBatch.GetBatchCount() == 1)
                                                {
                                                    tempSale.item_barcode = tfrmBatch._itemBarCode;
                                                    tempSale.produce_date = tfrmBatch._produceDate;
                                                    tempSale.valid_date = tfrmBatch._validDate;
                                                }
                                                else
                                                {
                                                    this._needSpecial = false;
                                                    if (tfrmBatch.ShowDialog() == DialogResult.OK)
                                                    {
                                                        tempSale.item_barcode = tfrmBatch._itemBarCode;
                                                        tempSale.produce_date = tfrmBatch._produceDate;
                                                        tempSale.valid_date = tfrmBatch._validDate;
                                                    }
                                                    else
                                                    {
                                                        return;
                                                    }
                                                }
                                            }

                                        }

                                        // The digit after the first character of the format
                                        // setting gives the decimals. Example: "F2" → Substring(1,
                                        // 1) = "2" → rounding to 2 places.
                                        tempSale.source_price = Math.Round(info.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                        tempSale.sale_price = Math.Round(info.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                        // Returning the full original quantity keeps the original
                                        // amount; a partial return reprices it. Example: 2 of 3 at
                                        // 9.99 gives 19.98 instead of the original 29.97.
                                        if (info.source_qnty == info.sale_qnty)
                                        {
                                            tempSale.sale_money = Math.Round(info.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));//排除原价为负销售时出现异常
                                        }
                                        else
                                        {
                                            tempSale.sale_money = Math.Round(tempSale.sale_qnty * tempSale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        }
                                        tempSale.suit_flag = info.suit_flag;
                                        tempSale.maf_price_memo = info.maf_price_memo;
                                        tempSale.maf_add_price = info.maf_add_price;
                                        tempSale.suit_no = info.suit_no;
                                        tempSale.suit_item_no = info.suit_item_no;
                                        tempSale.suit_item_qty = info.suit_item_qty;
                                        tempSale.add_price = info.add_price;
                                        tempSale.parent_flowid = info.parent_flowid;
                                        tempSale.spec_flag = info.spec_flag;
                                        // Discount amount = quantity × (source price − sale
                                        // price). Example: 2 × (12.00 − 9.99) = 4.02.
                                        tempSale.pref_amt = Math.Round(tempSale.sale_qnty * (tempSale.source_price - tempSale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        tempSale.counter_no = info.counter_no;
                                        tempSale.sale_man = info.sale_man;
                                        tempSale.sell_way = (char)PosSaleWay.Return;
                                        tempSale.last_item_name = RetailGlobal.Bll.ItemNameFormat(tempSale.item_no, tempSale.item_name);
                                        tempSale.card_id = info.card_id;
                                        tempSale.card_no = info.card_no;
                                        tempSale.spec_sheet_no = info.spec_sheet_no;
                                        // Overwritten on every line, so after the loop it holds
                                        // the salesman of the last row built.
                                        RetailGlobal.SaleMan = info.sale_man;
                                        tempSale.flow_id = info.flow_id;
                                        // The return memo is joined with the line memo in
                                        // brackets, then cut to 20 characters. Example: "damaged"
                                        // and "gift" give "damaged(gift)".
                                        if (String.IsNullOrEmpty(info.memo))
                                        {
                                            tempSale.memo = _returnMemo;
                                        }
                                        else
                                        {
                                            tempSale.memo = _returnMemo + "(" + info.memo + ")";
                                        }
                                        if (!String.IsNullOrEmpty(tempSale.memo))
                                        {
                                            if (tempSale.memo.Length > 20)
                                            {
                                                tempSale.memo = tempSale.memo.Substring(0, 20);
                                            }
                                        }
                                        tempSale.shift_no = info.shift_no;

                                        // The row goes into the cart before printing and display.
                                        bindingSaleFlow.Add(tempSale);
                                        //增加实时打印
                                        if (RetailGlobal.IsPrintAtOnce)
                                        {
                                            // With immediate printing on, the printer is opened
                                            // and closed around each row.
                                            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                            PrintAtOnceSaleRow(tempSale, "", "", true, isDifferPrice);
                                            RetailGlobal.PosPrinter.ClosePrinter();
                                        }
                                        if (RetailGlobal.DevOSDWriter != null)
                                        {
                                            // The display is told the row starts a new list while
                                            // the cart position is at most zero.
                                            if (bindingSaleFlow.Position <= 0)
                                            {
                                                OSDFunction.SendData2OSD(1, OSDFunction.SetSale2OSD(tempSale, this.CurSaleWay), true);
                                            }
                                            else
                                            {
                                                OSDFunction.SendData2OSD(1, OSDFunction.SetSale2OSD(tempSale, this.CurSaleWay), false);
                                            }
                                        }
                                    }
                                }
                            }
                            if (flag_nosales)
                            {
                                _needSpecial = false;
                                // TrimEnd removes the trailing full-width comma left by the name
                                // list.
                                MessageBox.Show(string.Format("商品[{0}]为淘汰商品,不能退货！", retGoodsName.ToString().TrimEnd('，')), RetailGlobal.AppTitle);
                            }
                            // After an OK selection, promotions are recalculated for the return.
                            // The member counts when the old member state holds, or when a
                            // new-path member exists; its type is the card type or, for new-path
                            // members whose discountflag isn't "1", their level code.
                            if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                            {
                                string tmpVipType = "";
                                if (_vipSaleState)
                                {
                                    tmpVipType = VipInfo.card_type;
                                }
                                if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                                {
                                    tmpVipType = MemberKeZhi.levelCode;
                                }
                                PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow,
                                    ((_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null)),
                                    tmpVipType, _vipInfo, VipTypeClsDiscount);
                            }
                        }
                        // This block runs after the dialog whatever its result; when the dialog
                        // returned OK, the same calculation above has already run once.
                        if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                        {
                            string tmpVipType = "";
                            if (_vipSaleState)
                            {
                                tmpVipType = VipInfo.card_type;
                            }
                            if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                            {
                                tmpVipType = MemberKeZhi.levelCode;
                            }
                            PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow,
                                ((_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null)),
                                tmpVipType, _vipInfo, VipTypeClsDiscount);
                        }

                        // Returned rows are saved as temporary sale rows, and the cart cursor
                        // moves to the last one before totals are refreshed.
                        if (bindingSaleFlow.Count > 0)
                        {
                            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                        }
                        SetTotalAmt();
                    }
                    else
                    {
                        // Without IsRiOpenWindow, the method only enters by-sheet return mode and
                        // picks no lines.
                        _curSaleWay = PosSaleWay.Return;
                        _IsReturnBySheet = true;
                    }
                }
                else
                {
                    _curSaleWay = PosSaleWay.Return;
                    _IsReturnBySheet = false;
                }

            }
            else
            {
                // The cashier declined a return by sheet; the outcome depends on the
                // IsReturnBySheet property at this point.
                if ((IsReturnBySheet))
                {
                    _curSaleWay = PosSaleWay.Return;
                    RetailGlobal.RetInSales = false;
                }
                else
                {
                    // A free return cannot refund to a stored-value card ("SAV") or as score
                    // ("VIP"); the pay way goes back to cash and the mode is not changed.
                    if (ReturnPayWay == "SAV")
                    {
                        ShowMessage(Language.GetString("#810"));
                        _returnPayWay = "RMB";
                        return;
                    }
                    if (ReturnPayWay == "VIP")
                    {
                        ShowMessage(Language.GetString("#812"));
                        _returnPayWay = "RMB";
                        return;
                    }

                    _curSaleWay = PosSaleWay.Return;
                    RetailGlobal.RetInSales = false;
                }
            }
            // The closing message tells the cashier which kind of return is active.
            if (IsReturnBySheet)
            {
                ShowMessage(Language.GetString("#0159"));
            }
            else
            {
                ShowMessage(Language.GetString("#0150"));
            }
            //添加后台操作日志记录 
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "退货:" + cashierNo, "退货:" + cashierNo, 1);
        }
    }
}
