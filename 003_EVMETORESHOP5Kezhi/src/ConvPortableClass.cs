/*
 * Plain data classes describing an order. OnlineOrder holds the header fields, a GoodsList of
 * GoodsInfo lines and a PayList of PayInfo payments. None of the classes has any logic, and every
 * property is an auto-property. The constructors leave both lists null, so callers must assign
 * GoodsList and PayList before adding to them.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 云中台订单
    /// </summary>
    public class OnlineOrder
    {
        public OnlineOrder()
        {

        }

        #region 属性
        public string CreateBy
        {
            get;
            set;
        }

        /// <summary>
        /// CreateDate and UpdateDate are strings, so no date format is checked or parsed here, and
        /// any text is carried as given.
        /// </summary>
        public string CreateDate
        {
            get;
            set;
        }

        public List<GoodsInfo> GoodsList
        {
            get;
            set;
        }

        public string KzSheetCode
        {
            get;
            set;
        }

        public string Memo
        {
            get;
            set;
        }

        public List<PayInfo> PayList
        {
            get;
            set;
        }

        public decimal SaleAmt
        {
            get;
            set;
        }

        /// <summary>
        /// SaleWay is a decimal, while PosSaleWay supplies char codes ('A' for sale, 'B' for
        /// return), so code that maps between the two must convert explicitly.
        /// </summary>
        public decimal SaleWay
        {
            get;
            set;
        }

        public string StorageId
        {
            get;
            set;
        }

        public string UpdateBy
        {
            get;
            set;
        }

        public string UpdateDate
        {
            get;
            set;
        }

        public string VoucherCode
        {
            get;
            set;
        }
        #endregion
    }



    #region GoodsInfo
    public class GoodsInfo
    {
        public GoodsInfo()
        {

        }
        #region 属性

        public decimal IsSend
        {
            get;
            set;
        }

        public string ItemId
        {
            get;
            set;
        }

        public decimal OrgiPrice
        {
            get;
            set;
        }

        public decimal RealQty
        {
            get;
            set;
        }

        public string SaleId
        {
            get;
            set;
        }

        public decimal ValidPrice
        {
            get;
            set;
        }
        #endregion
    }
    #endregion

    #region PayInfo
    public class PayInfo
    {
        public PayInfo()
        {

        }
        #region 属性

        public decimal PayAmt
        {
            get;
            set;
        }

        public string PayWay
        {
            get;
            set;
        }
        #endregion
    }
    #endregion

}
