/*
 * Maps one item class number to a VIP-day discount, implementing It_rm_vipday_itemcls so the Kezhi
 * layer can read it.
 */
using EVMETOR.ESHOP5.Kezhi;
using System;

namespace eShop5POS.MODEL
{
    [Serializable]
    public class t_rm_vipday_itemcls : It_rm_vipday_itemcls
    {
        #region class Field
        /// <summary>
        /// 商品分类
        /// </summary>
        public string item_clsno { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount { get; set; }
        #endregion
    }
}
