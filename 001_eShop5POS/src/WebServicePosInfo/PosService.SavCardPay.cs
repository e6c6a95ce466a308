using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace eShop5POS.WebServicePosInfo
{
    public partial class PosService
    {
        [SoapDocumentMethod(Ns + "SavePayFun", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SavePayFun(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
            decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
            DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
        {
            object[] results = this.Invoke("SavePayFun", new object[] { cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend,
                remainAmt, memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType });
            remainAmt = (decimal)results[1];
            return (string)results[0];
        }

        [SoapDocumentMethod(Ns + "SavPayBackFun4SC", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SavPayBackFun4SC(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
            decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
            DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
        {
            object[] results = this.Invoke("SavPayBackFun4SC", new object[] { cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend,
                remainAmt, memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType });
            remainAmt = (decimal)results[1];
            return (string)results[0];
        }

        [SoapDocumentMethod(Ns + "SavePayBackFun", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SavePayBackFun(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
            decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
            DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
        {
            object[] results = this.Invoke("SavePayBackFun", new object[] { cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend,
                remainAmt, memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType });
            remainAmt = (decimal)results[1];
            return (string)results[0];
        }
    }
}
