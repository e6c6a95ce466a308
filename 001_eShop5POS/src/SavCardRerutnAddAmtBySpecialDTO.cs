using System.Data;

namespace eShop5POS
{
    /// <summary>
    /// 储值卡专项充值反冲的参数（上传后台 SavCardRerutnAddAmtBySpecial）
    /// </summary>
    public class SavCardRerutnAddAmtBySpecialDTO
    {
        public string branchNo { get; set; }
        public bool isManageByArea { get; set; }
        public string cardId { get; set; }
        public string cardNo { get; set; }
        public decimal addAmt { get; set; }
        public string flowNO { get; set; }
        public string cashierN0 { get; set; }
        public bool bIsStudy { get; set; }
        public DataSet ds { get; set; }
        public string payCardNum { get; set; }
        public string saleId { get; set; }
    }
}
