/*
 * Checks stock before a sale line is accepted, renumbers the sale and payment flow lists,
 * recalculates line amounts using the configured rounding, and turns a typed self-code into an
 * item number. CheckItemStockQtyKeyNum asks the business layer about stock, then blocks the line,
 * warns, or asks for a grant depending on the non-stock-sale and alert settings. ResetSaleFlowId
 * and ResetSaleFlowData both walk _listSaleFlow in list order, giving flow ids from 1 and linking
 * "N" lines to the last "Y" line before them; the second also recomputes the money fields.
 * FunKeyZBM looks up _inputText and either passes a single or chosen match to FunKeyPLU(true) and
 * returns its result, or returns 0, 1 or -2 itself.
 */
using System;
using System.Data;
using System.Windows.Forms;

using eShop5POS.MODEL;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmMain : Form,IFrmMain
    {
        public bool CheckItemStockQtyKeyNum(decimal countQty, t_rm_saleflow saleflow, decimal diffQty)
        {
            // Only ordinary sales are checked; returns, customer-order flows and lines flagged
            // IsJC pass straight through.
            if (CurSaleWay != PosSaleWay.Sale || IsOpenCusOrderFlow || saleflow.IsJC)
            {
                return true;
            }

            string sCashierNo = RetailGlobal.CashierNo;
            // The message is cleared so that any non-empty text after the call comes only from the
            // business layer's ref output, which both branches below test.
            _msgString = "";
            bool bStockOk = RetailGlobal.Bll.CheckItemStockQtyKeyNum(countQty, saleflow, diffQty, ref _msgString);

            // Hard stop: non-stock sale is disabled and the check failed with a message. The text
            // gets a "not allowed to sell" suffix and is shown in the status area and in a box,
            // then the input is cleared and false is returned.
            if (!RetailGlobal.IsNonStockSale && !bStockOk && _msgString != "")
            {
                _msgString += ",不允许销售!";
                ShowMessage(_msgString);
                _needSpecial = false;
                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                ClearInput();
                return false;
            }

            // Soft warning: the check passed but still left a message and alerts are on. Cancel is
            // the default button and rejects the line; OK goes on only if the cashier passes the
            // GMinusSale grant check.
            if (RetailGlobal.IsNonStockAlert && bStockOk && _msgString != "")
            {
                _msgString += ",不足本单销售!";
                ShowMessage(_msgString);
                _needSpecial = false;
                if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    ClearInput();
                    return false;
                }
                // _msgString is passed by ref, so on refusal the status area shows whatever text
                // the grant check left in it.
                if (!Gfunc.PosCheckGrant(ref sCashierNo, PosGrant.GMinusSale, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput();
                    return false;
                }
            }
            return true;
        }

        private void ResetSaleFlowId()
        {
            int iFlowId = 1;

            int iParentId = 0;

            foreach (t_rm_saleflow tempSaleflow in _listSaleFlow)
            {
                tempSaleflow.flow_id = iFlowId;
                //套营销
                if (tempSaleflow.suit_flag == "Y")
                {
                    iParentId = tempSaleflow.flow_id;
                }
                else if (tempSaleflow.suit_flag == "N" && iParentId > 0)
                {
                    tempSaleflow.parent_flowid = iParentId;
                }
                iFlowId++;
            }
        }

        private void ResetSaleFlowData()
        {
            int iFlowId = 1;
            int iParentId = 0;
            decimal dTotalAmt;
            // A null list leaves everything unchanged.
            if (_listSaleFlow == null)
            {
                return;
            }

            foreach (t_rm_saleflow tempSaleflow in _listSaleFlow)
            {
                tempSaleflow.flow_id = iFlowId;
                //套营销
                if (tempSaleflow.suit_flag == "Y")
                {
                    iParentId = tempSaleflow.flow_id;
                }
                else if (tempSaleflow.suit_flag == "N" && iParentId > 0)
                {
                    tempSaleflow.parent_flowid = iParentId;
                }

                // The number of decimal places is the second character of PosSaleAmtPointF, so
                // that character must be a digit. With 2 places, price 2.5 × qty 1.333 = 3.3325
                // becomes 3.33. This Math.Round uses the default to-even midpoint rule.
                tempSaleflow.source_money = Math.Round(tempSaleflow.source_price * tempSaleflow.sale_qnty,
                                                       Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                // In a return by sheet, a non-zero sale_money is kept as it is and not recomputed
                // from price × qty; a zero value is recomputed.
                if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet && tempSaleflow.sale_money != 0)
                {
                    tempSaleflow.sale_money = tempSaleflow.sale_money;
                }
                else
                {
                    tempSaleflow.sale_money = Math.Round(tempSaleflow.sale_price * tempSaleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                // The discount is built from the two prices, not from the two money fields. After
                // rounding, a kept sale_money, or the weight rounding below, it can differ from
                // source_money − sale_money.
                tempSaleflow.pref_amt = Math.Round((tempSaleflow.source_price - tempSaleflow.sale_price) * tempSaleflow.sale_qnty
                                                   , Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                iFlowId++;
                //为了打印，增加这段
                if (tempSaleflow.IsFreshItem && string.IsNullOrEmpty(tempSaleflow.spec_flag) && tempSaleflow.sell_way != 'C' && RetailGlobal.IsWeightXSW)
                {
                    // Fresh weighed items with no spec_flag and a sell_way other than 'C' are
                    // re-rounded to WeightXSW places, away from zero. For in-store barcodes the
                    // amount is recomputed from price × qty, so it is rounded only once. Example:
                    // price 11.298 × qty 0.5 = 5.649. Rounding to two places gives 5.65, and
                    // re-rounding that to one place gives 5.7, while rounding 5.649 directly to
                    // one place gives 5.6.
                    dTotalAmt = Math.Round(tempSaleflow.sale_money, RetailGlobal.WeightXSW,
                                           MidpointRounding.AwayFromZero);
                    if (tempSaleflow.BarcodeType == EnumBarcodeType.条码为厂内码)
                    {
                        dTotalAmt = Math.Round(tempSaleflow.sale_price * tempSaleflow.sale_qnty,
                                               RetailGlobal.WeightXSW,
                                               MidpointRounding.AwayFromZero);
                    }
                    tempSaleflow.sale_money = dTotalAmt;

                    // Unlike sale_money above, this first re-round uses the default to-even
                    // midpoint rule. At one place, 2.25 gives 2.2 here, where the away-from-zero
                    // rule would give 2.3.
                    dTotalAmt = Math.Round(tempSaleflow.source_money, RetailGlobal.WeightXSW);
                    if (tempSaleflow.BarcodeType == EnumBarcodeType.条码为厂内码)
                    {
                        dTotalAmt = Math.Round(tempSaleflow.source_price * tempSaleflow.sale_qnty,
                                               RetailGlobal.WeightXSW,
                                               MidpointRounding.AwayFromZero);
                    }
                    tempSaleflow.source_money = dTotalAmt;
                }
            }
        }

        /// <summary>
        /// Payment lines are numbered 1..n in list order, with no suit linking.
        /// </summary>
        private void ResetPayFlowId()
        {
            int iFlowId = 1;
            foreach (t_rm_payflow tempPayflow in _listPayFlow)
            {
                tempPayflow.flow_id = iFlowId;
                iFlowId++;
            }
        }

        /// <summary>
        /// Returns 0 when the input is refused without clearing it, and 1 after a warning or a
        /// cancelled pick. It returns -2 when nothing matched: early, with the input kept, when
        /// ZbmSearchFirst or IsSaleByZjm is set, and otherwise after clearing the input. In all
        /// other cases it returns FunKeyPLU's result.
        /// </summary>
        private int FunKeyZBM()
        {
           
            // && binds tighter than ||, so the call is refused unless the state is PLU and the
            // sale way is Sale or Return.
            if (_posState != PosOpState.PLU || CurSaleWay!=PosSaleWay.Sale && CurSaleWay!=PosSaleWay.Return)
            {
                ShowMessage(Language.GetString("#0022"));
                return 0;
            }

            if ( _inputText.Length == 0 )
            {
                ShowMessage("请输入自编码");
                return 0;
            }

            // Exact lookup; a null table counts as zero rows.
            DataTable dotItemNo = RetailGlobal.Bll.GetItemInfoFromSubNo(_inputText);
            int iCout = 0;
            if ( dotItemNo != null )
            {
                iCout = dotItemNo.Rows.Count;
            }

            // QueryItem selects the exact sub-number lookup; otherwise the LIKE lookup below is
            // used.
            if ( RetailGlobal.QueryItem )
            {
                if ( iCout == 0 )
                {
                    if ( RetailGlobal.ZbmSearchFirst )
                    {
                        return -2;
                    }

                    if ( RetailGlobal.IsSaleByZjm )
                    {
                        return -2;
                    }

                    if ( RetailGlobal.IsItemNotExistTip )
                    {
                        _msgString = string.Format(Language.GetString("#00211"), _inputText);
                        _needSpecial = false;
                        if (RetailGlobal.NoItemtoOK)
                        {
                            // The box is shown again each time OK is pressed, so only Cancel, or
                            // closing the box, which returns Cancel, ends the loop. NoItemtoOK
                            // only changes which button is the default.
                            while (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                                ;
                        }
                        else
                        {
                            while (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                                ;
                        }
                    }
                    ClearInput();
                    return -2;
                }
                else if ( iCout == 1 )
                {
                    // The first column of the only row replaces the typed code and is handed to
                    // FunKeyPLU.
                    _inputText = dotItemNo.Rows[0][0].ToString();
                    return FunKeyPLU(true);
                }
                else if ( iCout > 100 )
                {
                    _msgString = string.Format(Language.GetString("#0023"), _inputText);
                    ShowMessage(_msgString);
                    _needSpecial = false;
                    // The button pressed is ignored; with more than 100 matches the result is
                    // always 1 after clearing.
                    MessageBox.Show(_msgString,RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return 1;
                }
                else
                {
                    // With 2 to 100 matches the picker decides. Its ReturnItemNo is upper-cased,
                    // and an empty value means nothing was chosen.
                    FrmSelectItem frmSelectITem = new FrmSelectItem(_inputText, false);
                    _needSpecial = false;
                    frmSelectITem.ShowDialog();
                    _inputText = (frmSelectITem.ReturnItemNo).ToUpper();
                    if ( _inputText.Length == 0 )
                    {
                        ShowMessage(string.Format(Language.GetString("#0024")));
                        ClearInput();
                        return 1;
                    }
                    return FunKeyPLU(true);
                }
            }
            else
            {
                dotItemNo = RetailGlobal.Bll.getItemInfoBySubNoLike(_inputText);
                if ( dotItemNo != null )
                {
                    iCout = dotItemNo.Rows.Count;
                }

                if ( iCout == 0 )
                {
                    if ( RetailGlobal.IsSaleByZjm )
                    {
                        return -2;
                    }

                    // _isCancel selects message #0196 for a single miss and is reset, so the next
                    // miss uses #0021.
                    if ( _isCancel )
                    {
                        _msgString = string.Format(Language.GetString("#0196"), _inputText);
                        _isCancel = false;
                    }
                    else
                    {
                        _msgString = string.Format(Language.GetString("#0021"), _inputText);
                    }
                    ShowMessage(_msgString);
                    if ( RetailGlobal.IsItemNotExistTip )
                    {
                        _msgString = string.Format(Language.GetString("#00211"), _inputText);
                        _needSpecial = false;
                        if ( RetailGlobal.NoItemtoOK )
                        {
                            while ( MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK )
                                ;
                        }
                        else
                        {
                            while ( MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK )
                                ;
                        }
                    }
                    ClearInput();
                    return -2;
                }
                else if ( iCout == 1 )
                {
                    _inputText = dotItemNo.Rows[0][0].ToString();
                    // Unlike the exact path, the matched value is first passed through
                    // GetItemNoFromSubNo and upper-cased before FunKeyPLU.
                    _inputText = RetailGlobal.Bll.GetItemNoFromSubNo(_inputText).ToUpper();
                    return FunKeyPLU(true);
                }
                else if (_inputText.Length==1)
                {
                    ShowMessage("请输入两位及两位以上编码进行检索");
                    return 0;
                }
                else if ( iCout > 100 )
                {
                    _msgString = string.Format(Language.GetString("#0023"), _inputText);
                    ShowMessage(_msgString);
                    _needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return 1;
                }
                else
                {
                    // Same picker flow as the exact path, but the picker is built without the
                    // second argument.
                    FrmSelectItem frmSelectITem = new FrmSelectItem(_inputText);
                    _needSpecial = false;
                    frmSelectITem.ShowDialog();
                    _inputText = (frmSelectITem.ReturnItemNo).ToUpper();
                    if ( _inputText.Length == 0 )
                    {
                        ShowMessage(string.Format(Language.GetString("#0024")));
                        ClearInput();
                        return 1;
                    }
                    return FunKeyPLU(true);
                }
            }            
        }
    }
}
