/*
 * Wraps the remote POS web service for several areas: card and voucher bags, sale-flow lookups,
 * tax tickets, face login, promotion plans, online score deduction, price review, payment method
 * checks, and the tour-reception records (agencies, guides, narrators, drivers and record sheets).
 * Each method creates a fresh PosService proxy, points its Url at
 * GetWebUrl(RetailGlobal.WebPosServicePath) and forwards its arguments. The methods handle failure
 * in several ways: some rethrow, some log and return null or false, some clear the shared
 * RetailGlobal.IsConnectonServer flag, and FaceCardId falls back to a local lookup. Callers must
 * know which way the method they call handles failure.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    public partial class ServerBll
    {
        #region 取指定的卡券列表
        /// <summary>
        /// 取指定的卡券列表
        /// </summary>
        public DataTable GetCertbagsInfoList(string certb_id)
        {
            // The remote call runs only when TestConnection() returns true. Otherwise the method
            // skips the service and falls through to return null.
            if (TestConnection())
            {
                // A new proxy is created on every call, so no proxy state carries over between
                // calls.
                PosService ws = new PosService();

                try
                {
                    // The Url must be set before the call. The address comes from the shared
                    // service path each time, so a change to that path takes effect on the next
                    // call.
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The branch sent to the service is always RetailGlobal.BranchNo. The caller
                    // supplies only the card-bag id.
                    return ws.GetCertbagsInfoList(certb_id, RetailGlobal.BranchNo);
                }
                catch (Exception theException)
                {
                    // Any exception from the service reaches the caller. The finally block still
                    // runs first, so the proxy is disposed either way.
                    throw theException;
                }
                finally
                {
                    // Runs on success and on failure alike, after the return value has been taken.
                    ws.Dispose();
                }
            }

            // Null means the connection check failed. A reachable server returns a table instead,
            // possibly with no rows, so callers must test for null before reading rows.
            return null;
        }
        #endregion

        #region 卡KTV券等卡券包详情支付
        /// <summary>
        /// 卡KTV券等卡券包详情支付
        /// </summary>
        public bool InCertbagFlow(string card_id, string flow_no, string oper_id, string sale_man, string branch_no, decimal amt,
            string pay_way, string pay_card, DataTable certDetail, ref string err)
        {
            // Same guard as the card-bag list: without a connection the payment is never sent and
            // the method reports false.
            if (TestConnection())
            {
                PosService ws = new PosService();

                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Every argument, including the certDetail table and branch_no, is sent as
                    // given. The err string is passed by ref, so any message the service writes
                    // into it is copied back to the caller's variable.
                    return ws.InCertbagFlow(card_id, flow_no, oper_id, sale_man, branch_no, amt, pay_way, pay_card, certDetail, ref err);
                }
                catch (Exception theException)
                {
                    throw theException;
                }
                finally
                {
                    ws.Dispose();
                }
            }

            // False here means no connection. A reachable server can also return false, usually
            // with a message in err, so an empty err plus false points to the connection check.
            return false;
        } 
        #endregion

        #region 卡券包验证
        public bool CertbagFlowValidator(string card_id, string[] certbags_ids, DataTable certDetail, ref string message)
        {
            // The message is cleared before the connection check. If the check fails, the caller
            // gets false with an empty message rather than an old value.
            message = string.Empty;
            if (TestConnection())
            {
                PosService ws = new PosService();

                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service decides validity from the card id, the selected bag ids and the
                    // detail rows. Any text it writes into message reaches the caller through the
                    // ref parameter.
                    return ws.CertbagFlowValidator(card_id, certbags_ids, certDetail, ref message);
                }
                catch (Exception theException)
                {
                    throw theException;
                }
                finally
                {
                    ws.Dispose();
                }
            }

            // Reached only when TestConnection() fails. The result then looks like a failed
            // validation but carries no message.
            return false;
        }
        #endregion

        #region 按分店零售流水
        public DataTable GetSaleFlowByVips(string branch_no, string card_id, string startDate, string endDate)
        {
            // No connection check runs before this call. If the server is unreachable, the proxy's
            // exception is rethrown to the caller rather than turned into null.
            PosService ws = new PosService();

            try
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Dates are passed as strings in whatever format the caller supplies. The service
                // interprets them.
                return ws.GetSaleFlowByVips(branch_no, card_id, startDate, endDate);
            }
            catch (Exception theException)
            {
                // Rethrown after the finally block disposes the proxy.
                throw theException;
            }
            finally
            {
                ws.Dispose();
            }
        }
        #endregion

        #region 按分店零售流水（按手机号）
        public DataTable GetSaleFlowByKZVips(string branch_no, string mobile, string startDate, string endDate)
        {
            // Same shape as the card-based query, but it looks up members by mobile number.
            // Failures propagate to the caller.
            PosService ws = new PosService();

            try
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // branch_no, mobile and the date strings are forwarded unchanged.
                return ws.GetSaleFlowByKZVips(branch_no, mobile, startDate, endDate);
            }
            catch (Exception theException)
            {
                throw theException;
            }
            finally
            {
                ws.Dispose();
            }
        }
        #endregion

        #region 门店零售流水查询（补打小票用）
        public DataTable GetSaleFlowByFlow(string flow_no)
        {
            // Guarded by the shared RetailGlobal.IsConnectonServer flag rather than by
            // TestConnection(). Once the flag is false, this method returns null without
            // contacting the server.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService ws = new PosService();

                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Looks up the sale flow by its flow number alone, with no branch filter added
                    // here.
                    return ws.GetSaleFlowByFlow(flow_no);
                }
                catch (Exception theException)
                {
                    // Matches the exception message text "无法连接到远程服务器". Only this connection
                    // failure clears the flag. Other errors, such as server-side faults, leave it
                    // unchanged.
                    if (theException.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        // Changes shared state for the whole application. Other methods that read
                        // IsConnectonServer will also see the server as offline, and nothing in
                        // this file sets it back to true.
                        RetailGlobal.IsConnectonServer = false;
                    }
                    // The exception is rethrown even after the flag is cleared, so the current
                    // caller still sees the failure.
                    throw theException;
                }
                finally
                {
                    ws.Dispose();
                }
            }

            // Null means the flag already marked the server as offline. A reachable server returns
            // a table.
            return null;
        }
        #endregion

        #region 取得行李寄存打票记录
        /// <summary>
        /// 取得行李寄存打票记录
        /// </summary>
        /// <param name="flow_no">寄存单号</param>
        public DataTable GetPosLuggageJTHByFlowNo(string flow_no)
        {
            // Uses the same offline-flag guard as the receipt reprint lookup, so one failed
            // connection in either method disables both.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService ws = new PosService();

                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The luggage flow number is forwarded unchanged.
                    return ws.GetPosLuggageJTHByFlowNo(flow_no);
                }
                catch (Exception theException)
                {
                    // The same message check as the reprint lookup. A connection failure here
                    // clears the shared flag for later calls.
                    if (theException.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw theException;
                }
                finally
                {
                    ws.Dispose();
                }
            }

            // Returned without any server call when the shared flag is false.
            return null;
        }
        #endregion

        #region 税票
        /// <summary>
        /// 取得可使用的税票起始信息
        /// </summary>
        public TaxTicketSetDTO GetTaxTicketSet()
        {
            // The using block disposes the proxy when the method leaves, including when an
            // exception escapes. There is no connection check and no catch, so network errors go
            // straight to the caller.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Returns the tax-ticket start settings exactly as the service supplies them.
                return ws.GetTaxTicketSet();
            }
        }

        /// <summary>
        /// 税票打印
        /// </summary>
        public bool TaxTicketCreate(RptTaxTicketMasterDTO[] entity, ref string err)
        {
            // Same using pattern: no connection guard, and exceptions propagate.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The whole array of ticket master records goes in one call. The err string is
                // passed by ref, so the service's message returns to the caller.
                return ws.TaxTicketCreate(entity, ref err);
            }
        }

        /// <summary>
        /// 根据零售单号查询出对应的已有多少张税票
        /// </summary>
        public int TaxTicketCountByFlowNo(string flow_no, ref string err)
        {
            // Exceptions propagate. There is no fallback count when the server is unreachable.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The count comes straight from the service. err carries any message the service
                // writes.
                return ws.TaxTicketCountByFlowNo(flow_no, ref err);
            }
        }

        /// <summary>
        /// 根据零售单号查询出零售流水信息
        /// </summary>
        public DataTable GetSaleFlow(string flow_no)
        {
            // The public name differs from the service operation it calls, which is FindSaleFlow.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Unlike GetSaleFlowByFlow, this path ignores the IsConnectonServer flag and never
                // changes it.
                return ws.FindSaleFlow(flow_no);
            }
        }

        /// <summary>
        /// 更新税票的打印次数
        /// </summary>
        public bool TaxTicketUpdatePrintTimes(string ticket_code, string ticket_no, ref string err)
        {
            // The ticket is identified by both its code and its number, and both are forwarded as
            // given.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The service performs the update. This method only passes err back by ref.
                return ws.TaxTicketUpdatePrintTimes(ticket_code, ticket_no, ref err);
            }
        }

        /// <summary>
        /// 根据零售流水号查询相关税票打印信息
        /// </summary>
        public RptTaxTicketMasterDTO[] FindByFlowNo(string flow_no)
        {
            // Returns the service's array of ticket records for one sale flow number.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.FindByFlowNo(flow_no);
            }
        }

        /// <summary>
        /// 根据税票ID查询其详情
        /// </summary>
        public DataTable FindTicketDetail(string ticket_no)
        {
            // Looks up ticket details by ticket number and returns the service's table unchanged.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.FindTicketDetail(ticket_no);
            }
        }

        /// <summary>
        /// 根据零售流水号、税票代码、号码查询税票打印信息
        /// </summary>
        public RptTaxTicketMasterDTO[] FindUnDestroyByKey(string key)
        {
            // The single key string is sent as-is. Per the summary, the service matches it against
            // a flow number or a ticket code or number.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.FindUnDestroyByKey(key);
            }
        }

        /// <summary>
        /// 根据零售流水号、税票代码、号码查询 [作废的] 税票打印信息
        /// </summary>
        public RptTaxTicketMasterDTO[] FindDestroyByKey(string key)
        {
            // Mirrors FindUnDestroyByKey but calls the service's separate operation for voided
            // tickets.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.FindDestroyByKey(key);
            }
        }

        /// <summary>
        /// 退货作废税票
        /// </summary>
        public bool TaxTicketDestroy(string flow_no, ref string err)
        {
            // Voids tickets by sale flow number in one call. err returns any service message.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.TaxTicketDestroy(flow_no, ref err);
            }
        }
        #endregion

        #region 人脸识别服务器
        #region 人脸登录 返回值（01：人脸登录成功  99：人脸未注册 04：注册过多重试  02：电话/卡号不存在）
        /// <summary>
        /// 更新人脸注册
        /// </summary>
        public string FaceCardId_ex(string faceId, string cardId)
        {
            // Needs TestConnection() to succeed. Unlike FaceCardId, there is no local fallback, so
            // an offline POS gets null.
            if (TestConnection())
            {
                PosService ws = new PosService();

                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The face id and card id go to the service together. Its result string is
                    // returned unchanged.
                    return ws.FaceCardId_ex(faceId, cardId);
                }
                catch (Exception ex)
                {
                    // Rethrown after the finally block disposes the proxy.
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            // Null is reached only when the connection check fails.
            return null;
        }

        /// <summary>
        /// 人脸登录 返回值（01：人脸登录成功  99：人脸未注册 04：注册过多重试  02：电话/卡号不存在）
        /// </summary>
        public string FaceCardId(string Faceid)
        {
            // isOk becomes true only after the remote call returns. Every other path, whether the
            // check failed or an exception was thrown, leads to the local lookup.
            bool isOk = false;
            string resultInfo = string.Empty;
            try
            {
                // The connection check sits inside the try, so an exception from the check itself
                // also leads to the local fallback.
                if (TestConnection())
                {
                    // This proxy is not disposed in this method.
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Whatever string the service returns is kept, even an empty one. Only a
                    // completed call counts as success.
                    resultInfo = webService.FaceCardId(Faceid);
                    isOk = true;
                }
            }
            catch (Exception)
            {
                // 不做处理 采用本地方法
            }

            // Reached both when TestConnection() returns false and when any exception was
            // swallowed above.
            if (!isOk)
            {
                // Falls back to the local business layer's FaceCardId with the same face id, so
                // the caller gets a result even when offline.
                return RetailGlobal.Bll.FaceCardId(Faceid);
            }

            return resultInfo;


        }
        #endregion
        #endregion

        #region 促销计划
        #region 查询符合条件的促销计划
        /// <summary>
        /// 查询符合条件的促销计划
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="plan_no">计划编码</param>
        /// <param name="item_no">货号</param>
        /// <param name="branch_no">分店代码</param>
        public DataTable GetPromotionPlanQuery(DateTime beginDate, DateTime endDate, string plan_no, string item_no, string branch_no)
        {
            // No connection check. Failures are rethrown after the proxy is disposed.
            PosService ws = new PosService();

            try
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // DateTime values are passed typed, unlike the string dates in the sale-flow
                // queries. Branch and item filters go through unchanged.
                return ws.GetPromotionPlanQuery(beginDate, endDate, plan_no, item_no, branch_no);
            }
            catch (Exception theException)
            {
                throw theException;
            }
            finally
            {
                ws.Dispose();
            }
        }
        #endregion
        #endregion

        #region 线上抵扣积分单
        /// <summary>
        /// 线上抵扣积分单 - 上传正式表
        /// </summary>
        public bool OLScoreUpdateStock(DataTable dt, bool isSend, string branchNo, string card_id, string operId, decimal adAcc)
        {
            // Without a connection the upload is skipped and false is returned, which is the same
            // result a refusing server gives.
            if (TestConnection())
            {
                PosService ws = new PosService();

                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The whole table, the isSend flag, branch, card, operator and the adAcc
                    // amount go up in one call. The service's bool is returned as-is.
                    return ws.OLScoreUpdateStock(dt, isSend, branchNo, card_id, operId, adAcc);
                }
                catch (Exception theException)
                {
                    // The exception reaches the caller after the proxy is disposed.
                    throw theException;
                }
                finally
                {
                    ws.Dispose();
                }
            }

            return false;
        } 

        /// <summary>
        /// 线上抵扣查询货品条码对应的货号 
        /// </summary>
        public DataTable OLScoreItembarcode(string oLScoreFlowNo, string item_no)
        {
            // The call runs only when TestConnection() succeeds.
            if (TestConnection())
            {
                PosService ws = new PosService();

                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Looks up item numbers for the given online score flow number and item,
                    // returning the service's table.
                    return ws.OLScoreItembarcode(oLScoreFlowNo, item_no);
                }
                catch (Exception theException)
                {
                    // The exception is rethrown to the caller.
                    throw theException;
                }
            }

            // Null means the connection check failed.
            return null;
        } 
        #endregion

        #region 是否为先付后配单
        /// <summary>
        /// 是否为先付后配单
        /// </summary>
        public bool IsMorePayToOrder(string flow_no)
        {
            // No connection guard, so an unreachable server raises an exception rather than
            // returning false.
            PosService ws = new PosService();

            try
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The service alone decides the answer for this flow number.
                return ws.IsMorePayToOrder(flow_no);
            }
            catch (Exception theException)
            {
                throw theException;
            }
            finally
            {
                ws.Dispose();
            }
        } 
        #endregion

        #region 人工审核
        public DataTable BranchPriceValidate_Verify(DataTable dtItems)
        {
            // The using block disposes the proxy. Exceptions are not caught.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The branch and POS ids are always taken from RetailGlobal. The caller supplies
                // only the item table to review.
                return ws.BranchPriceValidate_Verify(RetailGlobal.BranchNo, RetailGlobal.PosId, dtItems);
            }
        } 
        #endregion

        #region pos端支付方式校验
        /// <summary>
        /// pos端支付方式校验
        /// </summary>
        public string GetPayMethodValidity()
        {
            // No connection guard, and any exception propagates.
            using (var ws = new PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The service's string is returned unparsed, so callers interpret its contents.
                return ws.GetPayMethodValidity();
            }
        }

        #endregion

        #region 接站管理
        /// <summary>
        /// 1 查询接待信息 根据接待单号
        /// </summary>
        /// <param name="recepNo">接待单号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员</param>
        public DataTable GetReceptionList(string recepNo, string branchNo, string operId)
        {
            // The starting empty table is discarded on failure, because isOk false forces null.
            // Callers see null, not an empty table, when the server is unreachable or throws.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                // The connection check and the call share one try. Any exception from either is
                // logged and turned into a null result instead of being thrown.
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // If the service returns null, that null is passed on, because isOk is already
                    // set to true.
                    ret = webService.GetReceptionList(recepNo, branchNo, operId);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, under the "test_connection" label, whatever
                // actually failed. The exception message itself is not written.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            // Covers both a failed connection check and a swallowed exception.
            if (!isOk)
                return null;

            return ret;


        }
        /// <summary>
        /// 1 查询接待信息 根据接待单号
        /// </summary>
        /// <param name="recepNo">接待单号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员</param>
        public DataTable GetReceptionListByNo(string recepNo, string branchNo, string operId)
        {
            // Same log-and-return-null pattern as GetReceptionList, but it calls the service's
            // by-number operation.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The reception number, branch and operator are forwarded unchanged.
                    ret = webService.GetReceptionListByNo(recepNo, branchNo, operId);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Logged under the same label. The caller then receives null.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }

        /// <summary>
        /// 2 查询出团社列表
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <param name="operId">操作员</param>
        /// <param name="oneLevel">查询出团社用</param>
        public DataTable GetAgencyList(string keyword, string operId, bool oneLevel = false)
        {
            // Same log-and-return-null pattern. A null result means no connection or an error,
            // never an empty agency list.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // oneLevel defaults to false when the caller omits it. Its value is passed
                    // straight to the service.
                    ret = webService.GetAgencyList(keyword, operId, oneLevel);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets null.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;


        }      

        /// <summary>
        /// 3 查询解说员列表
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员</param>
        public DataTable GetNarratorList(string keyword, string branchNo, string operId)
        {
            // Same pattern: null on any failure, otherwise the service's table.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Keyword, branch and operator are passed straight through as filters.
                    ret = webService.GetNarratorList(keyword, branchNo, operId);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;


        }

        /// <summary>
        /// 4 查询司机列表
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员</param>
        public DataTable GetDriverList(string keyword, string branchNo, string operId)
        {
            // Same pattern as the narrator list. A null return means the lookup failed or the
            // server was not reachable.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service applies all filtering. This method adds nothing.
                    ret = webService.GetDriverList(keyword, branchNo, operId);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;


        }

        /// <summary>
        /// 5 查询出录单列表
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员</param>
        /// <param name="operDate">操作日期</param>
        public DataTable GetRecordSheetList(string keyword, string branchNo, string operId, string operDate)
        {
            // Same pattern. operDate is a string forwarded in the caller's format.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // All four filters are forwarded unchanged.
                    ret = webService.GetRecordSheetList(keyword, branchNo, operId, operDate);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;


        }

        /// <summary>
        /// 6 新增导游信息
        /// </summary>
        /// <param name="guideNo">导游编号</param>
        /// <param name="guideName">导游姓名</param>
        /// <param name="guideClsNo">导游级别</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="phone">电话号码</param>
        /// <param name="sex">导游性别</param>
        /// <param name="memo">备注</param>
        /// <param name="operId">操作员</param>
        public bool InsertGuide(ref string guideNo, string guideName,
            string guideClsNo, string sex, string branchNo, string phone, string memo, string operId, string bank_name, string bank_address, string bank_cardno, decimal sale_discount, string pay_way)
        {
            // For this bool method, false covers both a refused insert and a failure to reach the
            // server. Callers cannot tell the two apart from the return value.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // guideNo is passed by ref, so any value the service writes back to it reaches
                    // the caller's variable. The bank and discount fields follow the documented
                    // ones.
                    ret = webService.InsertGuide(ref guideNo, guideName,
                        guideClsNo, sex, branchNo, phone, memo, operId, bank_name, bank_address, bank_cardno, sale_discount, pay_way);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            // A failed connection check or a swallowed exception both end here as false.
            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 7 新增出团社
        /// </summary>
        /// <param name="agencyNo">出团社编号</param>
        /// <param name="agencyName">出团社名称</param>
        /// <param name="agencyClsNo">出团社级别</param>
        /// <param name="provinceNo">出团社省份</param>
        /// <param name="address">出团社地址</param>
        /// <param name="contactPerson">联系人</param>
        /// <param name="phone">电话</param>
        /// <param name="memo">备注</param>
        /// <param name="operId">操作员</param>
        public bool InsertAgency(string agencyNo,
            string agencyName, string agencyClsNo, string provinceNo, string address, string contactPerson, string phone,
            string memo, string operId, string bank_name, string bank_address, string bank_cardno, string pay_way, string parent_agency)
        {
            // As with InsertGuide, false here can mean the service refused the agency or the call
            // never completed. Details appear only in the log.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // parent_agency and the bank fields are forwarded unchanged. No validation
                    // happens in this method.
                    ret = webService.InsertAgency(agencyNo, agencyName, agencyClsNo, provinceNo, address, contactPerson, phone,
                        memo, operId, bank_name, bank_address, bank_cardno, pay_way, parent_agency);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;



        }

        /// <summary>
        /// 8 查询导游列表
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="operId">操作员</param>
        public DataTable GetGuideList(string keyword, string branchNo, string operId)
        {
            // Same log-and-return-null pattern as the other list queries.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Keyword, branch and operator are forwarded unchanged.
                    ret = webService.GetGuideList(keyword, branchNo, operId);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;

        }

        /// <summary>
        /// 9 导游查询
        /// </summary>
        /// <param name="guide_no">导游编号</param>
        public DataTable GetGuideInfoByNo(string guide_no)
        {
            // Null means failure. A reachable server returns its table for the guide number.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ret = webService.GetGuideInfoByNo(guide_no);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }
        /// <summary>
        /// 判断导游编号是否存在 
        /// </summary>
        public bool ExsitGuide(string guide_no)
        {
            // When the server cannot be reached, this returns false, which is the same answer as
            // "guide number does not exist".
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service's answer is returned only when the call completed.
                    ret = webService.ExsitGuide(guide_no);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }
        /// <summary>
        /// 判断出团社编号是否存在 
        /// </summary>
        public bool ExsitAgency(string agency_no)
        {
            // Same behavior as ExsitGuide: an unreachable server reads as "agency number does not
            // exist".
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The agency number is forwarded unchanged.
                    ret = webService.ExsitAgency(agency_no);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 获取导游等级信息
        /// </summary>
        public DataTable GetGuideClsList(string keyword, string operId)
        {
            // Returns null on failure, otherwise the service's guide-level table.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ret = webService.GetGuideClsList(keyword, operId);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }
        /// <summary>
        /// 获取出团社等级信息
        /// </summary>
        public DataTable GetAgencyClsList(string keyword, string operId)
        {
            // Returns null on failure, otherwise the service's agency-level table.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ret = webService.GetAgencyClsList(keyword, operId);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }


        /// <summary>
        /// 14 保存录单信息
        /// </summary>
        public bool SaveRecordSheet(string record_no, string reception_no, string agency_no, int person_num,
            string narrator_no, string driver_no, string car_number, string car_type, string branch_no, string memo, string oper_id, decimal person_price, decimal extract_rate, int is_extract, decimal lostcard_price, decimal sale_discount)
        {
            // False covers both a save the service rejected and a call that never completed.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // All sixteen fields go through in one call. is_extract is an int flag, and
                    // the prices and rates are decimals passed unchanged.
                    ret = webService.SaveRecordSheet(record_no, reception_no, agency_no, person_num,
                        narrator_no, driver_no, car_number, car_type, branch_no, memo, oper_id, person_price, extract_rate, is_extract, lostcard_price, sale_discount);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 14 录单修改信息
        /// </summary>
        public bool UpdateRecordSheet(string record_no, string reception_no, string agency_no, int person_num,
          string narrator_no, string driver_no, string car_number, string car_type, string memo, string oper_id, decimal person_price, decimal extract_rate, int is_extract, decimal lostcard_price, decimal sale_discount)
        {
            // Same outcome rules as SaveRecordSheet.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Unlike SaveRecordSheet, no branch_no is sent. The record is identified by
                    // record_no.
                    ret = webService.UpdateRecordSheet(record_no, reception_no, agency_no, person_num,
                        narrator_no, driver_no, car_number, car_type, memo, oper_id, person_price, extract_rate, is_extract, lostcard_price, sale_discount);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 录单维护作废
        /// </summary>
        public bool StopRecordSheet(string record_no, string branch_no, string oper_id)
        {
            // Voiding returns false both when the service refuses and when the call fails.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Record, branch and operator are forwarded unchanged.
                    ret = webService.StopRecordSheet(record_no, branch_no, oper_id);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 14 录单新增导游
        /// </summary>
        public bool InsertRecordGuide(string record_no, string guide_no, decimal other_fee)
        {
            // Adds a guide to a record sheet with an other_fee amount. The result is false if the
            // call fails.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // other_fee is sent as a decimal exactly as given.
                    ret = webService.InsertRecordGuide(record_no, guide_no, other_fee);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }
        /// <summary>
        /// Links a guide to an agency, with is_locate passed as a string flag. The result is false
        /// if the link is refused or the call fails.
        /// </summary>
        public bool InsertGuideAgency(string guide_no, string agency_no, string is_locate)
        {
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // All three values go to the service unchanged.
                    ret = webService.InsertGuideAgency(guide_no, agency_no, is_locate);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 14 录单删除导游
        /// </summary>
        public bool DeleteRecordGuide(string record_no, string guide_no)
        {
            // Removes a guide from a record sheet. The result is false when the call fails or the
            // service refuses.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The pair of record number and guide number identifies the link to remove.
                    ret = webService.DeleteRecordGuide(record_no, guide_no);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 录单导游查询
        /// </summary>
        public DataTable GetRecordGuideByNo(string record_no)
        {
            // Returns null on failure, otherwise the service's table of guides for the record.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ret = webService.GetRecordGuideByNo(record_no);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }

        /// <summary>
        /// 录单省份查询
        /// </summary>
        public DataTable GetProvinceList(string keyword)
        {
            // Returns null on failure, otherwise the service's province table filtered by keyword.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ret = webService.GetProvinceList(keyword);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }

        /// <summary>
        /// 录单查询
        /// </summary>
        public DataTable GetRecordListWithGuide(string keyword, string branchNo, string operId, string operDate)
        {
            // Same filters as GetRecordSheetList, but it calls the service's guide-joined query.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ret = webService.GetRecordListWithGuide(keyword, branchNo, operId, operDate);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }

        /// <summary>
        /// 是否已消费
        /// </summary>
        public bool IsConsume(string record_no)
        {
            // An unreachable server returns false here, which callers would read as "not
            // consumed".
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service's answer is used only when the call completed.
                    ret = webService.IsConsume(record_no);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 28提成结算分开 获取结算方式
        /// </summary>
        public DataTable GetPayWay(string keyword)
        {
            // Returns null on failure, otherwise the settlement methods matching the keyword.
            DataTable ret = new DataTable();
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ret = webService.GetPayWay(keyword);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }
        /// <summary>
        /// Same log-and-return-null pattern as GetPayWay, but the caller supplies the filter text.
        /// </summary>
        public DataTable GetPayWayByWhere(string where) {
            DataTable ret = new DataTable();
            bool isOk = false;
            try {
                if (TestConnection()) {
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The where string is forwarded exactly as given, and the service applies it.
                    ret = webService.GetPayWayByWhere(where);
                    isOk = true;
                    webService.Dispose();
                }
            } catch (Exception ex) {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return null;

            return ret;
        }

        /// <summary>
        /// 新增群导游时, 根据姓名查重, 如果重复返回提示。
        /// </summary>
        /// <returns>true出现重复，false没重复</returns>
        public bool IsGuideNameRepeat(string keyword)
        {
            // An unreachable server returns false, which reads as "no duplicate name", so a
            // duplicate check that never ran looks like a pass.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service's true or false is returned only after a completed call.
                    ret = webService.IsGuideNameRepeat(keyword);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }

        /// <summary>
        /// 新增群导游时, 根据电话查重, 如果重复返回提示。
        /// </summary>
        /// <returns>true出现重复，false没重复</returns>
        public bool IsGuidePhoneRepeat(string keyword)
        {
            // Same behavior as the name check: a failed call reports no duplicate phone.
            bool ret = false;
            bool isOk = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();

                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The phone keyword is forwarded unchanged.
                    ret = webService.IsGuidePhoneRepeat(keyword);
                    isOk = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.StackTrace, "test_connection");
            }

            if (!isOk)
                return false;

            return ret;
        }
        #endregion
    }
}
