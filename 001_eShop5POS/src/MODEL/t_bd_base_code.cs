using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// 基础代码表实体
    ///</summary>
    [Serializable]
    public class t_bd_base_code
    {
        /// <summary>
        /// 代码类别
        /// </summary>
        public string type_no { get; set; }

        public string code_id { get; set; }

        public string code_name { get; set; }
    }
}
