using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.Common;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 删除、改价、赠送、备注、非交易
        /// <summary>
        /// 删除行：删当前行(或输入的行号)，套餐连明细一起删
        /// </summary>
        private void FunKeyCAN()
        {
            if (IsGZHK)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            ShowMessage("取消操作中！");
            if (_posState == PosOpState.PAY)
            {
                if (RetailGlobal.DevOSDWriter != null && bindingPayFlow.Count <= 0)
                    Device.OSDFunction.SendData2OSD(5, "", false);
                return;
            }
            if (_posState != PosOpState.PLU || (CurSaleWay != PosSaleWay.Sale && CurSaleWay != PosSaleWay.Return))
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count > 0 && !DeleteSaleRow())
                return;
            if (bindingSaleFlow.Count <= 0)
            {
                RetailGlobal.SaleMan = "9999";
                SetSaleMan();
                _pdjFlowNoList.Clear();
            }
        }

        private bool DeleteSaleRow()
        {
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DeleteRow, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return false;
            }
            // 删除方式：先按删除键进入撤单状态，再录入要删的商品
            if (RetailGlobal.IsDelItemType)
            {
                _needSpecial = false;
                if (_isCancel)
                {
                    _isCancel = false;
                    ShowMessage("");
                }
                else if (MessageBox.Show(Language.GetString("#0133"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    _isCancel = true;
                    ShowMessage(Language.GetString("#0134"));
                    ClearInput();
                }
                return false;
            }
            int rows = Gfunc.TypeToInt(InputText, -1);
            if (rows <= 0 || rows > bindingSaleFlow.Count)
            {
                rows = bindingSaleFlow.Position;
            }
            else
            {
                rows = rows - 1;
            }
            t_rm_saleflow saleRow = (t_rm_saleflow)bindingSaleFlow[rows];
            if (saleRow.suit_flag == "N" && _listSaleFlow.Exists(x => x.item_no == saleRow.suit_item_no && x.suit_flag == "Y" && x.flow_id == saleRow.parent_flowid))
            {
                ShowMessage("不允许单独删除套餐明细，请删除对应的主套餐！");
                return false;
            }
            if (saleRow.pro_flag == "1")
            {
                ShowMessage(Language.GetString("#0135"));
                ClearInput();
                return false;
            }
            // 连续称重的商品先取下秤
            if (RetailGlobal.IsContinue && "1".Equals(saleRow.measure_type) && !saleRow.IsContiue)
            {
                _needSpecial = false;
                if (MessageBox.Show("是否已取下秤上相应重量的商品", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return false;
                _totalWeight -= saleRow.sale_qnty;
                _totalAmt -= saleRow.sale_money;
            }
            if (RetailGlobal.DevOSDWriter != null)
            {
                Device.OSDFunction.SendData2OSD(3, Device.OSDFunction.SetSale2OSD(saleRow, CurSaleWay), false);
            }
            bindingSaleFlow.Remove(saleRow);
            if (saleRow.suit_flag == "Y")
            {
                _listSaleFlow.RemoveAll(x => x.suit_flag == "N" && x.suit_item_no == saleRow.item_no && x.parent_flowid == saleRow.flow_id);
            }
            bindingSaleFlow.MoveLast();
            GvSaleFlow.Invalidate(true);
            if (saleRow.sale_price != 0 && CurSaleWay != PosSaleWay.Return)
            {
                SaleQtyDecInPLU(_listSaleFlow, saleRow, saleRow.sale_qnty);
            }
            if (bindingPayFlow.Count == 0)
            {
                SetMatchItem("暂无", string.Empty);
                _currentrow = -1;
                IsCRD = false;
                crdOrderAmt = 0;
            }
            if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
            {
                string levelcode = _vipSaleState ? VipInfo.card_type : MemberKeZhi != null && MemberKeZhi.discountflag != "1" ? MemberKeZhi.levelCode : "";
                PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null), levelcode, _vipInfo, VipTypeClsDiscount);
            }
            // 乐为证秤显示当前商品价格
            if (BalanceFatory.Balance == BalanceType.ACSSY)
            {
                new BLL.PosBll().ShowPriceVIVA(bindingSaleFlow.Current as t_rm_saleflow, ((ACSSY)BalanceFatory.GetBll(BalanceFatory.Balance)).SendData);
            }
            if (RetailGlobal.IsPrintAtOnce && (!RetailGlobal.IsRiOpenWindow || CurSaleWay != PosSaleWay.Return || !_IsReturnBySheet))
            {
                // 即时打印删除行(反向)
                saleRow.sell_way = CurSaleWay == PosSaleWay.Return ? 'A' : 'B';
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                PrintAtOnceSaleRow(saleRow, "", "", true, false);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            ResetSaleFlowData();
            bindingSaleFlow.ResetBindings(false);
            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            GvSaleFlow.Refresh();
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            string qty = saleRow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint);
            ShowMessage("删除商品<" + saleRow.item_no + ">数量为<" + qty + ">");
            RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = Gfunc.GetFlowNo(false), operType = "DEL", money = saleRow.sale_qnty * saleRow.sale_price, strMemo = "", operId = RetailGlobal.CashierNo, itemNo = saleRow.item_no, salePrice = saleRow.sale_price, isGenFlowNo = false });
            string log = string.Format(Language.GetString("#0136"), saleRow.item_no + " " + qty);
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, log, log, 1);
            return true;
        }

        /// <summary>
        /// 改价：改当前行售价(权限 Discount)，检查保底价、负毛利与收银员优惠额度
        /// </summary>
        private void FunKeyPRC()
        {
            if (IsGZHK || IsWRD || IsCHRD || _posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            t_rm_saleflow row = bindingSaleFlow.Current as t_rm_saleflow;
            string refuse = row.sell_way == 'C' || row.Gift_type == "1" || row.suit_flag == "N" ? string.Format(Language.GetString("#0572_1"), row.item_no, "改价")
                : row.is_saleprice ? string.Format("商品[{0}]是定价商品，不允许改价", row.item_no)
                : !RetailGlobal.IsDctSpecPrc && row.source_price > row.sale_price ? string.Format(Language.GetString("#0572"), row.item_no)
                : row.item_flag != "3" && !row.allowChgPrice.Equals("1") ? string.Format(Language.GetString("#0005"), row.item_no) : null;
            if (refuse != null)
            {
                ShowMessage(refuse);
                return;
            }
            string who = RetailGlobal.CashierNo;
            decimal newPrice;
            while (true)
            {
                if (!Gfunc.PosCheckGrant(ref who, PosGrant.Discount, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput();
                    return;
                }
                decimal minPrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, row.item_no);
                string itemName = row.item_name + "[" + row.item_no + "]";
                string price = row.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                _msgString = string.Format(Language.GetString("#0029"), row.item_name, row.item_no);
                _needSpecial = false;
                DialogResult dr;
                if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                {
                    FrmHidePriceInput input = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), itemName, price);
                    dr = input.ShowDialog();
                    newPrice = input.ReturnNumber;
                }
                else
                {
                    FrmPriceInput input = new FrmPriceInput(_msgString, Language.GetString("#0030"), itemName, price);
                    dr = input.ShowDialog();
                    newPrice = input.ReturnNumber;
                }
                refuse = dr == DialogResult.Cancel ? Language.GetString("#0035")
                    : newPrice < 0 || (newPrice == 0 && !RetailGlobal.IsSaleZeroPrice) ? Language.GetString("#0036")
                    : newPrice > 9999999 ? Language.GetString("#02040")
                    : RetailGlobal.IsLowSalePrice && newPrice > row.source_price ? "商品[" + row.item_no + "]价格不能高于原售价" + row.source_price.ToString("0.00") : null;
                if (refuse != null)
                {
                    ShowMessage(refuse);
                    return;
                }
                if (minPrice > 0 && minPrice > newPrice)
                {
                    MessageBox.Show(string.Format(Language.GetString("#0038"), row.item_no), RetailGlobal.AppTitle);
                    return;
                }
                if (RetailGlobal.IsNegPrcAlert && newPrice < row.in_price
                    && MessageBox.Show(string.Format(Language.GetString("#0039"), row.item_name), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    ShowMessage(Language.GetString("#0035"));
                    return;
                }
                // 降价不能超过授权收银员的优惠额度，超过时可换收银员授权
                if (row.source_price - newPrice <= RetailGlobal.Bll.GetCashierMaxDctAmt(who))
                    break;
                if (MessageBox.Show(string.Format(Language.GetString("#00382"), row.item_no) + "是否选择其他的收银员?", RetailGlobal.AppTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    ShowMessage(Language.GetString("#0035"));
                    return;
                }
                who = string.Empty;
            }
            SaleFormRules.SetLinePrice(row, newPrice);
            row.spec_flag = row.sale_price == row.source_price ? "" : "pc";
            bindingSaleFlow.ResetCurrentItem();
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            string log = string.Format(Language.GetString("#02028"), row.sale_price.ToString());
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, log, log, 1);
            ClearInput();
        }

        /// <summary>
        /// 赠送：当前行改为赠送(零价)；已是赠品时可取消赠送
        /// </summary>
        private void FunKeyGIV()
        {
            ShowMessage("赠送开始");
            if (_posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#0552"));
                return;
            }
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Present, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            if (_listSaleFlow.Count <= 0)
            {
                ShowMessage(Language.GetString("#0553"));
                return;
            }
            t_rm_saleflow item = bindingSaleFlow.Current as t_rm_saleflow;
            string refuse = item.suit_flag == "N" ? "套餐明细不允许操作，请选择主套菜进行操作！"
                : string.IsNullOrEmpty(item.IsGive) || item.IsGive.Equals("0") ? Language.GetString("#809")
                : item.spec_flag == "vs" ? "当前是会员限量特价单特价商品价格，不允许赠送！" : null;
            if (refuse != null)
            {
                ShowMessage(refuse);
                return;
            }
            bool cancelGive = item.sell_way == 'C';
            if (cancelGive && MessageBox.Show("当前商品已经是赠送品，确认是否移除赠送", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelGive = false;
            }
            char sellWay = CurSaleWay == PosSaleWay.Return ? 'B' : cancelGive ? 'A' : 'C';
            List<t_rm_saleflow> lines = new List<t_rm_saleflow> { item };
            if (item.suit_flag == "Y")
            {
                lines.AddRange(_listSaleFlow.FindAll(x => x.suit_flag == "N" && x.suit_item_no == item.item_no && x.parent_flowid == item.flow_id).OrderBy(x => x.flow_id));
            }
            foreach (t_rm_saleflow line in lines)
            {
                line.sell_way = sellWay;
                line.sale_price = cancelGive ? line.source_price + line.maf_add_price + line.add_price : 0;
                line.sale_money = line.sale_price * line.sale_qnty;
                line.pref_amt = cancelGive ? 0 : Math.Round((line.source_price - line.sale_price) * line.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            }
            ShowMessage(string.Format((cancelGive ? "取消" : "") + Language.GetString("#0554"), item.item_no, item.sale_qnty));
            ClearInput();
            SaleQtyDecInPLU(_listSaleFlow, item, 0);
            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(cancelGive ? "" : "赠送");
                RetailGlobal.DevOSDWriter.Send(Device.OSDFunction.SetSale2OSD(item, CurSaleWay));
            }
            SetTotalAmt();
            ResetSaleFlowId();
            bindingSaleFlow.ResetBindings(false);
        }

        /// <summary>
        /// 商品备注(餐饮为做法)：写在当前行的 memo
        /// </summary>
        private void FunKeyMEM()
        {
            if (_posState != PosOpState.PLU && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            if (_posState != PosOpState.PLU)
                return;
            t_rm_saleflow item = bindingSaleFlow.Current as t_rm_saleflow;
            _msgString = string.Format(Language.GetString("#801"), item.item_no);
            _needSpecial = false;
            string memo;
            if (!RetailGlobal.OpenFoodSale)
            {
                FrmMemo oper = new FrmMemo(_msgString, item.memo);
                oper.ShowDialog();
                if (oper.IsCancel)
                    return;
                memo = oper.MemoValue ?? "";
                memo = memo.Length > 18 ? memo.Substring(0, 18) : memo;
            }
            else
            {
                if (item.sell_way == 'B')
                {
                    MessageBox.Show("退货商品没有必要添加做法信息！");
                    return;
                }
                FrmMemoByFood oper = new FrmMemoByFood(_msgString, item.memo);
                oper.ShowDialog();
                if (oper.IsCancel)
                    return;
                memo = oper.MemoValue ?? "";
                memo = memo.Length > 20 ? memo.Substring(0, 20) : memo;
            }
            lbMessage.Text = memo;
            _listSaleFlow[bindingSaleFlow.Position].memo = memo;
            bindingSaleFlow.ResetCurrentItem();
        }

        /// <summary>
        /// 非交易单据
        /// </summary>
        private void FunKeyFJY()
        {
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.BillFjy, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            using (FrmFJYBill oper = new FrmFJYBill())
            {
                oper.ShowDialog(this);
            }
        }
        #endregion
    }
}
