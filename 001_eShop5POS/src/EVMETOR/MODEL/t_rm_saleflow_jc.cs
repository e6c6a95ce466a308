using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 寄存（集采）单据明细：销售流水加上客户与批次号
    /// </summary>
    [Serializable]
    public class t_rm_saleflow_jc : t_rm_saleflow
    {
        public string cust_name { get; set; } = "";
        public string cust_tel { get; set; } = "";
        /// <summary>
        /// 原单批次号
        /// </summary>
        public string item_sn { get; set; }
    }
}
