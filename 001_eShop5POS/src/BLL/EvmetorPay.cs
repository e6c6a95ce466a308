/*
 * Wraps scan-code payment and refund through the Evmetor.Payments library for the POS. The
 * constructor copies store, cashier, lock and server settings from RetailGlobal into fields once.
 * Pay and ReFund each copy those fields into a fresh ConstituteRequest, add order data, hand it to
 * a new library client and return its TradePayResponse unchanged. IsValid and
 * VerificationBeforePay are separate pre-checks that report a message through a ref parameter.
 * Nothing in this class calls them, so callers must run them before Pay.
 */
using eShop5POS;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;
using Evmetor.Payments.EvmetorPay;
using System;
using System.Collections.Generic;

namespace eShop5POS.BLL
{
    public class EvmetorPay
    {
        /// <summary>
        /// All fields are set in the constructor and only read afterwards. One instance can
        /// therefore serve several Pay and ReFund calls, but it does not see later changes to
        /// RetailGlobal, such as a cashier switch.
        /// </summary>
        string _branchNo;
        string _softDogId;
        string _appName;
        string _serverIp;
        string _appVersion;
        string _evmetorPayId;
        string _branchName;
        string _operatorId;
        string _operatorName;
        string _posId;
        int _randomNoLength;
        string _serial_no;

        public EvmetorPay()
        {
            this._branchNo = RetailGlobal.BranchNo;
            this._softDogId = RetailGlobal.LockNo;
            if (string.IsNullOrEmpty(this._softDogId))
                this._softDogId = "00000000";
            this._appName = "eShop5商业";
            this._serverIp = RetailGlobal.SPay_sisspayapi;
            this._evmetorPayId = RetailGlobal.SPay_shopno;
            this._appVersion = RetailGlobal.Version;
            this._branchName = eShop5POS.RetailGlobal.BranchName;
            this._operatorId = eShop5POS.RetailGlobal.CashierNo;
            this._operatorName = eShop5POS.RetailGlobal.CashierName;
            this._posId = RetailGlobal.PosId;
            this._randomNoLength = 0;
            // Keeps at most the last eight characters of the serial number. A 10-character serial
            // ABCDEFGHIJ becomes CDEFGHIJ, while a serial of eight or fewer characters is used as
            // is.
            _serial_no = RetailGlobal.SerialNo.Length <= 8 ? RetailGlobal.SerialNo : RetailGlobal.SerialNo.Substring(RetailGlobal.SerialNo.Length - 8);
        }

        /// <summary>
        ///  检查数据字段，若数据不完整返回false，同时包含完整的message
        /// </summary>
        public bool IsValid(ref string message)
        {
            // Checks run in order and stop at the first gap, so with both settings missing only
            // the merchant-number message comes back. message is left untouched when the result is
            // true.
            if (string.IsNullOrEmpty(_evmetorPayId))
            {
                message = "思迅支付商户号未设置,请到后台设置！";
                return false;
            }
            if (string.IsNullOrEmpty(_serverIp))
            {
                message = "思迅支付服务器地址未设置,请到后台设置！";
                return false;
            }
            return true;
        }

