using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_vip_storedinfo
    {
        public string server_no { get; set; }
        public string stored_flag { get; set; }
        public string begin_flag { get; set; }
        [XmlElement(IsNullable = true)] public decimal? consum_amt { get; set; }
        [XmlElement(IsNullable = true)] public decimal? consum_count { get; set; }
        [XmlElement(IsNullable = true)] public int? valid_days { get; set; }
    }
}
