/*
 * Server reply used by the refund methods: shop id plus the order's sale and payment rows, which
 * are restamped and saved locally.
 */
using eShop5POS.MODEL;
using EVMETOR.MODEL;
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities
{
    /// <summary>
    /// 退货前需要返回的对象
    /// </summary>
    public class OrderForRefundFullDTO
    {
        public string ShopId { get; set; }
        public List<t_rm_saleflow> SaleFlow { get; set; }
        public List<t_rm_payflow> PayFlow { get; set; }
    }
}