        /// <summary>
        ///  付款前验证(若采用扫码付款，必须全额付款，且不能与其它付款方式共用)
        /// </summary>
        /// <returns>false 验证失败</returns>
        public bool VerificationBeforePay(decimal amount, decimal payedAmount, ref string message)
        {
            // When RetailGlobal.EnOtherPay is off, a sale that is already partly paid is rejected,
            // because the scan payment must then cover the full amount on its own.
            if (payedAmount > 0 && !RetailGlobal.EnOtherPay)
            {
                message = "若使用扫码付退付款，必须全额退付款，不能与其它付款方式共同使用！";
                return false;
            }

            // The amount still due must be positive. An amount of 50 with 50 already paid leaves 0
            // and is rejected, while 50 with 20 paid (EnOtherPay on) passes with 30 left.
            if (amount - payedAmount <= 0)
            {
                message = "扫码付付款，应收金额需大于零！";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 扫码付付款
        /// </summary>
        public TradePayResponse Pay(string flowNo, int payAmount, string orderTitle, List<Good> goods, string payCode)
        {
            var conReq = new ConstituteRequest<EvmetorPayCertificateRequest, EvmetorPayCustomizeRequest>();
            conReq.CommonInfo.TradePayType = TradePayType.Pay;//支付操作
            conReq.OrderInfo.RandomNoLength = _randomNoLength;
            conReq.CommonInfo.BranchNo = _branchNo;//门店编号
            // Payment turns this library option on; ReFund sets it to false.
            conReq.CommonInfo.IsEnableCancelAfterVerification = true;
            conReq.CommonInfo.PayType = PayType.EvmetorPay; //指定支付渠道=思迅支付
            conReq.CommonInfo.SoftwareLockNo = _softDogId;//指定加密锁唯一编号 (不用改动)
            conReq.CommonInfo.LockSerialNumber = _serial_no;//(不用改动)
            conReq.CommonInfo.SoftwareName = _appName;// 指定程序的名称(不用改动)
            conReq.CommonInfo.SoftwareServerIp = _serverIp;//指定程序的主服务器IP(不用改动)
            conReq.CommonInfo.SoftwareVersion = _appVersion;//指定程序的版本号(不用改动)
            // payCode is the scanned customer code and is sent only on payment, not on refund.
            conReq.CommonInfo.PayBarcode = payCode;
            conReq.PayCertificate.EvmetorPayId = _evmetorPayId;// 接入思迅支付后，指定分配的商户号(接入工程师不用改动)
            conReq.CustomizeRequest.BranchName = _branchName;//指定门店名称（POS系统显示）
            // With the discountable part at zero and the non-discountable part set to payAmount
            // below, the whole order amount is declared non-discountable.
            conReq.CustomizeRequest.DisCountableAmount = 0;//可优惠金额
            conReq.CustomizeRequest.EvmetorOperatorId = _operatorId;// 指定思迅程序的操作员ID
            conReq.CustomizeRequest.EvmetorPosId = _posId;//指定思迅程序的POSID
            conReq.CustomizeRequest.EvmetorOperatorName = _operatorName;//指定思迅程序的操作员姓名
            conReq.OrderInfo.FlowNo = flowNo;// 指定思迅程序的交易编号 flowNo
            conReq.OrderInfo.PayAmount = payAmount;//指定交易金额 amount
            conReq.OrderInfo.Title = orderTitle;// 指定订单标题
            conReq.CustomizeRequest.Goods = goods;// 显示商品
            conReq.CustomizeRequest.UnDisCountableAmount = payAmount;//不可优惠金额

            // A new library client is created for each call, so nothing is kept between payments.
            IPay<ConstituteRequest<EvmetorPayCertificateRequest, EvmetorPayCustomizeRequest>> evmetorPay = new Evmetor.Payments.EvmetorPay.EvmetorPay();
            return evmetorPay.Pay(conReq);

        }
        /// <summary>
        /// 扫码付退付款
        /// </summary>
        public TradePayResponse ReFund(string flowNo, DateTime orderDateTime, int payAmount, int refundAmount, string outTradeNo, EvmetorPayWay evmetorPayWay, string orderTitle)
        {
            var conReq = new ConstituteRequest<EvmetorPayCertificateRequest, EvmetorPayCustomizeRequest>();
            conReq.CommonInfo.TradePayType = TradePayType.Refund;//退款
            conReq.OrderInfo.RandomNoLength = _randomNoLength;
            conReq.CommonInfo.BranchNo = _branchNo;//门店编号
            conReq.CommonInfo.IsEnableCancelAfterVerification = false;
            conReq.CommonInfo.PayType = PayType.EvmetorPay; //指定支付渠道=思迅支付
            conReq.CommonInfo.SoftwareLockNo = _softDogId;//指定加密锁唯一编号 (不用改动)
            conReq.CommonInfo.LockSerialNumber = _serial_no;//(不用改动)
            conReq.CommonInfo.SoftwareName = _appName;// 指定程序的名称(不用改动)
            conReq.CommonInfo.SoftwareServerIp = _serverIp;//指定程序的主服务器IP(不用改动)
            conReq.CommonInfo.SoftwareVersion = _appVersion;//指定程序的版本号(不用改动)
            conReq.PayCertificate.EvmetorPayId = _evmetorPayId;// 接入思迅支付后，指定分配的商户号(接入工程师不用改动)
            conReq.CustomizeRequest.BranchName = _branchName;//指定门店名称（POS系统显示）
            conReq.CustomizeRequest.DisCountableAmount = 0;//可优惠金额
            conReq.CustomizeRequest.EvmetorOperatorId = _operatorId;// 指定思迅程序的操作员ID
            conReq.CustomizeRequest.EvmetorPosId = _posId;//指定思迅程序的POSID
            conReq.CustomizeRequest.EvmetorOperatorName = _operatorName;//指定思迅程序的操作员姓名
            conReq.OrderInfo.FlowNo = flowNo;// 指定思迅程序的交易编号 flowNo
            conReq.OrderInfo.PayAmount = payAmount;//指定交易金额 amount
            // A refund carries the original PayAmount alongside RefundAmount, plus the original
            // order time, pay way and OutTradeNo set below, which identify the paid transaction.
            conReq.OrderInfo.RefundAmount = refundAmount;//指定退款金额
            conReq.OrderInfo.Title = orderTitle;// 指定订单标题
            conReq.CommonInfo.IsEnableCancelAfterVerification = false;
            conReq.CustomizeRequest.OrderDateTime = orderDateTime;//原订单交易时间
            conReq.CustomizeRequest.PayWay = evmetorPayWay;//原订单支付方式
            conReq.OrderInfo.OutTradeNo = outTradeNo;//原订单流水编号

            IPay<ConstituteRequest<EvmetorPayCertificateRequest, EvmetorPayCustomizeRequest>> evmetorPay = new Evmetor.Payments.EvmetorPay.EvmetorPay();
            return evmetorPay.Refund(conReq);
        }
    }
}
