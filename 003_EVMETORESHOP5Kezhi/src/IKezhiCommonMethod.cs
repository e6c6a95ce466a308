/*
 * Contract for fetching the class discount list for a member level code.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 通过接口的调用
    /// </summary>
    public interface IKezhiCommonMethod
    {
        List<It_rm_vip_cls_discount> GetVipTypeClsDiscount(string levelCode);
    }
}
