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
        #region 会员赠品与礼券
        /// <summary>
        /// 会员赠送商品领取：isInVip 为录入会员时自动询问(静默退出)，否则为收银员手动领取；
        /// dtGiftGoods 为空时向服务器取
        /// </summary>
        public void GiftVipGoods(bool isInVip, DataTable dtGiftGoods = null)
        {
            List<string> takenIds = new List<string>();
            foreach (t_rm_saleflow saleItem in _listSaleFlow)
            {
                string[] spec = saleItem.spec_flag.Trim().Split('|');
                if (saleItem.sell_way.ToString().ToUpper() == "C" && spec.Length > 1 && spec[0].ToLower() == "vipzs")
                    takenIds.Add("'" + spec[1] + "'");
            }
            if (isInVip)
            {
                // 本单已领过则不再询问
                if (CurSaleWay == PosSaleWay.Return || takenIds.Count > 0 || !RetailGlobal.IsConnectonServer)
                    return;
            }
            else
            {
                string refuse = CurSaleWay == PosSaleWay.Return || !RetailGlobal.IsConnectonServer ? Language.GetString("#0022")
                    : _vipInfo.card_id == "" ? "需在会员销售状态下才可进行商品领取操作" : null;
                if (refuse != null)
                {
                    ShowMessage(refuse);
                    ClearInput();
                    return;
                }
            }
            if (dtGiftGoods == null)
            {
                try
                {
                    dtGiftGoods = RetailGlobal.ServerBll.GetVipGiftGoodsInfo(_vipInfo.card_id);
                }
                catch (Exception err)
                {
                    _needSpecial = false;
                    MessageBox.Show(Language.GetString("#90001"), RetailGlobal.AppTitle);
                    RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})赠送的商品信息：{1}", _vipInfo.card_id, err.StackTrace));
                }
            }
            if (!isInVip && dtGiftGoods != null && takenIds.Count > 0)
            {
                dtGiftGoods = new DataView(dtGiftGoods.Copy(), "flow_id not in (" + string.Join(",", takenIds) + ")", "", DataViewRowState.CurrentRows).ToTable();
            }
            if (dtGiftGoods == null || dtGiftGoods.Rows.Count == 0)
            {
                if (!isInVip)
                {
                    ShowMessage("无可赠送的商品");
                    ClearInput();
                }
                return;
            }
            _needSpecial = false;
            if (isInVip && MessageBox.Show("您有赠送商品可以领取，是否领取？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            using (FrmVipGiftGoods frm = new FrmVipGiftGoods(dtGiftGoods))
            {
                _needSpecial = false;
                if (frm.ShowDialog() != DialogResult.OK)
                    return;
                string msg = "";
                foreach (DataRow row in frm.dtGiftGoods.Select("item_flag='1'"))
                {
                    t_rm_saleflow result = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["gift_nums"].ToString()), RetailGlobal.PrtItemName.Equals("4"), "0");
                    if (result == null)
                    {
                        msg += row["item_no"].ToString() + ",";
                        continue;
                    }
                    result.spec_flag = "vipzs|" + row["flow_id"].ToString().Trim();
                    result.sell_way = 'C';
                    result.sale_price = 0;
                    result.sale_money = 0;
                    if (!PrepareGiftLine(result) || !CheckElements(result))
                        return;
                    bindingSaleFlow.Add(result);
                }
                if (msg != "")
                {
                    ShowMessage("收银员没有商品" + msg.TrimEnd(',') + "的类别或品牌权限。");
                    ClearInput();
                }
            }
        }

        /// <summary>
        /// 赠送/领券商品行：优惠、品名、营业员、行号，分批次商品选批次；取消选批次返回 false
        /// </summary>
        private bool PrepareGiftLine(t_rm_saleflow result)
        {
            result.pref_amt = Math.Round((result.source_price - result.sale_price) * result.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            result.last_item_name = RetailGlobal.Bll.ItemNameFormat(result.item_no, result.item_name);
            if (string.IsNullOrEmpty(RetailGlobal.SaleMan))
            {
                RetailGlobal.SaleMan = "9999";
            }
            result.sale_man = RetailGlobal.SaleMan;
            result.oper_date = DateTime.Now;
            result.oper_id = RetailGlobal.CashierNo;
            result.flow_id = bindingSaleFlow.Count + 1;
            if (result.stock_type != "P")
                return true;
            using (FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(result, PosSaleWay.Sale, _listSaleFlow, false))
            {
                if (frm.GetBatchCount() == 1)
                {
                    if (!frm.OneBatchVerification())
                        return false;
                }
                else
                {
                    _needSpecial = false;
                    if (frm.ShowDialog() != DialogResult.OK)
                        return false;
                }
                result.item_barcode = frm._itemBarCode;
                result.produce_date = frm._produceDate;
                result.valid_date = frm._validDate;
            }
            return true;
        }

        /// <summary>
        /// 混售商品须维护了成分及成分比例
        /// </summary>
        private bool CheckElements(t_rm_saleflow result)
        {
            if (!result.combine_sta.Equals("A"))
                return true;
            List<MODEL.t_bd_item_element> elements = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, result.item_no);
            string msg = null;
            if (elements.Count <= 0)
                msg = "商品[" + result.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n注：后台的混售商品成分设置模块设置该商品！";
            else if (!elements.Exists(x => x.item_qty != null && x.item_qty.Value > 0))
                msg = "商品[" + result.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！";
            if (msg == null)
                return true;
            _needSpecial = false;
            MessageBox.Show(msg, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// 会员礼券：列出会员的礼券(含微商城线上券)，折扣券记入本单，领用券逐张选商品入单
        /// </summary>
        public void GetVipGiftCertInfo(DataTable dtGiftCert)
        {
            if (!RetailGlobal.IsConnectonServer)
                return;
            List<MODEL.WOrder.DVResult> dvResults = null;
            if (dtGiftCert != null && !string.IsNullOrEmpty(RetailGlobal.WxShopId) && Commen.WeChatStoreHelper.IsWxShopV3(RetailGlobal.WxShopId)
                && RetailGlobal.WxConnection && !string.IsNullOrEmpty(_vipInfo.openid))
            {
                Commen.WeChatStoreHelper.GetDiscountVoucherInfoByCardId(_vipInfo.card_id, ref dvResults);
                foreach (MODEL.WOrder.DVResult dv in dvResults ?? new List<MODEL.WOrder.DVResult>())
                {
                    DataRow drNew = dtGiftCert.NewRow();
                    drNew["giftcert_no"] = dv.Id;
                    drNew["giftTypeName"] = dv.type;
                    drNew["gift_money"] = dv.discountmoney;
                    drNew["memo"] = dv.vouchername;
                    drNew["startDate"] = dv.starttime.ToString("yyyy-MM-dd");
                    drNew["endDate"] = dv.endtime.ToString("yyyy-MM-dd");
                    drNew["from"] = "线上";
                    drNew["gift_type"] = "0";
                    drNew["cert_code"] = dv.voucherid;
                    dtGiftCert.Rows.Add(drNew);
                }
            }
            if (dtGiftCert == null || dtGiftCert.Rows.Count == 0)
                return;
            foreach (DataRow row in dtGiftCert.Rows)
            {
                row["cert_flag"] = "0";
            }
            using (FrmGiftCertShow frm = new FrmGiftCertShow(dtGiftCert, _vipInfo, _listSaleFlow))
            {
                _needSpecial = false;
                if (frm.ShowDialog() != DialogResult.OK)
                    return;
                if (frm._strZKQ != "")
                {
                    RetailGlobal.GiftCertNos += (RetailGlobal.GiftCertNos == "" ? "" : ",") + frm._strZKQ;
                    DoneGiftCert(null);
                }
                if (string.IsNullOrEmpty(frm._strLYQ))
                    return;
                foreach (string sid in frm._strLYQ.Split(','))
                {
                    if (!AddGiftCertLine(sid))
                        return;
                }
            }
        }

        /// <summary>
        /// 领用券：选券对应的商品，按券价入单(同一张券不能重复使用)
        /// </summary>
        private bool AddGiftCertLine(string certId)
        {
            using (FrmGiftCertL frmGift = new FrmGiftCertL(_vipInfo.card_id, certId))
            {
                _needSpecial = false;
                frmGift.ShowDialog();
                if (string.IsNullOrEmpty(frmGift.selectItemNo))
                    return true;
                if (_listSaleFlow.Exists(item => item.giftcert_no == frmGift.giftNo))
                {
                    _needSpecial = false;
                    MessageBox.Show("领用券【" + frmGift.giftNo + "】不允许重复使用！");
                    return false;
                }
                t_rm_saleflow result = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, frmGift.selectItemNo, 1, RetailGlobal.PrtItemName.Equals("4"), "0");
                if (result == null)
                    return true;
                if ((string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999") && RetailGlobal.SalesCtrlDB
                    && !(CurSaleWay == PosSaleWay.Return && IsReturnBySheet) && !TakeSaleManForFirstLine())
                {
                    return false;
                }
                result.sell_way = 'A';
                result.sale_price = frmGift.selectItemPrice;
                result.sale_money = frmGift.selectItemPrice;
                result.giftcert_no = frmGift.giftNo;
                result.Gift_type = "1";
                if (!PrepareGiftLine(result))
                    return false;
                if ((RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale) && result.stock_type != "P")
                {
                    decimal itemNum = 0;
                    foreach (t_rm_saleflow saleRow in _listSaleFlow)
                    {
                        if (saleRow.item_no == result.item_no && (saleRow.sale_price > 0 || (CurSaleWay == PosSaleWay.Sale && saleRow.sell_way == 'C')))
                            itemNum += saleRow.sale_qnty;
                    }
                    if (!CheckItemStockQtyKeyNum(itemNum, result, 0))
                        return false;
                }
                bindingSaleFlow.Add(result);
                if (result.combine_sta == "8" && GetSuitItems(result) && result.suit_flag == "Y" && result.suit_items != null)
                {
                    foreach (t_rm_saleflow suitItem in result.suit_items)
                    {
                        suitItem.sell_way = result.sell_way;
                        suitItem.suit_flag = "N";
                        suitItem.suit_item_no = result.item_no;
                        suitItem.parent_flowid = result.flow_id;
                        suitItem.flow_id = bindingSaleFlow.Count + 1;
                        bindingSaleFlow.Add(suitItem);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 营业员管控时：本单第一行先输入营业员，否则沿用上一行的营业员(不允许多营业员时)
        /// </summary>
        private bool TakeSaleManForFirstLine()
        {
            if (_listSaleFlow.Count > 0)
            {
                t_rm_saleflow last = _listSaleFlow[_listSaleFlow.Count - 1];
                if (!RetailGlobal.SaleManMore && !string.IsNullOrEmpty(last.sale_man))
                    RetailGlobal.SaleMan = last.sale_man;
                return true;
            }
            FrmInputSaler frmInputSaler = new FrmInputSaler();
            _needSpecial = false;
            if (frmInputSaler.ShowDialog() == DialogResult.Cancel)
            {
                ShowMessage("取消输入营业员");
                ClearInput();
                return false;
            }
            RetailGlobal.SaleMan = frmInputSaler.SaleMan;
            SetSaleMan();
            string infoStr = Language.GetString("#0172") + "[" + frmInputSaler.SaleMan + "]" + frmInputSaler.SaleName;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, infoStr, infoStr, 1);
            ShowMessage(infoStr);
            ClearInput();
            return true;
        }
        #endregion
    }
}
