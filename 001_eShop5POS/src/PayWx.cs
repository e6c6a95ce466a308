/*
 * Wraps the WxPay client from the Evmetor payments library for the point-of-sale, taking a
 * one-time snapshot of store, cashier, terminal and merchant settings from RetailGlobal in the
 * constructor. IsValid checks only the sub-merchant id, and VerificationBeforePay checks the
 * amounts; both run before Pay. Pay, OrderQuery and ReFund each build a new ConstituteRequest from
 * the shared fields plus their own order data. Each passes its request to a fresh WxPay instance
 * and returns its TradePayResponse unchanged. Pay and ReFund choose between the WxPay and WxAppPay
 * pay types from an integer flag, while OrderQuery always sends WxPay.
 */
using System;
using System.Collections.Generic;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;
using Evmetor.Payments.WxPay;

namespace eShop5POS
{
    public class PayWx
    {
        #region 微支付配置参数

        private readonly string _branchNo;//门店号
        private readonly string _softDogId;//软件锁号
        private readonly string _appName;//软件名称
        private readonly string _serverIp;//软件服务器ip
        private readonly string _appVersion;//软件版本
        private readonly string _appId;
        private readonly string _branchName;
        private readonly string _merchantId;
        private readonly string _subMerchantId;
        private readonly string _key;
        /// <summary>
        /// Sent as OrderInfo.RandomNoLength on every request; 4 here, against 2 in the AliPay
        /// wrapper.
        /// </summary>
        private readonly int _randomNoLength;

        /// <summary>
        /// Holds at most the last eight characters of the configured serial number, trimmed in the
        /// constructor.
        /// </summary>
        private readonly string _serial_no; //加密锁序列号
        private readonly string _operatorId; //收银员编号
        private readonly string _operatorName;//收银员名称
        private readonly string _posId; //对应收银机号
        #endregion

        /// <summary>
        /// Reads each setting once into read-only fields, so later changes to the cashier or
        /// merchant settings apply only to new instances.
        /// </summary>
        public PayWx()
        {
            _branchNo = RetailGlobal.BranchNo;
            _softDogId = RetailGlobal.LockNo;
            // A null or empty lock number becomes a fixed eight-character value before it is sent.
            if (string.IsNullOrEmpty(_softDogId))
            {
                _softDogId = "00000000";
            }
            _appName = "eShop5商业";
            // The server address and API key come from different globals than the ones the AliPay
            // wrapper reads.
            _serverIp = RetailGlobal.WServerIP;
            _key = RetailGlobal.WAPIKey;
            _appVersion = RetailGlobal.Version;
            _branchName = RetailGlobal.BranchName;
            _merchantId = RetailGlobal.WMchID;
            _subMerchantId = RetailGlobal.WSubMchID;
            _appId = RetailGlobal.WAppID;
            _randomNoLength = 4;
            _operatorId = RetailGlobal.CashierNo; //收银员编号
            _operatorName = RetailGlobal.CashierName;
            _posId = RetailGlobal.PosId; //对应收银机号
            // Keeps the last eight characters of the serial: 12 characters give Substring(4),
            // while eight or fewer are kept whole. SerialNo must not be null, because its Length
            // is read.
            _serial_no = RetailGlobal.SerialNo.Length <= 8 ? RetailGlobal.SerialNo : RetailGlobal.SerialNo.Substring(RetailGlobal.SerialNo.Length - 8);
        }

