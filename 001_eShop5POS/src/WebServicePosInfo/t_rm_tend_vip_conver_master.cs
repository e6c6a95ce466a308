using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_tend_vip_conver_master
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string card_id { get; set; }
        public string card_no { get; set; }
        public string pay_way { get; set; }
        [XmlElement(IsNullable = true)] public decimal? sheet_amt { get; set; }
        [XmlElement(IsNullable = true)] public decimal? sale_price { get; set; }
        public string ori_item_no { get; set; }
        [XmlElement(IsNullable = true)] public decimal? ori_qty { get; set; }
        [XmlElement(IsNullable = true)] public decimal? remain_qty { get; set; }
        [XmlElement(IsNullable = true)] public int? print_num { get; set; }
        public string sale_man_id { get; set; }
        public string approve_flag { get; set; }
        public string confirm_man { get; set; }
        public string oper_id { get; set; }
        public DateTime oper_date { get; set; }
        public DateTime work_date { get; set; }
        public string comments { get; set; }
    }
}
