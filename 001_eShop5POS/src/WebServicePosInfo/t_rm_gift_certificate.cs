using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_gift_certificate
    {
        public string giftcert_no { get; set; }
        public string gift_type { get; set; }
        public decimal gift_money { get; set; }
        public string status { get; set; }
        public string branchlist { get; set; }
        public string datatype { get; set; }
        public string datalist { get; set; }
        public string cert_code { get; set; }
        public string card_id { get; set; }
    }
}
