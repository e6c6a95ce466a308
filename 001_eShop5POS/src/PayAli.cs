/*
 * Wraps the AliPay client from the Evmetor payments library for the point-of-sale. The constructor
 * copies store, cashier, terminal and key settings from RetailGlobal into read-only fields once,
 * and every later call reuses that snapshot. Callers check IsValid for the key settings and
 * VerificationBeforePay for the amounts before calling Pay. Pay and ReFund each fill a fresh
 * ConstituteRequest with the same common and certificate values and differ only in trade type and
 * order fields. Each hands its request to a new AliPay instance and returns that instance's
 * TradePayResponse unchanged.
 */
using System;
using System.Collections.Generic;
using Evmetor.Payments.AliPay;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;

namespace eShop5POS
{
    public class PayAli
    {
        #region 支付宝配置参数

        private readonly string _branchNo;//门店号
        private readonly string _softDogId;//软件锁号
        private readonly string _appName;//软件名称
        private readonly string _serverIp;//软件服务器ip
        private readonly string _appVersion;//软件版本
        private readonly string _appId;
        private readonly string _branchName;
        /// <summary>
        /// Sent as OrderInfo.RandomNoLength on every request; fixed at 2 by the constructor.
        /// </summary>
        private readonly int _randomNoLength;
        /// <summary>
        /// When true, IsValid asks only for the app id, and the private and public keys may stay
        /// empty.
        /// </summary>
        private readonly bool _isAuthorizePay;
        private readonly string _privateKey;
        private readonly string _aliPublicKey;

        /// <summary>
        /// Holds at most the last eight characters of the configured serial number, trimmed in the
        /// constructor.
        /// </summary>
        private readonly string _serial_no; //加密锁序列号
        private readonly string _store_id; //对应门店号
        private readonly string _operatorId; //收银员编号
        private readonly string _operatorName;//收银员名称
        private readonly string _posId; //对应收银机号
        #endregion

        /// <summary>
        /// Reads every global setting once. Since all fields are read-only, a cashier or setting
        /// change made later reaches requests only through a new instance.
        /// </summary>
        public PayAli()
        {

            _store_id = RetailGlobal.Alipay_branch_zno;
            _branchNo = RetailGlobal.BranchNo;
            _softDogId = RetailGlobal.LockNo;
            // A null or empty lock number is replaced by a fixed eight-character value, so
            // requests never carry an empty one.
            if (string.IsNullOrEmpty(_softDogId))
            {
                _softDogId = "00000000";
            }
            _appName = "eShop5商业";
            _serverIp = RetailGlobal.WCFIP;
            _appId = RetailGlobal.Alipay_appid;
            // Authorized payment is on only when the system parameter is exactly "1"; any other
            // value, including empty, selects key-based signing.
            _isAuthorizePay = RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "1";
            _aliPublicKey = RetailGlobal.Alipay_public_key;
            _privateKey = RetailGlobal.Alipay_private_key;
            _appVersion = RetailGlobal.Version;
            _branchName = RetailGlobal.BranchName;
            _operatorId = RetailGlobal.CashierNo; //收银员编号
            _operatorName = RetailGlobal.CashierName;
            _posId = RetailGlobal.PosId; //对应收银机号
            _randomNoLength = 2;
            // Keeps the last eight characters: a 10-character serial ABCDEFGHIJ gives Substring(2)
            // = CDEFGHIJ, while eight or fewer characters are kept whole. SerialNo must not be
            // null here, because its Length is read.
            _serial_no = RetailGlobal.SerialNo.Length <= 8 ? RetailGlobal.SerialNo : RetailGlobal.SerialNo.Substring(RetailGlobal.SerialNo.Length - 8);
        }

