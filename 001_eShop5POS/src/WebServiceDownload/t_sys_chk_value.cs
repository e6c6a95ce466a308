using System;
using System.ComponentModel;
using System.Xml.Serialization;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS.WebServiceDownload
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class t_sys_chk_value
    {
        public int chkCount { get; set; }
        public decimal chkAvg { get; set; }
    }
}
