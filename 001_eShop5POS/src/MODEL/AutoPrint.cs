using System.Collections.Generic;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// 门店自动打印实体
    ///</summary>
    public class AutoPrint
    {
        #region 实体属性
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 打印title项
        /// </summary>
        public List<string> Title { get; set; }

        /// <summary>
        /// 打印header项
        /// </summary>
        public List<string> Header { get; set; }

        /// <summary>
        /// 打印detail项
        /// </summary>
        public List<string> Detail { get; set; }
        #endregion
    }
}
