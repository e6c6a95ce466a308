using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 项目储值
        /// <summary>
        /// 读会员卡(IC 卡或输入卡号)并检查卡状态与有效期；无效时提示并返回 null
        /// </summary>
        private t_rm_vip_info ReadVipCard(string inputTitle, int vipType, string invalidMsg, bool checkDiscount)
        {
            _needSpecial = false;
            if (RetailGlobal.IsVipMultiType)
            {
                RetailGlobal.VipCardType = MessageBox.Show(Language.GetString("#01994"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes
                    ? "磁卡或条码卡" : "IC卡";
            }
            string cardId = string.Empty;
            t_rm_vip_info inputVipInfo = null;
            if (RetailGlobal.VipSavCardType.ToUpper() == "IC卡" && !RetailGlobal.BICInput)
            {
                if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return null;
                if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is Device.Null)
                {
                    MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                    return null;
                }
                try
                {
                    Application.DoEvents();
                    cardId = RetailGlobal.CardReadWirter.GetCardId();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, RetailGlobal.AppTitle);
                }
            }
            else
            {
                using (FrmInputVip frmInVip = inputTitle == null ? new FrmInputVip() : new FrmInputVip(inputTitle))
                {
                    if (frmInVip.ShowDialog() != DialogResult.OK)
                        return null;
                    cardId = frmInVip.CardNo;
                    inputVipInfo = frmInVip.InVip;
                }
            }
            string refuse = null;
            t_rm_vip_info vip = null;
            if (cardId == string.Empty || cardId == "断网状态")
            {
                refuse = Language.GetString(cardId == string.Empty ? "#01996" : "#0111");
            }
            else
            {
                vip = inputVipInfo ?? CommonMethod.GetVipInfo(cardId, vipType, RetailGlobal.VipdctType);
                refuse = vip == null ? invalidMsg
                    : vip.card_status == '0' ? (vip.use_num <= 0 ? Language.GetString("#01997")
                        : checkDiscount && vip.discount > 1 && vip.sale_way == "0" ? Language.GetString("#01998") : null)
                    : vip.card_status == '1' ? Language.GetString("#01999")
                    : vip.card_status == '2' ? Language.GetString("#0200") : Language.GetString("#02001");
                if (refuse == null && vip.vip_end_date != null && (Convert.ToDateTime(vip.vip_end_date) - RetailGlobal.DefDateTime).Days < 0)
                    refuse = Language.GetString("#814");
            }
            if (refuse == null)
                return vip;
            ShowMessage(refuse);
            ClearInput();
            return null;
        }

        /// <summary>
        /// 项目储值：读卡后选择消费、充值或退货
        /// </summary>
        public void ValueTend()
        {
            string checkNo = RetailGlobal.CashierNo;
            string errInfo = "";
            if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.XMStored, ref errInfo))
            {
                _needSpecial = false;
                MessageBox.Show(errInfo, RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.IsConnectonServer)
            {
                ShowMessage("断网情况下不能使用项目储值！");
                return;
            }
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage("当前已有商品销售，不能项目储值操作！");
                return;
            }
            string tendPayWCode = "";
            if (!RetailGlobal.Bll.IsPaymentAccFlag("CFP", ref tendPayWCode))
            {
                ShowMessage(string.Format(Language.GetString("#00701"), tendPayWCode));
                return;
            }
            _isOpenCusOrderFlow = false;
            t_rm_vip_info vip = ReadVipCard("项目储值-会员卡信息输入", 3, "此卡不是有效项目储值卡， 不能用作消费！", true);
            if (vip == null)
                return;
            using (FrmTendValueSelect frmValueSelect = new FrmTendValueSelect())
            {
                _needSpecial = false;
                if (frmValueSelect.ShowDialog() != DialogResult.OK)
                    return;
                string errStr = "";
                switch (frmValueSelect.SelectRestult)
                {
                    case 0:
                        if (!CheckTendPass("项目储值消费-验证操作员密码"))
                            return;
                        if ((string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999") && RetailGlobal.PSaleManInput
                            && bindingSaleFlow.Count == 0 && (CurSaleWay != PosSaleWay.Return || !_IsReturnBySheet) && !TakeSaleManForFirstLine())
                        {
                            return;
                        }
                        if (string.IsNullOrEmpty(RetailGlobal.SaleMan))
                            RetailGlobal.SaleMan = "9999";
                        SetSaleMan();
                        FrmTendSaleList frmResultT = new FrmTendSaleList(vip);
                        _needSpecial = false;
                        ShowMessage(frmResultT.ShowDialog() == DialogResult.OK ? "已完成储值消费！" : "已取消储值消费！");
                        if (RetailGlobal.PSaleManInput)
                        {
                            RetailGlobal.SaleMan = "9999";
                            SetSaleMan();
                        }
                        break;
                    case 1:
                        checkNo = RetailGlobal.CashierNo;
                        if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.CardAdd, ref errStr))
                        {
                            _needSpecial = false;
                            MessageBox.Show(errStr, RetailGlobal.AppTitle);
                            return;
                        }
                        using (FrmTendRecharge frmsav = new FrmTendRecharge(vip))
                        {
                            _needSpecial = false;
                            frmsav.ShowDialog();
                        }
                        break;
                    case 2:
                        checkNo = RetailGlobal.CashierNo;
                        if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.Return, ref errStr))
                        {
                            _needSpecial = false;
                            MessageBox.Show(errStr, RetailGlobal.AppTitle);
                            return;
                        }
                        _vipInfo = vip;
                        ReturnTend();
                        break;
                }
            }
        }

        /// <summary>
        /// 开了项目储值密码时验证操作员密码
        /// </summary>
        private bool CheckTendPass(string title)
        {
            if (!RetailGlobal.TendPass)
                return true;
            FrmJiCiConsumeValidate validate = new FrmJiCiConsumeValidate();
            validate.Text = title;
            validate.ShowDialog();
            if (validate.isOper)
                return true;
            MessageBox.Show("验证失败，禁止操作！", RetailGlobal.AppTitle);
            return false;
        }

        /// <summary>
        /// 项目储值退货：按单退(选原单项目，退回储值)；不按单时进入储值退货状态，结算时退
        /// </summary>
        private void ReturnTend()
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                ShowMessage("断网情况下不能使用项目储值！");
                return;
            }
            if (!CheckTendPass("项目储值退货-验证操作员密码"))
                return;
            _needSpecial = false;
            if (MessageBox.Show("请问是否按单退货?", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                _returnMemo = string.Empty;
                _returnPayWay = "RMB";
                _returnSrcFlowNo = string.Empty;
                _IsReturnBySheet = false;
                _returnSavCardNo = string.Empty;
                _curSaleWay = PosSaleWay.Sale;
                if (bindingSaleFlow.Count > 0)
                {
                    ShowMessage(Language.GetString("#0127"));
                    return;
                }
                ClearInput();
                ShowMessage(Language.GetString("#0156"));
                string checkNo = RetailGlobal.CashierNo;
                if (!Gfunc.PosCheckGrant(ref checkNo, PosGrant.Return, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput();
                    return;
                }
                _curSaleWay = PosSaleWay.Return;
                IsTendReturnState = true;
                VipSaleTendList = RetailGlobal.ServerBll.GetSaleTendItem(VipInfo.card_id);
                return;
            }
            FrmRetInputFlowNo frmRet = new FrmRetInputFlowNo();
            _needSpecial = false;
            frmRet.ShowDialog();
            _returnSrcFlowNo = frmRet.FlowNo;
            if (ReturnSrcFlowNo == "")
            {
                ShowMessage("请输入正确的退货单号!");
                return;
            }
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                _returnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(_returnSrcFlowNo, true);
            }
            string offline = RetailGlobal.IsConnectonServer ? "" : "或目前是断网情况，无法取得退货单号";
            if (!RetailGlobal.Bll.IsTendSheetNO(ReturnSrcFlowNo))
            {
                ShowMessage("该单号不是项目消费单号" + (offline == "" ? "，请输入正确的退货单号" : offline) + "!");
                return;
            }
            if (!RetailGlobal.Bll.IsTendVipSheetNO(ReturnSrcFlowNo, VipInfo.card_id))
            {
                ShowMessage("该单号不是输入会员所消费的单号" + (offline == "" ? "，请输入正确的退货单号" : offline) + "!");
                return;
            }
            List<t_rm_saleflow> listSaleFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);
            FrmReturnSelectPLU frmSelPlu = new FrmReturnSelectPLU(listSaleFlow, 2);
            _needSpecial = false;
            if (frmSelPlu.ShowDialog() != DialogResult.OK || listSaleFlow.TrueForAll(s => s.item_flag.Equals("0")))
                return;
            DiffSaleItem(listSaleFlow);
            int prcPoint = Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1));
            int amtPoint = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            List<t_rm_saleflow> listReSaleFlow = new List<t_rm_saleflow>();
            t_rm_vip_info vip = null;
            DataTable retRvipinfo = new DataTable("t_rm_vip_info");
            foreach (string col in new[] { "item_no", "real_qty", "sale_price", "remain_qty", "remain_amt", "memo" })
                retRvipinfo.Columns.Add(col);
            decimal returnAmt = 0;
            foreach (t_rm_saleflow saleFlow in listSaleFlow)
            {
                if (saleFlow.item_flag.Equals("0") || saleFlow.sale_qnty < 0)
                    continue;
                t_rm_saleflow sale = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, saleFlow.item_no, saleFlow.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                if (sale == null)
                    continue;
                if (vip == null)
                    vip = CommonMethod.GetVipInfo(saleFlow.card_id, 0, RetailGlobal.VipdctType);
                sale.source_price = Math.Round(saleFlow.source_price, prcPoint);
                sale.sale_price = Math.Round(saleFlow.sale_price, prcPoint);
                sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, amtPoint);
                sale.spec_flag = saleFlow.spec_flag;
                sale.pref_amt = Math.Round(sale.sale_qnty * (sale.source_price - sale.sale_price), amtPoint);
                sale.counter_no = saleFlow.counter_no;
                sale.sale_man = saleFlow.sale_man;
                sale.sell_way = Convert.ToChar(PosSaleWay.Return);
                sale.card_id = saleFlow.card_id;
                sale.card_no = saleFlow.card_no;
                sale.item_barcode = saleFlow.item_barcode;
                sale.spec_sheet_no = saleFlow.spec_sheet_no;
                sale.memo = saleFlow.memo;
                RetailGlobal.SaleMan = saleFlow.sale_man;
                sale.flow_id = listReSaleFlow.Count + 1;
                returnAmt += sale.sale_money;
                listReSaleFlow.Add(sale);
                retRvipinfo.Rows.Add(saleFlow.item_no, saleFlow.sale_qnty, sale.sale_price, null, null, saleFlow.memo);
            }
            if (vip == null)
                return;
            // 整单以项目储值(CFP)退回
            t_rm_payflow payFlow = new t_rm_payflow();
            payFlow.flow_id = 1;
            payFlow.pay_way = "CFP";
            payFlow.coin_no = "RMB";
            payFlow.coin_rate = 1;
            payFlow.sale_amount = returnAmt;
            payFlow.pay_amount = returnAmt;
            payFlow.pay_card = vip.card_id;
            payFlow.convert_amt = returnAmt;
            payFlow.sell_way = Convert.ToChar(PosSaleWay.Return);
            payFlow.vip_no = vip.card_flowno;
            payFlow.card_id = vip.card_id;
            payFlow.card_no = vip.card_flowno;
            payFlow.oper_id = RetailGlobal.CashierNo;
            payFlow.oper_date = RetailGlobal.DefDateTime;
            payFlow.memo = "项目储值退货";
            payFlow.voucher_no = ReturnSrcFlowNo;
            List<t_rm_payflow> listPayFlow = new List<t_rm_payflow> { payFlow };
            string strFlowNo = Gfunc.GetFlowNo();
            if (!RetailGlobal.IsStudyFlag)
            {
                if (!RetailGlobal.ServerBll.ReturnTend(RetailGlobal.BranchNo, strFlowNo.Trim(), RetailGlobal.CashierNo, RetailGlobal.SaleMan, vip.card_id, vip.card_flowno, retRvipinfo))
                {
                    ShowMessage(RetailGlobal.ServerBll.TestConnection() ? "项目储值退货失败！" : "断网情况下不能项目储值退货！");
                    return;
                }
                RetailGlobal.Bll.SavePosBill(strFlowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, vip, listReSaleFlow, listPayFlow);
                Gfunc.SetFlowNo();
                Gfunc.WriteSaleFlowLog(listReSaleFlow);
                Gfunc.WritePayFlowLog(listPayFlow);
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", 2);
            }
            ShowMessage("已完成储值退货！");
            TendPrint(strFlowNo, vip.card_flowno, vip.vip_name, listReSaleFlow, "B");
        }
        #endregion
    }
}
