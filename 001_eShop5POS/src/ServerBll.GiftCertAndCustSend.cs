/*
 * Forwards point-of-sale requests to a remote PosService web service proxy: order return
 * applications, refund scans, customer records, gift certificates and vouchers, member gift data,
 * delivery (send) flows, sale and pay flow lookups, and advance-payment flows. Most methods follow
 * one path: call TestConnection(), create a PosService, set its Url from
 * GetWebUrl(RetailGlobal.WebPosServicePath), make one service call, rethrow any exception, and
 * dispose the proxy. When the connection check fails, each of these methods either returns a
 * fallback for its return type (false, null, 0, "0", "0,0" or -1) or throws an exception reading
 * "断网状态,无法操作". Some member gift lookups skip the connection check, log failures with
 * Gfunc.WriteErrorLog, and return null or an empty result instead of throwing. Each call creates
 * its own proxy, and nothing is kept between calls apart from the RetailGlobal settings that are
 * read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web.Services;
using System.Data;
using eShop5POS.WebServicePosInfo;
using eShop5POS.MODEL.Account.ChargeAccount;
using Newtonsoft.Json;
using System.Windows.Forms;
using t_rm_salecust_send = eShop5POS.MODEL.t_rm_salecust_send;
using t_rm_gzcustomer_temp = eShop5POS.MODEL.t_rm_gzcustomer_temp;

namespace eShop5POS
{
    public partial class ServerBll
    {
        #region t-rm-order
        /// <summary>
        /// 发起线下申请时,校验订单状态
        /// </summary>
        public bool QueryOrderState(string billno, string orderState, string businessType, string backReason, string offline_branchNo, ref string errMsg, ref string errStatus, ref string Status, ref string refundStatus)
        {
            // Every ref argument is handed straight to the service, so after a successful call the
            // caller's errMsg, errStatus, Status and refundStatus hold whatever the server wrote.
            // Offline, they are left as the caller passed them.
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    // The initial true is always replaced by the service result before it is
                    // returned.
                    bool bReturn = true;
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service takes orderState before billno, the reverse of this method's
                    // parameter order. RetailGlobal.IsDemo is forwarded as the last argument.
                    bReturn = ws.QueryOrderState(orderState, billno, businessType, backReason, offline_branchNo, ref errMsg, ref errStatus, ref Status, ref refundStatus, RetailGlobal.IsDemo);
                    return bReturn;
                }
                catch (Exception ex)
                {
                    // Service faults reach the caller as exceptions. The finally block below still
                    // disposes the proxy before the exception leaves the method.
                    throw ex;
                }
                finally
                {
                    // Dispose runs on both the success path and the exception path, so each proxy
                    // lives for exactly one call.
                    ws.Dispose();
                }
            }
            // Offline gives false, the same value as a negative answer from the server.
            return false;
        }

        /// <summary>
        /// 更新CH订单(线下申请)
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="sheet_no"></param>
        /// <param name="curFlowID"></param>
        /// <param name="modify_oper"></param>
        /// <returns></returns>
        public bool UpdateCHOrderNewState(string strType, string sheet_no, string curFlowID, string modify_oper)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // All four arguments go through in the same order. The boolean is the server's
                    // own answer.
                    return ws.UpdateCHOrderNewState(strType, sheet_no, curFlowID, modify_oper);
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
            // Offline returns false without contacting the server.
            return false;
        }

        /// <summary>
        /// 查询线下申请情况
        /// </summary>
        /// <returns></returns>
        public string checkCHOrderNewState(string sheet_no)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The sheet number is the only argument. The reply string is returned
                    // unchanged.
                    return ws.checkCHOrderNewState(sheet_no);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return "0";
        }

        /// <summary>
        /// 查询订单申请过退款单,线上退货拦截
        /// </summary>
        public string checkOrderRetStatus(string billno)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service receives only the bill number. Whatever status text it returns
                    // is passed back as is.
                    return ws.checkOrderRetStatus(billno);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return "0";
        }

        /// <summary>
        /// 获取线下申请的退单号
        /// </summary>
        public string getCHFlowNo(string orderno)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service method called is getFlowNo, and the order number is its only
                    // argument.
                    return ws.getFlowNo(orderno);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return "0";
        }
        /// <summary>
        /// 检测是否CH有新的订单
        /// </summary>
        /// <returns></returns>
        public string CheckNewChOrderNew(string branchNo)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Only the branch number is sent. The reply string is passed through
                    // untouched.
                    return ws.CheckNewChOrderNew(branchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return "0,0";
        }

        /// <summary>
        /// 获取CH订单明细
        /// </summary>
        /// <returns></returns>
        public DataTable GetCHOrderNewDetail(string sheet_no)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The detail table comes straight from the server. No rows or columns are
                    // checked at this layer.
                    return ws.GetCHOrderNewDetail(sheet_no);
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
            // Offline returns null rather than an empty table, so callers must check for null
            // before reading Rows.
            return null;
        }

        /// <summary>
        /// 更新申请状态
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="branchNo"></param>
        /// <param name="businessType"></param>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public bool UpdateRetApplyState(string orderno, string branchNo, string businessType, string orderState)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Order number, branch, business type and state go through in this order. Both
                    // branches return explicitly.
                    return ws.UpdateRetApplyState(orderno, branchNo, businessType, orderState);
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
            else
                return false;
        }

        /// <summary>
        /// 线下退货、按订单退货、退机单退货
        /// </summary>
        public string ScanShopingNeedRefundFull(string orderNo)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Refunds for the whole order are resolved on the server from the order number
                    // alone.
                    return ws.ScanShopingNeedRefundFull(orderNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Instead of a fallback value, the offline refund path throws an Exception
                // carrying this message, so the operation stops here.
                throw new Exception("断网状态,无法操作");
            }
        }

        /// <summary>
        /// 线下退货、按订单退货、退机单退货
        /// </summary>
        public string ScanShopingNeedRefundPart(string orderNo, string dto)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // dto is forwarded as an opaque string. This layer neither builds nor checks
                    // its content.
                    return ws.ScanShopingNeedRefundPart(orderNo, dto);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Like the full refund, a partial refund cannot go ahead offline and throws the
                // same message.
                throw new Exception("断网状态,无法操作");
            }
        }

        /// <summary>
        /// 线下退货、按订单退货、退机单退货
        /// </summary>
        public string ScanShopingBeforeRefundPart(string orderNo)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Only the order number is sent. The reply string is returned unchanged.
                    return ws.ScanShopingBeforeRefundPart(orderNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Offline throws the same message as the other refund scans.
                throw new Exception("断网状态,无法操作");
            }
        }

        /// <summary>
        /// 获取平台退单信息(线上退货)
        /// </summary>
        public DataSet ScanShopingRefundOrder(string branchNo, string strwhere)
        {
            if (TestConnection())
            {
                try
                {
                    WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // strwhere is sent unchanged as a filter string together with the branch
                    // number. The result is a whole DataSet, not a single table.
                    return ws.ScanShopingRefundOrder(branchNo, strwhere);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Offline throws instead of returning null, unlike the DataTable lookups in this
                // class.
                throw new Exception("断网状态,无法操作");
            }
        }

        /// <summary>
        /// 获取商品搭售配置在线数据
        /// </summary>
        public DataTable GetCXItem(string branchNo, int days, int topN)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // days and topN are forwarded without any range check here. Zero or negative
                    // values reach the server as given.
                    return ws.GetCXItem(branchNo, days, topN);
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
            return null;
        }

        /// <summary>
        /// 更新商品搭售配置在线数据
        /// </summary>
        public DataTable UpdateCXItem()
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // No arguments are needed. The server's table is returned, or null when
                    // offline.
                    return ws.UpdateCXItem();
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
            return null;
        }

        /// <summary>
        /// 插入滚粗客户资料
        /// </summary>
        /// <param name="gzcustomer"></param>
        /// <returns></returns>
        public bool InsertGZFlow(t_rm_gzcustomer gzcustomer)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The service call's own result is ignored. true only means the call returned
                    // without throwing.
                    ws.InsertGZFlow(gzcustomer);
                    return true;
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
            // Offline returns false and nothing is sent.
            return false;
        }

        /// <summary>
        /// 更新滚粗客户资料
        /// </summary>
        public bool UpdateGZFlow(string pay_no, DataTable dtGzPay, string oper_id, List<ReceiveAccountFlow> flows)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // flows is serialized to a JSON string with Newtonsoft.Json before sending, so
                    // the server receives text rather than a typed list. A null list becomes the
                    // string "null".
                    ws.UpdateGZFlow(pay_no, dtGzPay, oper_id, JsonConvert.SerializeObject(flows));
                    // true only means that no exception was thrown. The server call returns
                    // nothing that is checked.
                    return true;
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
            return false;
        }
        #endregion

        #region t-rm-gzcustomer
        /// <summary>
        /// 插入新增的客户资料、会员资料
        /// </summary>
        /// <param name="gzcustomer"></param>
        /// <returns></returns>
        public bool InsertGZCustomer(t_rm_gzcustomer_temp gzcustomer)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The record type is the t_rm_gzcustomer_temp alias, not the t_rm_gzcustomer
                    // that InsertGZFlow sends. Any reply is ignored, and true means no exception.
                    ws.InsertGZCustomer(gzcustomer);
                    return true;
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
            // Offline gives false without contacting the server.
            return false;
        }

        /// <summary>
        /// 查询客户资料
        /// </summary>
        public DataTable GetGZCustomer(string strgzcustomer)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The whole query string is forwarded as one argument and is not parsed here.
                    return ws.GetGZCustomer(strgzcustomer);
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
            return null;
        }

        /// <summary>
        /// 获取最新的客户编号
        /// </summary>
        public string GetGZCustomerNo(string strBranchNo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The server supplies the next customer number for the branch. Offline, the
                    // result is null, not an empty string.
                    return ws.GetGZCustomerNo(strBranchNo);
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
            return null;
        }
        #endregion

        #region t-rm-gzcustomer-flow
        /// <summary>
        /// 查询客户资料
        /// </summary>
        public DataTable GetGZCustomerFlow(string strgzcustomer)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same shape as GetGZCustomer but calls the flow query. Offline returns null.
                    return ws.GetGZCustomerFlow(strgzcustomer);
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
            return null;
        }
        #endregion

        #region t_rm_giftcert
        /// <summary>
        /// 是否停业、闭店
        /// </summary>
        /// <param name="storeNo"></param>
        /// <returns></returns>
        public bool IsCloseStore(string storeNo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Offline returns false, which is the same answer as a store that is not
                    // closed.
                    return ws.IsCloseStore(storeNo);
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
            return false;
        }

        /// <summary>
        /// 根据礼品券/产品券证号查询可用的礼品券/产品券
        /// </summary>
        /// <param name="branchNo">店号</param>
        public DataTable GetPosCertficateDataTable(string certCode, string certNum, string branchNo, out string errMsg)
        {
            // errMsg is an out parameter, so it must be assigned before any return. On the offline
            // path it stays empty while null is returned.
            errMsg = string.Empty;
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // On a completed call the service writes errMsg, replacing the empty string
                    // set above.
                    return ws.GetPosCertficateDataTable(certCode, certNum, branchNo, out errMsg);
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
            return null;
        }

        /// <summary>
        /// 线下提前寻找存在的代金券
        /// </summary>
        public System.Data.DataTable IsExistGiftCertNo(string giftCertNos)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The whole giftCertNos string is sent as is. The table of certificates the
                    // server finds is returned, or null when offline.
                    return ws.IsExistGiftCertNo(giftCertNos);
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
            return null;
        }

        /// <summary>
        /// 保存t_rm_giftcert
        /// </summary>
        public int SaveGiftCertNo(string strSave)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The server's integer reply is returned. Offline also yields 0, so 0 does not
                    // separate offline from a server reply of 0.
                    return ws.SaveGiftCertNo(strSave);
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
            return 0;

        }

        /// <summary>
        /// 删除t_rm_giftcert
        /// </summary>
        public int DeleteGiftCertNo(string strDel)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same contract as SaveGiftCertNo: the server's integer, or 0 when offline.
                    return ws.DeleteGiftCertNo(strDel);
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
            return 0;
        }

        /// <summary>
        /// 更改卡状态
        /// </summary>
        /// <param name="strGiftCerts">卡号，多个卡号以逗号分隔，如 XJ170501,XJ170502</param>
        /// <param name="status">卡状态禁用-1，有效1，作废2</param>
        public int UpdateGiftCertStatus(string strGiftCerts, string status)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // status is sent as a string, for example "-1" rather than -1. Nothing here
                    // checks it against the documented values.
                    return ws.UpdateGiftCertStatus(strGiftCerts, status);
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
            return 0;
        }

        /// <summary>
        /// 根据卡号查询卡信息
        /// </summary>
        /// <param name="strGiftCertNo"></param>
        /// <returns></returns>
        public DataTable GetGiftCertInfo(string strGiftCertNo)
        {
            // No TestConnection check runs here. Any failure of the service call is rethrown to
            // the caller.
            DataTable dt = null;
            try
            {
                // The using block disposes the proxy when control leaves it, including when the
                // call throws.
                using (WebServicePosInfo.PosService service = new WebServicePosInfo.PosService())
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = service.GetGiftCertInfo(strGiftCertNo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 查询卡信息 --绑卡
        /// </summary>
        /// <param name="flowNo"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetGiftCertInfoList(string flowNo, string cardId)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // flowNo and cardId are both forwarded. Offline returns null after the finally
                    // has no proxy to dispose.
                    return ws.GetGiftCertInfoList(flowNo, cardId);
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
            return null;
        }

        /// <summary>
        /// 获取会员可用的折扣券、领用券信息
        /// </summary>
        public DataTable GetVipGiftCertInfo(string cardId)
        {
            // Errors are logged rather than thrown, so callers receive null both when the call
            // fails and when the server itself returns null.
            DataTable dt = null;
            try
            {
                using (WebServicePosInfo.PosService service = new WebServicePosInfo.PosService())
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = service.GetVipGiftCertInfo(cardId);
                }
            }
            catch (Exception ex)
            {
                // The log entry holds the stack trace under a fixed Chinese label, and the
                // exception is then swallowed.
                Gfunc.WriteErrorLog(string.Format("获取会员可用的折扣券、领用券信息:{0}", ex.StackTrace));
            }
            return dt;
        }
        /// <summary>
        /// Same shape as GetVipGiftCertInfo but calls GetVipGiftCertInfoNew: there is no connection
        /// check, the proxy is disposed by using, and a failure is logged and null returned.
        /// </summary>
        public DataTable GetVipGiftCertInfoNew(string cardId)
        {
            DataTable dt = null;
            try
            {
                using (WebServicePosInfo.PosService service = new WebServicePosInfo.PosService())
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = service.GetVipGiftCertInfoNew(cardId);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("获取会员所有未使用过的代金券信息:{0}", ex.StackTrace));
            }
            return dt;
        }

        /// <summary>
        /// 获取会员累积买满赠送的单号及可赠送商品数
        /// </summary>
        public string GetVipCumalativeFullGiftGoodsDic(string cardId, string cardType)
        {
            // The result stays null unless the service call completes, so null signals either a
            // failure or a null server reply.
            string cumullateNos = null;
            try
            {
                using (WebServicePosInfo.PosService service = new WebServicePosInfo.PosService())
                {
                    // The URL comes from RetailGlobal.ServerBll.GetWebUrl rather than from this
                    // instance's own GetWebUrl.
                    service.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The branch is taken from RetailGlobal.BranchNo, not from a parameter, so the
                    // lookup is always scoped to the current terminal's branch.
                    cumullateNos = service.GetVipCumalativeFullGiftGoodsDic(cardId, cardType, RetailGlobal.BranchNo);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("获取会员累积买满赠送的单号及可赠送商品数信息:{0}", ex.StackTrace));
            }
            return cumullateNos;
        }

        /// <summary>
        /// 获取会员赠送的商品信息
        /// </summary>
        public DataTable GetVipGiftGoodsInfo(string cardId)
        {
            DataTable dt = null;
            try
            {
                using (WebServicePosInfo.PosService service = new WebServicePosInfo.PosService())
                {
                    service.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Also uses RetailGlobal.BranchNo as the branch. A failure is logged and null
                    // returned.
                    dt = service.GetVipGiftGoodsInfo(cardId, RetailGlobal.BranchNo);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("获取会员赠送的商品信息:{0}", ex.StackTrace));
            }
            return dt;
        }

        /// <summary>
        /// 累积买满赠送的单号及可赠送商品数信息
        /// </summary>
        public DataTable GetVipCumalativeFullGiftGoodsInfo(string sheets)
        {
            DataTable dt = null;
            try
            {
                using (WebServicePosInfo.PosService service = new WebServicePosInfo.PosService())
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // sheets is forwarded as one string. A failure leaves dt as null after
                    // logging.
                    dt = service.GetVipCumalativeFullGiftGoodsInfo(sheets);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("累积买满赠送的单号及可赠送商品数信息:{0}", ex.StackTrace));
            }
            return dt;
        }

        /// <summary>
        /// 更新满额赠券流水号
        /// </summary>
        public void UpdateGiftCertSendFlow(string strGiftCertNo, string sendFlowNo)
        {
            // Being void, this method gives an offline caller no signal: the update is simply
            // skipped.
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The certificate numbers and the send flow number go through unchanged.
                    ws.UpdateGiftCertSendFlow(strGiftCertNo, sendFlowNo);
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
        /// 通过销售流水获取相应的卡、券信息
        /// </summary>
        /// <param name="saleFlowNo">销售流水号</param>
        /// <returns></returns>
        public DataTable GetGiftCertInfoBySaleFlowNo(string saleFlowNo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The sale flow number alone selects the card and certificate rows. Offline
                    // returns null.
                    return ws.GetGiftCertInfoBySaleFlowNo(saleFlowNo);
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
            return null;
        }

        /// <summary>
        /// 礼券赠送是否限制门店
        /// </summary>
        public bool IsLimitSendBranch(string certCode, string branchNo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The server decides the restriction for the certificate code and branch.
                    // Offline returns false.
                    return ws.IsLimitSendBranch(certCode, branchNo);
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
            return false;
        }

        /// <summary>
        /// 获取赠送券数量
        /// </summary>
        public int GetSendedGiftNum(string certCode)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The server's count is returned. Offline gives 0, the same as a count of
                    // zero.
                    return ws.GetSendedGiftNum(certCode);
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
            return 0;
        }

        /// <summary>
        /// 获取积分、代金券、折扣券、满额礼品、赠券等赠送信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="cardType"></param>
        /// <param name="vipCreditAmt"></param>
        /// <param name="isNoticeGiftInfo">1换行显示赠送信息，0单行显示赠送信息</param>
        /// <returns></returns>
        public DataSet GetVipGiftInfo(string cardId, string cardType, decimal vipCreditAmt,bool isNoticeGiftInfo)
        {
            // ds starts as an empty DataSet, so offline or after a caught error the caller gets an
            // empty set rather than null.
            DataSet ds = new DataSet();
            // The RetailGlobal.IsConnectonServer flag is read here instead of calling
            // TestConnection.
            if (RetailGlobal.IsConnectonServer)
            {
                try
                {
                    using (WebServicePosInfo.PosService service = new WebServicePosInfo.PosService())
                    {
                        service.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
                        // isNoticeGiftInfo is sent as a bool, and RetailGlobal.BranchNo is
                        // appended as the branch. The server's DataSet replaces the empty one.
                        ds = service.GetVipGiftInfo(cardId, cardType, vipCreditAmt, isNoticeGiftInfo, RetailGlobal.BranchNo);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, and the empty DataSet created above is
                    // returned.
                    Gfunc.WriteErrorLog(string.Format("获取会员相关赠送（一次性获取，为了加快会员录入）:{0}", ex.StackTrace));
                }
            }
            return ds;
        }

        /// <summary>
        /// 上传会员生日折让方案流水
        /// </summary>
        /// <param name="dtFlow"></param>
        public bool UploadVipBirthdayPlanFlow(DataTable dtFlow)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The whole flow table is uploaded in one call. The boolean reply is the
                    // server's.
                    return ws.UploadVipBirthdayPlanFlow(dtFlow);
                }
                catch (Exception)
                {
                    // A bare throw rethrows the same exception object, keeping its original stack
                    // trace.
                    throw;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            // Offline returns false and uploads nothing.
            return false;
        }

        /// <summary>
        /// 判断会员是否已经享受过生日折扣
        /// </summary>
        /// <param name="vipCardId">会员卡号</param>
        /// <returns></returns>
        public bool IsTheMembersEnjoyedABirthdayDiscount(string vipCardId)
        {
            // There is no connection check. result stays false unless the service answers true.
            bool result = false;
            try
            {
                // The proxy is created inside try, so an exception from the constructor or from
                // setting Url is also caught below.
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                result = ws.IsTheMembersEnjoyedABirthdayDiscount(vipCardId);
            }
            catch (Exception ex)
            {
                // Any failure is treated as false, so an unreachable server makes the member look
                // as if the birthday discount was not yet used.
                result = false;
                Gfunc.WriteErrorLog(string.Format("IsTheMembersEnjoyedABirthdayDiscount:{0}", ex.StackTrace));
            }
            return result;
        }

        /// <summary>
        /// 插入外送流水信息
        /// </summary>
        /// <param name="send"></param>
        /// <returns></returns>
        public bool InsertCSFlow(t_rm_salecust_send send)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The send record is passed as a whole, and the server's boolean reply is
                    // returned.
                    return ws.InsertCSFlow(send);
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
            return false;
        }

        /// <summary>
        /// 更新外送流水
        /// </summary>
        public bool UpdateCSFlow(string pay_no)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The reply is ignored. true only means the call completed without an
                    // exception.
                    ws.UpdateCSFlow(pay_no);
                    return true;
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
            // Offline returns false and no update is sent.
            return false;
        }

        /// <summary>
        /// 查询外送销售明细
        /// </summary>
        public DataTable GetCSOrderNewDetail(string branch_no, string pay_flag, string flow_no)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // branch_no, pay_flag and flow_no are all forwarded. Offline returns null.
                    return ws.GetCSOrderNewDetail(branch_no, pay_flag, flow_no);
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
            return null;
        }
        #endregion

        #region  t-rm-saleflow
        /// <summary>
        /// 小票外送明细，直接查询服务，为了换货的能够及时查询出差价信息
        /// </summary>
        public DataTable GetSaleFlowInfo(string branchNo, string flowNo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The branch number and flow number go straight to the server. No local data
                    // is consulted.
                    return service.GetSaleFlowInfo(branchNo, flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    service.Dispose();
                }
            }
            // Offline returns null, so callers must guard before reading Rows.
            return null;
        }

        /// <summary>
        ///获取支付方式明细
        /// </summary>
        public DataTable GetPayFlowDetails(string branchNo, string flowNo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Queries the server's pay flow details for one branch and flow. Offline
                    // returns null.
                    return service.GetPayFlowDetails(branchNo, flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    service.Dispose();
                }
            }
            return null;
        }
        #endregion

        #region t-rm-salecust-send
        /// <summary>
        /// 更新外送单
        /// </summary>
        /// <param name="model"></param>
        public bool CusSend_Update(t_rm_salecust_send model)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The whole model is sent, and the server's boolean reply is returned.
                    return ws.CusSend_Update(model);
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
            return false;
        }

        /// <summary>
        /// 生成数据实体
        /// </summary>
        /// <returns></returns>
        public t_rm_salecust_send DataRowToIEntity(DataRow row)
        {
            // Maps one row to a t_rm_salecust_send by column name. The row[...] indexer throws if
            // a listed column is absent from the table, and each value is converted by the
            // SIString.Try* helper for its type (string, decimal or DateTime). No service call is
            // made. GetCusSendEntity uses this for the first row of WsGetSelect.
            return new t_rm_salecust_send
            {
                flow_no = SIString.TryStr(row["flow_no"]),
                take_change = SIString.TryDec(row["take_change"]),
                send_oper = SIString.TryStr(row["send_oper"]),
                sale_amt = SIString.TryDec(row["sale_amt"]),
                pay_flag = SIString.TryStr(row["pay_flag"]),
                oper_id = SIString.TryStr(row["oper_id"]),
                oper_date = SIString.TryDateTime(row["oper_date"]),
                real_date = SIString.TryDateTime(row["real_date"]),
                branch_no = SIString.TryStr(row["branch_no"]),
                cust_name = SIString.TryStr(row["cust_name"]),
                cust_man = SIString.TryStr(row["cust_man"]),
                cust_addr = SIString.TryStr(row["cust_addr"]),
                cust_tel = SIString.TryStr(row["cust_tel"]),
                cust_other1 = SIString.TryStr(row["cust_other1"]),
                cust_other2 = SIString.TryStr(row["cust_other2"]),
                cust_other3 = SIString.TryStr(row["cust_other3"]),
            };
        }

        /// <summary>
        /// 获取外送单信息
        /// </summary>
        /// <returns></returns>
        public t_rm_salecust_send GetCusSendEntity(string branch_no, string flow_no)
        {
            // ret stays null unless the server returns at least one row.
            t_rm_salecust_send ret = null;
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // WsGetSelect selects the send record by branch and flow number. The same
                    // query also feeds GetCusSendStauts.
                    DataTable dt = ws.WsGetSelect(branch_no, flow_no);
                    // Only the first row is mapped, and any further rows are ignored.
                    if (dt.Rows.Count > 0)
                    {
                        ret = DataRowToIEntity(dt.Rows[0]);
                    }
                    // With zero rows this returns null, the same as the offline path.
                    return ret;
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
            return null;
        }

        /// <summary>
        /// 获取外送单状态
        /// </summary>
        public int GetCusSendStauts(string branch_no, string flow_no)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The same WsGetSelect query as GetCusSendEntity, but here only the pay_flag
                    // column is read.
                    DataTable dt = ws.WsGetSelect(branch_no, flow_no);
                    // Result codes: -1 offline, 0 when there are no rows or no table, and
                    // otherwise a pay_flag value.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        int result = 0;
                        foreach (DataRow row in dt.Rows)
                        {
                            // Each pass overwrites result, so the last row wins. For example, rows
                            // with pay_flag "1" and " 2 " give 2 after Trim. A value that is not
                            // numeric makes Convert.ToInt32 throw, and that exception is rethrown.
                            result = Convert.ToInt32(row["pay_flag"].ToString().Trim());
                        }
                        return result;
                    }
                    else return 0;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 获取外送订单的退付款信息
        /// </summary>
        public int GetReturnPayByCustSend(string branchNo, string flowNo)
        {
            // Result codes: 1 when no matching return payment is found, 0 when one is found, and
            // -1 when offline.
            int result = 1;
            // Both lookups below run only when TestConnection succeeds. Offline returns -1 without
            // consulting local data.
            if (TestConnection())
            {
                try
                {
                    // The local data is checked first. The server is queried only when the local
                    // table is null or has no rows.
                    DataTable dt = RetailGlobal.Bll.GetPayFlowDetailsByReturn(branchNo, flowNo);//本地
                    if (dt == null || dt.Rows.Count <= 0)
                        dt = GetReturnPay(branchNo, flowNo);//服务器
                    // When both sources yield nothing, result stays 1.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            // A match needs memo equal to "外送退单" and voucher_no equal to flowNo,
                            // both after trimming. For example, a row with memo "外送退单" and
                            // voucher_no " X1 " matches flowNo "X1", giving 0 and leaving the loop
                            // at the first match.
                            if (row["memo"].ToString().Trim() == "外送退单"
                            && row["voucher_no"].ToString().Trim() == flowNo)
                            {
                                result = 0; break;
                            }
                            else result = 1;
                        }
                    }
                    else result = 1;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                result = -1;
            }
            return result;
        }
        #endregion

        #region 销售核销
        /// <summary>
        /// 保存销售商品(含金彩行)
        /// </summary>
        public bool SavePosJcItemStock(DataTable dtSale, bool isJC)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The sale table and the isJC flag go to the server in one call. The boolean
                    // reply is returned.
                    return ws.SavePosJcItemStock(dtSale, isJC);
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
            return false;
        }

        /// <summary>
        /// 检查会员卡年费、首次开卡收费...
        /// </summary>
        public bool KZFunCheck()
        {
            // The branch and cashier come from RetailGlobal, not from parameters. There is no
            // connection check, so an unreachable server surfaces as a rethrown exception.
            string branchNo = RetailGlobal.BranchNo;
            string cashierNo = RetailGlobal.CashierNo;
            WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
            try
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The server's boolean answer is returned as is, and the proxy is disposed in
                // finally.
                bool result = ws.KZFunCheck(branchNo, cashierNo);
                return result;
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
        #endregion
        #region 垫付金删除
        /// <summary>
        /// Deletes advance-payment sale flows by voucher number on the server and returns the
        /// server's integer result, or 0 when offline.
        /// </summary>
        public int DelPdjSaleflow(List<string> voucherNoList)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The List is copied into an array for the proxy. A null list throws
                    // NullReferenceException here, which is then rethrown.
                    return ws.DelPdjSaleflow(voucherNoList.ToArray());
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
            return 0;
        }

        /// <summary>
        /// Fetches advance-payment sale flows for a branch, number and date range from the server,
        /// or null when offline. The dates are forwarded without checking that beginDate precedes
        /// endDate.
        /// </summary>
        public DataTable GetPdjSaleflow(string branch_no, string number, DateTime beginDate, DateTime endDate)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetPdjSaleflow(branch_no, number, beginDate, endDate);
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
            return null;
        }
        /// <summary>
        /// 更新垫付金销售旗标
        /// </summary>
        /// <param name="flowNoList"></param>
        /// <returns></returns>
        public bool UpdatePdjSaleflowFlag(string branch_no, string[] flowNoList)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The flow number array goes through unchanged with the branch number. The
                    // server's boolean reply is returned.
                    return ws.UpdatePdjSaleflowFlag(branch_no, flowNoList);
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
            // Offline returns false and no flags are changed.
            return false;
        }
        #endregion
    }
}
