using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_salespe_info
    {
        public string flow_no { get; set; }
        public string branch_no { get; set; }
        public string temp_cust_no { get; set; }
        public string cust_name { get; set; }
        public string cust_man { get; set; }
        public string cust_addr { get; set; }
        public string cust_tel { get; set; }
        public string cust_other1 { get; set; }
        public string cust_other2 { get; set; }
        public decimal sale_amt { get; set; }
        public string pay_way { get; set; }
        public string oper_id { get; set; }
        public DateTime oper_date { get; set; }
        public string pay_flag { get; set; }
        public string pay_no { get; set; }
        [XmlElement(IsNullable = true)] public decimal? pay_amt { get; set; }
        public string pay_oper { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? pay_date { get; set; }
        public string com_flag { get; set; }
    }
}
