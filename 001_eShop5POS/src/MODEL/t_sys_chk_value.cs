/*
 * Holds a serializable pair of check values, a count and an average amount. chkAvg is stored as
 * given and is not computed from chkCount here.
 */
using System;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// t_sys_chk_value定义
    /// </summary>
    [Serializable]
    public class t_sys_chk_value
    {
        private int _chkCount;

        private decimal _chkAvg;

        /// <summary>
        /// 校验总数
        /// </summary>
        public int chkCount
        {
            set { _chkCount = value; }
            get { return _chkCount; }
        }

        /// <summary>
        /// 总金额平均值
        /// </summary>
        public decimal chkAvg
        {
            set { _chkAvg = value; }
            get { return _chkAvg; }
        }

    }
}
