using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_vip_stored
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string cust_no { get; set; }
        public string card_id { get; set; }
        public string cust_name { get; set; }
        public string tel_no { get; set; }
        public string server_no { get; set; }
        public string server_name { get; set; }
        public string server_type_code { get; set; }
        public string code_name { get; set; }
        public string stored_flag { get; set; }
        [XmlElement(IsNullable = true)] public int? tot_num { get; set; }
        [XmlElement(IsNullable = true)] public decimal? tot_money { get; set; }
        [XmlElement(IsNullable = true)] public decimal? real_money { get; set; }
        [XmlElement(IsNullable = true)] public decimal? fav_money { get; set; }
        [XmlElement(IsNullable = true)] public decimal? ret_num { get; set; }
        [XmlElement(IsNullable = true)] public decimal? ret_money { get; set; }
        [XmlElement(IsNullable = true)] public decimal? send_num { get; set; }
        public string send_flowno { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? valid_date { get; set; }
        public string pay_way { get; set; }
        public string sale_man { get; set; }
        public string sale_name { get; set; }
        public string memo { get; set; }
        public string other { get; set; }
        public string oper_id { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? oper_date { get; set; }
        public string approve_flag { get; set; }
        public string confirm_man { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? approve_date { get; set; }
    }
}
