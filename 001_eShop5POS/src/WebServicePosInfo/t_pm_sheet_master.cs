using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_pm_sheet_master
    {
        public string sheet_no { get; set; }
        public string trans_no { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        public DateTime oper_date { get; set; }
        public string approve_flag { get; set; }
        public string memo { get; set; }
        public System.Data.DataTable sheet_detail { get; set; }
    }
}
