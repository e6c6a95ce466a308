using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_tend_vip_info
    {
        public string card_id { get; set; }
        public string card_no { get; set; }
        public string item_no { get; set; }
        [XmlElement(IsNullable = true)] public decimal? limit_qty { get; set; }
        [XmlElement(IsNullable = true)] public decimal? real_qty { get; set; }
        [XmlElement(IsNullable = true)] public decimal? sale_price { get; set; }
        [XmlElement(IsNullable = true)] public decimal? limit_amt { get; set; }
        public string comments { get; set; }
        public string com_flag { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? begin_date { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? end_date { get; set; }
    }
}
