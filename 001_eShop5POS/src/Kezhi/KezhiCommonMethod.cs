/*
 * Adapts CommonMethod.GetVipTypeClsDiscount to the Kezhi interface, converting the model rows for
 * a level code into interface items with Get. A null result becomes an empty list rather than
 * null.
 */
using EVMETOR.ESHOP5.Kezhi;
using System.Collections.Generic;
using eShop5POS.Commen;

namespace eShop5POS.Kezhi
{
    public class KezhiCommonMethod : IKezhiCommonMethod
    {
        public List<It_rm_vip_cls_discount> GetVipTypeClsDiscount(string levelCode)
        {
            List<EVMETOR.MODEL.t_rm_vip_cls_discount> data = CommonMethod.GetVipTypeClsDiscount(levelCode);
            if (data == null)
            {
                return new List<EVMETOR.MODEL.t_rm_vip_cls_discount>().Get<EVMETOR.MODEL.t_rm_vip_cls_discount, It_rm_vip_cls_discount>();
            }
            return data.Get<EVMETOR.MODEL.t_rm_vip_cls_discount, It_rm_vip_cls_discount>();
        }
    }
}
