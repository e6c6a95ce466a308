using System;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 缴款单的一行
    /// </summary>
    [Serializable]
    public class JkSheetModel
    {
        public string pay_way { get; set; }
        public string pay_name { get; set; }
        public string par_value { get; set; }
        public string rate { get; set; }
        public string rmb { get; set; }
        public string oper_id { get; set; }
        public string oper_name { get; set; }
        public string memo { get; set; }
    }
}
