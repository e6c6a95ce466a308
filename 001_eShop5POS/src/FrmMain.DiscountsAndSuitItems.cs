using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using PubPromotionFunc;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 商品与折扣
        /// <summary>
        /// 客至自提单(打印小票尾标记)
        /// </summary>
        public bool IsKezhiDelivery { get; set; }

        /// <summary>
        /// 会员类别的品类折扣，无则用默认折扣
        /// </summary>
        private decimal GetClsDiscount(decimal defaultDiscount, string clsNo)
        {
            decimal discount = GetClsDiscount(VipTypeClsDiscount, clsNo);
            return discount >= 0 ? discount : defaultDiscount;
        }

        /// <summary>
        /// 自本类向上逐级(每级两位)找品类折扣，找不到返回 -1
        /// </summary>
        private decimal GetClsDiscount(List<t_rm_vip_cls_discount> lstClsDis, string clsNo)
        {
            t_rm_vip_cls_discount discount = lstClsDis.Find(x => x.cls_no == clsNo);
            if (discount != null)
                return discount.discount;
            return clsNo.Length <= 2 ? -1 : GetClsDiscount(lstClsDis, clsNo.Substring(0, clsNo.Length - 2));
        }

        /// <summary>
        /// 会员日品类折扣，无则用默认折扣
        /// </summary>
        private decimal GetVipClsDiscount(decimal defaultDiscount, string clsNo)
        {
            decimal discount = GetVipClsDiscount(_lstVipDayClsDis, clsNo);
            return discount < 0 ? defaultDiscount : discount;
        }

        /// <summary>
        /// 会员日商品折扣；PosVipdayItem 时设了本商品的不参加会员日，其余按默认会员日折扣
        /// </summary>
        private decimal GetVipItemDiscount(decimal defaultDiscount, string itemNo)
        {
            t_rm_vipday_itemcls dis = _lstVipDayClsDis.Find(x => x.item_clsno == itemNo);
            if (RetailGlobal.PosVipdayItem)
            {
                return dis != null ? defaultDiscount : RetailGlobal.DefalutVipdayDis;
            }
            return dis != null ? dis.discount : defaultDiscount;
        }

        /// <summary>
        /// 会员日品类折扣：本类、"ALL"，再逐级向上；找不到返回 -1
        /// </summary>
        private decimal GetVipClsDiscount(List<t_rm_vipday_itemcls> lstClsDis, string clsNo)
        {
            t_rm_vipday_itemcls dis = lstClsDis.Find(x => x.item_clsno == clsNo) ?? lstClsDis.Find(x => x.item_clsno == "ALL");
            if (dis != null)
                return dis.discount;
            return clsNo.Length <= 2 ? -1 : GetVipClsDiscount(lstClsDis, clsNo.Substring(0, clsNo.Length - 2));
        }

        /// <summary>
        /// 商品搭配信息：显示本商品与搭配商品的合计价，返回第一个搭配商品
        /// </summary>
        public t_bd_item_info GetMatchItemInfo(t_rm_saleflow saleflow)
        {
            var listMatchItem = RetailGlobal.Bll.GetMatchItemInfo(saleflow.item_no, RetailGlobal.BranchNo);
            if (listMatchItem.Count > 0)
            {
                var match = saleflow.item_name;
                var totalPrice = saleflow.sale_price;
                listMatchItem.ForEach(x =>
                {
                    match = match + "+" + x.item_name;
                    totalPrice = totalPrice + x.sale_price;
                });
                SetMatchItem(match + "  ¥" + totalPrice.ToString("0.00"), listMatchItem[0].matchmemo);
                return listMatchItem[0];
            }
            SetMatchItem("暂无", string.Empty);
            return null;
        }

        public void SetMatchItem(string matchInfo, string desc)
        {
            lblMatchItem.Text = matchInfo;
            lblDemo.Text = desc;
        }

        /// <summary>
        /// 套餐明细商品：取明细、检查停售/淘汰与库存，通过后记入 suit_items
        /// </summary>
        public bool GetSuitItems(t_rm_saleflow mainItem)
        {
            var list = RetailGlobal.Bll.GetSuitItems(mainItem.item_no, RetailGlobal.BranchNo, mainItem.sale_qnty, true,
                    RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale,
                    CurSaleWay == PosSaleWay.Return ? "B" : "A", false);
            if (list == null || list.Count == 0)
            {
                MessageBox.Show(string.Format("货号为[{0}]的套餐商品未设置明细商品，不允许销售！", mainItem.item_no));
                return false;
            }
            if (CurSaleWay == PosSaleWay.Sale)
            {
                var msg = string.Empty;
                foreach (var item in list)
                {
                    if (string.IsNullOrEmpty(item.item_name))
                        msg += string.Format("套餐明细商品[{0}]不存在，请检查该商品是否已经淘汰或者停售！\n", item.item_no);
                    if (item.item_saleflag == "1")
                        msg += string.Format("套餐明细商品[{0}]已停售，不允许销售！\n", item.item_no);
                    if (item.item_saleflag == "2")
                        msg += string.Format("套餐明细商品[{0}]已淘汰，不允许销售！\n", item.item_no);
                }
                if (msg.Length > 0)
                {
                    MessageBox.Show(msg);
                    return false;
                }
            }
            mainItem.suit_items = list.OrderBy(x => x.suit_no).ToList();
            if (!RetailGlobal.IsNonStockSale && !CheckSuitItemsStock(mainItem))
            {
                return false;
            }
            mainItem.suit_flag = "Y";
            return true;
        }

        /// <summary>
        /// 套餐明细商品库存：本单已有数量加本套餐数量超过库存时不准卖或询问
        /// </summary>
        private bool CheckSuitItemsStock(t_rm_saleflow mainItem)
        {
            string msg = string.Empty;
            foreach (var item in mainItem.suit_items)
            {
                // 过滤促销赠品主商品捆绑导致的数量不一致
                decimal saleQnty = ListSaleFlow.Where(s => s.item_no == item.item_no
                    && (s.sale_price > 0 || s.sell_way == 'C' || s.suit_flag == "N")).Sum(s => s.sale_qnty);
                saleQnty += item.sale_qnty;
                if (saleQnty > item.stock_num && item.item_stock != "1")
                {
                    msg += string.Format("套餐明细商品[{0}]库存为[{1}]\n", item.item_no, item.stock_num);
                }
            }
            if (msg.Length == 0)
                return true;
            if (!RetailGlobal.IsNonStockSale)
            {
                MessageBox.Show(string.Format("套餐[{0}]明细商品库存不足：\n{1}不允许销售！", mainItem.item_no, msg));
                return false;
            }
            return !RetailGlobal.IsNonStockAlert
                || MessageBox.Show(string.Format("套餐[{0}]明细商品库存不足：\n{1}是否允许销售！", mainItem.item_no, msg), @"确认", MessageBoxButtons.YesNo) != DialogResult.No;
        }

        /// <summary>
        /// 商品无批次信息时手动录入批次号
        /// </summary>
        private bool CanInputBarcode(t_rm_saleflow saleflow, PosSaleWay curSaleWay, List<t_rm_saleflow> listSaleFlow)
        {
            if (MessageBox.Show("该商品未找到批次信息，是否手动输入批次号? ", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;
            FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(saleflow, curSaleWay, listSaleFlow, false);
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
            saleflow.item_barcode = frm._itemBarCode;
            saleflow.produce_date = frm._produceDate;
            saleflow.valid_date = frm._validDate;
            return true;
        }

        /// <summary>
        /// 按本单重算全单、品类、品牌、单品的统计模型(master 不用)；单品给商品编号清单
        /// </summary>
        public void ChcekedExecItem(t_rm_plan_master master, ref GroupModel allModel, ref List<GroupModel> listCls, ref List<GroupModel> listBrand, ref List<string> listItem, List<t_rm_saleflow> listSaleFlow)
        {
            allModel = PubGetModel.GetALLModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            listCls = PubGetModel.GetClsModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            listBrand = PubGetModel.GetBrandModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            listItem = PromotionHelper.ChangeToString(PubGetModel.GetItemModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull));
        }

        /// <summary>
        /// 退货时合计原单各付款行的付款金额(退赠品金额)
        /// </summary>
        private class PayAmountTotal
        {
            public decimal totalAmt;

            public void Add(t_rm_payflow p)
            {
                totalAmt += p.pay_amount;
            }
        }

        private List<string> MergeLst(List<string> rtnlst, string cover)
        {
            rtnlst.Add(cover);
            return rtnlst;
        }

        private void DealDMSheetSpec(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow)
        {
            SaleFormRules.DealDMSheetSpec(listSaleFlow, saleflow, _vipSaleState ? _vipInfo.card_type : "");
        }

        private void RecordGuideDiscount(ref List<t_rm_saleflow> listSaleFlow)
        {
            SaleFormRules.RecordGuideDiscount(listSaleFlow);
        }

        private void DoneGiftCert(t_rm_saleflow onlyLine)
        {
            SaleFormRules.DoneGiftCert(_listSaleFlow, onlyLine);
        }

        /// <summary>
        /// 本单是否用会员积分付款(积分付款的单不再累计积分)
        /// </summary>
        public bool GetIsVipPay()
        {
            return _listPayFlow != null && _listPayFlow.Exists(p => (p.pay_way ?? "").Trim().ToUpper() == "VIP");
        }
        #endregion
    }
}
