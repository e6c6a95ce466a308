// Stands in for the storage (寄存/取货) models of the KeZhi member-pay SDK (KzMemberPay.Model):
// only the members EVMETOR.ESHOP5.Kezhi calls.
using System.Collections.Generic;

namespace KzMemberPay.Model
{
    public class StorageCardRet
    {
        /// <summary>"0" is success.</summary>
        public string retCode { get; set; }
        public string msg { get; set; }
        public StorageGetOutInfo result { get; set; }
    }

    public class StorageGetOutInfo
    {
        public string KzSheetCode { get; set; }
        public List<ConfirmStorageGoods> GoodsList { get; set; }
        public List<PickUpGoodsModel> PickUpcardList { get; set; }
    }

    public class ConfirmStorageGoods
    {
        public string fGoodsNum { get; set; }
        public int fStorageCount { get; set; }
        /// <summary>Member price in cents.</summary>
        public int fVipPrice { get; set; }
    }

    public class ConfirmStorageGoodsCardModel
    {
        public List<ConfirmStorageGoods> cardList { get; set; }
    }

    public class PickUpGoodsModel
    {
    }

    public class PickUpGoods
    {
        public List<PickUpGoodsModel> cardList { get; set; }
    }
}
