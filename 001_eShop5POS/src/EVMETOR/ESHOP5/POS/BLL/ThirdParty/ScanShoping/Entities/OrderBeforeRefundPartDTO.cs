namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities
{
    /// <summary>
    /// 退货前返回的用户消费的货品信息
    /// </summary>
    public class OrderBeforeRefundPartDTO
    {
        /// <summary>
        /// 对应消费表的行号
        /// </summary>
        public int FlowId { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 品名
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 消费数量
        /// </summary>
        public decimal? SaleQty { get; set; }

    
        /// <summary>
        /// 已退货数量
        /// </summary>
        public decimal? RefundedQty { get; set; }

        /// <summary>
        /// 可退货数量
        /// </summary>
        public decimal? VRefundQty {
            // Zero when either quantity is missing, e.g. sold 5 and refunded 2 gives 3.
            // RedfundPart reads RefundedQty as the quantity to return now.
            get { return this.SaleQty.HasValue && this.RefundedQty.HasValue ? this.SaleQty - this.RefundedQty : 0m; }
        }

        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Checked { get; set; }

    }
}
