using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 促销方案限定的商品条码
    /// </summary>
    [Serializable]
    public class PalnBarCode
    {
        public string item_no { get; set; }
        public string BarCode { get; set; }
    }
}
