using System;
using System.Xml.Serialization;
using eShop5POS.WebServicePosInfo;

namespace EVMETOR.Common
{
    /// <summary>
    /// 储值充值方案（总部 GetRechargeSet / GetRechargeCertBag / GetSaveSet 的返回）
    /// </summary>
    [Serializable]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public class t_rm_vip_saveset
    {
    }
}
