using System.Collections.Generic;

namespace eShop5POS.MODEL.TaxTicket
{
    /// <summary>
    /// 开票头信息
    /// </summary>
    public class Ticket
    {
        /// <summary>
        /// 1普票（二联），2普票（五联），3增票
        /// </summary>
        public int fpzl { get; set; }
        /// <summary>
        /// 全局唯一的单据号，开票后本系统中唯一标识该张发票的单据号
        /// </summary>
        public string djhm { get; set; }
        /// <summary>
        /// 购方名称
        /// </summary>
        public string gfmc { get; set; }
        /// <summary>
        /// 购方纳税人识别号
        /// </summary>
        public string gfsh { get; set; }
        /// <summary>
        /// 购方银行账号
        /// </summary>
        public string gfyh { get; set; }
        /// <summary>
        /// 购方地址
        /// </summary>
        public string gfdz { get; set; }
        /// <summary>
        /// 发票数量，默认为1
        /// </summary>
        public int fpsl { get; set; }
        /// <summary>
        /// 1 已开票，9 已红冲
        /// </summary>
        public string fpbz { get; set; }
        /// <summary>
        /// 开票人
        /// </summary>
        public string kprm { get; set; }
        /// <summary>
        /// 复核人
        /// </summary>
        public string fhrm { get; set; }
        /// <summary>
        /// 收款人
        /// </summary>
        public string skrm { get; set; }
        /// <summary>
        /// 含税标志，0标识明细项金额不含税率，1标识金额含税
        /// </summary>
        public int hsbz { get; set; }
        /// <summary>
        /// 销方地址
        /// </summary>
        public string xfdz { get; set; }
        /// <summary>
        /// 销方银行账号
        /// </summary>
        public string xfyh { get; set; }
        /// <summary>
        /// 为0表示不使用优惠、折扣政策；1表示使用增值税免税、简易征收、按3%计算缴纳增值税、不征收增值税政策
        /// </summary>
        public int hysy { get; set; }
        /// <summary>
        /// 票面明细项
        /// </summary>
        public List<TicketDetail> detail { get; set; }

    }
    /// <summary>
    /// 电子发票明细项
    /// </summary>
    public class TicketDetail
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string spmc { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string ggxh { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string jldw { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public double spsl { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>
        public double spdj { get; set; }
        /// <summary>
        /// 行内发票享受优惠，0没有收到优惠，1收到优惠
        /// </summary>
        public string hysy { get; set; }
        /// <summary>
        /// 商品金额（不含税）
        /// </summary>
        public double spje { get; set; }
        /// <summary>
        /// 商品税额
        /// </summary>
        public double spse { get; set; }
        /// <summary>
        /// 折扣说明
        /// </summary>
        public string zkje { get; set; }
        /// <summary>
        /// 商品分类编码
        /// </summary>
        public string flbm { get; set; }
        /// <summary>
        /// 0不使用，1免税，2不征收，3使用简易征收，9自定义优惠政策;
        /// YHZCBS来判断，是0不用YHZC，否则使用YHZC中的数据,使用简易征收时配置500%
        /// </summary>
        public string yhzc { get; set; }
        /// <summary>
        /// 优惠政策说明
        /// </summary>
        public string yhnr { get; set; }
        /// <summary>
        /// 零售标志，0不使用，1使用销售折扣，2使用负微利（现在不启用），3差额征收
        /// </summary>
        public string lsbz { get; set; }
        /// <summary>
        /// 减除金额，零售标识为1时，配置销售折扣中的金额
        /// </summary>
        public string kcje { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        public string item_no { get; set; }

    }
}
