using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class UpdateOrderDeliverDTO
    {
        public string orderno { get; set; }
        public int delivery_type { get; set; }
        [XmlElement(IsNullable = true)] public long? delivery_man { get; set; }
        public string delivery_man_name { get; set; }
        [XmlElement(IsNullable = true)] public long? express_company { get; set; }
        public string other_express_company_name { get; set; }
        public string other_express_no { get; set; }
    }
}
