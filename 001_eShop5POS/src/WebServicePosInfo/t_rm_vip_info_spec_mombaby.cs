using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_rm_vip_info_spec_mombaby
    {
        public string CardId { get; set; }
        public string BabyName { get; set; }
        public string BabySex { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? BabyBirthday { get; set; }
        public string BabyIsBirth { get; set; }
        public string BirthFlag { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? PreBirthDate { get; set; }
        public string BabyZJM { get; set; }
        public string MotherName { get; set; }
        public string FirstMilkBrand { get; set; }
        public string SecondMilkBrand { get; set; }
        public string ThirdMilkBrand { get; set; }
        public string DiaperBrand { get; set; }
    }
}