        /// <summary>
        /// Returns false with a message when the settings needed by the chosen signing mode are
        /// missing; on success, message is left as passed in.
        /// </summary>
        public bool IsValid(ref string message)
        {
            // Authorized mode needs only the app id, while key mode also needs the AliPay public
            // key and the private key.
            if (_isAuthorizePay)
            {
                if (string.IsNullOrEmpty(_appId))
                {
                    message = "支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！";
                    return false;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(_appId) || string.IsNullOrEmpty(_aliPublicKey) || string.IsNullOrEmpty(_privateKey))
                {
                    message = "支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 校验付款前相关参数
        /// </summary>
        public bool VerificationBeforePay(decimal amount, decimal payedAmount, ref string message)
        {
            // Once any amount has already been paid, this method can join only if mixing payment
            // methods is enabled globally.
            if (payedAmount > 0 && !RetailGlobal.EnOtherPay)
            {
                message = "若使用支付宝退付款，必须全额退付款，不能与其它付款方式共同使用！";
                return false;
            }
            // The outstanding balance must be positive. Amount 100 with 100 paid leaves 0 and is
            // rejected, while 100 with 30 paid leaves 70 and passes.
            if ((amount - payedAmount) <= 0)
            {
                message = "支付宝付款，应收金额需大于零！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 支付宝付款
        /// </summary>
        public TradePayResponse Pay(bool isHX, string flowNo, int payAmount, int disAmount, int unDisAmout, string orderTitle, List<Good> goods, string payCode)
        {
            // A new request is built on every call, and the int amounts are passed as given: the
            // total as PayAmount, plus the discountable and undiscountable parts.
            ConstituteRequest<AliPayCertificateRequest, AliPayCustomizeRequest> ca =
                new ConstituteRequest<AliPayCertificateRequest, AliPayCustomizeRequest>();
            ca.CommonInfo.TradePayType = TradePayType.Pay;
            ca.CommonInfo.BranchNo = _branchNo;
            ca.CommonInfo.IsEnableCancelAfterVerification = isHX;
            ca.CommonInfo.PayType = PayType.AliPay;
            ca.CommonInfo.SoftwareLockNo = _softDogId;
            ca.CommonInfo.LockSerialNumber = _serial_no;
            ca.CommonInfo.SoftwareName = _appName;
            ca.CommonInfo.SoftwareServerIp = _serverIp;
            ca.CommonInfo.SoftwareVersion = _appVersion;
            ca.CommonInfo.PayBarcode = payCode;                  // 扫一扫，用于扫一扫枪扫到的付款码
            ca.PayCertificate.AppId = _appId;
            ca.PayCertificate.IsAuthorizePay = _isAuthorizePay;
            ca.PayCertificate.PrivateKey = _privateKey;
            ca.PayCertificate.AliPublicKey = _aliPublicKey;
            ca.CustomizeRequest.DisCountableAmount = disAmount;
            ca.CustomizeRequest.UnDisCountableAmount = unDisAmout;
            // Every payment turns off the network pre-check and window maximizing and sets the
            // test timeout to zero.
            ca.CustomizeRequest.IsTestNetworkBeforePay = false;
            ca.CustomizeRequest.IsWindowsMax = false;
            ca.CustomizeRequest.TestNetworkTimeOut = 0;
            ca.CustomizeRequest.Goods = goods;
            ca.CustomizeRequest.StoreId = _store_id;
            ca.CustomizeRequest.BranchName = _branchName;
            ca.CustomizeRequest.EvmetorOperatorId = _operatorId;
            ca.CustomizeRequest.EvmetorPosId = _posId;
            ca.CustomizeRequest.EvmetorOperatorName = _operatorName;
            ca.OrderInfo.RandomNoLength = _randomNoLength;
            ca.OrderInfo.FlowNo = flowNo;
            ca.OrderInfo.PayAmount = payAmount;
            // A payment always carries a zero refund amount; only ReFund sets one.
            ca.OrderInfo.RefundAmount = 0;
            ca.OrderInfo.Title = orderTitle;
            IPay<ConstituteRequest<AliPayCertificateRequest, AliPayCustomizeRequest>> payway = new Evmetor.Payments.AliPay.AliPay();
            TradePayResponse tradePayResponse = payway.Pay(ca);

            return tradePayResponse;
        }

        /// <summary>
        /// 支付宝退款
        /// </summary>
        public TradePayResponse ReFund(bool isHX, string flowNo, int payAmount, int refundAmount, string outTradeNo, string tradeNo, string orderTitle, List<Good> goods)
        {
            ConstituteRequest<AliPayCertificateRequest, AliPayCustomizeRequest> ca =
                new ConstituteRequest<AliPayCertificateRequest, AliPayCustomizeRequest>();
            // Refund repeats the payment's common and certificate settings, but it sets no pay
            // barcode and zeroes the discountable and undiscountable amounts.
            ca.CommonInfo.TradePayType = TradePayType.Refund;
            ca.CommonInfo.BranchNo = _branchNo;
            ca.CommonInfo.IsEnableCancelAfterVerification = isHX;
            ca.CommonInfo.PayType = PayType.AliPay;
            ca.CommonInfo.SoftwareLockNo = _softDogId;
            ca.CommonInfo.LockSerialNumber = _serial_no;
            ca.CommonInfo.SoftwareName = _appName;
            ca.CommonInfo.SoftwareServerIp = _serverIp;
            ca.CommonInfo.SoftwareVersion = _appVersion;
            ca.PayCertificate.AppId = _appId;
            ca.PayCertificate.IsAuthorizePay = _isAuthorizePay;
            ca.PayCertificate.PrivateKey = _privateKey;
            ca.PayCertificate.AliPublicKey = _aliPublicKey;
            ca.CustomizeRequest.DisCountableAmount = 0;
            ca.CustomizeRequest.UnDisCountableAmount = 0;
            ca.CustomizeRequest.IsTestNetworkBeforePay = false;
            ca.CustomizeRequest.IsWindowsMax = false;
            ca.CustomizeRequest.TestNetworkTimeOut = 0;
            ca.CustomizeRequest.Goods = goods;

            ca.CustomizeRequest.StoreId = _store_id;
            ca.CustomizeRequest.BranchName = _branchName;
            ca.CustomizeRequest.EvmetorOperatorId = _operatorId;
            ca.CustomizeRequest.EvmetorPosId = _posId;
            ca.CustomizeRequest.EvmetorOperatorName = _operatorName;
            ca.OrderInfo.RandomNoLength = _randomNoLength;
            ca.OrderInfo.FlowNo = flowNo;
            ca.OrderInfo.PayAmount = payAmount;
            ca.OrderInfo.RefundAmount = refundAmount;
            ca.OrderInfo.Title = orderTitle;
            // Both outTradeNo and tradeNo are set on the order, together with the original
            // PayAmount and the RefundAmount.
            ca.OrderInfo.OutTradeNo = outTradeNo;
            ca.OrderInfo.TradeNo = tradeNo;
            IPay<ConstituteRequest<AliPayCertificateRequest, AliPayCustomizeRequest>> payway = new Evmetor.Payments.AliPay.AliPay();
            TradePayResponse tradePayResponse = payway.Refund(ca);

            return tradePayResponse;
        }
    }
}
