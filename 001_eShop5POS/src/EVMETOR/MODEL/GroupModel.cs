using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 促销条件的汇总组（整单、类别、品牌或单品）：组编号及其金额、数量合计
    /// </summary>
    [Serializable]
    public class GroupModel
    {
        public string GroupNo { get; set; } = "";
        public decimal Amt { get; set; }
        public decimal Qty { get; set; }
    }
}
