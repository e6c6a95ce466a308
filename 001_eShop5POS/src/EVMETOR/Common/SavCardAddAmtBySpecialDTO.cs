using System;
using System.Data;
using System.Xml.Serialization;
using eShop5POS.WebServicePosInfo;

namespace EVMETOR.Common
{
    /// <summary>
    /// 储值卡专项充值的参数（上传总部 SavCardAddAmtBySpecial）
    /// </summary>
    [Serializable]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public class SavCardAddAmtBySpecialDTO
    {
        public string branchNo { get; set; }
        public bool isManageByArea { get; set; }
        public string cardId { get; set; }
        public string cardNo { get; set; }
        public decimal addAmt { get; set; }
        public string flowNO { get; set; }
        public string cashierN0 { get; set; }
        public int oriPayNum { get; set; }
        public bool bIsStudy { get; set; }
        public DataSet ds { get; set; }
        public string payCardNum { get; set; }
        public string saleId { get; set; }
    }
}
