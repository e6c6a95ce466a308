using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// 储值授权额度
    ///</summary>
    [Serializable]
    public class t_sys_saving_grant
    {
        /// <summary>
        /// 授权类型
        /// </summary>
        public string grant_type { get; set; }

        /// <summary>
        /// 授权额度
        /// </summary>
        public decimal grant_amt { get; set; }
    }
}
