using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 寄存（集采）单据明细：可取回/退回的商品行
    /// </summary>
    [Serializable]
    public class t_rm_saleflow_jc : ICloneable
    {
        public string flow_no { get; set; } = "";
        public int flow_id { get; set; }
        public string branch_no { get; set; } = "";
        public string item_no { get; set; } = "";
        public string item_name { get; set; } = "";
        public string item_flag { get; set; } = "0";
        public string item_barcode { get; set; } = "";
        public string item_stock { get; set; } = "";
        public string combine_sta { get; set; } = "";
        public string stock_type { get; set; } = "";
        /// <summary>
        /// 剩余数量
        /// </summary>
        public decimal sale_qnty { get; set; }
        public decimal source_qnty { get; set; }
        public decimal source_price { get; set; }
        public decimal sale_price { get; set; }
        /// <summary>
        /// 本次取出数量
        /// </summary>
        public decimal BarcodeQty { get; set; }
        public string card_id { get; set; } = "";
        public string sale_man { get; set; } = "";
        public string oper_id { get; set; } = "";
        public string pro_id { get; set; } = "";
        public string tempStr { get; set; } = "";
        public string cust_name { get; set; } = "";
        public string cust_tel { get; set; } = "";
        public string item_sn { get; set; }
        public string Item_Sn_No { get; set; }
        public string Item_Sn_Flag { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
