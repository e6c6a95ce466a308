using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// POS 功能键表实体
    ///</summary>
    [Serializable]
    public class t_rm_function
    {
        /// <summary>
        /// 功能代号
        /// </summary>
        public string func_id { get; set; }

        /// <summary>
        /// 功能名称
        /// </summary>
        public string func_name { get; set; }

        /// <summary>
        /// 自定义名称
        /// </summary>
        public string func_udname { get; set; }

        /// <summary>
        /// 快捷键
        /// </summary>
        public string pos_key { get; set; }

        /// <summary>
        /// 类型（0 付款方式 …）
        /// </summary>
        public char type { get; set; }
    }
}
