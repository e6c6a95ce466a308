/*
 * Data record for an express company tied to a shop, with DisplayName captions for the shop ID,
 * name, code, the isshow visibility flag and the creation time.
 */
using System;
using System.ComponentModel;

namespace eShop5POS.MODEL.WOrder
{
    public class ExpressCompany
    {
        public long Id { get; set; }
        [DisplayName("商户ID")]
        public string shopid { get; set; }
        [DisplayName("快递公司名称")]
        public string expressname { get; set; }
        [DisplayName("显示与隐藏")]
        public int isshow { get; set; }
        [DisplayName("新增时间")]
        public DateTime adddate { get; set; }
        [DisplayName("快递公司编码")]
        public string expresscode { get; set; }
    }
}
