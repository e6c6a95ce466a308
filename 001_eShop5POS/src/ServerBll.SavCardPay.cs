using System;
using System.Data;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    public partial class ServerBll
    {
        /// <summary>
        /// 储值卡付款类调用的超时(秒)，0 为代理默认值
        /// </summary>
        private int _connectionTimeout;

        public void SetCONNECTION_TIMEOUT(int seconds)
        {
            _connectionTimeout = seconds;
        }

        private PosService NewSavService()
        {
            PosService ws = new PosService();
            ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
            if (_connectionTimeout > 0) ws.Timeout = _connectionTimeout * 1000;
            return ws;
        }

        /// <summary>
        /// 储值卡付款；返回空串为成功，否则为后台的错误信息
        /// </summary>
        public string SavePayFun(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
            decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
            DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
        {
            using (PosService ws = NewSavService())
            {
                return ws.SavePayFun(cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend, ref remainAmt,
                    memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType);
            }
        }

        /// <summary>
        /// 储值卡取消付款(付款界面内撤销)；返回空串为成功
        /// </summary>
        public string SavPayBackFun4SC(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
            decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
            DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
        {
            using (PosService ws = NewSavService())
            {
                return ws.SavPayBackFun4SC(cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend, ref remainAmt,
                    memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType);
            }
        }

        /// <summary>
        /// 退还储值卡(退货)；返回空串为成功
        /// </summary>
        public string SavePayBackFun(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
            decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
            DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
        {
            using (PosService ws = NewSavService())
            {
                return ws.SavePayBackFun(cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend, ref remainAmt,
                    memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType);
            }
        }
    }
}
