using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_tend_vip_conver_detail
    {
        public string item_no { get; set; }
        [XmlElement(IsNullable = true)] public decimal? sale_price { get; set; }
        [XmlElement(IsNullable = true)] public decimal? num1 { get; set; }
        [XmlElement(IsNullable = true)] public decimal? real_qty { get; set; }
        [XmlElement(IsNullable = true)] public decimal? old_qty { get; set; }
        [XmlElement(IsNullable = true)] public decimal? old_amt { get; set; }
        [XmlElement(IsNullable = true)] public decimal? remain_qty { get; set; }
        [XmlElement(IsNullable = true)] public decimal? remain_amt { get; set; }
        [XmlElement(IsNullable = true)] public decimal? other_amt { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? begin_date { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? end_date { get; set; }
        public string comments { get; set; }
    }
}
