/*
 * Holds one working row of sale data: an item number with its quantity, unit price, amount, pay
 * and sell way, and a payment count. The properties only store and return their backing fields;
 * nothing here checks or computes a value.
 */
using System;
namespace eShop5POS.MODEL
{
    public class TempModel
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string Item_NO
        {
            get { return _itemNo; }
            set { _itemNo = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Sale_Qty
        {
            get { return _saleQty; }
            set { _saleQty = value; }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public Decimal Sale_Price
        {
            get { return _salePrice; }
            set { _salePrice = value; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal Sale_Money
        {
            // Sale_Money is stored as given and is not derived from Sale_Qty and Sale_Price. For
            // example, setting quantity 2 and price 3.50 leaves Sale_Money at 0 until a caller
            // assigns 7.00 itself.
            get { return _saleMoney; }
            set { _saleMoney = value; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayWay
        {
            get { return _payWay; }
            set { _payWay = value; }
        }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string SellWay
        {
            get { return _sellWay; }
            set { _sellWay = value; }
        }
        /// <summary>
        /// 付款笔数
        /// </summary>
        public int PayCount
        {
            get { return _payCount; }
            set { _payCount = value; }
        }
        /// <summary>
        /// The string fields start as empty strings, not null. The numeric fields start at 0, so a
        /// fresh instance reads as an empty row with zero quantity, price, amount and count.
        /// </summary>
        private string _itemNo = "";
        private Decimal _saleQty;
        private decimal _salePrice;
        private decimal _saleMoney;
        private string _payWay = "";
        private string _sellWay = "";
        private int _payCount;
    }
}
