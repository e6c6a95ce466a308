using System;
using System.Collections.Generic;
using EVMETOR.ESHOP5.Kezhi;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 促销方案（方案主表、规则与一行明细合成的指令）。Kezhi 通过 It_rm_plan_master 使用。
    /// </summary>
    [Serializable]
    public class t_rm_plan_master : It_rm_plan_master
    {
        public string plan_no { get; set; } = "";
        public string plan_name { get; set; } = "";
        public DateTime confirm_date { get; set; }
        public string rule_no { get; set; } = "";
        /// <summary>
        /// 促销范围：A 全场、C 类别、B 品牌、I 单品、W/O 组合……
        /// </summary>
        public string range_flag { get; set; } = "";
        public string rule_condition { get; set; } = "";
        public string rule_result { get; set; } = "";
        public string plu_flag { get; set; } = "";
        public decimal row_id { get; set; }
        public string other_para { get; set; } = "";
        public string rule_para { get; set; } = "";
        /// <summary>
        /// 方案参数（rule_para → rule_val）
        /// </summary>
        public Dictionary<string, string> DicParm { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// 限定条码（other_para 为 1 时只对这些条码促销）
        /// </summary>
        public List<PalnBarCode> BarDcm { get; set; } = new List<PalnBarCode>();
    }
}
