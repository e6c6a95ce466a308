using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class RptTaxTicketMasterDTO
    {
        public string ticket_code { get; set; }
        public string ticket_no { get; set; }
        public string ticket_category { get; set; }
        public string sale_flow_no { get; set; }
        public string branch_no { get; set; }
        public string card_id { get; set; }
        [XmlElement(IsNullable = true)] public decimal? amount { get; set; }
        public string item_nos { get; set; }
        public string payer { get; set; }
        public string checker { get; set; }
        public string saler_addr { get; set; }
        public string saler_tel { get; set; }
        public string saler_bank { get; set; }
        public string saler_account { get; set; }
        public string memo { get; set; }
        public string oper_id { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? oper_date { get; set; }
        public string sale_man { get; set; }
        [XmlElement(IsNullable = true)] public int? printed_times { get; set; }
        public string destroy { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? destroy_date { get; set; }
    }
}
