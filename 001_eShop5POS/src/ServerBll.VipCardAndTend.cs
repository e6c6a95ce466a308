/*
 * Wraps calls to the remote POS web service for member cards, stored-value tender cards, customer
 * orders, returns, credit accounts, points, messages and registration. Most methods follow one
 * pattern: check TestConnection, create a PosService, point its Url at
 * GetWebUrl(RetailGlobal.WebPosServicePath), make the remote call of the same name and dispose the
 * proxy in finally. The methods differ in what they do when the server can't be reached. The
 * member lookups fall back to the local store in RetailGlobal.Bll, while most others return a
 * fixed sentinel such as null, false, 0 or -1. Most remote failures are rethrown to the caller,
 * but GetSingleVipCard, GetSingleAllVipCard, GetSingleVipAndGiftAndOldSaleFlow, AgentName,
 * LockNetCheck and GetGZVipAllAmt handle them inside the method.
 */
using System;
using System.Collections.Generic;
using eShop5POS.Common;
using System.Data;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    public partial class ServerBll
    {
        /// <summary>
        /// 获取单个会员信息(离线支持)
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="vipFlag"></param>
        /// <param name="vipAccDctType"></param>
        /// <param name="cardN"></param>
        /// <returns></returns>
        public DataTable GetSingleVipCardOther(string cardNo, int vipFlag, string vipAccDctType,bool cardN)
        {
            #region 最新获取会员的写法
            
            // Online, the remote lookup gets the area-management flag and the current branch
            // instead of vipFlag, so vipFlag only matters on the offline path. A remote failure is
            // rethrown and does not fall back to the local store; only a failed connection test
            // does.
            if (this.TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    // The URL is set on every new proxy because each call builds its own
                    // PosService instance.
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);   
                    return service.GetSingleVipCardOther(cardNo, RetailGlobal.IsVipManageByArea, vipAccDctType, RetailGlobal.BranchNo,cardN);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Dispose runs in finally, so the proxy is released both after a return and
                    // after a rethrown exception.
                    service.Dispose();
                }
            }
            
            else
            {
                // Offline, any vipFlag above 1 returns null with no local lookup, so callers must
                // handle a null table. For example, vipFlag 2 yields null, while 0 or 1 reads the
                // local card.
                if (vipFlag > 1)
                {
                    return null;
                }

                // The local fallback takes no cardN argument, so that option has no effect when
                // the server is unreachable.
                return RetailGlobal.Bll.GetSingleVipCard(cardNo, vipFlag, vipAccDctType);
            }
            #endregion
        }

        /// <summary>
        /// 获取单个会员信息(离线支持)
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="vipFlag"></param>
        /// <param name="vipAccDctType"></param>
        /// <param name="cardN"></param>
        /// <returns></returns>
        public DataTable GetSingleVipCardOtherAlone(string cardNo, int vipFlag, string vipAccDctType,bool cardN)
        {
            #region 最新获取会员的写法

            // Same flow as GetSingleVipCardOther but calls the remote Alone variant. The offline
            // branch is identical, with a null result for vipFlag above 1 and otherwise the local
            // GetSingleVipCard.
            if (this.TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetSingleVipCardOtherAlone(cardNo, RetailGlobal.IsVipManageByArea, vipAccDctType, RetailGlobal.BranchNo, cardN);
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

            else
            {
                // vipFlag above 1 cannot be served offline, so null is returned.
                if (vipFlag > 1)
                {
                    return null;
                }
                return RetailGlobal.Bll.GetSingleVipCard(cardNo, vipFlag, vipAccDctType);
            }
            #endregion
        }

        /// <summary>
        /// 获取单个会员信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="vipFlag"></param>
        /// <param name="vipAccDctType"></param>
        /// <returns></returns>
        public DataTable GetSingleVipCard(string cardNo, int vipFlag, string vipAccDctType)
        {
            // isWeb is set to true only after the remote call returns. Any exception, whether from
            // TestConnection, GetWebUrl or the service, therefore leaves it false and sends
            // control to the local fallback below.
            bool isWeb = false; //指定是否有异常
            DataTable dataTable = null;
            //如果网络可用
            try
            {
                if (TestConnection())
                {
                    using (WebServicePosInfo.PosService serviceC = new WebServicePosInfo.PosService())
                    {
                        serviceC.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        // Unlike the Other variants, this call passes vipFlag to the server as
                        // well as the branch and area flag.
                        dataTable = serviceC.GetSingleVipCard(cardNo, RetailGlobal.IsVipManageByArea, vipFlag, vipAccDctType, RetailGlobal.BranchNo);
                        // A remote result of null still sets isWeb, so a null from the server is
                        // returned as is rather than retried locally.
                        isWeb = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged with only the stack trace and then swallowed, so a server
                // error turns into a local lookup instead of reaching the caller.
                Gfunc.WriteErrorLog(string.Format("取会员信息[按卡ID]:{0}", ex.StackTrace));
            }

            // Reached when the connection test failed or the remote call threw. The same vipFlag
            // rule as the other lookups applies: above 1 gives null, otherwise the local table.
            if (!isWeb)
            {
                //如果外网不可用
                if (vipFlag > 1)
                {
                    dataTable = null;
                }
                else
                {
                    dataTable = RetailGlobal.Bll.GetSingleVipCard(cardNo, vipFlag, vipAccDctType);
                }
            }

            return dataTable;
        }

        /// <summary>
        /// 获取会员批发价分类折扣（只取本地数据）
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public DataTable GetVipTypeClsDiscount(string vipType)
        {
            //会员批发价本地化改造
            return RetailGlobal.Bll.GetVipTypeClsDiscountLocal(vipType);
            
        }

        /// <summary>
        /// 获取单个会员信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="vipFlag"></param>
        /// <param name="vipAccDctType"></param>
        /// <returns></returns>
        public DataTable GetSingleAllVipCardOther(string cardNo, int vipFlag, string vipAccDctType,bool cardN)
        {
            // Passes both vipFlag and cardN to the server. As in GetSingleVipCardOther, a remote
            // exception is rethrown and only a failed connection test reaches the local fallback.
            if (TestConnection())
            {
                WebServicePosInfo.PosService serviceC = new WebServicePosInfo.PosService();
                try
                {
                    serviceC.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return serviceC.GetSingleAllVipCardOther(cardNo, RetailGlobal.IsVipManageByArea, vipFlag, vipAccDctType, RetailGlobal.BranchNo, cardN);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    serviceC.Dispose();
                }
            }
            else
            {
                // Offline rule: vipFlag above 1 returns null, and lower values read the local
                // all-card table without cardN.
                if (vipFlag > 1)
                {
                    return null;
                }
                return RetailGlobal.Bll.GetSingleAllVipCard(cardNo, vipFlag, vipAccDctType);
            }

        }

        /// <summary>
        /// 获取会员的礼品券和销售返回信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="vipFlag"></param>
        /// <param name="vipAccDctType"></param>
        /// <returns></returns>
        public DataSet GetSingleVipAndGiftAndOldSaleFlow(string cardNo, int vipFlag, string vipAccDctType)
        {
            // The DataSet starts empty and is returned as is when offline or when the remote call
            // throws. Callers always get a non-null DataSet, but possibly with no tables, and
            // there is no local fallback.
            DataSet ds = new DataSet();
            try
            {
                if (TestConnection())
                {
                    // The proxy is built inline with an object initializer that sets Url before
                    // the call. The gift-notice setting from RetailGlobal is sent along so the
                    // server can decide whether to include gift information.
                    ds = new WebServicePosInfo.PosService() { Url = GetWebUrl(RetailGlobal.WebPosServicePath) }.GetSingleVipAndGiftAndOldSaleFlow(cardNo, RetailGlobal.IsVipManageByArea, vipFlag, vipAccDctType, RetailGlobal.BranchNo, RetailGlobal.IsNoticeGiftInfo);
                }
                return ds;
            }
            catch (Exception)
            {
                // Every exception is swallowed here and the caller sees the same empty DataSet as
                // in the offline case.
                return ds;
            }
        }

        /// <summary>
        /// 获取单个会员信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="vipFlag"></param>
        /// <param name="vipAccDctType"></param>
        /// <returns></returns>
        public DataTable GetSingleAllVipCard(string cardNo, int vipFlag, string vipAccDctType)
        {
            // This empty table is only a placeholder. The method returns it only when flag ends up
            // true, in which case it has already been replaced by the remote result.
            DataTable dataTable = new DataTable();
            bool flag = false;

            try
            {
                //如果网络可用
                if (TestConnection())
                {
                    dataTable = new WebServicePosInfo.PosService() { Url = GetWebUrl(RetailGlobal.WebPosServicePath) }.GetSingleAllVipCard(cardNo, RetailGlobal.IsVipManageByArea, vipFlag, vipAccDctType, RetailGlobal.BranchNo);
                    // flag marks a completed remote call. If the call throws, flag stays false and
                    // the local path below is used.
                    flag = true;
                }
            }
            catch (Exception)
            {
            }

            // Covers both a failed connection test and a swallowed remote exception. vipFlag above
            // 1 gives null, otherwise the local GetSingleAllVipCard result.
            if (!flag)
            {
                //如果外网不可用
                if (vipFlag > 1)
                {
                    return null;
                }
                return RetailGlobal.Bll.GetSingleAllVipCard(cardNo, vipFlag, vipAccDctType);
            }
            return dataTable;
        }

        /// <summary>
        /// 会员积分 只供离线积分调用
        /// </summary>
        /// <param name="model"></param>
        /// <param name="addScore"></param>
        /// <returns></returns>
        public int AddScore1(WebServicePosInfo.t_rm_vip_info model, decimal addScore)
        {
            // Without a connection no score is added and 0 is returned, so the caller cannot tell
            // an offline skip apart from a remote result of 0. A remote exception is rethrown
            // after the proxy is disposed.
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.AddScore(model, addScore);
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
            return 0;
        }

        /// <summary>
        /// 查询顾客未返还金额
        /// </summary>
        /// <param name="card_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public decimal GetGZNotPay(string card_no, string branch_no)
        {
            // Offline, the unpaid amount is read from the local store through RetailGlobal.Bll
            // with the same card and branch arguments. A remote failure is rethrown rather than
            // falling back.
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetGZNotPay(card_no, branch_no);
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
            return RetailGlobal.Bll.GetGZNotPay(card_no, branch_no);
        }

        /// <summary>
        /// 获取会员批发价商品清单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="vipNum"></param>
        /// <returns></returns>
        public DataTable GetGoodsByVip(string branchNo, decimal vipNum)
        {

            // There is no local copy of this list, so null is returned offline.
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetGoodsByVip(branchNo, vipNum);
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Online, calls the remote method GetValueTendByVipNoIsExpired with the expiry filter.
        /// Offline it returns null, and remote errors propagate after the proxy is disposed.
        /// </summary>
        public DataTable GetValueTendByVipNo(string cardID, bool isExpired)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetValueTendByVipNoIsExpired(cardID, isExpired);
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Offline returns -1 so callers can tell "no connection" apart from the value the server
        /// sends back for the card and item check.
        /// </summary>
        public int CheckDelTendVip(string cardId, string itemNo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.CheckDelTendVip(cardId, itemNo);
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
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// The list is copied to an array because the proxy method takes an array. A null list
        /// throws inside the try, and that exception is rethrown after Dispose.
        /// </summary>
        public int UpTendVipInfo(string card_id, List<WebServicePosInfo.t_rm_tend_vip_info> mod)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.UpTendVipInfo(card_id, mod.ToArray());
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
            else
            {
                // -1 signals that no update was attempted because the server was unreachable.
                return -1;
            }
        }

        /// <summary>
        /// 规则卡储值支付处理
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <param name="cashierNo"></param>
        /// <param name="saleMan"></param>
        /// <param name="cardId"></param>
        /// <param name="cardNo"></param>
        /// <param name="dtTendVipInfo"></param>
        /// <returns></returns>
        public bool SVPPay(string branchNo, string flowNo, string cashierNo, string saleMan, string cardId, string cardNo, DataTable dtTendVipInfo)
        {
            // Stored-value payment is done only on the server. Offline it returns false without
            // recording anything, which is the same value the server could return for a refused
            // payment.
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.SVPPay(branchNo, flowNo, cashierNo, saleMan, cardId, cardNo, dtTendVipInfo);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reverses a stored-value tender on the server with the same arguments as SVPPay. Offline
        /// it returns false and nothing is reversed.
        /// </summary>
        public bool ReturnTend(string branchNo, string flowNo, string cashierNo, string saleMan, string cardId, string cardNo, DataTable dtTendVipInfo)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.ReturnTend(branchNo, flowNo, cashierNo, saleMan, cardId, cardNo, dtTendVipInfo);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Offline returns false, so a sheet number is reported as not found whenever the server
        /// can't be reached.
        /// </summary>
        public bool IsTendSheetNO(string sheetNO)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.IsTendSheetNO(sheetNO);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a sheet number against a specific card on the server. Offline it returns false,
        /// just like a sheet that was not found.
        /// </summary>
        public bool IsTendVipSheetNO(string sheetNO, string cardID)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.IsTendVipSheetNO(sheetNO, cardID);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Offline returns false, which callers will read as "flow number does not exist".
        /// </summary>
        public bool IsExistEvmetorPayFlowNo(string value)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.IsExistEvmetorPayFlowNo(value);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// isContainOverdue defaults to true, so callers that omit it also get overdue entries. The
        /// call goes to the remote GeteShop5TendVipInfoList, and offline the result is null.
        /// </summary>
        public DataTable GetTendVipInfoList(string card_id, string card_no, bool isContainOverdue = true)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GeteShop5TendVipInfoList(card_id, card_no, isContainOverdue);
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same as GetTendVipInfoList but filters by a search condition string passed through
        /// unchanged. Offline the result is null.
        /// </summary>
        public DataTable GetTendVipInfoListOfSearch(string card_id, string condition, bool isContainOverdue = true)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GeteShop5TendVipInfoListOfSearch(card_id, condition, isContainOverdue);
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the server's tender item table for the card, or null when the connection test
        /// fails.
        /// </summary>
        public DataTable GetSaleTendItem(string card_id)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetSaleTendItem(card_id);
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the master record and its details as one call, with the list turned into an array
        /// for the proxy. The string from the server is returned, and null means the server was
        /// unreachable.
        /// </summary>
        public string InFillTendInfo(WebServicePosInfo.t_rm_tend_vip_conver_master mod, List<WebServicePosInfo.t_rm_tend_vip_conver_detail> detailList)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.InFillTendInfo(mod, detailList.ToArray());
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Update counterpart of InFillTendInfo. Offline it returns false without touching the
        /// server.
        /// </summary>
        public bool UpFillTendInfo(WebServicePosInfo.t_rm_tend_vip_conver_master mod, List<WebServicePosInfo.t_rm_tend_vip_conver_detail> detailList)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.UpFillTendInfo(mod, detailList.ToArray());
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Approves the given sheet on the server under confirm_man. Offline it returns false.
        /// </summary>
        public bool AppTendSheet(string SheetNO, string confirm_man)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.AppTendSheet(SheetNO, confirm_man);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Records a stored-value payment flow on the server for the shift, card, payment method
        /// and amount. Offline it returns false and nothing is written locally.
        /// </summary>
        public bool InTendVipPayFlow(string branchNo, string cashierNO, string shiftNumber, string flowNO, string cardId, string cardNo, string payWay, decimal payAmt)
        {
            if (TestConnection())
            {
                WebServicePosInfo.PosService service = new WebServicePosInfo.PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.InTendVipPayFlow(branchNo, cashierNO, shiftNumber, flowNO, cardId, cardNo, payWay, payAmt);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SavePosCusOrder(DataSet ds)
        {
            // Orders are saved only to the server. Without a connection the method returns false.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.SavePosCusOrder(ds);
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
            return false;
        }

        /// <summary>
        /// 补定金
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SavePosCusAmt(DataSet ds)
        {
            // Adds a deposit through the server. Offline it returns false.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.SavePosCusAmt(ds);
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
            return false;
        }

        /// <summary>
        /// 保存配送扫描(保存退库扫描 isJC false退库 true收缴)配送的isJC false普通 true 签收)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DataTable SavePosLuggage(DataSet ds, bool isJC, string returnFlow, string saleMan)
        {
            // isJC switches the meaning on the server side, as the summary describes for return
            // and delivery scans. The call goes to SavePosLuggageEShop5, and offline the result is
            // null.
            if (this.TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.SavePosLuggageEShop5(ds, isJC, returnFlow, saleMan);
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

        /// <summary>
        /// 获取购物车订单
        /// </summary>
        /// <param name="flow_no"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetPosCusOrder(string flow_no, string branchNo)
        {
            // Fetches the stored cart order by flow number and branch. Offline it returns null.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetPosCusOrder(flow_no, branchNo);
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 订单退货
        /// </summary>
        /// <param name="newFlowNo"></param>
        /// <param name="oldFlowNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="counterNo"></param>
        /// <returns></returns>
        public bool ReturnPosCusOrder(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan, decimal orderAmt)
        {
            // The proxy is created inside the try here and there is no finally block. Offline the
            // method returns false, and remote errors are rethrown.
            if (TestConnection())
            {
                try
                {
                    PosService service = new PosService();
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.ReturnPosCusOrder(newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan, orderAmt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return false;
        }

        /// <summary>
        /// 订单退货(含支付方式)
        /// </summary>
        /// <param name="newFlowNo"></param>
        /// <param name="oldFlowNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="counterNo"></param>
        /// <returns></returns>
        public bool ReturnPosCusOrderWithPayWay(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan, decimal orderAmt, ref string payWay,string payCard)
        {
            // payWay is passed by ref, so the server's value replaces the caller's string after a
            // successful call. Offline, payWay keeps the caller's value and the method returns
            // false.
            if (TestConnection())
            {
                try
                {
                    PosService service = new PosService();
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.ReturnPosCusOrderWithPayWay(newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan, orderAmt,ref payWay, payCard);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return false;
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="newFlowNo"></param>
        /// <param name="oldFlowNo"></param>
        /// <param name="outDate"></param>
        /// <returns></returns>
        public bool UpdateCusOrder(string newFlowNo, string oldFlowNo, DateTime outDate)
        {
            // Moves the order from oldFlowNo to newFlowNo with the given out date on the server.
            // Offline it returns false.
            if (TestConnection())
            {
                try
                {
                    PosService service = new PosService();
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.UpdateCusOrder(newFlowNo, oldFlowNo, outDate);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return false;
        }

        /// <summary>
        /// Cancel variant of UpdateCusOrder with the same arguments. Offline it returns false.
        /// </summary>
        public bool UpdateCusOrderForCancel(string newFlowNo, string oldFlowNo, DateTime outDate)
        {
            if (TestConnection())
            {
                try
                {
                    PosService service = new PosService();
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.UpdateCusOrderForCancel(newFlowNo, oldFlowNo, outDate);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return false;
        }

        /// <summary>
        /// There is no connection test here, so an unreachable server surfaces as an exception from
        /// the remote call rather than a sentinel value.
        /// </summary>
        public DataSet GetPayCash(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            try
            {
                PosService service = new PosService();
                service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return service.GetPayCash(branchNo, cashierId, dtFrom, dtTo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 记录白中备相关信息
        /// 
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="macAddr"></param>
        /// <param name="ipAddr"></param>
        /// <param name="branchNo"></param>
        /// <param name="operID"></param>
        /// <param name="tradeV"></param>
        /// <returns></returns>
        public string LockRegister(string operType, string macAddr, string ipAddr, string branchNo, string operID, string tradeV)
        {
            return "";
        }

        /// <summary>
        /// 记录白中备相关信息
        /// 
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="macAddr"></param>
        /// <param name="ipAddr"></param>
        /// <param name="branchNo"></param>
        /// <param name="operID"></param>
        /// <param name="tradeV"></param>
        /// <returns></returns>
        public string LockRegisterV2(string operType, string macAddr, string ipAddr, string branchNo, string operID, string tradeV)
        {
            // There is no connection test, and the proxy is disposed in finally whether the call
            // succeeds or throws.
            string status = "";
            PosService service = new PosService();
            try
            {
                service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The JSON request is built by string concatenation. macAddr is sent as sysGuid,
                // and RetailGlobal.DynamicKey is added as dynamicKey.
                string json = "{\"type\":\"" + operType + "\",\"sysGuid\":\"" + macAddr + "\",\"branchNo\":\"" + branchNo + "\",\"operId\":\"" + operID + "\",\"tradeV\":\"" + tradeV + "\",\"dynamicKey\":\"" + RetailGlobal.DynamicKey + "\"}";
                // The request is AES-encrypted with GB2312 text encoding and a fixed key and IV
                // before it is sent.
                string encrypted = Common.CryptoUtil.SignatureTool.AESEncrypt(json, "GB2312", "YOUR_AES_KEY_16B", "YOUR_AES_IV_16BY");
                status = service.LockRegisterV2(encrypted);
                // The reply is decrypted with the same encoding, key and IV. A reply that is not
                // valid ciphertext makes decryption throw, and that exception is rethrown.
                status = Common.CryptoUtil.SignatureTool.AESDecrypt(status, "GB2312", "YOUR_AES_KEY_16B", "YOUR_AES_IV_16BY");
                return status;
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

        /// <summary>
        /// 获取云平台名称
        /// 
        /// </summary>
        /// <returns></returns>
        public string LicenseV()
        {
            // Returns the server's license string. There is no connection test, so a failure
            // throws.
            string status = "";
            PosService service = new PosService();
            try
            {
                service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                status = service.GetLicenseV();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                service.Dispose();
            }
            return status;
        }

        /// <summary>
        /// 获取代理商名称
        /// 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="operID"></param>
        /// <param name="tradeV"></param>
        /// <returns></returns>
        public string AgentName(string branchNo, string operID, string tradeV)
        {
            string agentInfo = "";

            PosService service = new PosService();
            try
            {
                service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The request JSON is sent in plain text, unlike the encrypted request in
                // LockRegisterV2.
                string json = "{\"branchNo\":\"" + branchNo + "\",\"operId\":\"" + operID + "\",\"tradeV\":\"" + tradeV + "\"}";
                // Any exception is swallowed below, so callers get an empty string when the call
                // fails.
                agentInfo = service.AgentName(json);
            }
            catch (Exception)
            {
            }
            finally
            {
                service.Dispose();
            }
            return agentInfo;
        }
        /// <summary>
        /// 网络检测
        /// </summary>
        /// <returns></returns>
        public bool LockNetCheck()
        {
            // Checks reachability with the remote TestConnection on a fresh proxy rather than this
            // class's TestConnection.
            PosService service = new PosService();
            try
            {
                service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                //设置网络超时10秒
                int interval = 10;
                // The proxy timeout is in milliseconds, so 10 seconds becomes 10 * 1000 = 10000.
                interval = interval * 1000;
                service.Timeout = interval;

                if (service.TestConnection())
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Timeouts and all other errors are reported as "not reachable" instead of being
                // thrown.
                return false;
            }
            finally
            {
                service.Dispose();
            }
        }

        #region 退换货功能调整新加接口
        /// <summary>
        /// 获取聚合支付流水服务
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowGatherWeb(string branchNo, string flowNo)
        {
            // Returns the aggregated payment flow for the sale from the server. Offline it returns
            // null.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetSaleFlowGatherWeb(branchNo, flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取退换货商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetReturnSaleFlow(string branchNo, string flowNo, string itemNo)
        {
            // Fetches the sale lines that can be returned for the given flow and item. Offline it
            // returns null.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetReturnSaleFlow(branchNo, flowNo, itemNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取订单正单的实收金额
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public decimal GetSaleFlowByAmount(string flowNo)
        {
            // Offline returns 0, so callers can't tell "no connection" apart from an amount of
            // zero.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetSaleFlowByAmount(flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取单是否是挂账单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public int GetGZHStauts(string branchNo, string billNo)
        {
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // A null bill number becomes an empty string, and each single quote is doubled
                    // so it stays inside the SQL literal. For example, A'1 becomes flow_no='A''1'.
                    // The filter also requires pay_flag='1'.
                    string strWhere = string.Format(" and flow_no='{0}' and pay_flag='1' ", (billNo ?? string.Empty).Replace("'", "''"));
                    DataTable custdt = service.GetGZHCustomer(strWhere);
                    // Any matching row means a credit bill and returns 1. No rows returns 0, and
                    // -1 below means the server could not be reached.
                    if (custdt != null && custdt.Rows.Count > 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }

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
        /// 根据挂账还款表获取挂账单信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetGZHCustomer(string strWhere)
        {
            // strWhere is passed to the server unchanged, so the caller must build a valid
            // condition, as GetGZHStauts does.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetGZHCustomer(strWhere);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Offline this returns an empty table rather than null, so callers can read
                // Rows.Count directly.
                return new DataTable();
            }
        }

        /// <summary>
        /// 获取会员的所有挂账未还款额
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public decimal GetGZVipAllAmt(string cardID)
        {
            decimal amt = 0;
            // This method uses the shared IsConnectonServer flag instead of running a connection
            // test, so it skips the server entirely once the flag is false.
            if (RetailGlobal.IsConnectonServer)
            {
                try
                {
                    using (WebServicePosInfo.PosService serviceC = new WebServicePosInfo.PosService())
                    {
                        serviceC.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        amt = serviceC.GetGZVipAllAmt(cardID);
                    }
                }
                catch (Exception ex)
                {
                    // Only a "cannot connect to remote server" message clears the shared flag,
                    // which stops later calls from trying the server. The flag is never set back
                    // to true here. Every error is logged and the amount stays 0.
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    Gfunc.WriteErrorLog(string.Format("获取会员总挂账金额:{0}", ex.StackTrace));
                }
            }
            return amt;
        }

        /// <summary>
        /// 获取退换货订单流水信息
        /// 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetReturnPay(string branchNo, string flowNo)
        {
            // Returns the payment records of the return flow from the server. Offline it returns
            // null.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetReturnPay(branchNo, flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 取消礼品券支付
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool CanalGiftTempNo(string flowNo)
        {
            // Releases the temporary gift voucher tied to the flow on the server. Offline it
            // returns false and nothing is cancelled.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.CanalGiftTempNo(flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取订单当时支付积分的金额
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <param name="strStoreNo"></param>
        /// <param name="strCardNo"></param>
        /// <returns></returns>
        public decimal GetVipPayPoint(string strFlowNo, string strStoreNo, string strCardNo)
        {
            decimal vipPointAmt = 0;
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The store number is cut to its first four characters before the call. For
                    // example, 001203 becomes 0012, while 012 is sent unchanged. A null store
                    // number throws inside the try and is rethrown.
                    vipPointAmt = service.GetVipPayPoint(strFlowNo, strStoreNo.Length > 4 ? strStoreNo.Substring(0, 4) : strStoreNo, strCardNo);
                    return vipPointAmt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Offline the amount stays at its initial 0.
                return vipPointAmt;
            }
        }

        public decimal GetVipPayRemainPoint(string strFlowNo, string strStoreNo, string strCardNo)
        {
            decimal vipPointAmt = 0;
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same four-character store truncation as GetVipPayPoint. Offline returns 0.
                    vipPointAmt = service.GetVipPayRemainPoint(strFlowNo, strStoreNo.Length > 4 ? strStoreNo.Substring(0, 4) : strStoreNo, strCardNo);
                    return vipPointAmt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return vipPointAmt;
            }
        }

        /// <summary>
        /// 获取订单当时支付积分的抵现金额
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <param name="strStoreNo"></param>
        /// <param name="strCardNo"></param>
        /// <returns></returns>
        public decimal GetVipPVpoint(string strFlowNo, string strStoreNo, string strCardNo)
        {
            decimal vipPointAmt = 0;
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Uses the same store-number truncation as the other point lookups. Offline
                    // the cash-equivalent amount is 0.
                    vipPointAmt = service.GetVipPVpoint(strFlowNo, strStoreNo.Length > 4 ? strStoreNo.Substring(0, 4) : strStoreNo, strCardNo);
                    return vipPointAmt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return vipPointAmt;
            }
        }

        /// <summary>
        /// 查看指定门店的员工是否有新的消息未回复
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="msgOper"></param>
        /// <returns></returns>
        public bool CheckNewMailMsg(string branchNo, string msgOper)
        {
            // Offline returns false, so an unreachable server looks the same as having no new
            // messages.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.CheckNewMailMsg(branchNo, msgOper);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 新的查看指定门店的员工是否有新的消息未回复(消息系统优化)
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="msgOper"></param>
        /// <returns></returns>
        public int NewCheckNewMailMsg(string branchNo, string msgOper)
        {
            // Offline returns 0. It is an int rather than a bool, so the server can report more
            // than yes or no.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.NewCheckNewMailMsg(branchNo, msgOper);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 获取指定门店的员工就收到的消息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="msgOper"></param>
        /// <returns></returns>
        public DataTable GetMailMsgInfo(string branchNo, string msgOper)
        {
            // Returns the messages received by the operator at that branch. Offline it returns
            // null.
            if (TestConnection())
            {
                PosService service = new PosService();
                try
                {
                    service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return service.GetMailMsgInfo(branchNo, msgOper);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return null;
            }
        }
		/// <summary>
		/// 得到计次计划(new)
		/// </summary>
		/// <param name="server_no"></param>
		/// <returns></returns>
		public t_rm_vip_storedinfo GetJiCiPlanInfo(string server_no)
		{
			// There is no connection test, so server errors propagate. The using block disposes
			// the proxy even when the call throws.
			using (PosService service = new PosService())
			{
				service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
				return service.GetJiCiPlanInfo(server_no);
			}
		}
		/// <summary>
		/// 得到计次计划(datatable)
		/// </summary>
		/// <param name="server_no"></param>
		/// <returns></returns>
		public DataTable GetJiCiPlanInfoDt(string server_no)
		{
			// DataTable variant of GetJiCiPlanInfo with the same error behavior: no connection
			// test, and the proxy is disposed by the using block.
			using (PosService service = new PosService())
			{
				service.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
				return service.GetJiCiPlanInfoDt(server_no);
			}
		}
    }
}