        /// <summary>
        /// Only the sub-merchant id is checked; the app id, merchant id and key are not. On
        /// success, message is left unchanged.
        /// </summary>
        public bool IsValid(ref string message)
        {
            if (string.IsNullOrEmpty(_subMerchantId))
            {
                message = "服务器微支付子商户号未设置，暂不能应用微支付付款！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 校验付款前相关参数
        /// </summary>
        public bool VerificationBeforePay(decimal amount, decimal payedAmount, ref string message)
        {
            // A prior partial payment blocks this method unless mixing payment methods is enabled
            // globally: with 30 already paid and the switch off, it returns false.
            if (payedAmount > 0 && !RetailGlobal.EnOtherPay)
            {
                message = "若使用微支付退付款，必须全额退付款，不能与其它付款方式共同使用！";
                return false;
            }
            // Requires a positive remainder: amount 50 with 50 paid gives 0 and fails.
            if ((amount - payedAmount) <= 0)
            {
                message = "微支付付款，应收金额需大于零！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 微信付款
        /// </summary>
        public TradePayResponse Pay(bool isHX,int paytype, string flowNo, int payAmount, string orderTitle, List<Good> goods, string payCode)
        {
            ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest> ca =
                new ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest>();
            ca.CommonInfo.TradePayType = TradePayType.Pay;
            ca.CommonInfo.BranchNo = _branchNo;
            ca.CommonInfo.IsEnableCancelAfterVerification = isHX;
            // paytype 0 selects WxPay; every other value, negatives included, selects WxAppPay.
            if (paytype == 0)
            {
                ca.CommonInfo.PayType = PayType.WxPay;
            }
            else
            {
                ca.CommonInfo.PayType = PayType.WxAppPay;
            }

            ca.CommonInfo.SoftwareLockNo = _softDogId;
            ca.CommonInfo.LockSerialNumber = _serial_no;
            ca.CommonInfo.SoftwareName = _appName;
            ca.CommonInfo.SoftwareServerIp = _serverIp;
            ca.CommonInfo.SoftwareVersion = _appVersion;
            ca.CommonInfo.PayBarcode = payCode;                    // 扫一扫，用于扫一扫枪扫到的付款码
            // The four certificate values are copied the same way into every request this class
            // builds.
            ca.PayCertificate.SubMerchantId = _subMerchantId;
            ca.PayCertificate.AppId = _appId;
            ca.PayCertificate.MerchantId = _merchantId;
            ca.PayCertificate.Key = _key;
            ca.CustomizeRequest.IsWindowsMax = false;
            ca.CustomizeRequest.Goods = goods;
            ca.CustomizeRequest.BranchName = _branchName;
            ca.CustomizeRequest.EvmetorOperatorId = _operatorId;
            ca.CustomizeRequest.EvmetorPosId = _posId;
            ca.CustomizeRequest.EvmetorOperatorName = _operatorName;

            ca.OrderInfo.RandomNoLength = _randomNoLength;
            ca.OrderInfo.FlowNo = flowNo;
            ca.OrderInfo.PayAmount = payAmount;
            ca.OrderInfo.Title = orderTitle;
            // A payment always sends a zero refund amount; only ReFund sets a real one.
            ca.OrderInfo.RefundAmount = 0;
            IPay<ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest>> payway = new Evmetor.Payments.WxPay.WxPay();
            TradePayResponse tradePayResponse = payway.Pay(ca);

            return tradePayResponse;

        }

        /// <summary>
        /// 微支付订单查询
        /// </summary>
        public TradePayResponse OrderQuery(bool isHX,string flowNo, int payAmount, string orderTitle, string outTradeNo)
        {
            // Queries by outTradeNo with the stored merchant settings; unlike Pay, it sets no
            // goods and no barcode.
            ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest> ca =
                new ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest>();
            ca.OrderInfo.OutTradeNo = outTradeNo;
            ca.OrderInfo.FlowNo = flowNo;
            ca.OrderInfo.PayAmount = payAmount;
            ca.OrderInfo.RefundAmount = 0;
            ca.OrderInfo.Title = orderTitle;
            ca.OrderInfo.RandomNoLength = _randomNoLength;
            ca.CommonInfo.BranchNo = _branchNo;
            ca.CommonInfo.IsEnableCancelAfterVerification = isHX;
            // The query always uses the WxPay type, whichever type the original payment used.
            ca.CommonInfo.PayType = PayType.WxPay;
            ca.CommonInfo.SoftwareLockNo = _softDogId;
            ca.CommonInfo.LockSerialNumber = _serial_no;
            ca.CommonInfo.SoftwareName = _appName;
            ca.CommonInfo.SoftwareServerIp = _serverIp;
            ca.CommonInfo.SoftwareVersion = _appVersion;
            ca.CommonInfo.TradePayType = TradePayType.OrderQuery;
            ca.CustomizeRequest.IsWindowsMax = false;
            ca.CustomizeRequest.BranchName = _branchName;
            ca.CustomizeRequest.EvmetorOperatorId = _operatorId;
            ca.CustomizeRequest.EvmetorPosId = _posId;
            ca.CustomizeRequest.EvmetorOperatorName = _operatorName;
            ca.PayCertificate.SubMerchantId = _subMerchantId;
            ca.PayCertificate.AppId = _appId;
            ca.PayCertificate.MerchantId = _merchantId;
            ca.PayCertificate.Key = _key;
            IPay<ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest>> payway = new Evmetor.Payments.WxPay.WxPay();
            // The library's response is returned directly, without being checked.
            return payway.OrderQuery(ca);
        }

        /// <summary>
        /// 微支付退款
        /// </summary>
        public TradePayResponse ReFund(bool isHX, int paytype, string flowNo, int payAmount, int refundAmount, string outTradeNo, string orderTitle, List<Good> goods)
        {
            ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest> ca =
                new ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest>();
            ca.CommonInfo.TradePayType = TradePayType.Refund;
            ca.CommonInfo.BranchNo = _branchNo;
            ca.CommonInfo.IsEnableCancelAfterVerification = isHX;
            // Uses the same mapping as Pay: 0 means WxPay, and any other value means WxAppPay.
            if (paytype == 0)
            {
                ca.CommonInfo.PayType = PayType.WxPay;
            }
            else
            {
                ca.CommonInfo.PayType = PayType.WxAppPay;
            }
            ca.CommonInfo.SoftwareLockNo = _softDogId;
            ca.CommonInfo.LockSerialNumber = _serial_no;
            ca.CommonInfo.SoftwareName = _appName;
            ca.CommonInfo.SoftwareServerIp = _serverIp;
            ca.CommonInfo.SoftwareVersion = _appVersion;
            ca.PayCertificate.SubMerchantId = _subMerchantId;
            ca.PayCertificate.AppId = _appId;
            ca.PayCertificate.MerchantId = _merchantId;
            ca.PayCertificate.Key = _key;
            ca.CustomizeRequest.IsWindowsMax = false;
            ca.CustomizeRequest.Goods = goods;

            ca.CustomizeRequest.Goods = goods;
            ca.CustomizeRequest.BranchName = _branchName;
            ca.CustomizeRequest.EvmetorOperatorId = _operatorId;
            ca.CustomizeRequest.EvmetorPosId = _posId;
            ca.CustomizeRequest.EvmetorOperatorName = _operatorName;
            // The refund sends the original PayAmount with RefundAmount and outTradeNo, and sets
            // no barcode.
            ca.OrderInfo.RandomNoLength = _randomNoLength;
            ca.OrderInfo.FlowNo = flowNo;
            ca.OrderInfo.PayAmount = payAmount;
            ca.OrderInfo.RefundAmount = refundAmount;
            ca.OrderInfo.Title = orderTitle;
            ca.OrderInfo.OutTradeNo = outTradeNo;
            IPay<ConstituteRequest<WxPayCertificateRequest, WxPayCustomizeRequest>> payway = new Evmetor.Payments.WxPay.WxPay();
            TradePayResponse result = payway.Refund(ca);

            return result;
        }
    }
}
