namespace eShop5POS.MODEL
{
    /// <summary>
    /// 保存收款机最后一笔交易相关信息。
    /// </summary>
    public class t_rm_last_sheet
    {
        /// <summary>
        /// 单据号码。
        /// </summary>
        public string sheet_no = string.Empty;
        /// <summary>
        /// 商品销售应收总金额。
        /// </summary>
        public decimal amt = 0;
        /// <summary>
        /// 商品销售总数量。
        /// </summary>
        public decimal qty = 0;
        /// <summary>
        /// 商品销售实缴总金额。
        /// </summary>
        public decimal preAmt = 0;
        /// <summary>
        /// 商品销售找零总金额。
        /// </summary>
        public decimal chgAmt = 0;
    }
}
