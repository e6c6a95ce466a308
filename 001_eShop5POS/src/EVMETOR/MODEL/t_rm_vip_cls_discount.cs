using System;
using EVMETOR.ESHOP5.Kezhi;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 会员类别折扣。Kezhi 通过 It_rm_vip_cls_discount 使用。
    /// </summary>
    [Serializable]
    public class t_rm_vip_cls_discount : It_rm_vip_cls_discount
    {
        public string vip_type { get; set; }
        public string cls_no { get; set; }
        public string cls_name { get; set; }
        public decimal discount { get; set; }
    }
}
