using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_vip_stored_saleflow
    {
        public string sheet_no { get; set; }
        public string server_no { get; set; }
        public string stored_flag { get; set; }
        public int consume_count { get; set; }
        [XmlElement(IsNullable = true)] public decimal? consume_amt { get; set; }
        public string sale_way { get; set; }
        public string sale_man { get; set; }
        public string branch_no { get; set; }
        public string memo { get; set; }
        public string oper_id { get; set; }
        public DateTime oper_date { get; set; }
        public string approve_flag { get; set; }
        public string confirm_man { get; set; }
        public DateTime approve_date { get; set; }
    }
}
