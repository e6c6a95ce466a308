using System;

namespace EVMETOR.MODEL.SirenReq
{
    /// <summary>
    /// 选中的一个券包
    /// </summary>
    [Serializable]
    public class CertBagDto
    {
        /// <summary>
        /// 券包编号（按钮的 Tag）
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 券包名称
        /// </summary>
        public string Text { get; set; }
        public string Price { get; set; }
    }
}
