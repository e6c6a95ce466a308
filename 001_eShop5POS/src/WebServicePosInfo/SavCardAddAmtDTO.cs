using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = BackOfficeSoap.Namespace)]
    public partial class SavCardAddAmtDTO
    {
        public string branchNo { get; set; }
        public string cashierNO { get; set; }
        public string shiftNumber { get; set; }
        public string flowNO { get; set; }
        public string cardId { get; set; }
        public string cardNo { get; set; }
        public decimal addAmt { get; set; }
        public decimal addAcc { get; set; }
        public string remainAmt { get; set; }
        public decimal payAmt { get; set; }
        public string payType { get; set; }
        public string payCardNum { get; set; }
        public int sendCnt { get; set; }
        public decimal sendAmt { get; set; }
        public string memoType { get; set; }
        public string senddCode { get; set; }
        public int sendGiftQty { get; set; }
        public int sendGiftCnt { get; set; }
        public string saleId { get; set; }
        public string strMemoNew { get; set; }
        public bool isSpecSav { get; set; }
        public decimal specAccNum { get; set; }
        public string specCheckFlag { get; set; }
        public string specCheckItems { get; set; }
        public bool isSpecSavSend { get; set; }
        public decimal specAccNumSend { get; set; }
        public string specCheckFlagSend { get; set; }
        public string specCheckItemsSend { get; set; }
        public string sendCertBagId { get; set; }
        public int sendCertBagPerQty { get; set; }
        public int sendCertBagCnt { get; set; }
    }
}
