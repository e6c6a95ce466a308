/*
 * Runs a scan-code payment or refund for a till transaction and returns whether it succeeded. SPay
 * first checks settings, the amount and the SWX/SZF/SUP payment-method rows. It then either hands
 * a sale to SPayJSF or calls BLL.EvmetorPay.Pay or ReFund with amounts in integer cents. SPayJSF
 * instead fills the static SixunPayInput.PayReq, runs PayMain.MainS and reads
 * SixunPayOutput.PayRsp. Both methods verify the returned trade, map the channel the customer used
 * to a local payWay code, write the trade number into memo and log through RetailGlobal. Each
 * failure shows a message box and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using eShop5POS.BLL;
using eShop5POS.MODEL;
using Evmetor.Payments.Model;
using Evmetor.Payments.Core;
using EVMETOR.MODEL;
using EVMETOR.Common;
using System.Windows.Forms;
using System.Management;
using Newtonsoft.Json;
using eShop5POS.Common;
using EvmetorPayCore;
using eShop5POS.Commen;

namespace eShop5POS
{
    public class SPayBLL
    {
        /// <summary>
        /// Returns true only when the remote trade succeeds and every local check passes. payWay
        /// and memo change only on that success path; every false return leaves them as passed in.
        /// curFlowNo must be at least 8 characters long, because Substring(4), Substring(5) and
        /// Substring(8) are taken from it.
        /// </summary>
        public static bool SPay(List<t_rm_saleflow> listSaleFlow, string oriTradeNo, decimal refundAmt, string curFlowNo, 
            string oriPayWay, DateTime oriOperDate, decimal payAmt, PosSaleWay saleWay, ref string memo,ref string payWay, string payCode)
        {
            // The configuration checks run before anything else, so no request is built without a
            // merchant number and a server address.
            if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno))
            {
                MessageBox.Show("思迅支付商户号未设置,请到后台设置！", RetailGlobal.AppTitle);
                return false;
            }

            if (string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
            {
                MessageBox.Show("思迅支付服务器地址未设置,请到后台设置！", RetailGlobal.AppTitle);
                return false;
            }

            // Negative amounts are rejected even when saleWay is a refund; the refund sum travels
            // separately in refundAmt.
            if (payAmt < 0)
            {
                MessageBox.Show("付款金额小于0，不能使用思迅支付付款！", RetailGlobal.AppTitle);
                return false;
            }

            // Amounts that round to 0.00 are rejected. For example, 0.004 and 0.005 both round to
            // 0.00 (decimal rounding goes to even) and stop here, while 0.006 rounds to 0.01 and
            // passes.
            if (Math.Round(Math.Abs(payAmt), 2) == 0)
            {
                MessageBox.Show("付款金额为0，不能使用思迅支付付款！", RetailGlobal.AppTitle);
                return false;
            }

            // All three scan-code payment methods must come back with pay_flag '0'; fewer than
            // three rows aborts the payment.
            var sCondition = " pay_flag = '0' and pay_way in ('SWX','SZF','SUP') ";
            var listTmp = RetailGlobal.Bll.GetPaymentInfo(sCondition);
            if (listTmp == null || listTmp.Count < 3)
            {
                MessageBox.Show("扫码付_支付宝、扫码付_微信、扫码付_云闪付付款方式数据残缺!", RetailGlobal.AppTitle);
                return false;
            }

            // The disabled check (acc_flag '1') runs only when exactly three rows are returned;
            // with more rows, no row is checked for acc_flag.
            if (listTmp.Count == 3)
            {
                foreach (var item in listTmp)
                {
                    if (item.acc_flag.ToString().Equals("1"))
                    {
                        MessageBox.Show("扫码付_支付宝、扫码付_云闪付或扫码付_微信付款方式已经停用,不允许付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }

            }
            // Sales go to SPayJSF when the JSF option is on and its initialisation succeeded.
            // Refunds, and sales without those flags, continue on this path.
            if (RetailGlobal.IsOpenJsf&& RetailGlobal.IsJSFInitSuccess && saleWay == PosSaleWay.Sale)
            {
                return SPayJSF(listSaleFlow, oriTradeNo, refundAmt, curFlowNo,
                             oriPayWay, oriOperDate, payAmt, saleWay, ref memo, ref payWay, payCode);
            }
            string branchName = RetailGlobal.BranchName;
            string branchNo = RetailGlobal.BranchNo;            
            string posId = RetailGlobal.PosId;
            string cashierNo = RetailGlobal.CashierNo;
            string cashierName = RetailGlobal.CashierName;
            string softdogId = SIString.TryStr(RetailGlobal.LockNo);
            if (string.IsNullOrEmpty(softdogId))
            {
                softdogId = "00000000";
            }
            // spayInfo is filled with shop, till, cashier and amount data. Of its fields, only
            // order_title and out_trade_no are passed to the Pay and ReFund calls below.
            EvmetorPayInfo spayInfo = new EvmetorPayInfo();

            // interface_type is 0 for a sale and 1 for any other saleWay.
            spayInfo.interface_type = saleWay == PosSaleWay.Sale ? 0 : 1;
            spayInfo.app_name = "eShop5";
            spayInfo.softdog_id = softdogId;
            spayInfo.branch_no = branchNo;
            spayInfo.branch_name = branchName;
            spayInfo.evmetor_posid = posId;
            spayInfo.evmetor_oper_id = cashierNo;
            spayInfo.evmetor_oper_name = cashierName;
            // flow_no drops the first four characters of curFlowNo, whereas the Pay and ReFund
            // calls below drop five.
            spayInfo.flow_no = curFlowNo.Substring(4);//新的流水号规则
            spayInfo.server_ip = RetailGlobal.SPay_sisspayapi;
            spayInfo.evmetor_pay_id = RetailGlobal.SPay_shopno;
            spayInfo.order_title = "条码支付-" + branchName;

            // Money fields are formatted as two-decimal strings; for example, 12.5 becomes
            // "12.50".
            spayInfo.total_amount = payAmt.ToString("0.00");
            // Goods detail is attached only for a sale that has a line list. A refund instead
            // carries the original trade number, the original trade time and the original channel.
            // Any other case sends only the amount split.
            if (saleWay == PosSaleWay.Sale && listSaleFlow != null)
            {
                spayInfo.discountable_amount = "0";
                spayInfo.undiscountable_amount = payAmt.ToString("0.00");
                spayInfo.EnableQueryOrderBtn = 1;
                spayInfo.goods_detail = new List<goods_detail>();
                foreach (t_rm_saleflow sf in listSaleFlow)
                {
                    spayInfo.goods_detail.Add(new goods_detail
                    {
                        goods_id = sf.item_no,
                        goods_name = sf.item_name,
                        item_subno = sf.item_subno,
                        quantity = sf.sale_qnty.ToString("0.00"),
                        price = sf.sale_price.ToString("0.00")
                    });
                }
            }
            else if (saleWay == PosSaleWay.Return)
            {
                spayInfo.out_trade_no = oriTradeNo;
                spayInfo.refund_amount = refundAmt.ToString("0.00");
                spayInfo.OrgTradeTime = oriOperDate.ToString("yyyy-MM-dd HH:mm:ss");
                spayInfo.pay_way = oriPayWay;
                spayInfo.EnableQueryOrderBtn = 0;
            }
            else
            {
                spayInfo.discountable_amount = "0";
                spayInfo.undiscountable_amount = payAmt.ToString("0.00");
                spayInfo.EnableQueryOrderBtn = 1;
            }

            StringBuilder sb = new StringBuilder();

            int IAmount = 0;
            int IRefund_Amount = 0;

            // SIXUN is the default channel. On a refund it is replaced by the original channel
            // when oriPayWay is ALI, WX or UNIONPAY, and otherwise stays SIXUN.
            EvmetorPayWay sisspayWay = EvmetorPayWay.SIXUN;
            if (saleWay == PosSaleWay.Return)
            {
                if (oriPayWay == "ALI")
                {
                    sisspayWay = EvmetorPayWay.ALI;
                }
                else if (oriPayWay == "WX")
                {
                    sisspayWay = EvmetorPayWay.WX;
                }
                else if (oriPayWay == "UNIONPAY")
                {
                    sisspayWay = EvmetorPayWay.UNIONPAY;
                }

                // Amounts go to the service in integer cents: made positive, rounded to two
                // places, then multiplied by 100. For example, 12.345 rounds to even as 12.34 and
                // becomes 1234.
                IRefund_Amount = Convert.ToInt32(Math.Round(Math.Abs(refundAmt), 2) * 100);

            }
            // IAmount is computed for both sales and refunds; ReFund receives both IAmount and
            // IRefund_Amount.
            IAmount = Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100);

            List<Good> listGood = new List<Good>();
            TradePayResponse rspEvmetorPay = new TradePayResponse();
            BLL.EvmetorPay evmetorPay = new BLL.EvmetorPay();
            if (saleWay == PosSaleWay.Sale)
            {
                if (listSaleFlow != null)
                {
                    for (int i = 0; i < listSaleFlow.Count; i++)
                    {
                        Good good = new Good();
                        good.Id = listSaleFlow[i].item_no;
                        // Ampersands are stripped from item names. Unit prices use the same cents
                        // conversion, so a sale_price of 3.5 becomes 350.
                        good.Name = listSaleFlow[i].item_name.Replace("&", "");
                        good.Price = Convert.ToInt32(Math.Round(Math.Abs(listSaleFlow[i].sale_price), 2) * 100);
                        good.Quantity = listSaleFlow[i].sale_qnty;
                        listGood.Add(good);
                    }
                }

                // The order key is curFlowNo without its first five characters; payCode is passed
                // through unchanged.
                rspEvmetorPay = evmetorPay.Pay(curFlowNo.Substring(5), IAmount, spayInfo.order_title, listGood, payCode);
            }
            else
            {
                rspEvmetorPay = evmetorPay.ReFund(curFlowNo.Substring(5), oriOperDate, IAmount, IRefund_Amount, spayInfo.out_trade_no, sisspayWay, spayInfo.order_title);
            }


            // Any status other than Success, including a cancelled scan, ends in the failure
            // message at the bottom of the method.
            if (rspEvmetorPay.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
            {
                string trade_no = rspEvmetorPay.TradeNo;
                string out_trade_no = rspEvmetorPay.OutTradeNo;

                if (saleWay != PosSaleWay.Return)
                {
                    // A cancel-after-verification sale is accepted only if three checks pass: its
                    // pay date is under 48 hours old, its out_trade_no is not already recorded
                    // locally, and the returned amount equals payAmt.
                    if (rspEvmetorPay.IsCancelAfterVerification)
                    {
                        // A TradePayDate that fails to parse falls back to a default far in the
                        // past, so it always fails the 48-hour test.
                        DateTime TradePayDate = SIString.TryDateTime(rspEvmetorPay.TradePayDate, new DateTime(1900, 1, 1));
                        if ((DateTime.Now - TradePayDate).TotalHours < 48)
                        {
                            if (!RetailGlobal.Bll.IsExistEvmetorPayFlowNo("", out_trade_no))
                            {
                                // Amount is scaled by 0.01 before the comparison, so 1234 becomes
                                // 12.34; any difference from payAmt rejects the trade.
                                if (payAmt != (decimal)(rspEvmetorPay.Amount * 0.01))
                                {
                                    // Every rejection is written to the SisspayLog log with both
                                    // trade numbers before the message box is shown.
                                    sb = new StringBuilder();
                                    sb.Append("思迅支付返回数据：\r\n");
                                    sb.Append("{trade_no:");
                                    sb.Append(trade_no ?? "");
                                    sb.Append(",out_trade_no:");
                                    sb.Append(out_trade_no ?? "");
                                    sb.Append("},程序判断为思迅支付手工核销失败，金额不正确\r\n");
                                    RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                                    MessageBox.Show("手工核销失败! 原因是：金额不正确！", RetailGlobal.AppTitle);
                                    return false;
                                }
                            }
                            else
                            {
                                sb = new StringBuilder();
                                sb.Append("思迅支付返回数据：\r\n{");
                                sb.Append("trade_no:");
                                sb.Append(trade_no ?? "");
                                sb.Append(",out_trade_no:");
                                sb.Append(out_trade_no ?? "");
                                sb.Append("},程序判断为思迅支付手工核销失败，交易单号已经存在\r\n");
                                RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                                MessageBox.Show("手工核销失败! 原因是：交易单号已经存在！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                        else
                        {
                            sb = new StringBuilder();
                            sb.Append("思迅支付返回数据：\r\n{");
                            sb.Append("trade_no:");
                            sb.Append(trade_no ?? "");
                            sb.Append(",out_trade_no:");
                            sb.Append(out_trade_no ?? "");
                            sb.Append("},程序判断为思迅支付手工核销失败，超过48小时\r\n");
                            RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                            MessageBox.Show("手工核销失败! 原因是：手工核销超过48小时！", RetailGlobal.AppTitle);
                            return false;
                        }

                        // Reaching this point means all three checks passed. The acceptance is
                        // logged, and processing continues to the payWay mapping.
                        sb = new StringBuilder();
                        sb.Append("思迅支付返回数据：\r\n{");
                        sb.Append("trade_no:");
                        sb.Append(trade_no ?? "");
                        sb.Append(",out_trade_no:");
                        sb.Append(out_trade_no ?? "");
                        sb.Append("},程序判断为思迅支付手工核销成功\r\n");
                        RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");
                    }
                    else
                    {
                        // For a normal sale, the returned out_trade_no must contain curFlowNo from
                        // its ninth character onward. An empty or non-matching number is treated
                        // as a failed payment, even though the service reported Success.
                        if (string.IsNullOrEmpty(out_trade_no) || !out_trade_no.Contains(curFlowNo.Substring(8)))
                        {
                            sb = new StringBuilder();
                            sb.Append("思迅支付返回数据：\r\n{");
                            sb.Append("trade_no:");
                            sb.Append(trade_no ?? "");
                            sb.Append(",out_trade_no:");
                            sb.Append(out_trade_no ?? "");
                            sb.Append("}，程序判断为思迅支付支付失败\r\n");
                            RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                            MessageBox.Show("付款失败!", RetailGlobal.AppTitle);
                            return false;
                        }
                        else
                        {
                            sb = new StringBuilder();
                            sb.Append("思迅支付返回数据：\r\n{");
                            sb.Append("trade_no:");
                            sb.Append(trade_no ?? "");
                            sb.Append(",out_trade_no:");
                            sb.Append(out_trade_no ?? "");
                            sb.Append("},程序判断为思迅支付成功\r\n");
                            RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");
                        }
                    }
                }
                // Channels map to local payment codes as follows: ALI to SZF, WX to SWX, UNIONPAY
                // to SUP. Refunds map from oriPayWay and sales from CustomerPayWay. Any other
                // value leaves payWay unchanged.
                if (saleWay == PosSaleWay.Return)
                {
                    if (oriPayWay == "ALI")
                    {
                        payWay = "SZF";
                    }
                    else if (oriPayWay == "WX")
                    {
                        payWay = "SWX";
                    }
                    else if (oriPayWay == "UNIONPAY")
                    {
                        payWay = "SUP";
                    }
                }
                else
                {
                    if (rspEvmetorPay.CustomerPayWay == EvmetorPayWay.ALI)
                    {
                        payWay = "SZF";
                    }
                    else if (rspEvmetorPay.CustomerPayWay == EvmetorPayWay.WX)
                    {
                        payWay = "SWX";
                    }
                    else if (rspEvmetorPay.CustomerPayWay == EvmetorPayWay.UNIONPAY)
                    {
                        payWay = "SUP";
                    }
                }

               
                // On a refund, or on a sale with a line list, memo is replaced by out_trade_no. A
                // TOT operation-log entry is then written with a sheet number from
                // Gfunc.GetFlowNo(false). In every other case out_trade_no is appended to the
                // existing memo and nothing is logged.
                if (saleWay == PosSaleWay.Return || (saleWay == PosSaleWay.Sale && listSaleFlow != null))
                {
                    memo = out_trade_no;
                    
                    string strSheetNo = Gfunc.GetFlowNo(false);
                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                    {
                        operType = "TOT",
                        money = payAmt,
                        strMemo = "扫码付成功," + out_trade_no,
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false,
                        sheetNo = strSheetNo

                    });
                }
                else
                {
                    // When memo is empty, a null out_trade_no becomes an empty string; in the
                    // other branch, concatenating null adds nothing.
                    memo += string.IsNullOrEmpty(memo) ? (out_trade_no ?? "") : out_trade_no;
                }
            }
            else
            {
                MessageBox.Show("扫码付付款失败或被取消!", RetailGlobal.AppTitle);
                return false;
            }

            return true;
        }
        #region 极速付
        /// <summary>
        /// 极速付
        /// </summary>
        /// <returns></returns>
        public static bool SPayJSF(List<t_rm_saleflow> listSaleFlow, string oriTradeNo, decimal refundAmt, string curFlowNo,
            string oriPayWay, DateTime oriOperDate, decimal payAmt, PosSaleWay saleWay, ref string memo, ref string payWay, string payCode)
        {


            // Takes the same arguments as SPay but does not repeat SPay's configuration, amount or
            // payment-method checks. When reached from SPay, saleWay is always Sale.
            string branchName = RetailGlobal.BranchName;
            string branchNo = RetailGlobal.BranchNo;
            string posId = RetailGlobal.PosId;
            string cashierNo = RetailGlobal.CashierNo;
            string cashierName = RetailGlobal.CashierName;
            string softdogId = SIString.TryStr(RetailGlobal.LockNo);
            if (string.IsNullOrEmpty(softdogId))
            {
                softdogId = "00000000";
            }
            EvmetorPayInfo spayInfo = new EvmetorPayInfo();

            spayInfo.interface_type = saleWay == PosSaleWay.Sale ? 0 : 1;
            spayInfo.app_name = "eShop5";
            spayInfo.softdog_id = softdogId;
            spayInfo.branch_no = branchNo;
            // flow_no follows the same rule as in SPay: curFlowNo without its first four
            // characters.
            spayInfo.flow_no = curFlowNo.Substring(4);//新的流水号规则

            // Whenever payCode differs from the empty string, it is placed in auth_code and
            // BarcodeAutoEnter is set to "1".
            if (payCode != "")
            {
                spayInfo.auth_code = payCode;
                spayInfo.BarcodeAutoEnter = "1";
            }

            spayInfo.server_ip = RetailGlobal.SPay_sisspayapi;
            spayInfo.evmetor_pay_id = RetailGlobal.SPay_shopno;
            spayInfo.order_title = "条码支付-" + branchName;
            // total_amount, total_amount_enc and refund_amount are all set as two-decimal strings,
            // whatever saleWay is.
            spayInfo.total_amount = payAmt.ToString("0.00");
            spayInfo.total_amount_enc = payAmt.ToString("0.00");
            spayInfo.refund_amount = refundAmt.ToString("0.00");
            // Goods detail is built as in SPay, but without item_subno.
            if (saleWay == PosSaleWay.Sale && listSaleFlow != null)
            {
                spayInfo.discountable_amount = "0";
                spayInfo.undiscountable_amount = payAmt.ToString("0.00");
                spayInfo.EnableQueryOrderBtn = 1;
                spayInfo.goods_detail = new List<goods_detail>();
                foreach (t_rm_saleflow sf in listSaleFlow)
                {
                    spayInfo.goods_detail.Add(new goods_detail
                    {
                        goods_id = sf.item_no,
                        goods_name = sf.item_name,
                        quantity = sf.sale_qnty.ToString("0.00"),
                        price = sf.sale_price.ToString("0.00")
                    });
                }
            }

            spayInfo.branch_name = branchName;
            spayInfo.evmetor_posid = posId;
            spayInfo.evmetor_oper_id = cashierNo;
            spayInfo.evmetor_oper_name = cashierName;

            {
                // The request travels through the static SixunPayInput.PayReq, so it must be set
                // before MainS runs. The result is then read from SixunPayOutput.PayRsp after
                // MainS returns.
                SixunPayInput.PayReq = spayInfo;

                PayMain pm = new PayMain();
                if (JalviNoJSFHelper.isDragonfly)
                {
                    JalviNoJSFHelper.JSFPayIdentity(1, "");
                }
                else
                {
                    JalviNoJSFHelper.JSFPayIdentity(1, "FUIOU");
                }
                pm.MainS();
                {

                    PayReturnToProduct rsp = SixunPayOutput.PayRsp;
                    // tradeflag 1 is the only success value; any other value shows the failure
                    // message. From this point, every return path calls JSFFaceDisable and then
                    // JSFClearFaceCode.
                    if (rsp.tradeflag == 1)
                    {
                        string trade_no = rsp.trade_no;
                        string out_trade_no = rsp.out_trade_no;
                        StringBuilder sb ;
                        if (saleWay != PosSaleWay.Return)
                        {
                            // OFFLINE replies get the same three checks as SPay's
                            // cancel-after-verification branch: less than 48 hours since
                            // OrgTradeTime, out_trade_no not yet recorded, and a matching amount.
                            if (rsp.PayClientOperType == PayClientOperType.OFFLINE)
                            {
                                // As in SPay, an unparsable OrgTradeTime falls back to a default
                                // far in the past and fails the age test.
                                DateTime TradePayDate = SIString.TryDateTime(rsp.OrgTradeTime, new DateTime(1900, 1, 1));
                                if ((DateTime.Now - TradePayDate).TotalHours < 48)
                                {

                                    if (!RetailGlobal.Bll.IsExistEvmetorPayFlowNo("", out_trade_no))
                                    {
                                        // total_amount is parsed with SIString.TryDec and compared
                                        // with no scaling, unlike SPay's cents value; for example,
                                        // "12.34" must equal a payAmt of 12.34.
                                        if (payAmt != SIString.TryDec(rsp.total_amount))
                                        {
                                            sb = new StringBuilder();
                                            sb.Append("思迅支付返回数据：\r\n");
                                            sb.Append("{trade_no:");
                                            sb.Append(trade_no ?? "");
                                            sb.Append(",out_trade_no:");
                                            sb.Append(out_trade_no ?? "");
                                            sb.Append("},程序判断为思迅支付手工核销失败，金额不正确\r\n");
                                            RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                                            MessageBox.Show("手工核销失败! 原因是：金额不正确！", RetailGlobal.AppTitle);

                                            JalviNoJSFHelper.JSFFaceDisable();
                                            JalviNoJSFHelper.JSFClearFaceCode();
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        sb = new StringBuilder();
                                        sb.Append("思迅支付返回数据：\r\n{");
                                        sb.Append("trade_no:");
                                        sb.Append(trade_no ?? "");
                                        sb.Append(",out_trade_no:");
                                        sb.Append(out_trade_no ?? "");
                                        sb.Append("},程序判断为思迅支付手工核销失败，交易单号已经存在\r\n");
                                        RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                                        MessageBox.Show("手工核销失败! 原因是：交易单号已经存在！", RetailGlobal.AppTitle);
                                        JalviNoJSFHelper.JSFFaceDisable();
                                        JalviNoJSFHelper.JSFClearFaceCode();

                                        return false;
                                    }
                                }
                                else
                                {
                                    sb = new StringBuilder();
                                    sb.Append("思迅支付返回数据：\r\n{");
                                    sb.Append("trade_no:");
                                    sb.Append(trade_no ?? "");
                                    sb.Append(",out_trade_no:");
                                    sb.Append(out_trade_no ?? "");
                                    sb.Append("},程序判断为思迅支付手工核销失败，超过48小时\r\n");
                                    RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                                    MessageBox.Show("手工核销失败! 原因是：手工核销超过48小时！", RetailGlobal.AppTitle);
                                    JalviNoJSFHelper.JSFFaceDisable();
                                    JalviNoJSFHelper.JSFClearFaceCode();
                                    return false;
                                }

                                // Reaching this point means the offline trade passed every check;
                                // it is logged and then mapped like any other sale.
                                sb = new StringBuilder();
                                sb.Append("思迅支付返回数据：\r\n{");
                                sb.Append("trade_no:");
                                sb.Append(trade_no ?? "");
                                sb.Append(",out_trade_no:");
                                sb.Append(out_trade_no ?? "");
                                sb.Append("},程序判断为思迅支付手工核销成功\r\n");
                                RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");
                            }
                            else
                            {
                                // Uses the same out_trade_no test against curFlowNo from the ninth
                                // character as SPay.
                                if (string.IsNullOrEmpty(out_trade_no) || !out_trade_no.Contains(curFlowNo.Substring(8)))
                                {
                                    sb = new StringBuilder();
                                    sb.Append("思迅支付返回数据：\r\n{");
                                    sb.Append("trade_no:");
                                    sb.Append(trade_no ?? "");
                                    sb.Append(",out_trade_no:");
                                    sb.Append(out_trade_no ?? "");
                                    sb.Append("}，程序判断为思迅支付支付失败\r\n");
                                    RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");

                                    MessageBox.Show("付款失败!", RetailGlobal.AppTitle);
                                    JalviNoJSFHelper.JSFFaceDisable();
                                    JalviNoJSFHelper.JSFClearFaceCode();

                                    return false;
                                }
                                else
                                {
                                    sb = new StringBuilder();
                                    sb.Append("思迅支付返回数据：\r\n{");
                                    sb.Append("trade_no:");
                                    sb.Append(trade_no ?? "");
                                    sb.Append(",out_trade_no:");
                                    sb.Append(out_trade_no ?? "");
                                    sb.Append("},程序判断为思迅支付成功\r\n");
                                    RetailGlobal.Bll.WriteEvmetorPayLog(sb.ToString(), "SisspayLog");
                                }
                            }
                        }
                        if (saleWay == PosSaleWay.Return)
                        {
                            if (oriPayWay == "ALI")
                            {
                                payWay = "SZF";
                            }
                            else if (oriPayWay == "WX")
                            {
                                payWay = "SWX";
                            }
                            else if (oriPayWay == "UNIONPAY")
                            {
                                payWay = "SUP";
                            }
                        }
                        else
                        {
                            // Sales map the rsp.mobile_pay_way string with the same
                            // ALI/WX/UNIONPAY table that SPay applies to its channel enum; unknown
                            // values leave payWay unchanged.
                            if (rsp.mobile_pay_way == "ALI")
                            {
                                payWay = "SZF";
                            }
                            else if (rsp.mobile_pay_way == "WX")
                            {
                                payWay = "SWX";
                            }
                            else if (rsp.mobile_pay_way == "UNIONPAY")
                            {
                                payWay = "SUP";
                            }
                        }

                        // memo and the TOT log entry follow the same rules as in SPay.
                        if (saleWay == PosSaleWay.Return || (saleWay == PosSaleWay.Sale && listSaleFlow != null))
                        {
                            memo = out_trade_no;

                            string strSheetNo = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                            {
                                operType = "TOT",
                                money = payAmt,
                                strMemo = "扫码付成功," + out_trade_no,
                                operId = RetailGlobal.CashierNo,
                                itemNo = "",
                                salePrice = 0,
                                isGenFlowNo = false,
                                sheetNo = strSheetNo

                            });
                        }
                        else
                        {
                            memo += string.IsNullOrEmpty(memo) ? (out_trade_no ?? "") : out_trade_no;
                        }
                        // JSFFaceDisable and JSFClearFaceCode run on success too, just before the
                        // method returns true.
                        JalviNoJSFHelper.JSFFaceDisable();
                        JalviNoJSFHelper.JSFClearFaceCode();
                    }
                    else
                    {
                        MessageBox.Show("扫码付付款失败或被取消!", RetailGlobal.AppTitle);
                        JalviNoJSFHelper.JSFFaceDisable();
                        JalviNoJSFHelper.JSFClearFaceCode();
                        return false;
                    }
                }
            }
            // Reached only when tradeflag was 1 and no check rejected the trade.
            return true;
        }
        #endregion
    }
}
