using System.Data;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS.BLL
{
    /// <summary>
    /// 赠品选择、非交易收支、租赁归还窗体所用的本地数据访问，原样转交 _dal
    /// </summary>
    public partial class PosBll
    {
        public DataTable GetSendBarcodeData(string planNo, decimal rowId, string item) => _dal.GetSendBarcodeData(planNo, rowId, item);
        public DataTable GetSendBarcodeDataWO(string planNo, string rowId, string item) => _dal.GetSendBarcodeDataWO(planNo, rowId, item);
        public DataTable GetSendBarcodeQty(string planNo, decimal rowId) => _dal.GetSendBarcodeQty(planNo, rowId);
        public DataTable GetSendBarcodeQty(string planNo, decimal rowId, GroupModel groupMode) => _dal.GetSendBarcodeQty(planNo, rowId, groupMode);
        public DataTable GetSendBarcodeQtyWO(string planNo, string rowId) => _dal.GetSendBarcodeQtyWO(planNo, rowId);
        public DataTable GetSendBarcodeQtyWO(string planNo, string rowId, GroupModel groupMode) => _dal.GetSendBarcodeQtyWO(planNo, rowId, groupMode);
        public void SaveFJYBill(t_rm_payflow model) => _dal.SaveFJYBill(model);
        public bool LendReturn(string branchNo, string cashierNo, string cardId, string flowNo, string payAmt, string saleId, string memo, string payType, string oldFlowNo, string transNo)
            => _dal.LendReturn(branchNo, cashierNo, cardId, flowNo, payAmt, saleId, memo, payType, oldFlowNo, transNo);
    }
}
