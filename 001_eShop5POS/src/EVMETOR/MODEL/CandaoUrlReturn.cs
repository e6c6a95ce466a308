using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 聚合配送接口的返回（JSON）
    /// </summary>
    [Serializable]
    public class CandaoUrlReturn
    {
        /// <summary>
        /// "0000" 为成功
        /// </summary>
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public CandaoOrderData data { get; set; }

        /// <summary>
        /// 配送单状态
        /// </summary>
        [Serializable]
        public class CandaoOrderData
        {
            public int driverStatus { get; set; }
        }
    }
}
