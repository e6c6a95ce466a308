/*
 * Wraps the terminal's calls to the remote POS web service: JiCi sheets and plans, deposit and
 * appointment sheets, uploaded terminal settings and key layouts, and several kinds of online
 * orders. Each method except ValidateJiCiConsumeLimitUseTimes builds a new PosService proxy, sets
 * its Url to the address GetWebUrl derives from RetailGlobal.WebPosServicePath, and forwards its
 * arguments, so no proxy is kept between calls. SendGiftGoodsVip, GetOldSaleFlowNew and all
 * methods from GetPosWOrder to the end call TestConnection first; when it fails they skip the
 * service and return a fixed fallback (null, false, 0, "0,0" or "0") or, for SendGiftGoodsVip, do
 * nothing. Apart from arguments, the only inputs are read from RetailGlobal: the branch number,
 * POS id, cashier number, demo flag and break-point dates from RetailGlobal.Bll.
 */
namespace eShop5POS
{
    using System;
    using System.Data;

    public partial class ServerBll
    {
        /// <summary>
        /// Fetches one JiCi sheet model by sheet number; the proxy lives only inside the using
        /// block and is disposed after the service's result has been taken as the return value.
        /// </summary>
        public WebServicePosInfo.t_rm_vip_stored GetJiCiSheetInfo(string sheet_no)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                // The Url must be set before the call because each proxy is newly constructed
                // here; the same two steps open almost every method below.
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetJiCiSheetInfo(sheet_no);
            }
        }

        /// <summary>
        /// 计次单是否已经有人扣次
        /// </summary>
        public bool IsJiCiSheetFirst(string sheet_no, bool isfirst)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.IsJiCiSheetFirst(sheet_no, isfirst);
            }
        }

        /// <summary>
        /// Sends an edited sheet model and returns the service's integer result unchanged; the
        /// meaning of that integer is decided by the service.
        /// </summary>
        public Int32 UpJiCiSheet(WebServicePosInfo.t_rm_vip_stored model)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UpJiCiSheet(model);
            }
        }

        /// <summary>
        /// Creates a sheet from the model and returns the string the service gives back, with no
        /// checks on the model before sending.
        /// </summary>
        public String AddJiCiSheet(WebServicePosInfo.t_rm_vip_stored model)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.AddJiCiSheet(model);
            }
        }

        /// <summary>
        /// Same shape as AddJiCiSheet but calls the service's AddSendJiCiSheet operation, so the
        /// two are separate server-side paths for the same model type.
        /// </summary>
        public String AddSendJiCiSheet(WebServicePosInfo.t_rm_vip_stored model)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.AddSendJiCiSheet(model);
            }
        }

        /// <summary>
        /// 赠送实物
        /// </summary>
        /// <param name="selCardID">消费会员卡号</param>
        /// <param name="selItemNo">赠送实物(俱乐部关联的自动赠送第一个)</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="num">赠送实物数量</param>
        /// <param name="giftOperID">赠送操作员号</param>
        /// <param name="giftBranchNo">赠送店铺号</param>
        public void SendGiftGoodsVip(string selCardID, string selItemNo, string startDate, string endDate, string num, string giftOperID, string giftBranchNo, string sendFlowNo = "")
        {
            // Only this check stands between an offline terminal and the proxy call; the using
            // pattern is replaced by try/finally so the proxy is still disposed.
            if (TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // All eight strings are forwarded in the same order; sendFlowNo is an empty
                    // string when the caller leaves the optional argument out.
                    ws.SendGiftGoodsVip(selCardID, selItemNo, startDate, endDate, num, giftOperID, giftBranchNo, sendFlowNo);
                }
                catch (Exception ex)
                {
                    // Any failure from the Url setup or the call is passed on to the caller, after
                    // the finally block has disposed the proxy.
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
        }

        /// <summary>
        /// 计次单审核
        /// </summary>
        /// <returns></returns>
        public int ApproveJiCiSheet(string sheetNo, string operId, string flow_no, string pay_card, string other1, string other)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.ApproveJiCiSheet(sheetNo, operId, flow_no, pay_card, other1, other);
            }
        }

        /// <summary>
        /// 计次单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="flow_no"></param>
        /// <param name="pay_card"></param>
        /// <param name="other1"></param>
        /// <param name="other"></param>
        /// <param name="payway"></param>
        /// <returns></returns>
        public int ApproveJiCiSheetWithPay(string sheetNo, string operId, string flow_no, string pay_card, string other1, string other, string payway)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.ApproveJiCiSheetWithPay(sheetNo, operId, flow_no, pay_card, other1, other, payway);
            }
        }

        /// <summary>
        /// Deletes a sheet by number and returns the service's integer result; no connection check
        /// is made first.
        /// </summary>
        public int DelJiCiSheet(string sheetNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.DelJiCiSheet(sheetNo);
            }
        }

        /// <summary>
        /// Lists sheets matching the number, phone, customer, approval flag and date range; all
        /// filtering is done by the service, and the DataTable it returns is passed through as is.
        /// </summary>
        public DataTable GetJiCiSheetList(string sheetNo, string telNo, string custNo, int approveFlag, DateTime startDate, DateTime endDate)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetJiCiSheetList(sheetNo, telNo, custNo, approveFlag, startDate, endDate);
            }
        }

        /// <summary>
        /// 按门店查询计次单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="sheetNo"></param>
        /// <param name="telNo"></param>
        /// <param name="custNo"></param>
        /// <param name="approveFlag"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataTable GetJiCiSheetListByBranchNo(string branchno, string sheetNo, string telNo, string custNo, int approveFlag, DateTime startDate, DateTime endDate)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetJiCiSheetListByBranchNo(branchno, sheetNo, telNo, custNo, approveFlag, startDate, endDate);
            }
        }

        /// <summary>
        /// 获取计次卡类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetJiCiType()
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetJiCiType();
            }
        }

        /// <summary>
        /// 获取计次卡流水
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns></returns>
        public DataTable GetJiCiPlanList(string serverId, string branchNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetJiCiPlanList(serverId, branchNo);
            }
        }

        /// <summary>
        /// Branch-only overload: it makes the same service call with an empty string in place of
        /// serverId, so changes to the two-argument form affect both.
        /// </summary>
        public DataTable GetJiCiPlanList(string branchNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetJiCiPlanList("", branchNo);
            }
        }

        /// <summary>
        /// Sends one plan record and returns the service's integer result unchanged.
        /// </summary>
        public int AddJiCiPlan(WebServicePosInfo.t_rm_vip_storedinfo storedinfo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.AddJiCiPlan(storedinfo);
            }
        }

        /// <summary>
        /// Records a consumption from the sale-flow model and returns the service's boolean answer;
        /// no connection check is made first.
        /// </summary>
        public bool JiCiConsume(WebServicePosInfo.t_rm_vip_stored_saleflow sflow)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.JiCiConsume(sflow);
            }
        }

        /// <summary>
        /// Unlike its neighbours this goes through ExecuteMethod with a lambda that receives the
        /// proxy, and the lambda sets no Url itself.
        /// </summary>
        public Common.ExecuteResult ValidateJiCiConsumeLimitUseTimes(string sheetNo, string serverNo, int consumetimes)
        {
            return this.ExecuteMethod<Common.ExecuteResult>((WebServicePosInfo.PosService ws) =>
            {
                // The service answers with a JSON string, which Json.NET turns into an
                // ExecuteResult, so the result's shape depends on the JSON field names matching
                // that class.
                var json = ws.ValidateJiCiConsumeLimitUseTimes(sheetNo, serverNo, consumetimes);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<Common.ExecuteResult>(json);
            }, null);
        }

        /// <summary>
        /// 当年消费次数
        /// </summary>
        /// <returns></returns>
        public int GetJiCiYearDaySum(string custno)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                DataTable dt = ws.GetJiCiYearDaySum(custno);
                // If the service returns null instead of a table, reading Rows throws a
                // NullReferenceException here, inside the using block.
                return dt.Rows.Count;
            }
        }

        /// <summary>
        /// 退计次卡
        /// </summary>
        /// <param name="sflow"></param>
        /// <returns></returns>
        public bool JiCiRetOrder(WebServicePosInfo.t_rm_vip_stored_saleflow sflow, string flow_no, string payway)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.JiCiRetOrder(sflow, flow_no, payway);
            }
        }

        /// <summary>
        /// The branch sent is always RetailGlobal.BranchNo, so callers cannot ask for another
        /// branch through this method.
        /// </summary>
        public DataTable GetJiciSheetList2JiCiConsume(string qTxt, bool zero)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The zero flag and query text are forwarded untouched; RetailGlobal.BranchNo is
                // read at call time, so a branch change takes effect on the next call.
                return ws.GetJiciSheetList2JiCiConsume(qTxt, zero, RetailGlobal.BranchNo);
            }
        }

        /// <summary>
        /// Differs from GetJiciSheetList2JiCiConsume in sending jcNo instead of the terminal's
        /// branch number as the third argument.
        /// </summary>
        public DataTable GetJiciSheetQuickJiCiConsume(string qTxt, bool zero, string jcNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetJiciSheetQuickJiCiConsume(qTxt, zero, jcNo);
            }
        }

        /// <summary>
        /// 更新审核计次单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public int UpJiCiApprovedSheet(string sheetNo, string validDate, string custNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UpJiCiApprovedSheet(sheetNo, validDate, custNo);
            }
        }

        /// <summary>
        /// Returns the service's answer to whether a plan exists for the server number and branch.
        /// </summary>
        public bool isJiCiPlanExist(string serverNo, string branchNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.isJiCiPlanExist(serverNo, branchNo);
            }
        }

        /// <summary>
        /// The TestConnection check decides the result: offline returns null without any call, so
        /// callers must test for null before reading the table.
        /// </summary>
        public DataTable GetOldSaleFlowNew(string vipType, string card_id)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The table is returned from inside try; the finally block still disposes the
                    // proxy after the return value is taken.
                    return ws.GetOldSaleFlowNew(vipType, card_id);
                }
                catch (Exception ex)
                {
                    // Failures are passed on to the caller after the proxy is disposed.
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 添加定金单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string InDYSheet(WebServicePosInfo.t_pm_sheet_master model)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.AddDYSheet(model);
            }
        }

        /// <summary>
        /// 添加零售预约单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string InAPSheet(WebServicePosInfo.t_im_sheet_master model)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.AddAPSheet(model);
            }
        }

        /// <summary>
        /// Lists sheets of the kind named by TransNO for a branch, sheet number, status and date
        /// range; one method serves both sheet kinds, with TransNO selecting between them.
        /// </summary>
        public DataTable GetSheetList(string TransNO, string BranchNO, string SheetNO, int Status, DateTime StartDate, DateTime EndDate)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetSheetList(TransNO, BranchNO, SheetNO, Status, StartDate, EndDate);
            }
        }

        /// <summary>
        /// 获取零售预约单
        /// </summary>
        /// <param name="SheetNO"></param>
        /// <param name="DetailList"></param>
        /// <returns></returns>
        public WebServicePosInfo.t_im_sheet_master GetAPSheet(string SheetNO, ref DataTable DetailList)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetAPSheet(SheetNO, ref DetailList);
            }
        }

        /// <summary>
        /// 获取定金单
        /// </summary>
        /// <param name="SheetNO"></param>
        /// <param name="DetailList"></param>
        /// <returns></returns>
        public WebServicePosInfo.t_pm_sheet_master GetDYSheet(string SheetNO, ref DataTable DetailList)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetDYSheet(SheetNO, ref DetailList);
            }
        }

        /// <summary>
        /// 审核定金单，预约单
        /// </summary>
        /// <param name="TransNO"></param>
        /// <param name="SheetNO"></param>
        /// <param name="OperID"></param>
        /// <returns></returns>
        public int ApproveSheet(string TransNO, string SheetNO, string OperID)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.ApproveSheet(TransNO, SheetNO, OperID);
            }
        }

        /// <summary>
        /// Deletes a sheet of the kind named by TransNO and returns the service's integer result.
        /// </summary>
        public int DelSheet(string TransNO, string SheetNO)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.DelSheet(TransNO, SheetNO);
            }
        }

        /// <summary>
        /// Updates a deposit sheet header from the model and returns the service's integer result.
        /// </summary>
        public int UpDYSheet(WebServicePosInfo.t_pm_sheet_master mod)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UpDYSheet(mod);
            }
        }

        /// <summary>
        /// Appointment counterpart of UpDYSheet, sending a t_im_sheet_master model.
        /// </summary>
        public int UpAPSheet(WebServicePosInfo.t_im_sheet_master mod)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UpAPSheet(mod);
            }
        }

        /// <summary>
        /// 上传终端文件
        /// </summary>
        /// <returns></returns>
        public bool UploadPosSetting(string branchNO, string posID, byte[] bytes, int setType)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UploadPosSetting(branchNO, posID, bytes, setType);
            }
        }

        /// <summary>
        /// 上传终端文件
        /// </summary>
        /// <returns></returns>
        public bool UploadPosSettings(string branchNO, string posID, byte[] bytes, int setType, string oper_id)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UploadPosSettings(branchNO, posID, bytes, setType, oper_id);
            }
        }

        /// <summary>
        /// Downloads the settings bytes for a setType only; no branch or POS is sent, unlike the
        /// two-string overload.
        /// </summary>
        public byte[] GetPosSetting(int setType)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetPosSetting(setType);
            }
        }

        /// <summary>
        /// 获取门店指定POS的终端设置
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="posId">POS机号</param>
        /// <returns></returns>
        public byte[] GetPosSetting(string branchNo, string posId)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetPosSettings(branchNo, posId);
            }
        }

        //上传功能键
        public bool UploadPosFuncKey(DataTable dt)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UploadPosFuncKey(dt);
            }
        }

        //上传功能键
        public bool UploadPosFuncKey(DataTable dt, string banchNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UploadPosFuncKeys(dt, banchNo);
            }
        }

        //获取POS信息表
        public DataTable GetPosInfoList(string posId, string strWhere)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetPosInfoList(posId, strWhere);
            }
        }

        /// <summary>
        /// Reads the key table with no branch argument, matching the branch-less upload.
        /// </summary>
        public DataTable GetPosFuncKey()
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetPosFuncKey();
            }
        }

        /// <summary>
        /// Branch-specific read through GetPosFuncKeys; pairs with the two-argument
        /// UploadPosFuncKey.
        /// </summary>
        public DataTable GetPosFuncKey(string branchNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetPosFuncKeys(branchNo);
            }
        }

        //上传桌台号
        public bool UploadPosPluKey(DataTable dt)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UploadPosPluKey(dt);
            }
        }

        /// <summary>
        /// 上传桌台
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool UploadPosPluKey(DataTable dt, string branchNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.UploadPosPluKeys(dt, branchNo);
            }
        }

        //下载桌台信息
        public DataTable GetPosPluKey()
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetPosPluKey();
            }
        }

        /// <summary>
        /// Branch-specific download through GetPosPluKeys.
        /// </summary>
        public DataTable GetPosPluKey(string BranchNo)
        {
            using (WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService())
            {
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return ws.GetPosPluKeys(BranchNo);
            }
        }

        /// <summary>
        /// Offline returns null rather than an empty table, so callers must test for null before
        /// using the result.
        /// </summary>
        public DataTable GetPosWOrder(string sheet_no, string branchNo)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The sheet number and branch are forwarded unchanged; the finally block
                    // disposes the proxy after the return.
                    return ws.GetPosWOrder(sheet_no, branchNo);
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
            {
                return null;
            }
        }

        /// <summary>
        /// 根据条件获取外卖订单表t_om_order_master
        /// </summary>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public DataTable GetWOrderByWhere(string branchNo, string strwhere)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetWOrderByWhere(branchNo, strwhere);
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
            {
                return null;
            }
        }

        /// <summary>
        /// 获取外卖订单
        /// </summary>
        /// <param name="branchNo">指定门店</param>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public DataSet GetSOrderByWhere(string branchNo, string strwhere, bool isLoadAll)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetSOrderByWhere(branchNo, strwhere, isLoadAll);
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
            {
                return null;
            }
        }

        /// <summary>
        /// 获取外卖订单new new new
        /// </summary>
        /// <param name="branchNo">指定门店</param>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public DataSet GetSOrderByWhereNew(string branchNo, string strwhere, bool isLoadAll)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetSOrderByWhereNew(branchNo, strwhere, isLoadAll);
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
            {
                return null;
            }
        }

        /// <summary>
        /// 标记获取外卖订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool DealSOrder(string orderNo)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The cashier number and demo flag come from RetailGlobal, not from the
                    // caller, so the order is marked under the current cashier.
                    ws.DealSOrder(orderNo, RetailGlobal.CashierNo, RetailGlobal.IsDemo);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 微信订单完成接单
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool DealWOrder(string sheet_no)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ws.DealWOrder(sheet_no);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Offline returns 0, which looks the same to a caller as a service answer of no new
        /// orders.
        /// </summary>
        public int CheckNewWOrder(string branchNo)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Returns the service's integer count unchanged; any failure is passed on to
                    // the caller.
                    return ws.CheckNewWOrder(branchNo);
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
        /// First reads the break-point date stored for the t_pc_branch_price table for this branch
        /// and POS, then asks the service about that same table, date and branch.
        /// </summary>
        public bool CheckPrice()
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    // The table name here must match the one sent to the service two lines down,
                    // or the date would belong to a different table; a failure in
                    // GetDateBreakPoint is passed on like a service failure.
                    DateTime date = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price");
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckPrice("t_pc_branch_price", date, RetailGlobal.BranchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Offline returns false, the same value as a negative answer from the service.
                return false;
            }
        }
        /// <summary>
        /// Same two steps as CheckPrice but for the t_rm_plan_master table; the name is used both
        /// for the break-point lookup and for the service call.
        /// </summary>
        public bool CheckPromotionProject()
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    DateTime date = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_plan_master");
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckPromotionProject("t_rm_plan_master", date, RetailGlobal.BranchNo);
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
        /// 完成接单，更新网单状态
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="source_id"></param>
        /// <returns></returns>
        public bool UpdateWorderState(string sheet_no, string source_id, bool isWRD)
        {
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.UpdateWorderState(sheet_no, source_id, isWRD);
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
        /// 获取外卖订单付款方式
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public DataTable GetWOrderPayList(string orderno)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetWOrderPayList(orderno);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally { ws.Dispose(); }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 标记外卖单为已打印
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public bool SetWOrderPrint(string orderno)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SetWOrderPrint(orderno);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally { ws.Dispose(); }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 标记城市微店外卖单为已打印
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public bool SetCHOrderPrint(string orderno)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SetCHOrderPrint(orderno);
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
            {
                return false;
            }
        }

        /// <summary>
        /// 根据条件获取微信订单
        /// </summary>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public DataTable GetWOrderNewByWhere(string branchNo, string strwhere)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    string pos_branchNo = string.Empty;
                    pos_branchNo = RetailGlobal.BranchNo;
                    // The terminal branch is read at call time, so it always reflects the current
                    // RetailGlobal value.
                    return ws.GetWOrderNewByWhere(pos_branchNo, branchNo, strwhere);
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
            {
                return null;
            }
        }

        /// <summary>
        /// 获取微信订单
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetWOrderNewDetail(string sheet_no)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetWOrderNewDetail(sheet_no);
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
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards the four strings in the same order and returns the service's boolean; offline
        /// returns false.
        /// </summary>
        public bool UpdateWOrderNewState(string strType, string sheet_no, string curFlowID, string modify_oper)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.UpdateWOrderNewState(strType, sheet_no, curFlowID, modify_oper);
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
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike most methods here it never throws: failures and the offline case both return
        /// false, with the reason in msg.
        /// </summary>
        public bool UpdateOrderDeliver(WebServicePosInfo.UpdateOrderDeliverDTO orderDeliver, out string msg)
        {
            // An out parameter must be assigned on every path; setting it first makes msg empty on
            // success.
            msg = string.Empty;
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.UpdateOrderDeliver(orderDeliver);
                }
                catch (Exception ex)
                {
                    // The full exception text, stack trace included, is handed back in msg instead
                    // of being rethrown.
                    msg = ex.ToString();
                    return false;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            else
            {
                // Offline is reported with a fixed message and no service call.
                msg = "断网状态，不能修改微订单信息";
                return false;
            }
        }

        /// <summary>
        /// Same error handling as UpdateOrderDeliver, with a DadaOrderSendDTO sent to the service's
        /// DadaOrderSend operation.
        /// </summary>
        public bool DadaOrderSend(WebServicePosInfo.DadaOrderSendDTO orderSend, out string msg)
        {
            msg = string.Empty;
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.DadaOrderSend(orderSend);
                }
                catch (Exception ex)
                {
                    // Any failure becomes false plus the exception text, so callers must read msg
                    // to tell failures apart.
                    msg = ex.ToString();
                    return false;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            else
            {
                // The offline message is the same text as in UpdateOrderDeliver.
                msg = "断网状态，不能修改微订单信息";
                return false;
            }
        }

        /// <summary>
        /// 获取最新微信订单数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns>接单数量，拒单数量</returns>
        public string CheckNewWOrderNew(string branchNo)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckNewWOrderNew(branchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // The offline fallback keeps the comma-separated two-value shape, so a caller that
                // splits on ',' still gets two fields, both "0".
                return "0,0";
            }
        }

        /// <summary>
        /// 获取微订单状态
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public string checkWOrderNewState(string sheet_no)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.checkWOrderNewState(sheet_no);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// 检查微订单是否能够打印
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool CheckWOrderAllowPrinted(string sheet_no)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckWOrderAllowPrinted(sheet_no);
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
        /// 获取城市微店外卖订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public DataTable GetCHOrderNewByWhere(string branchNo, string strwhere)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    string pos_branchNo = string.Empty;
                    pos_branchNo = RetailGlobal.BranchNo;
                    return ws.GetCHOrderNewByWhere(pos_branchNo, branchNo, strwhere);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally { ws.Dispose(); }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取需要冲正的城市微店外卖订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public DataTable GetToRetCHOrderByWhere(string branchNo, string strwhere)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    string pos_branchNo = string.Empty;
                    pos_branchNo = RetailGlobal.BranchNo;
                    return ws.GetToRetCHOrderByWhere(pos_branchNo, branchNo, strwhere);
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
            {
                return null;
            }
        }

        /// <summary>
        /// 标记城市微店外卖单完成配送
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool DealCHOrder(string sheet_no, string orderState, string backReason)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ws.DealCHOrder(sheet_no, orderState, backReason);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <returns></returns>
        public bool UpdateOrderState(string billno, string orderState, string businessType, string backReason,
            string offline_branchNo, ref string errMsg, ref string errStatus)
        {
            //pos机没有网络时
            if (this.TestConnection())
            {
                WebServicePosInfo.PosService ws = new WebServicePosInfo.PosService();
                try
                {
                    bool b = true;
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // errMsg and errStatus are passed by ref and hold whatever the service writes
                    // into them; the demo flag is added from RetailGlobal.IsDemo.
                    b = ws.UpdateOrderState(orderState, billno, businessType, backReason, offline_branchNo, ref errMsg, ref errStatus, RetailGlobal.IsDemo);
                    return b;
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
            {
                // Offline returns false and leaves errMsg and errStatus as the caller passed them,
                // so stale values may remain.
                return false;
            }
        }
    }
}
