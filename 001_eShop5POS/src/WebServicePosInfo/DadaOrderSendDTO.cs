using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class DadaOrderSendDTO
    {
        public string orderno { get; set; }
        public decimal weight { get; set; }
    }
}
