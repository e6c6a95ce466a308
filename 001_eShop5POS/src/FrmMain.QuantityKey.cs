using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 数量
        /// <summary>
        /// 改数量：saleflow 为空时改当前行；isAddItem 为录入同一商品时累加(数量取自输入)
        /// </summary>
        private void FunKeyNum(t_rm_saleflow saleflow, bool isAddItem = false)
        {
            string cashierNo = RetailGlobal.CashierNo;
            if (_posState != PosOpState.PLU || !(_curSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return))
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            if (saleflow == null)
                saleflow = bindingSaleFlow.Current as t_rm_saleflow;
            decimal oldQnty = saleflow.sale_qnty;
            if (saleflow.suit_flag == "N")
            {
                ShowMessage("套餐明细不允许修改数量");
                return;
            }
            if (!RetailGlobal.IsScalQtyModify && (saleflow.measure_type == "1" || saleflow.IsFreshItem))
            {
                ShowMessage("称重商品不能修改数量");
                return;
            }
            // 称重商品取秤上重量
            if (Commen.BalanceFatory.IsDisplayWgt && saleflow.measure_type == "1")
            {
                decimal wgtValue = SIString.TryDec(lblWeight.Text.Replace(SIString.TryStr(lblWeight.Tag), ""));
                if (wgtValue <= 0)
                {
                    _needSpecial = false;
                    MessageBox.Show("请放置商品称重！", RetailGlobal.AppTitle);
                    return;
                }
                IsInputNum = false;
                InputText = wgtValue.ToString();
            }
            if ((saleflow.spec_flag ?? "").Trim().Split('|')[0] == "vipzs")
            {
                ShowMessage("会员赠送商品不能修改数量");
                return;
            }
            decimal inputNum;
            if (!isAddItem && decimal.TryParse(_inputText, out inputNum) && inputNum == 0)
            {
                QtyOutOfRange();
                return;
            }
            decimal newQnty;
            if (IsInputNum)
            {
                if (isAddItem || !decimal.TryParse(_inputText, out inputNum))
                {
                    if (!ReadNum(out inputNum))
                        return;
                }
                if (!isAddItem && !CheckInputNum(saleflow, inputNum))
                    return;
                newQnty = Gfunc.TypeToDecimal(GlobalNum = inputNum.ToString(RetailGlobal.PosSaleNumPoint), 0);
                if (!isAddItem && saleflow.IsFreshItem && saleflow.BarcodeType != EnumBarcodeType.None)
                {
                    saleflow.IsFreshItem = false;
                    saleflow.BarcodeType = EnumBarcodeType.None;
                }
            }
            else if (RetailGlobal.IsScalQtyModify && !isAddItem)
            {
                if (!ReadNum(out inputNum))
                    return;
                newQnty = Gfunc.TypeToDecimal(GlobalNum = inputNum.ToString(RetailGlobal.PosSaleNumPoint), 0);
                lblMoney.Text = string.Format("{0}{1}", SIString.TryStr(lblMoney.Tag), (newQnty * saleflow.sale_price).ToString(RetailGlobal.PosSaleAmtPoint));
            }
            else
            {
                newQnty = Gfunc.TypeToDecimal(_inputText, 0);
            }
            if (!((newQnty > 0 || RetailGlobal.EnableNegativeNumber) && newQnty < (decimal)RetailGlobal.MaxSaleQty))
            {
                QtyOutOfRange();
                return;
            }
            if (_isCancel)
            {
                _defaultItemQnty = newQnty;
                return;
            }
            if (newQnty < oldQnty && !Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DecSaleQnty, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            if (saleflow.sale_price <= 0 && saleflow.source_price > 0 && saleflow.sell_way == 'C' && !RetailGlobal.IsGiftNumModify && !RetailGlobal.IsGifitemNum)
            {
                ShowMessage(Language.GetString("#0097"));
                ClearInput();
                return;
            }
            if (!string.IsNullOrEmpty(saleflow.giftcert_no.Trim()) && RetailGlobal.GiftCertNos == "")
            {
                ShowMessage("当前商品使用领用券不能更改数量！");
                return;
            }
            if (RetailGlobal.IsSaleNumFloat && newQnty != Convert.ToInt32(newQnty) && saleflow.measure_type != "1")
            {
                ShowMessage(Language.GetString("#0093"));
                ClearInput();
                return;
            }
            // 本单同一商品已有数量
            decimal itemQnty = 0;
            foreach (t_rm_saleflow iFlow in _listSaleFlow)
            {
                if (iFlow.item_no == saleflow.item_no && (iFlow.sale_price > 0 || (_curSaleWay == PosSaleWay.Sale && iFlow.sell_way == 'C')))
                    itemQnty += iFlow.sale_qnty;
            }
            if ((saleflow.sell_way == 'B' || _curSaleWay == PosSaleWay.Return) && _IsReturnBySheet && !CheckReturnQnty(saleflow, newQnty + itemQnty - oldQnty))
            {
                return;
            }
            if (_curSaleWay == PosSaleWay.Sale && newQnty > oldQnty && (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                && (isAddItem || !IsOpenCusOrderFlow) && !CheckItemStockQtyKeyNum(itemQnty, saleflow, newQnty - oldQnty) && !RetailGlobal.IsNonStockSale)
            {
                return;
            }
            int amtPoint = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            saleflow.sale_qnty = newQnty;
            saleflow.sale_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price, amtPoint);
            saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, amtPoint);
            if (isAddItem)
            {
                saleflow.BarcodeQty = newQnty;
                saleflow.BarcodeAmt = saleflow.sale_money;
            }
            // 退货零价行、小贴纸赠送商品不作处理
            if (saleflow.sale_price == 0 && saleflow.sell_way == 'B' || saleflow.Gift_type == "1")
            {
                return;
            }
            if (_curSaleWay != PosSaleWay.Return)
            {
                if (newQnty < oldQnty)
                {
                    SaleQtyDecInPLU(_listSaleFlow, saleflow, oldQnty - newQnty);
                }
                else if (newQnty != oldQnty)
                {
                    saleflow.sale_man = RetailGlobal.SaleMan;
                    SaleQtyAddInPLU(_listSaleFlow, saleflow, newQnty - oldQnty, null);
                }
            }
            else if (!isAddItem && RetailGlobal.PosPromotionGoods && saleflow.sell_way == 'B')
            {
                string discountType = _vipSaleState ? VipInfo.card_type : "";
                if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                {
                    discountType = MemberKeZhi.levelCode;
                }
                PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null), discountType, _vipInfo, VipTypeClsDiscount);
            }
            if (RetailGlobal.IsPrintAtOnce && newQnty != oldQnty && (!RetailGlobal.IsRiOpenWindow || CurSaleWay != PosSaleWay.Return || !_IsReturnBySheet))
            {
                // 即时打印改动的数量
                t_rm_saleflow printRow = (t_rm_saleflow)saleflow.Clone();
                if (newQnty < oldQnty)
                    printRow.sell_way = 'A';
                printRow.sale_qnty = Math.Abs(newQnty - oldQnty);
                printRow.sale_money = Math.Round(printRow.sale_qnty * printRow.sale_price, amtPoint);
                printRow.source_money = Math.Round(printRow.source_price * printRow.sale_qnty, amtPoint);
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                PrintAtOnceSaleRow(printRow, "", "", true, false);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            if (!isAddItem && saleflow.suit_flag == "Y")
            {
                // 套餐明细随套餐数量
                foreach (t_rm_saleflow detail in _listSaleFlow.FindAll(x => x.suit_flag == "N" && x.suit_item_no == saleflow.item_no && x.parent_flowid == saleflow.flow_id))
                {
                    detail.sale_qnty = saleflow.sale_qnty * detail.suit_item_qty;
                    detail.sale_price = detail.add_price + detail.maf_add_price;
                    detail.sale_money = detail.sale_qnty * detail.sale_price;
                }
            }
            if (RetailGlobal.DevOSDWriter != null)
            {
                Device.OSDFunction.SendData2OSD(2, Device.OSDFunction.SetSale2OSD(saleflow, CurSaleWay), false);
            }
            if (isAddItem)
            {
                int pos = _listSaleFlow.FindIndex(x => x.item_no == saleflow.item_no);
                bindingSaleFlow.Position = pos < 0 ? 0 : pos;
            }
            bindingSaleFlow.ResetBindings(false);
            ResetSaleFlowData();
            SetTotalAmt();
            GvSaleFlow.Refresh();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            _msgString = string.Format(Language.GetString("#0088"), saleflow.flow_id.ToString(), saleflow.item_no, saleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint));
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, 2);
            ClearInput();
        }

        private void QtyOutOfRange()
        {
            ShowMessage(string.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
            _defaultItemQnty = 1;
            ClearInput();
        }

        /// <summary>
        /// 数量输入框；超出范围(不允许负数时)返回 false
        /// </summary>
        private bool ReadNum(out decimal num)
        {
            num = 0;
            using (FrmNum frmNum = new FrmNum())
            {
                _needSpecial = false;
                if (frmNum.ShowDialog() == DialogResult.Cancel)
                    return false;
                num = frmNum.Num;
            }
            if (!(num > 0 && num < (decimal)RetailGlobal.MaxSaleQty) && !RetailGlobal.EnableNegativeNumber)
            {
                QtyOutOfRange();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 非称重商品不能输小数；直接特价(PS)方案每单限量
        /// </summary>
        private bool CheckInputNum(t_rm_saleflow saleflow, decimal inputNum)
        {
            if (RetailGlobal.IsNoInputDec && saleflow.measure_type != "1" && inputNum != (int)inputNum)
            {
                MessageBox.Show("非称重商品禁止输入小数数量", RetailGlobal.AppTitle);
                return false;
            }
            if (saleflow.CurPlan != null && saleflow.CurPlan.PlanModel != null && saleflow.CurPlan.PlanModel.rule_no.Equals("PS"))
            {
                Dictionary<string, string> paramTal = saleflow.CurPlan.PlanModel.DicParm;
                decimal t2 = paramTal.ContainsKey("T2") ? SIString.TryDec(paramTal["T2"]) : 0;
                if (t2 > 0 && (int)inputNum > t2)
                {
                    MessageBox.Show("[" + saleflow.item_no + "]商品，已执行直接特价促销方案，每单限量" + t2, RetailGlobal.AppTitle);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 按单退货：退货数量不能超过原单数量(扣除已寄存的)
        /// </summary>
        private bool CheckReturnQnty(t_rm_saleflow saleflow, decimal allowReturnQnty)
        {
            if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
            {
                ShowMessage(string.Format(Language.GetString("#0149"), ReturnSrcFlowNo));
                return false;
            }
            decimal returnQnty = 0;
            decimal realQty = 0;
            string returnFlowNo = "";
            foreach (t_rm_saleflow returnflow in _lstReturnFlow)
            {
                if (saleflow.item_no == returnflow.item_no)
                {
                    returnQnty += returnflow.source_qnty;
                    returnFlowNo = returnflow.flow_no;
                }
            }
            if (returnFlowNo.Trim() != "")
            {
                DataTable allowdt = RetailGlobal.ServerBll.GetYJCGoods(returnFlowNo);
                if (allowdt != null)
                {
                    foreach (DataRow dr in allowdt.Rows)
                    {
                        if (dr["item_no"].ToString().Trim() == saleflow.item_no)
                            realQty = Convert.ToDecimal(dr["limit_qty"]) - Convert.ToDecimal(dr["real_qty"]);
                    }
                }
            }
            if (allowReturnQnty <= returnQnty - realQty)
                return true;
            ShowMessage(realQty == 0 ? Language.GetString("#0148") : "退货数量不能大于原单已销售且未被寄存的数量!");
            ClearInput();
            return false;
        }
        #endregion
    }
}
