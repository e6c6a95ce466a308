using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 促销条件中的一个参数，如 "[AMT]CLS1"
    /// </summary>
    [Serializable]
    public class ParmModel
    {
        /// <summary>
        /// 原始文本
        /// </summary>
        public string SourceStr { get; set; } = string.Empty;
        /// <summary>
        /// 类型：T、R、ALL、CLS、BRAND、ITEM、BARCODE、WBCLS、OBCLS、RCLS、RBRAND、RITEM
        /// </summary>
        public string TypeNo { get; set; } = string.Empty;
        /// <summary>
        /// 编号（方案参数表的键），如 CLS1
        /// </summary>
        public string CodeNo { get; set; } = string.Empty;
        /// <summary>
        /// 编号以 N 结尾（任意一个）
        /// </summary>
        public bool IsN { get; set; }
        public bool IsAmt { get; set; }
        public bool IsQty { get; set; }
    }
}
