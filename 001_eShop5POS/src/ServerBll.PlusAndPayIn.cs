/*
 * Wraps one remote POS web service (PosService) for the terminal, covering document numbers,
 * member accumulation returns, special-purpose funds, Vip+ plans, redemption sheets, machine-lock
 * checks, stocktaking, face-recognition membership and assorted lookups. Most methods follow the
 * same path: check TestConnection or the RetailGlobal.IsConnectonServer flag, create a new
 * PosService for that single call, point its Url at GetWebUrl(RetailGlobal.WebPosServicePath),
 * forward the arguments and hand back the service's answer. They differ in how they report
 * failure: some swallow the exception and return a neutral value ("", false, 0, null or an empty
 * table), some log first, and others rethrow to the caller. The class keeps no fields of its own
 * here; the one persistent side effect besides logging is FunCheck31 writing its result into the
 * local init file, which later offline checks read back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using eShop5POS.WebServicePosInfo;
using eShop5POS.Logic;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using EVMETOR.ESHOP5;
using eShop5POS.Common;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class ServerBll
    {
        /// <summary>
        /// 获取服务器上最大的单据号码,写入前要先锁定服务器
        /// </summary>
        /// <returns></returns>
        public string GetRecordNo()
        {
            string result = string.Empty;
            // o_result becomes true only after the service call has returned, so an offline
            // terminal and a thrown exception both end in the empty-string return below rather
            // than in a partial result.
            bool o_result = false;
            try
            {
                // When TestConnection reports no connection, the service is not contacted at all
                // and the method falls through to the failure return.
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        // The endpoint is built from RetailGlobal.WebPosServicePath on every call,
                        // not stored between calls.
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // The request is scoped by RetailGlobal.BranchNo rather than by a
                        // caller-supplied branch, so the number comes back for the terminal's own
                        // branch setting.
                        result = WebServicePosInfo.GetRecordNo(RetailGlobal.BranchNo);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                // Only the stack trace is written, under the "test_connection" tag, and the
                // exception is not rethrown; the caller just sees an empty string.
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }
            finally { }

            if (!o_result) return "";
            return result;
        }

        /// <summary>
        /// 检查小票号是否存在
        /// </summary>
        /// <returns></returns>
        public bool CheckReceptionNo(string reception_no)
        {
            // Same success-flag pattern as GetRecordNo, with false as the neutral value.
            bool result = false;
            bool o_result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        result = WebServicePosInfo.CheckReceptionNo(reception_no);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }
            finally { }

            // False here covers three cases the caller cannot tell apart: no connection, a failed
            // call, and the service answering false for the number.
            if (!o_result) return false;
            return result;
        }

        /// <summary>
        /// 当前需求是POS获取的服务器单号全部是最新的单号，不存在重复问题
        /// </summary>
        /// <param name="no"></param>
        /// <param name="type"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bool IsExistNo(string no, string type, string branch_no)
        {
            bool result = false;
            bool o_result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // The number, type and branch go to the service unchanged; the terminal
                        // does no validation of its own before asking.
                        result = WebServicePosInfo.IsExistNo(no, type, branch_no);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }
            finally { }

            // As in CheckReceptionNo, false means offline, error or "not found" alike.
            if (!o_result) return false;
            return result;
        }

        /// <summary>
        /// 获取 POS 端抽奖的中奖信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDrawInfo()
        {
            // Unlike the methods above there is no connection test; a failure to reach the service
            // reaches the caller as an exception once the using block has disposed the proxy.
            using (PosService WebServicePosInfo = new PosService())
            {
                try
                {
                    WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return WebServicePosInfo.GetDrawInfo();
                }
                catch (Exception ex)
                {

                    throw ex;
                }
            }
        }

        /// <summary>
        /// 根据系统参数取得系统参数值
        /// </summary>
        /// <param name="systemId">系统参数代码</param>
        /// <returns>系统参数值</returns>
        public string GetDBSystemValue(string systemId, string strSystemValue)
        {
            // strSystemValue doubles as the offline fallback: when TestConnection fails it is
            // returned unchanged, so GetDBSystemValue(id, "0") yields "0" on a disconnected
            // terminal.
            if (!this.TestConnection())
            {
                return strSystemValue;
            }
            // The proxy is released in the finally block instead of a using block, so it is
            // disposed whether the call returns or throws.
            PosService WebServicePosInfo = new PosService();
            try
            {
                WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The caller's default is also forwarded, so the service receives the same
                // fallback value the terminal would have used offline.
                return WebServicePosInfo.GetDBSystemValue(systemId, strSystemValue);
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                WebServicePosInfo.Dispose();
            }
        }

        #region 会员相关

        /// <summary>
        /// 返还会员累计金额，累计积分(关联单据号处理)
        /// </summary>
        /// <param name="voucher_no">单据号码</param>
        /// <param name="card_id">会员卡序号</param>
        /// <param name="dtSaleFlow">退货的销售流水数据</param>
        /// <param name="retAll">整单退标志[true:是整单退 false:指定明细退]</param>
        /// <returns>退款金额</returns>
        public decimal VipaccRebyOrder(string voucher_no, string card_id, DataTable dtSaleFlow, ref bool retAll)
        {
            // Offline, and on any exception, the method returns 0, so a refund amount of 0 looks
            // the same to the caller as a failure.
            if (TestConnection())
            {
                PosService WebServicePosInfo = new PosService();
                try
                {
                    WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // retAll is passed by ref, so the service can change the whole-order flag; if
                    // the call throws or the terminal is offline, retAll keeps the value the
                    // caller passed in.
                    return WebServicePosInfo.VipaccRebyOrder(voucher_no, card_id, dtSaleFlow, ref retAll);
                }
                catch (Exception)
                {
                    return 0;
                }
                finally
                {
                    WebServicePosInfo.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// 返还会员累计金额，累计积分(关联单据号处理)
        /// </summary>
        /// <param name="voucher_no">单据号码</param>
        /// <param name="card_id">会员卡序号</param>
        /// <param name="dtPayFlow">退货的销售-支付流水数据</param>
        /// <returns>退款金额</returns>
        public decimal VipaccRebyRate(string voucher_no, string card_id, DataTable dtPayFlow)
        {
            if (this.TestConnection())
            {
                PosService WebServicePosInfo = new PosService();
                try
                {
                    WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same shape as VipaccRebyOrder, but driven by the payment flow table and
                    // without a whole-order flag; exceptions are swallowed and reported as 0.
                    return WebServicePosInfo.VipaccRebyRate(voucher_no, card_id, dtPayFlow);
                }
                catch (Exception)
                {
                    return 0;
                }
                finally
                {
                    WebServicePosInfo.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Forwards one member accumulation record to the service; false means offline, an
        /// exception, or a false answer from the service. oper_date travels as a string, so its
        /// format is whatever the caller produced.
        /// </summary>
        public bool InsertVipAccList(string card_id, string card_no, string vip_type, string branch_no, string flow_no, decimal acc_num, string oper_id, string oper_date, decimal amount_amt)
        {
            if (this.TestConnection())
            {
                PosService WebServicePosInfo = new PosService();
                try
                {
                    WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return WebServicePosInfo.InsertVipAccList(card_id, card_no, vip_type, branch_no, flow_no, acc_num, oper_id, oper_date, amount_amt);
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    WebServicePosInfo.Dispose();
                }
            }
            return false;
        }

        #endregion

        #region 专项金

        /// <summary>
        /// 获取会员专项金信息
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public DataTable GetSpecSavList(string card_id, bool isPay, string _specItemNo = null)
        {
            // The special-fund lookups below share one shape: no connection test, a new proxy per
            // call, and exceptions passed on to the caller, so callers must handle an unreachable
            // server themselves.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // _specItemNo defaults to null, and when the caller omits it that null is
                    // forwarded to the service as is.
                    return ws.GetSpecSavList(card_id, isPay, _specItemNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the service's table of entries for the card; with no connection check here,
        /// whatever the proxy throws when the server is unreachable reaches the caller.
        /// </summary>
        public DataTable GetReversibleSavList(string cardId)
        {
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetReversibleSavList(cardId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 获取会员单项专项金
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public DataTable GetSpecSav(decimal flowId)
        {
            // flowId is a decimal key here, while GetSpecSavByFlowNo below takes its identifiers
            // as one string.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetSpecSav(flowId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// specSavFlowIds is sent as a single string; this method does not split it, so any list
        /// format is the caller's and the service's concern.
        /// </summary>
        public DataTable GetSpecSavByFlowNo(string specSavFlowIds)
        {
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetSpecSavByFlowNo(specSavFlowIds);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取会员消费专项金信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSpecSavPayFlow(string flowNo)
        {
            // Looks up the spending records for one flow number; errors are rethrown to the caller
            // like the other special-fund lookups.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetSpecSavPayFlow(flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取商品类别名称(用，隔开)
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public string GetItemClassNames(string items)
        {
            // items goes to the service unchanged and the returned string is passed back as is;
            // this method neither splits the input nor joins the names.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetItemClassNames(items);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取商品牌名称(用，隔开)
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public string GetItemBrandNames(string items)
        {
            // Same pass-through as GetItemClassNames, for brand names.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetItemBrandNames(items);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取指定商品名称(用，隔开)
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public string GetItemNames(string items)
        {
            // Same pass-through as GetItemClassNames, for item names.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetItemNames(items);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 相应仓库名称名字
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public string GetStoredNames(string items, string branchNo)
        {
            // Takes the branch as an explicit argument instead of reading RetailGlobal.BranchNo,
            // so the caller chooses whose warehouses are named.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetStoredNames(items, branchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// flowNos is forwarded as one string and the service's table is returned unchanged;
        /// exceptions reach the caller.
        /// </summary>
        public DataTable GetGZSaleFlow(string flowNos)
        {
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetGZSaleFlow(flowNos);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion

        /// <summary>
        /// 取回会员卡的余额，积分
        /// </summary>
        /// <returns></returns>
        public bool SavCardInverseAmt
            (
            string storeNo,                 //门店号
            string cashierNO,               //收银机号
            string shiftNumber,             //班次
            string sheetNo,                 //防损单号
            string cardId,                  // 卡ID
            string cardNo,                  //卡号
            decimal addAmt,                 //增加金额
            decimal addAcc,                 //增加的积分
            string strRemainAmt,              //会员余额 
            decimal payAmt,                 //消费金额
            string payType,                 //付款方式
            string memoType,                //备注类型
            string saleId,                  //销售编号
            bool isSpecSav,                 //是否启用专项金
            decimal specAccNum        ,     //专项金的积分
            string voucherNo                //原会员卡单号,备注4会根据该单号判断数据去POS还是WEB看板
        )
        {
            // Offline the method returns false without calling the service; online, exceptions are
            // rethrown instead of being turned into false.
            if (TestConnection())
            {
                using (PosService ws = new PosService())
                {
                    try
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // The service call takes one argument the caller does not supply:
                        // RetailGlobal.PayCardNum, converted to a string and placed between
                        // payType and memoType, read at the moment of the call.
                        return ws.SavCardInverseAmt(
                            storeNo,cashierNO, shiftNumber, sheetNo,
                            cardId, cardNo, addAmt, addAcc, strRemainAmt,
                            payAmt, payType,RetailGlobal.PayCardNum.ToString(),
                            memoType, saleId, isSpecSav, specAccNum,voucherNo);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        ws.Dispose();
                    }
                }
            }
            return false;
        }

        #region Vip+

        /// <summary>
        /// Returns the service's DataSet for the card and card type with no connection check;
        /// exceptions reach the caller.
        /// </summary>
        public DataSet GetVipPlusPlanAndInfo(string cardId, string cardType)
        {
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetVipPlusPlanAndInfo(cardId, cardType);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Buys a Vip+ plan by sending the card, plan, flow and sale identifiers with the payment
        /// flow table; no connection check is made first. Failures are logged with the full
        /// exception text through Gfunc.WriteErrorLog and reported as false, so a false from the
        /// service and an exception look the same to the caller.
        /// </summary>
        public bool BuyVipPlus(string cardId, string plusNo, string flowNo, string branchNo, string casherNo
            , string saleId, DataTable dtPayFlow)
        {
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.BuyVipPlus(cardId, plusNo, flowNo, branchNo, casherNo, saleId, dtPayFlow);
                }
                catch (Exception ex)
                {
                        Gfunc.WriteErrorLog(ex.ToString());
                    return false;
                }
                finally
                {
                    ws.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a non-null object unless the service call throws: offline or with no rows, the
        /// caller gets a freshly constructed instance whose fields were never set here.
        /// </summary>
        public MODEL.t_rm_vip_plusinfo GetVipPlusInfo(string cardId)
        {
            MODEL.t_rm_vip_plusinfo info = new MODEL.t_rm_vip_plusinfo();
            // Reads the RetailGlobal.IsConnectonServer flag rather than calling TestConnection, so
            // no connectivity probe runs before the request.
            if (RetailGlobal.IsConnectonServer)
            {
                using (PosService ws = new PosService())
                {
                    try
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // The timeout is set to 10000, ten seconds on a standard web service
                        // client proxy, for this lookup only.
                        ws.Timeout = 10000;
                        DataTable dtInfo = ws.GetVipPlusInfo(cardId);
                        // Only the first row is read; any further rows are ignored, and a null or
                        // empty table leaves info at its defaults.
                        if (dtInfo != null && dtInfo.Rows.Count > 0)
                        {
                            // Each column goes through a SIString Try helper matching the field's
                            // type, e.g. flow_id and limit_consume through TryDec, the dates
                            // through TryDateTime and the two flags through TryChar.
                            info.flow_id = SIString.TryDec(dtInfo.Rows[0]["flow_id"]);
                            info.plus_no = SIString.TryStr(dtInfo.Rows[0]["plus_no"]);
                            info.card_id = SIString.TryStr(dtInfo.Rows[0]["card_id"]);
                            info.start_date = SIString.TryDateTime(dtInfo.Rows[0]["start_date"]);
                            info.end_date = SIString.TryDateTime(dtInfo.Rows[0]["end_date"]);
                            info.stop_flag = SIString.TryChar(dtInfo.Rows[0]["stop_flag"]);
                            info.stop_date = SIString.TryDateTime(dtInfo.Rows[0]["stop_date"]);
                            info.last_date = SIString.TryDateTime(dtInfo.Rows[0]["last_date"]);
                            info.tip_flag = SIString.TryChar(dtInfo.Rows[0]["tip_flag"]);
                            info.limit_consume = SIString.TryDec(dtInfo.Rows[0]["limit_consume"]);
                        }
                    }
                    catch (Exception ex)
                    {
                         // The error is logged and then rethrown, so unlike BuyVipPlus the caller
                         // still has to handle it.
                         Gfunc.WriteErrorLog(ex.ToString());
                        throw ex;
                    }
                    finally
                    {
                        ws.Dispose();
                    }
                }
            }
            return info;
        }

        public DataSet GetVipPlusFlow(string cardId)
        {
            // Delegates to ExecuteMethod with a lambda that calls the service; connection handling
            // and the error policy are whatever ExecuteMethod applies, not the patterns used
            // elsewhere in this file.
            return ExecuteMethod(ws =>
            {
                return ws.GetVipPlusFlow(cardId);
            });
        }

        public bool CheckPlusTipsByFlow(string cardId)
        {
            // Same delegation through ExecuteMethod as GetVipPlusFlow, returning the lambda's
            // bool.
            return ExecuteMethod(bll => bll.CheckPlusTipsByFlow(cardId));
        }

        /// <summary>
        /// 获取会员vipPlus所有电子券
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetVipCertificate(string cardId)
        {
            // No connection check, a ten-second timeout, and exceptions rethrown to the caller.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ws.Timeout = 10000;
                    return ws.GetVipCertificate(cardId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
        }

        /// <summary>
        /// giftcert_nos and dsRet go to the service unchanged. When IsConnectonServer is false the
        /// refund is not attempted and false is returned, while online failures are thrown rather
        /// than reported as false.
        /// </summary>
        public bool RefundVipPlus(string cardId, string flowNo, string giftcert_nos, string branchNo, string casherNo
           , string saleId, DataSet dsRet)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                using (PosService ws = new PosService())
                {
                    try
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        ws.Timeout = 10000;
                        return ws.RefundVipPlus(cardId, flowNo, giftcert_nos, branchNo, casherNo, saleId, dsRet);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        ws.Dispose();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取会员当月月费金额
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public decimal GetPlusCurrentMonthAmount(string cardId)
        {
            // 0 is returned when IsConnectonServer is false, so a caller that must tell this apart
            // from a real zero fee has to check the connection flag itself.
            if (RetailGlobal.IsConnectonServer)
            {
                using (PosService ws = new PosService())
                {
                    try
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        ws.Timeout = 10000;
                        return ws.GetPlusCurrentMonthAmount(cardId);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        ws.Dispose();
                    }
                }
            }
            return 0;
        }

        public decimal GetVipRemainNum(string cardID)
        {
            // Uses TestConnection, unlike the Vip+ methods above that read IsConnectonServer;
            // offline gives 0, online errors are rethrown.
            if (TestConnection())
            {
                using (PosService ws = new PosService())
                {

                    try
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        return ws.GetVipRemainNum(cardID);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        ws.Dispose();
                    }
                }
            }
            return 0;
        }

        #endregion

        #region 兑现相关接口

        /// <summary>
        /// 根据参数查询兑现单
        /// </summary>
        /// <param name="sheet_no">兑现单号</param>
        /// <param name="approve_flag">审核标志</param>
        /// <param name="sell_sdate">兑现起始日期</param>
        /// <param name="sell_edate">兑现截至日期</param>
        /// <param name="lowest_amt">最低兑现金额</param>
        /// <param name="oper_sdate">操作起始日期</param>
        /// <param name="oper_edate">操作截至日期</param>
        /// <param name="branch_no">门店代码</param>
        /// <param name="oper_id">操作员</param>
        /// <returns></returns>
        public DataTable GetJKSheet(string sheet_no, string approve_flag, string sell_sdate
            , string sell_edate, decimal lowest_amt, string oper_sdate, string oper_edate
            , string branch_no, string oper_id)
        {
            // dt starts as an empty table, but every path where o_result stays false returns null
            // instead, so callers get null offline or after an exception and a table only once the
            // service has answered.
            DataTable dt = new DataTable();
            bool o_result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        // The service receives the filters unchanged, including the date ranges as
                        // strings and lowest_amt as a decimal.
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                        dt = WebServicePosInfo.GetJKSheet(sheet_no, approve_flag, sell_sdate
            , sell_edate, lowest_amt, oper_sdate, oper_edate
            , branch_no, oper_id);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }
            finally { }

            // The exception was already logged under "test_connection" in the catch above; null is
            // the only signal the caller gets.
            if (!o_result) return null;
            return dt;
        }

        /// <summary>
        /// 根据兑现单号查询详细内容
        /// </summary>
        /// <param name="sheet_no">单号</param>
        /// <param name="detail">明细</param>
        /// <returns></returns>
        public t_rm_payin_master GetJKSheetDetail(string sheet_no, ref DataTable detail)
        {
            // There is no try/catch, so exceptions from the service propagate; offline the method
            // returns null and detail is left exactly as the caller passed it.
            if (this.TestConnection())
            {
                using (PosService WebServicePosInfo = new PosService())
                {
                    WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // detail is passed by ref, so the service can hand back the sheet lines in the
                    // caller's variable while the master record is the return value.
                    return WebServicePosInfo.GetJKSheetDetail(sheet_no, ref detail);
                }
            }
            return null;
        }

        /// <summary>
        /// 保存兑现单
        /// </summary>
        /// <param name="mst">单据主信息</param>
        /// <param name="detail">明细记录</param>
        /// <returns></returns>
        public string SaveJKSheet(t_rm_payin_master mst, List<t_rm_payin_detail> detail)
        {
            string result = string.Empty;
            bool o_result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // The detail list is copied with ToArray because the service takes an
                        // array; an empty list sends an empty array, and a null list throws inside
                        // the try, which the catch turns into an empty result.
                        result = WebServicePosInfo.SaveJKSheet(mst, detail.ToArray());
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }
            finally { }

            // An empty string is the failure signal here: offline, an exception, and a list that
            // could not be converted all end the same way.
            if (!o_result) return "";
            return result;
        }

        /// <summary>
        /// 审核兑现单
        /// </summary>
        /// <param name="sheet_no">单号</param>
        /// <param name="oper_id">操作员</param>
        /// <returns></returns>
        public bool ApproveJKSheet(string sheet_no, string oper_id)
        {
            bool result = false;
            bool o_result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // The operator id is forwarded as given; the success flag only rises after
                        // the service has returned its answer.
                        result = WebServicePosInfo.ApproveJKSheet(sheet_no, oper_id);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }
            finally { }

            if (!o_result) return false;
            return result;
        }

        /// <summary>
        /// 删除兑现单,只能删除未审核的单据
        /// </summary>
        /// <param name="sheet_no">单号</param>
        /// <returns></returns>
        public bool DeleteJKSheet(string sheet_no)
        {
            bool result = false;
            bool o_result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // No approval state is checked on the terminal before the call.
                        result = WebServicePosInfo.DeleteJKSheet(sheet_no);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }
            finally { }

            // False means offline, an exception or the service refusing, with no way for the
            // caller to tell which.
            if (!o_result) return false;
            return result;
        }
        #endregion

        #region 锁机相关

        /// <summary>
        /// 判断是否需要新机器验证
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool FunCheck18(ref string message)
        {
            // Branch and cashier are read from RetailGlobal before anything else, so the check
            // applies to whoever is currently logged in on this terminal.
            string branchNo = RetailGlobal.BranchNo;
            string operID = RetailGlobal.CashierNo;

            // Offline the method sets message to a fixed "network not connected" text and returns
            // false without throwing, so callers can show message directly.
            if (!this.TestConnection())
            {
                message = "网络未连接";
                return false;
            }
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                    // message is passed by ref, so the service's text replaces whatever the caller
                    // had in it.
                    return ws.FunCheck18(branchNo, operID, ref message);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
        }
        /// <summary>
        /// 判断是否...
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool FunCheck23(ref string message)
        {
            string branchNo = RetailGlobal.BranchNo;
            string operID = RetailGlobal.CashierNo;

            // Unlike FunCheck18 there is no connection test; an unreachable server reaches the
            // caller as an exception.
            using (PosService ws = new PosService())
            {
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.FunCheck23(branchNo, operID, ref message);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
        }
        /// <summary>
        /// 检测是否开启验证
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private ExecuteResult FunCheck(string key, ref string message)
        {
            // Returns an ExecuteResult instead of throwing: any exception, including one from
            // creating the proxy or resolving the URL, becomes Excute(false, ...) carrying the
            // full exception text.
            try
            {
                // er starts as success and only case "31" overwrites it, so for any other key the
                // result stays successful.
                ExecuteResult er = ExecuteResult.Excute(true);
                using (PosService ws = new PosService())
                {
                    var supBranchNo = RetailGlobal.BranchNo;
                    var supOperId = RetailGlobal.CashierNo;

                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    switch (key)
                    {
                        // FunCheck31 passes "31", the last two characters of its setting name,
                        // which routes here; message is filled by the service through ref.
                        case "31":
                            er.Success = ws.FunCheck31(supBranchNo, supOperId, ref message);
                            break;
                    }
                }
                return er;
            }
            catch (Exception ex)
            {
                return ExecuteResult.Excute(false, ex.ToString());
            }
        }
        /// <summary>
        /// 是否输入新机器
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool FunCheck31(ref string message)
        {
            // Any exception, including one raised while reading, decrypting, encrypting or saving
            // the stored value, is swallowed and reported as false.
            try
            {
                string key = "fun_check_31";

                // Offline, the answer comes from the last result saved in the init file instead of
                // from the server.
                if (!RetailGlobal.IsConnectonServer)
                {
                    string localValue = Gfunc.GetLocalSysParam("pos", key, "", RetailGlobal.InitFile);
                    // The AES key is the setting name right-padded with '0' to 32 characters, the
                    // same derivation the Encrypt call below uses, so stored and read values stay
                    // in step.
                    localValue = JalviNoRsaAndAES.AES.Decrypt(localValue, key.PadRight(32, '0'));
                    // The decrypted value must equal this exact pipe-joined string of branch, POS
                    // id, lock number, serial number and "true"; a change to any of those
                    // identifiers, or a saved "false", makes the offline check fail.
                    string tmp = RetailGlobal.BranchNo + "|" + RetailGlobal.PosId + "|" + RetailGlobal.LockNo + "|" + RetailGlobal.SerialNo + "|" + true.ToString().ToLower();
                    return localValue.Equals(tmp);
                }

                //设置每次的值为默认加密
                ExecuteResult er = FunCheck(key.Substring(key.Length - 2), ref message);
                // Before this, key.Substring(key.Length - 2) turned "fun_check_31" into "31" for
                // FunCheck. The saved string has the same layout as the offline comparison and
                // ends in the lowercase result, e.g. branch|pos|lock|serial|false when the online
                // check failed.
                string value = RetailGlobal.BranchNo + "|"
                                + RetailGlobal.PosId + "|"
                                + RetailGlobal.LockNo + "|"
                                + RetailGlobal.SerialNo + "|"
                                + er.Success.ToString().ToLower();
                value = JalviNoRsaAndAES.AES.Encrypt(value, key.PadRight(32, '0'));
                // Every online check overwrites the stored value, so a failed online verification
                // also persists "false" and the next offline check fails too.
                Gfunc.SetLocalSysParam("pos", key, value, RetailGlobal.InitFile);

                // er.Success is false both when the service said no and when FunCheck caught an
                // exception; message holds the service text only in the first case.
                return er.Success;
            }
            catch
            {
            }
            return false;
        }

        #endregion

        #region 套餐相关

        /// <summary>
        /// 根据总的支付金额获取最小的存储金额跟赠送金额
        /// </summary>
        /// <param name="payAmt"></param>
        /// <param name="card_id"></param>
        /// <param name="vip_type"></param>
        /// <param name="branch_no"></param>
        /// <param name="isSavePlan"></param>
        /// <param name="save_amt"></param>
        /// <param name="send_amt"></param>
        /// <returns></returns>
        public string GetBsetSmallReserve(decimal payAmt, string card_id, string vip_type, string branch_no
            , bool isSavePlan, ref decimal save_amt, ref decimal send_amt)
        {
            // save_amt and send_amt are ref outputs filled by the service; offline or on error
            // they keep the caller's values while the returned string is empty.
            string result = string.Empty;
            bool o_result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // payAmt and isSavePlan decide which plan the service picks; the terminal
                        // does no calculation of its own and only relays the two amounts back
                        // through ref.
                        result = WebServicePosInfo.GetBsetSmallReserve(payAmt, card_id, vip_type
                            , branch_no, isSavePlan, ref save_amt, ref send_amt);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(error.StackTrace, "test_connection");
            }

            if (!o_result) return "";
            return result;
        }

        #endregion

        #region 盘点

        /// <summary>
        /// 使用联网情况更新单据盘点数量
        /// </summary>
        /// <returns></returns>
        public bool SetRecordSheetCheck(string record_no, int pos_qty, string other1 = "")
        {
            return false;
        }

        /// <summary>
        /// 商品批次查询
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="queryKey">拼音首字母或者是商品批次 或类型+‘|’+首字母或者是商品批次   1|SBCP或1|00001 </param>
        /// <returns></returns>
        public DataTable PdBatchNoSelect(string branchNo, string queryKey)
        {
            // The URL is set outside the try, so an exception from GetWebUrl skips the catch;
            // either way the exception reaches the caller, and there is no connection test.
            using (PosService WebServicePosInfo = new PosService())
            {
                WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                try
                {
                    // queryKey is forwarded unchanged, either a bare key or a type, a pipe and a
                    // key as the summary shows, e.g. 1|00001.
                    return WebServicePosInfo.PdBatchNoSelect(branchNo, queryKey);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public string AddCRSheet(t_im_check_master master)
        {
            // Sends the stocktaking master to the service and returns its string answer; no
            // connection test, and errors reach the caller.
            using (PosService WebServicePosInfo = new PosService())
            {
                WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                try
                {
                    return WebServicePosInfo.AddCRSheet(master);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion

        #region 人脸识别

        public DataTable GetSingleVipById(string cardNo)
        {
            // dt stays null offline or on exception; errors are written through
            // Gfunc.WriteErrorLog with a fixed label and the stack trace, not rethrown.
            DataTable dt = null;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                        // cardNo is forwarded unchanged, and the service's table, including a null
                        // one, is returned as is.
                        dt = WebServicePosInfo.GetSingleVipById(cardNo);
                    }
                }
            }
            catch (Exception ee)
            { Gfunc.WriteErrorLog(string.Format("取会员累计金额，累计积分[按卡ID]:{0}", ee.StackTrace)); }

            return dt;
        }

        /// <summary>
        /// There is no try/catch, so exceptions propagate. Offline, mess takes RetailGlobal.ErrMsg
        /// so the caller can show a reason alongside the false result.
        /// </summary>
        public bool SavCardNewUpdatePass(string cardNo, string cardId, string newPass, ref string mess)
        {
            if (this.TestConnection())
            {
                using (PosService WebServicePosInfo = new PosService())
                {
                    WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                    // newPass is forwarded exactly as given, and mess is passed by ref so the
                    // service can fill it.
                    return WebServicePosInfo.SavCardNewUpdatePass(cardNo, cardId, newPass, ref mess);
                }
            }
            else
            {
                mess = RetailGlobal.ErrMsg;
                return false;
            }
        }

        /// <summary>
        /// 移动退货校验退货流水单号是否存在的接口
        /// </summary>
        /// <param name="flow_no">流水单号</param>
        /// <param name="pay_way">有三种情况，全退（0），部分退（1），积分退（2）</param>
        /// <returns>true；存在false：不存在当前退货单号,退货的时候需要重新输入</returns>
        public bool ExistPayFlowno(string flow_no, string pay_way)
        {
            // The outer catch turns the inner rethrow into false, so the net result is false
            // offline, on error, or when the service reports the flow number absent.
            try
            {
                if (this.TestConnection())
                {
                    PosService WebServicePosInfo = new PosService();
                    try
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // pay_way is sent unchanged; the summary lists "0" for a full return, "1"
                        // for a partial one and "2" for a points return.
                        return WebServicePosInfo.ExistPayFlowno(flow_no, pay_way);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        WebServicePosInfo.Dispose();
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ee)
            {
                return false;
            }
        }


        /// <summary>
        /// 检查付款金额是否有限制
        /// </summary>
        /// <param name="cardNo">会员卡号</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="payAmt">付款金额</param>
        /// <returns></returns>
        public string IsLimit(string cardNo, string branchNo, decimal payAmt)
        {
            // Online failures are rethrown; offline the method returns "", so an empty string on
            // its own cannot be read as the service's answer.
            if (this.TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.IsLimit(cardNo, branchNo, payAmt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }

            return "";
        }

        /// <summary>
        /// 在线退货校验
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public DataTable ExistPayFlowGoods(string flow_no)
        {
            // Same nested shape as ExistPayFlowno: the inner rethrow is caught by the outer
            // handler, so offline or on error the caller gets null.
            try
            {
                if (this.TestConnection())
                {
                    PosService WebServicePosInfo = new PosService();
                    try
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        return WebServicePosInfo.ExistPayFlowGoods(flow_no);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        WebServicePosInfo.Dispose();
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ee)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取得到的会员卡号
        /// </summary>
        /// <param name="jsf_id"></param>
        /// <returns></returns>
        public string GetCardIdByJsfID(string jsf_id, bool iswx = false)
        {
            bool o_result = false;
            // result starts empty and is replaced only by the service answer, so offline or after
            // an exception the caller gets an empty string; exceptions are discarded without
            // logging.
            var result = string.Empty;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService WebServicePosInfo = new PosService())
                    {
                        WebServicePosInfo.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                        // iswx defaults to false and is forwarded together with jsf_id.
                        result = WebServicePosInfo.GetCardIdByJsfID(jsf_id, iswx);
                        o_result = true;
                    }
                }
            }
            catch (Exception error)
            {
            }
            finally { }

            return result;
        }

        /// <summary>
        /// 判断支付宝、微信人脸识别支付订单号是否存在
        /// </summary>
        /// <param name="wx_id">微信人脸识别订单号</param>
        /// <param name="ali_id">支付宝人脸识别订单号</param>
        /// <returns></returns>
        public bool IsExistJsfID(string wx_id, string ali_id,string card_id)
        {
            // Both payment order ids and the card id go in one call; offline or on any exception
            // the method returns false instead of throwing.
            try
            {
                if (this.TestConnection())
                {
                    using (PosService ws = new PosService())
                    {
                            ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath); 
                            return ws.IsExistJsfID(wx_id, ali_id, card_id);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ee)
            {
                return false;
            }
        }

        /// <summary>
        /// 根据人脸ID获取会员信息
        /// </summary>
        /// <param name="faceId"></param>
        /// <returns></returns>
        public DataTable GetSingleAllVipCardOnlyFaceId(string faceId, int vipFlag, string vipAccDctType, bool iswx = false)
        {
            // table starts as an empty DataTable, so offline or on error this method returns an
            // empty, column-less table rather than null.
            DataTable table = new DataTable();
            try
            {
                if (this.TestConnection())
                {
                    using (PosService ws = new PosService())
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // Two arguments come from global state, RetailGlobal.IsVipManageByArea and
                        // RetailGlobal.BranchNo, placed around the caller's vipFlag and
                        // vipAccDctType.
                        table = ws.GetSingleAllVipCardOnlyFaceId(faceId, 
                            RetailGlobal.IsVipManageByArea, vipFlag, vipAccDctType, RetailGlobal.BranchNo, iswx);
                    }
                }
            }
            catch (Exception ex)
            {
                // The stack trace is logged under the method's own name, and the empty table above
                // is returned.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "GetSingleAllVipCardOnlyFaceId");
            }
            return table;
        }

        /// <summary>
        /// 绑定人脸ID
        /// </summary>
        /// <param name="cardId">会员卡ID</param>
        /// <param name="faceId">人脸ID</param>
        /// <returns></returns>
        public bool BindFaceId(string cardId, string faceId, bool iswx ,string mobile="", bool isBind = true)
        {
            // result stays false unless the service answers, and exceptions are swallowed without
            // logging, so false gives no reason.
            bool result = false;
            try
            {
                if (this.TestConnection())
                {
                    using (PosService ws = new PosService())
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                        // The service's argument order differs from this method's signature:
                        // mobile and isBind come before iswx. isBind defaults to true and mobile
                        // to an empty string.
                        result = ws.BindFaceId(cardId, faceId,mobile, isBind, iswx);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// 获取新人礼券信息
        /// <param name="cardId">会员卡ID</param>
        /// </summary>
        public DataTable GetNewCardSendCouponInfo(string cardId)
        {
            // Same shape as GetSingleAllVipCardOnlyFaceId: offline or on error the caller gets an
            // empty table, and the stack trace is logged under the method name.
            DataTable table = new DataTable();
            try
            {
                if (this.TestConnection())
                {
                    using (PosService ws = new PosService())
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        table = ws.GetNewCardSendCouponInfo(cardId);
                    }
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "GetNewCardSendCouponInfo");
            }
            return table;
        }
        #endregion

        #region v5软锁2.1

        /// <summary>
        /// 软锁品牌授权（2.1以后的版本）
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="branchNo"></param>
        /// <param name="tradeV">交易验证代码（1000,1001,1002...）</param>
        /// <returns></returns>
        public LockOperResult<LockGrantResultData> GetGrantInfoSoftV2(string operId,string branchNo, string tradeV)
        {
            LockOperResult<LockGrantResultData> result = new LockOperResult<LockGrantResultData>();
            return result;
        }
        #endregion
        #region 首页销售金额和销售次数
        /// <summary>
        /// 获取首页销售金额和销售次数(v5.4以上)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataTable GetHistorySaleAmtAndSaleCount(string startDate, string endDate)
        {
            // Offline yields the empty table created here; online errors are rethrown.
            DataTable retData = new DataTable();
            try
            {
                if (TestConnection())
                {
                    using (PosService bll = new PosService())
                    {
                        bll.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                        // The dates are passed as strings, so their format is whatever the caller
                        // supplies.
                        retData = bll.GetHistorySaleAmtAndSaleCount(startDate, endDate);
                    }                    
                }             
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retData;
        }
        #endregion

        #region 系统参数值
        /// <summary>
        /// 获取系统参数值
        /// </summary>
        /// <param name="systemId"></param>
        /// <returns></returns>
        public string GetSystemValue(string systemId)
        {
            // Unlike GetDBSystemValue there is no caller-supplied default: offline returns "", and
            // exceptions propagate since there is no catch.
            if (TestConnection())
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath); ;
                    return ws.GetSystemValue(systemId);
                }
            }

            return "";
        }
        #endregion

        #region 采供单位档案
        /// <summary>
        /// 获取采供单位档案
        /// <param name="custtype">类型：0-供应商，1-采购商</param>
        /// </summary>
        public DataTable GetOrderCust(string filter,string branchno,string custtype, bool isMult)
        {
            // Offline returns a new empty DataTable instead of null; filter, custtype ("0" or "1"
            // per the summary) and isMult are forwarded unchanged, and exceptions propagate.
            if (this.TestConnection())
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetOrderCust(filter, branchno, custtype,isMult);
                }
            }

            return new DataTable();
        }

        /// <summary>
        /// 补货单检查采供单位档案编号是否存在
        /// </summary>
        /// <returns></returns>
        public bool CheckOrderCustExistByNo(string custno, string custtype)
        {
            // False means either offline or the service's own "does not exist"; exceptions
            // propagate to the caller.
            if (this.TestConnection())
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckOrderCustExistByNo(custno, custtype);
                }
            }

            return false;
        }
        #endregion
    }
}
