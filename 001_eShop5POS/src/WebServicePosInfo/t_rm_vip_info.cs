using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_vip_info
    {
        public string card_id { get; set; }
        public string card_no { get; set; }
        public string card_type { get; set; }
        public char card_status { get; set; }
        public string vip_name { get; set; }
        public string vip_sex { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? birthday { get; set; }
        public string bth_flag { get; set; }
        public string mobile { get; set; }
        public string vip_tel { get; set; }
        public string vip_email { get; set; }
        public string vip_add { get; set; }
        public string vip_zip { get; set; }
        public string vip_zjm { get; set; }
        public string social_id { get; set; }
        public string vip_credentials { get; set; }
        public string blood_type { get; set; }
        public string pass { get; set; }
        public string residual_amt { get; set; }
        [XmlElement(IsNullable = true)] public decimal? acc_num { get; set; }
        [XmlElement(IsNullable = true)] public decimal? now_acc_num { get; set; }
        [XmlElement(IsNullable = true)] public decimal? consum_amt { get; set; }
        [XmlElement(IsNullable = true)] public int? use_num { get; set; }
        [XmlElement(IsNullable = true)] public decimal? vip_tax { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? vip_start_date { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? vip_end_date { get; set; }
        public string sav_start_date { get; set; }
        public string sav_end_date { get; set; }
        public string father_card { get; set; }
        public string source_card_id { get; set; }
        public string referrer_id { get; set; }
        public string sale_id { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public string modify_oper { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? modify_date { get; set; }
        public string com_flag { get; set; }
        public string memo { get; set; }
        public string face_id { get; set; }
        public string wx_face_id { get; set; }
        public string ali_face_id { get; set; }
    }
}
