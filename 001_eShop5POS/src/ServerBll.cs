/*
 * Wraps the remote POS and download web services for the till. Each call builds a fresh proxy,
 * points it at the URL that GetWebUrl gives for a service path, makes one remote call and disposes
 * the proxy. Shared static flags on RetailGlobal decide whether a call is attempted.
 * IsConnectonServer gates most lookups: when it is false they return null, "" or 0 without
 * touching the network. A failure whose message carries the connection-refused text sets that flag
 * to false, so later gated calls fall back straight away. The TestConnection family reads and sets
 * IsRegisterOut, NoConnecton and IsTOTConnectonServer, and it writes CON entries to the operation
 * log when the link is lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using eShop5POS.WebServicePosInfo;
using eShop5POS.WebServiceDownload;
using eShop5POS.Common;

namespace eShop5POS
{
    public partial class ServerBll
    {
        /// <summary>
        /// Backing field for ServerUrl. In this class only GetConnection reads it directly, joining
        /// it to the service path. The other methods get their address from GetWebUrl.
        /// </summary>
        private string _serverUrl;
        /// <summary>
        /// 服务器连接URL
        /// </summary>
        public string ServerUrl
        {
            get { return _serverUrl; }
            set { _serverUrl = value; }
        }

        /// <summary>
        /// 执行方法
        /// </summary>
        /// <typeparam name="T">方法返回类型</typeparam>
        /// <param name="exec">方法项</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        private T ExecuteMethod<T>(Func<PosService,T> exec, T defaultValue = default(T))
        {
            // Generic form of the call-and-dispose pattern. The caller passes a lambda that
            // receives a configured PosService and returns its result. If the till is marked
            // offline, the lambda never runs and defaultValue (default(T) unless given) is
            // returned unchanged.
            T value = defaultValue;
            // This flag is read once, before the proxy exists. A connection lost during the call
            // does not turn the result into defaultValue; the exception is rethrown to the caller
            // instead.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService svrPos=new PosService();
                try
                {
                    svrPos.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The proxy timeout is in milliseconds, so 10 * 1000 gives a ten-second limit
                    // on the whole remote call.
                    svrPos.Timeout = 10 * 1000;
                    value = exec(svrPos);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Disposal runs in finally, so the proxy is released both after a normal
                    // return and after the rethrow in the catch block above.
                    svrPos.Dispose();
                }
            }
            
            return value;
        }

        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <returns></returns>
        public bool TestConnectionBD()
        {
            //2016-4-7添加判断注销方式
            try
            {
                // A registered-out till is forced offline before any other check. It reports
                // failure without contacting the server and without touching IsTOTConnectonServer.
                if (RetailGlobal.IsRegisterOut)
                {
                    RetailGlobal.IsConnectonServer = false;
                    return false;
                }
                // NoConnecton short-circuits to false but leaves every other flag and ErrMsg as
                // they were.
                if (RetailGlobal.NoConnecton == true)
                    return false;
                PosService svrPos = new PosService();
                svrPos.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // ServicePointManager is process-wide. Turning off Expect: 100-continue here
                // affects every later HTTP request the application makes, not just this probe.
                System.Net.ServicePointManager.Expect100Continue = false;
                // No Timeout is set on this proxy, so the probe waits for the proxy's default
                // timeout before a hung server is treated as a failure.
                if (svrPos.TestConnection())
                {
                    // IsTOTConnectonServer records the result of this probe. TestConnection skips
                    // its own probe while this flag is true.
                    RetailGlobal.IsTOTConnectonServer = true;//TOT连接数据库连接成功
                    return true;
                }
                else
                {
                    RetailGlobal.IsTOTConnectonServer = false;
                    // A false reply from the server (as opposed to an exception) stores a fixed
                    // message in ErrMsg, so the caller can show it after seeing false.
                    RetailGlobal.ErrMsg = "数据库连接出错，错误信息！";
                    return false;
                }
            }
            catch (Exception e)
            {
                // Exceptions such as DNS, socket or timeout failures are turned into a false
                // result. The exception text is kept in ErrMsg after two blank lines.
                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + e.Message;
                RetailGlobal.IsTOTConnectonServer = false;
                return false;
            }
        }

        /// <summary>
        /// 测试数据库连接,不连接服务器
        /// </summary>
        /// <returns></returns>
        public bool TestConnectionBDNoServer()
        {
            //2016-4-13 服务器是外网，速度慢、不稳定，pos端直接连本地SQLSERVER数据库。
            //需要去掉访问服务器，下载ERP和PRM数据。
            try
            {
                // Same gate order as TestConnectionBD, registered-out first and then NoConnecton,
                // but there is no remote call after it.
                if (RetailGlobal.IsRegisterOut)
                {
                    RetailGlobal.IsConnectonServer = false;
                    return false;
                }
                if (RetailGlobal.NoConnecton == true)
                    return false;
                // Success is reported without any network traffic. Because IsTOTConnectonServer
                // becomes true, a later TestConnection will return IsConnectonServer as it stands
                // and will not probe.
                RetailGlobal.IsTOTConnectonServer = true;
                return true;
            }
            catch (Exception e)
            {
                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + e.Message;
                RetailGlobal.IsTOTConnectonServer = false;
                return false;
            }
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            // Returns the current IsConnectonServer value after an optional refresh. A remote
            // probe happens only when the link is believed up but IsTOTConnectonServer is false.
            // If IsConnectonServer is already false, this method never probes again and returns
            // false.
            try
            {
                //2016-4-7添加判断注销方式
                if (RetailGlobal.IsRegisterOut)
                {
                    RetailGlobal.IsConnectonServer = false;
                    // A flow number is generated so the CON log entry has a sheet number. The memo
                    // is whatever ErrMsg currently holds, which may be text left by an earlier
                    // failure.
                    string flowNoCon =Gfunc.GetFlowNo(true);
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                    {
                        operType = "CON",
                        money = 0,
                        strMemo = RetailGlobal.ErrMsg,
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = true,
                        sheetNo = flowNoCon
                    });

                    // IsConnectonServer was set to false just above, so a registered-out till
                    // always gets false here.
                    return RetailGlobal.IsConnectonServer;
                }

                // Example: IsConnectonServer true and IsTOTConnectonServer false leads to a probe.
                // Both true, or IsConnectonServer false, skips the probe and goes straight to the
                // return below.
                if (RetailGlobal.IsConnectonServer == true && RetailGlobal.IsTOTConnectonServer==false)
                {
                    PosService posService = new PosService();
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    int testTimeout = 10;
                    // The timeout comes from the local ini file (key testConnectionTimeout,
                    // default "10"). If the value is not an integer, TryParse leaves 0 in
                    // testTimeout, so the line below puts back 10 seconds.
                    if (!Int32.TryParse(Gfunc.GetLocalSysParam("pos", "testConnectionTimeout", "10", RetailGlobal.InitFile), out testTimeout))
                        testTimeout = 10;
                    // The setting is in seconds and the proxy expects milliseconds. For example, a
                    // value of 15 becomes 15000.
                    testTimeout *= 1000;
                    posService.Timeout = testTimeout;
                    if (posService.TestConnection())
                    {
                        // A successful probe sets the flag to true, but IsTOTConnectonServer is
                        // left false, so the next call probes again.
                        RetailGlobal.IsConnectonServer = true;
                    }
                    else
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                }
                
                // Reached after a probe, or with no probe at all. In both cases the shared flag is
                // the single source of the result.
                return RetailGlobal.IsConnectonServer;
            }
            catch (Exception ex)
            {
                //---生成流水号
                string flowNoCon = Gfunc.GetFlowNo(true);
                // Any exception is logged twice under the same flow number: first a fixed offline
                // memo, then the detailed ErrMsg built just below. Both entries keep the same CON
                // type and sheet number.
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    operType = "CON",
                    money = 0,
                    strMemo = "系统断网！",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = true,
                    sheetNo = flowNoCon
                });

                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + ex.Message;
                // The till is marked offline, which makes every gated method in this class return
                // its offline value until something sets the flag back to true.
                RetailGlobal.IsConnectonServer = false;
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    operType = "CON",
                    money = 0,
                    strMemo = RetailGlobal.ErrMsg,
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = true,
                    sheetNo = flowNoCon
                });
                return false;
            }
        }

        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnection()
        {
            try
            {
                // When offline, an empty string is returned instead of a connection string, and no
                // request is made.
                if (RetailGlobal.IsConnectonServer == true)
                {
                    PosService posService = new PosService();
                    // The URL is built as ServerUrl plus the service path, not through GetWebUrl.
                    // Changing how GetWebUrl builds addresses does not affect this call.
                    posService.Url = RetailGlobal.ServerBll.ServerUrl +RetailGlobal.WebPosServicePath;
                    string strConn = posService.GetConnection();
                    // The server sends the connection string Base64-encoded, and it is decoded as
                    // ASCII. Any non-ASCII character in it comes out as '?'.
                    return System.Text.Encoding.ASCII.GetString(System.Convert.FromBase64String(strConn));
                }
                else
                    return "";
                
            }
            catch (Exception)
            {
                // Network errors and invalid Base64 both end here. Callers cannot tell a failure
                // from the offline case, since both return "".
                return "";
            }
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetServerTime()
        {
            try
            {
                // Not gated by IsConnectonServer, so a request is attempted even when the till is
                // marked offline. Any failure returns null and sets ErrMsg.
                PosService posService = new PosService();
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return posService.GetServerTime();
            }
            catch (Exception e)
            {
                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + e.Message; 
                return null;
            }
        }

        /// <summary>
        /// 获取服务器端各项数据的更新时间
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, DateTime> GetDicSerTime()
        {
            try
            {
                // Column 0 of each row is the key and column 1 is parsed as a DateTime. A missing
                // or unparsable time in any row throws, and the whole method then returns null.
                Dictionary<string, DateTime> Dic = new Dictionary<string, DateTime>();
                PosService posService = new PosService();
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                DataTable dt = posService.GetDicSerTime();

                foreach (DataRow row in dt.Rows)
                {
                    // Dictionary.Add throws on a repeated key, so two rows with the same name in
                    // column 0 make the whole result null, with the duplicate-key message in
                    // ErrMsg.
                    Dic.Add(row[0].ToString(), Convert.ToDateTime(row[1].ToString()));
                }
                return Dic;

            }
            catch (Exception e)
            {
                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + e.Message;
                // Null here means the server was not reached or the table was malformed. Callers
                // must check for null before reading the dictionary.
                return null;
            }
        }
        /// <summary>
        /// 更换分店价格
        /// </summary>
        /// <returns></returns>
        public void UpdateBranchPrice()
        {
            try
            {
                Dictionary<string, DateTime> Dic = new Dictionary<string, DateTime>();
                PosService posService = new PosService();
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Any failure is swallowed silently: the caller gets no result, no exception and
                // no ErrMsg update.
                posService.UpdateBranchPrice();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 根据设备编号查找流水表中的最大流水信息
        /// </summary>
        /// <param name="pos_id"></param>
        /// <returns></returns>
        public int GetFlowNoByMax(string branch_no,  string pos_id)
        {
            try
            {
                // The using block disposes the proxy even when the call throws. The catch below
                // then turns that exception into a zero result.
                using (PosService posService = new PosService())
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return posService.GetFlowNoByMax(branch_no, pos_id);
                }
            }
            catch (Exception e)
            {
                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + e.Message;
                // Zero is returned on any failure and ErrMsg is set, so a caller cannot tell a
                // server answer of 0 from a failed call without checking ErrMsg.
                return 0;
            }
        }

        /// <summary>
        /// 获取pos机列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPosList()
        {
            // The proxy is created before the try block so that finally can always dispose it. The
            // methods that follow use the same pattern: set the URL, make one call, rethrow any
            // error, dispose.
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return posService.GetPosList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetBranchList()
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The branch table comes straight from the server. Unlike the gated lookups, this
                // is attempted even when IsConnectonServer is false, and failures reach the caller
                // as exceptions.
                return posService.GetBranchList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }
        /// <summary>
        /// 获取模块号
        /// </summary>
        /// <param name="posId">POS机器号</param>
        /// <param name="posMac">POS机器地址</param>
        /// <returns></returns>
        public string GetOtherPosMac(string posId, string posMac)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Sends this till's id and MAC to the server and returns the server's string reply
                // without checking it.
                return posService.GetOtherPosMac(posId, posMac);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 更新模块号
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="posId">POS机器号</param>
        /// <param name="posMac">POS机器地址</param>
        /// <returns></returns>
        public bool UpdatePosMac(string branchNo, string posId, string posMac)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // The server's bool reply is returned as is. A network error is rethrown rather
                // than mapped to false, so callers must handle both outcomes.
                return posService.UpdatePosMac(branchNo, posId, posMac);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 更新模块号
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="posId">POS机器号</param>
        /// <param name="posMac">POS机器地址</param>
        /// <returns></returns>
        public bool UpdatePosMacByEvmetorWeb(string branchNo, string posId, string posMac)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Same inputs and error handling as UpdatePosMac, but a different server method
                // does the work.
                return posService.UpdatePosMacByEvmetorWeb(branchNo, posId, posMac);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 获取POS版本
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string GetPosVersion(string fileName)
        {
            PosService posService = new PosService();
            try
            {
                // The local framework check decides which build's version the server reports for
                // fileName.
                bool blFrame4Dot=Gfunc.CheckFor4DotVersion();
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return posService.GetPosVersionByFramework(fileName, blFrame4Dot);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 获取MAC
        /// </summary>
        /// <returns></returns>
        public DataTable GetMacAddr( string branchNo, string posId, string macAddr)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Branch, POS id and MAC are passed through unchanged, and the server's table is
                // returned without filtering.
                return posService.GetMacAddr(branchNo, posId, macAddr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 获取最大流水
        /// </summary>
        /// <param name="PosID"></param>
        /// <returns></returns>
        public string GetMaxSaleflow(string branchNO,string PosID)
        {
            // Gated: when offline, an empty string is returned without a request. When online, any
            // error is rethrown.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return posService.GetMaxSaleflow(branchNO, PosID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
                return "";
        }

        /// <summary>
        /// Pos机登陆
        /// </summary>
        /// <returns>true:pos机存在，false:pos机已被注册</returns>
        public bool PosLogin(string branchNo, string posId, string operId, string client_version)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // As the summary says, true means the POS record exists and false means it is
                // already registered. The client version string is forwarded for the server to
                // record or check.
                return posService.PosLogin(branchNo, posId, operId, client_version);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        ///检查POS基础信息
        /// </summary>
        /// <returns>检查POS基础信息</returns>
        public long CheckPosInfo(string branchNo, string posId, string posMac, ref string retMsg)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // retMsg is passed by reference, so the server's message overwrites the caller's
                // variable as well as the returned long code.
                return posService.CheckPosInfo(branchNo, posId, posMac, ref retMsg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        ///检查POS基础信息
        /// </summary>
        /// <returns>检查POS基础信息</returns>
        public long CheckPosInfoByEvmetorWeb(string branchNo, string posId, string posMac, ref string retMsg)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Same contract as CheckPosInfo, including the ref message, but handled by a
                // different server method.
                return posService.CheckPosInfoByEvmetorWeb(branchNo, posId, posMac, ref retMsg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }


        /// <summary>
        /// 更新货品档案信息标志
        /// </summary>
        /// <returns></returns>
        public bool UpdateItemFlag()
        {
            DownloadService itemPrice = new DownloadService();
            try
            {
                itemPrice.Url = GetWebUrl(RetailGlobal.WebDownloadServicePath);
                // This call has a two-second timeout, much shorter than the ten seconds used
                // elsewhere, so a slow server fails fast and the exception is rethrown.
                itemPrice.Timeout = 2000;
                return itemPrice.UpdateItemFlag();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                itemPrice.Dispose();
            }
        }

        /// <summary>
        /// 门店端检查档案是否最新；
        /// ture代表当前数据是最新的，无需更新；
        /// false代表档案已经被修改，需要重新下载；
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool CheckDataSame(string branchNo)
        {
            DownloadService dmMod = new DownloadService();
            try
            {
                dmMod.Url = GetWebUrl(RetailGlobal.WebDownloadServicePath);
                // The check-value request gets a five-second timeout.
                dmMod.Timeout = 5000;
                // The server returns a count and an average for this branch's data. The local
                // database returns the same pair, and the two are compared.
                WebServiceDownload.t_sys_chk_value retMod = dmMod.GetCheckValue(branchNo);
                if (retMod != null)
                {
                    // If either side returns null there is nothing to compare, and the method
                    // falls through to true, meaning no download is needed.
                    MODEL.t_sys_chk_value chkMod = RetailGlobal.Bll.GetCheckValue();
                    if (chkMod != null)
                    {
                        // The averages are compared as four-decimal strings. For example, 3.14159
                        // and 3.14161 both format as "3.1416" and count as equal. Any difference
                        // in the count means the data is stale.
                        if (chkMod.chkCount != retMod.chkCount ||
                            chkMod.chkAvg.ToString("0.0000") != retMod.chkAvg.ToString("0.0000"))
                        {
                            return false;
                        }
                    }
                }
                // Reaching this line means the counts match and the rounded averages match, or a
                // check value was missing.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dmMod.Dispose();
            }
        }

        /// <summary>
        /// 当前pos门店档案及价格是否有变动：
        /// true代表档案及价格有变动，
        /// false代表档案及价格无变动；
        /// </summary>
        /// <returns></returns>
        public bool CheckDataModified(string branchNo, string posId)
        {
            DownloadService itemPrice = new DownloadService();
            try
            {
                itemPrice.Url = GetWebUrl(RetailGlobal.WebDownloadServicePath);
                itemPrice.Timeout = 2000;
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                itemPrice.Dispose();
            }
        }

        /// <summary>
        /// 获取当前单据退货清单
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetListRetSaleFlow(string storeNo, string flowNo)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Returns the server's return-list table for this store and flow number. Not
                // gated, so it is attempted even when offline.
                return posService.GetListRetSaleFlow(storeNo, flowNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 服务端异常后需要传到Server端
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleReturnList(string storeNo, string flowNo)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Same store and flow inputs as the return-list calls, handled by a different
                // server query.
                return posService.GetSaleReturnList(storeNo, flowNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 已退货获取退货列表
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleReturnedList(string storeNo, string flowNo)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Lists lines that have already been returned, using the same store and flow
                // number key.
                return posService.GetSaleReturnedList(storeNo, flowNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }

        /// <summary>
        /// 获取货品条码信息(精确的模式)
        /// </summary>
        /// <param name="itemBarCode"></param>
        /// <returns></returns>
        public DataTable GetItemBarCodeInfo(string itemNo, string itemBarCode, string branchNo, bool blEmpty)
        {
            // Gated lookup: when the till is marked offline, null is returned at once. Callers
            // must treat null as unavailable, not as an empty result.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return posService.GetItemBarCodeInfo(itemNo, itemBarCode, branchNo, blEmpty);
                }
                catch (Exception ex)
                {
                    // Only an exception whose message contains the localized connection-refused
                    // text marks the till offline. Timeouts and server-side errors leave the flag
                    // unchanged. Every exception is rethrown either way.
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                // The offline result is null, not an empty DataTable, so callers reading .Rows
                // must check for null first.
                return null;
            }
        }
        /// <summary>
        /// 获取会员旧零售卡余额
        /// </summary>
        /// <param name="card_id"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public DataTable GetVipJCQtySum(string card_id, string branch_no)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Not gated: the balance query runs regardless of IsConnectonServer, and any
                // failure is rethrown.
                return posService.GetVipJCQtySum(card_id, branch_no);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }
        /// <summary>
        /// 旧零售卡销售明细导出
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetListJCSaleFlow(string storeNo, string flowNo, bool isrdmNo)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Forwards to the server method that takes the isrdmNo switch, which selects how
                // flowNo is interpreted on the server.
                return posService.GetListJCSaleFlowRdmNo(storeNo, flowNo, isrdmNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }
        /// <summary>
        /// 旧零售卡销售明细导出,不限门店
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetListJCSaleFlowNoNLimitBranchNo(string flowNo, bool isrdmNo)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Same as GetListJCSaleFlow, but no store number is passed, so the lookup is not
                // limited to one branch.
                return posService.GetListJCSaleFlowNoNLimitBranchNoRdmNo(flowNo, isrdmNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }
        /// <summary>
        /// 销售时，返回明细指定字段的信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetJCData(string flowNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Gated and with the same offline handling as GetItemBarCodeInfo: null when
                    // offline, and the flag is cleared on a connection-refused error.
                    return posService.GetJCData(flowNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 旧零售小票打印获取营收商品信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetYJCGoods(string flowNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same gating as GetJCData: returns null when offline, and a
                    // connection-refused error marks the till offline before the rethrow.
                    return posService.GetYJCGoods(flowNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 旧零售卡查询返回商品名称
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetPrintJC(string storeNo, string flowNo)
        {
            PosService posService = new PosService();
            try
            {
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // Not gated: runs even when the till is marked offline, and all errors go back to
                // the caller.
                return posService.GetPrintJC(storeNo, flowNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }
        /// <summary>
        /// 判断零售卡号是否正确
        /// </summary>
        /// <returns></returns>
        public DataTable IsJCSheetNO(string storeNo, string flowNo, bool isrdmNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // The result is a table, not a bool. Null means the till is offline, so
                    // callers cannot read a null as an invalid number.
                    return posService.IsJCSheetNORdmNo(storeNo, flowNo, isrdmNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches a member's billing history within a date range, optionally filtered by item and
        /// consumption type. Gated: returns null when offline.
        /// </summary>
        public DataTable GetVipBillFlow(string cardID, string startDate, string endDate, string itemNo, string cbxConsumeType)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // IsVipLike selects the server query that also takes VipLikeRange. Both
                    // variants pass IsVipManageByArea and this till's branch.
                    if (RetailGlobal.IsVipLike)
                        return posService.GetEshop5VipBillFlows(cardID,RetailGlobal.VipLikeRange, RetailGlobal.IsVipManageByArea, RetailGlobal.BranchNo, startDate, endDate, itemNo, cbxConsumeType);
                    else
                        return posService.GetEshop5VipBillFlow(cardID,  RetailGlobal.IsVipManageByArea, RetailGlobal.BranchNo, startDate, endDate, itemNo, cbxConsumeType);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 补打，或者异常时调用
        /// </summary>
        /// <param name="flowNO"></param>
        /// <returns></returns>
        public DataTable GetPayFlow(string flowNO)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Gated lookup for a flow's payment lines. When offline it returns null, so a
                    // reprint cannot proceed from this data.
                    return posService.GetPayFlow(flowNO);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取会员券明细，补打就用
        /// </summary>
        /// <param name="flowNO"></param>
        /// <returns></returns>
        public DataTable GetSealFlow(string flowNO)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same gating and connection-refused handling as GetPayFlow. Its offline else
                    // branch returns null on one line.
                    return posService.GetSealFlow(flowNO);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else { return null; }
        }
        /// <summary>
        /// 获取几次会员上次消费信息
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipLastFlow(string cardID)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Gated per-member lookup keyed only by card id. Null when offline.
                    return posService.GetVipLastFlow(cardID);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取几次会员常用品牌信息
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipUsualBrand(string cardID)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same gating and card-id key as GetVipLastFlow.
                    return posService.GetVipUsualBrand(cardID);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取几次会员常用商品信息
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipUsualGoods(string cardID)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same gating and card-id key as GetVipLastFlow.
                    return posService.GetVipUsualGoods(cardID);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 按照几次会员查次
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipJici(string cardID)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same gating and card-id key as GetVipLastFlow.
                    return posService.GetVipJici(cardID);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取零售销售明细导出信息
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetListSaleFlow(string storeNo, string flowNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Gated sale-line export. Null when offline, and a connection-refused error
                    // marks the till offline.
                    return posService.GetListSaleFlow(storeNo, flowNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取零售结算导出信息
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetListPayFlow(string storeNo, string flowNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Same store and flow key and the same gating as GetListSaleFlow, but for
                    // payment rows.
                    return posService.GetListPayFlow(storeNo, flowNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// 获取历史单据的流水单号
        /// </summary>
        /// <param name="bMaxOrMin"></param>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public string GetHistoryFlowNo(bool bMaxOrMin, string branchNo, string posId, string flowNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // bMaxOrMin and flowNo are forwarded unchanged. The server decides which
                    // neighbouring historical flow number to return.
                    return posService.GetHistoryFlowNo(bMaxOrMin, branchNo, posId, flowNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                // This string lookup returns null when offline, while GetMaxSaleflow returns "".
                // Callers must check for null, not just empty.
                return null;
            }
        }
        /// <summary>
        /// 获取营业额
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public decimal GetBillSaleAmt(string branchNo, string flowNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Gated. When the till is offline, the else branch returns 0.
                    return posService.GetBillSaleAmt(branchNo, flowNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                // An offline zero looks the same as a real zero turnover, so callers that need to
                // tell them apart must check IsConnectonServer.
                return 0;
            }
        }

        /// <summary>
        /// 获取商品日限制当前数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemDaysum(string branchNo, string itemNo)
        {
            if (RetailGlobal.IsConnectonServer)
            {
                PosService posService = new PosService();
                try
                {
                    posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Gated. When the till is offline, the else branch returns 0.
                    return posService.GetItemDaysum(branchNo, itemNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    posService.Dispose();
                }
            }
            else
            {
                // Returning 0 offline means a day limit check sees no quantity sold yet today.
                return 0;
            }
        }

        /// <summary>
        /// 官网商城获取订单号
        /// </summary>
        /// <param name="rdmNo"></param>
        /// <param name="bf"></param>
        /// <returns></returns>
        public string GetFlowNo(string rdmNo, bool bf)
        {
            // TestConnection is called first, which may probe the server and write CON log
            // entries. When it returns false, the caller's rdmNo comes back unchanged in place of
            // a server-issued order number.
            if (this.TestConnection())
            {
                PosService posService = new PosService();
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                try
                {
                    string retValue = posService.GetFlowNo(rdmNo, bf);
                    return retValue;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return rdmNo;
        }

        /// <summary>
        /// 通过单据号获取单据所属门店
        /// </summary>
        /// <param name="voucher_no"></param>
        /// <returns></returns>
        public string GetFlowBranchNo(string voucher_no)
        {
            // Gated through TestConnection rather than just the flag. Returns an empty string when
            // the connection test fails.
            if (this.TestConnection())
            {
                PosService posService = new PosService();
                posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                try
                {
                    string retValue = posService.GetFlowBranchNo(voucher_no);
                    return retValue;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 发送会员信息至服务器
        /// </summary>
        /// <param name="mod"></param>
        /// <returns> 0:成功 1:操作失败 2:会员号已存在 4:网络连接失败
        /// 5：服务端部分功能在开发中...  6.会员类型为null  7.数据库中有该合同编号并且金额不等</returns>
        public int SendVipInfo(WebServicePosInfo.t_rm_vip_info mod)
        {
            // Gated by TestConnection. When the test fails, the method returns 5 without
            // contacting the server. Otherwise the server's integer code is returned as is, and
            // exceptions are rethrown.
            if (this.TestConnection())
            {
                try
                {
                    using (PosService posService = new PosService())
                    {
                        posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        return posService.SendVipInfo(mod);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return 5;
        }

        /// <summary>
        /// 更换会员卡号
        /// </summary>
        /// <param name="oldCard"></param>
        /// <param name="newCard"></param>
        /// <returns>1 : 原始卡号不存在 2 : 目标卡号不存在 3 : 保存失败 0 : 成功 4:网络连接失败</returns>
        public int ChangeVipInfo(string oldCard, string newCard, string operId, string branchNo)
        {
            // Gated by TestConnection. Server codes are returned unchanged.
            if (this.TestConnection())
            {
                try
                {
                    using (PosService posService = new PosService())
                    {
                        posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        return posService.ChangeCard(oldCard, newCard, operId, branchNo);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // The offline result is -1, a value outside the codes the server returns.
                return -1;
            }
        }

        /// <summary>
        /// Gated by TestConnection. When the test fails, a fixed literal string is returned in
        /// place of the server's reply, so callers must compare against that exact text.
        /// </summary>
        public string VipBranch(WebServicePosInfo.t_rm_vip_info mod)
        {
            if (this.TestConnection())
            {
                try
                {
                    using (PosService posService = new PosService())
                    {
                        posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        return posService.VipBranch(mod);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return "断网";
        }

        /// <summary>
        /// 修改会员资料 -- > 提交至服务器
        /// </summary>
        /// <param name="mod"></param>
        /// <returns></returns>
        public int UpdateVipInfo(WebServicePosInfo.t_rm_vip_info mod)
        {
            // Same gating as SendVipInfo: 5 when TestConnection fails, and the server's code
            // otherwise.
            if (this.TestConnection())
            {
                try
                {
                    using (PosService posService = new PosService())
                    {
                        posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        return posService.UpdateSendVipInfo(mod);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                return 5;
        }

        /// <summary>
        /// 插入特殊会员信息
        /// </summary>
        /// <param name="spec"></param>
        /// <returns></returns>
        public bool InsertMombabySpecInfo(WebServicePosInfo.t_rm_vip_info_spec_mombaby spec, ref string err)
        {
            // Unlike the other member calls, failures are not thrown. The exception message goes
            // into err and the method returns false.
            if (this.TestConnection())
            {
                try
                {
                    using (PosService posService = new PosService())
                    {
                        posService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        return posService.InsertMombabySpecInfo(spec, ref err);
                    }
                }
                catch (Exception ex)
                {
                    // The caller's err now holds the exception text, replacing anything the server
                    // may already have set through the ref parameter.
                    err = ex.Message;
                    return false;
                }
            }
            else
            {
                // When the connection test fails, err gets a fixed message so the caller always
                // has text to show with a false result.
                err = "服务器连接失败！";
                return false;
            }
        }
    }
}
