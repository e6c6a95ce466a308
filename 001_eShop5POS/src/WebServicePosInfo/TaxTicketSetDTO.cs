using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class TaxTicketSetDTO
    {
        public decimal tax { get; set; }
        public string payer { get; set; }
        public string checker { get; set; }
        public string saler_bank { get; set; }
        public string saler_account { get; set; }
        public string saler_addr { get; set; }
        public string saler_tel { get; set; }
    }
}
