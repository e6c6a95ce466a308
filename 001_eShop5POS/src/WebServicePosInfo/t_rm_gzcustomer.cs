using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_gzcustomer
    {
        public string flow_no { get; set; }
        public string cust_name { get; set; }
        public string cust_man { get; set; }
        public string cust_addr { get; set; }
        public string cust_tel { get; set; }
        public string cust_other1 { get; set; }
        public string cust_other2 { get; set; }
    }
}
