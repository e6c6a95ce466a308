using System;
using System.Data;
using System.Xml.Serialization;
using eShop5POS.WebServicePosInfo;

namespace EVMETOR.Common
{
    /// <summary>
    /// 储值卡专项消费（扣款）的参数（上传总部 SavCardPlusAmtBySpecial）
    /// </summary>
    [Serializable]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public class SavCardPlusAmtBySpecialDTO
    {
        public string branchNo { get; set; }
        public bool isManageByArea { get; set; }
        public string cardId { get; set; }
        public string cardNo { get; set; }
        public string password { get; set; }
        public decimal payAmt { get; set; }
        public bool bPayNeedPass { get; set; }
        public string flowNO { get; set; }
        public string cashierNo { get; set; }
        public bool bIsStudy { get; set; }
        public DataSet ds { get; set; }
        public string PayCardNum { get; set; }
        public string saleId { get; set; }
        public string memo { get; set; }
    }
}
