/*
 * Runs a background polling loop that, while the working flag stays set, sleeps for a configured
 * number of minutes, checks that the server answers and then pulls table data from a download web
 * service into the local store. For each table the service returns a zip file name. DownloadFile
 * fetches that file over HTTP into the zip folder under the startup path, UnZipClass extracts it
 * with a password, and a RetailGlobal.Bll import method loads the .db file that has the same base
 * name. Item, branch price, operator grant and cancellation data can arrive in several
 * timestamp-ranged chunks, and each chunk's file name carries the timestamp that the next request
 * starts from. Progress and per-table failures are appended to a daily file in mutexLog, while
 * exceptions from a whole pass go to WriteLog.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using EVMETOR.Common;
using eShop5POS.WebServiceDownload;

namespace eShop5POS
{
    /// <summary>
    /// Carries no state apart from the working flag, so one instance can be started with doWork on
    /// a worker thread and stopped through IsWorking.
    /// </summary>
    public class ThreadDataCheck
    {   
        /// <summary>
        /// Read between steps of the polling loop and of the per-table loop, so clearing it stops
        /// work after the step in progress; it does not cut short a sleep or a download already
        /// under way.
        /// </summary>
        private bool _isWorking = false;
        public bool IsWorking
        {
            get { return _isWorking; }
            set { _isWorking = value; }
        }

        public ThreadDataCheck()
        {
        }

        /// <summary>
        /// Blocks in Thread.Sleep, so it must run on its own thread. It returns when the flag is
        /// cleared, when the New_Download flag is set, or when ItemPriceGetTime is 0, and it reads
        /// that interval again on every pass.
        /// </summary>
        public void doWork()
        {
            // Setting the flag here overwrites any stop request made before doWork started.
            _isWorking = true;
            while (_isWorking)
            {
                if (!_isWorking)
                    return;
                // Returns instead of skipping one pass, so polling stays stopped until doWork is
                // called again.
                if (eShop5POS.Download.GfuncDownload.Down.New_Download)
                    return;

                //如果为0那么自动关闭
                if (RetailGlobal.ItemPriceGetTime == 0) return;
                // The interval is in minutes: with ItemPriceGetTime 5 the thread sleeps 5 * 60000
                // = 300000 ms. The sleep comes before the first download, so the first sync
                // happens one interval after start.
                System.Threading.Thread.Sleep(1 * 60000 * RetailGlobal.ItemPriceGetTime);

                try
                {         
                    //连接服务器成功的情况下下载数据                   
                    bool isConn = RetailGlobal.ServerBll.TestConnection();
                    // When the connection test fails, the whole pass is skipped and the loop goes
                    // back to sleep.
                    if (isConn)
                    {                        
                        DownLoadData();
                        
                        //下载数据后下载图片
                        if (RetailGlobal.IsAutoDownPic == "1")
                        {
                            //ShowForm type=0 并且标志为"Main".只下载图片          
                            FrmSetupEx frm = new FrmSetupEx(0);
                            // Pictures are fetched only when IsAutoDownPic is exactly "1", and
                            // only after the table data has been imported.
                            frm.IncByPicDown();
                        }
                        // Server parameters are reloaded after each pass that reached the server,
                        // so this runs after both the data and the picture steps.
                        Gfunc.InitSysVar(InitParamType.ServerParam, false);
                    }
                    // Checked again here so that a stop requested during the downloads ends the
                    // loop before another full sleep.
                    if (!_isWorking)
                        break;
                }
                catch (Exception ex)
                {
                    // The exception is logged and the loop continues, so one failed pass does not
                    // end polling.
                    WriteLog(ex.Message);
                }
            }
        }
        
        //下载数据
        private void DownLoadData()
        {            
            // isGetAll is false on every path here, so each pass is incremental. Tables keyed by
            // record number come first, each inside its own try, so a failure is logged and the
            // next table still runs. The timestamp-based downloads and the scrap import follow in
            // a fixed order.
            bool isGetAll = false;
            string zipFile = string.Empty, fileName = string.Empty;
            long minRecordNo = 0;
            string _zipDownFilePath = string.Empty;

            // Every download step saves its zip files and their extracted .db files into this
            // folder under the startup path.
            string _zipFilePath = string.Format("{0}\\zip", Application.StartupPath);
            var pwd = "<zip-password>";

            // Maps a table name to the last record number already held locally. Its keys decide
            // which tables are requested, and each value is passed to the service as the lower
            // bound.
            Dictionary<string, long> breakPoint = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);              
            DownloadService ws = new DownloadService();
            ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
        
            // Only five table names have a download case; for any other key zipFile stays empty
            // and the table is skipped at the continue below.
            foreach (string tableName in breakPoint.Keys)
            {
                // Cleared on every pass so that a name returned for an earlier table is never
                // downloaded again for a table that has no case.
                zipFile = string.Empty;
                if (!_isWorking) break;

                try
                {
                    //下载文件
                    WriteBackGround(string.Format("下载【{0}】数据：时间{1}", tableName, RetailGlobal.DefDateTime));

                    // 180000 ms is 3 minutes per service call. The later steps raise the timeout
                    // on this same proxy to 480000 ms (8 minutes).
                    ws.Timeout = 180000;
                    minRecordNo = breakPoint.ContainsKey(tableName) ? breakPoint[tableName] : 0;

                    //下载文件
                    switch (tableName.ToLower())
                    {
                        case "t_sys_operator"://收银员资料
                            zipFile = ws.GetZipCashierInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, minRecordNo);
                            break;
                        case "t_sys_system": //系统参数
                            zipFile = ws.GetZipSysParam(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, minRecordNo);
                            break;
                        case "t_bd_item_cls": //商品类别信息
                            zipFile = ws.GetZipItemCls(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, minRecordNo);
                            break;
                        case "t_bd_item_barcode": //商品条码表
                            zipFile = ws.GetZipItemBarCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, minRecordNo);
                            break;
                        case "t_rm_plan_master":  //促销规则信息
                            zipFile = ws.GetZipPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, minRecordNo);
                            break;
                    }

                    if (string.IsNullOrEmpty(zipFile)) continue;

                    // Uses the default hasMD5 = true, so DownloadFile drops the first 32
                    // characters of the returned name before building the URL. It returns "" on
                    // failure, and in that case the import is skipped.
                    fileName = DownloadFile(zipFile, _zipFilePath);   //下载压缩文件

                    if (!string.IsNullOrEmpty(fileName))
                    {
                        UnZipClass.UnZip(fileName, _zipFilePath, pwd);             //解压数据库

                        // Replaces the last four characters with ".db"; for example
                        // C:\pos\zip\item_1.zip becomes C:\pos\zip\item_1.db. The import therefore
                        // expects the archive to extract to a file with that name.
                        _zipDownFilePath = fileName.Substring(0, fileName.Length - 4) + ".db";
                        //导入更新数据库                        
                        switch (tableName.ToLower())
                        {
                            case "t_sys_pos_status":  //POS机基本参数
                                RetailGlobal.Bll.ImportPosInfo(_zipDownFilePath, isGetAll);
                                break;
                            case "t_sys_operator"://收银员资料
                                RetailGlobal.Bll.ImportCashierInfo(_zipDownFilePath, isGetAll);
                                break;
                            case "t_sys_system": //系统参数
                                RetailGlobal.Bll.ImportSysParm(_zipDownFilePath, isGetAll);
                                break;
                            case "t_bd_branch_info":  //分店信息
                                RetailGlobal.Bll.ImportBranchInfo(_zipDownFilePath, isGetAll);
                                break;
                            case "t_bd_item_cls": //商品类别信息
                                RetailGlobal.Bll.ImportItemCls(_zipDownFilePath, isGetAll);
                                break;
                            case "t_bd_item_barcode": //商品条码表
                                RetailGlobal.Bll.ImportItemBarcode(_zipDownFilePath, isGetAll);
                                break;
                            case "t_bd_item_combsplit":  //商品组合信息
                                RetailGlobal.Bll.ImportItemComb(_zipDownFilePath, isGetAll);
                                break;
                            case "t_rm_plan_master":  //促销规则信息
                                RetailGlobal.Bll.ImportPromotionRule(_zipDownFilePath, isGetAll);
                                break;
                            case "t_bd_payment_info":  //付款方式信息
                                RetailGlobal.Bll.ImportPaymentInfo(_zipDownFilePath, isGetAll);
                                break;
                            case "t_bd_base_code":  //系统代码
                                RetailGlobal.Bll.ImportBaseCode(_zipDownFilePath, isGetAll);
                                break;
                            case "t_rm_vip_type":  //会员种类信息
                                RetailGlobal.Bll.ImportVipTypeInfo(_zipDownFilePath, isGetAll);
                                break;
                            case "t_sys_mailmsg_info"://小票短信               
                                RetailGlobal.Bll.ImportMailMsgInfo(_zipDownFilePath, isGetAll);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Records the table and the error text, and the loop then goes on with the
                    // next table.
                    WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", tableName, RetailGlobal.DefDateTime, ex.Message));
                }
            }
            // These four steps run even when the loop above ended early through the working flag;
            // none of them checks the flag. Each one catches and logs its own errors, so a failure
            // in one does not stop the steps after it.
            DownloadItemInfo_New(ws, false);
            DownloadBranchItemInfo_new(ws, isGetAll);
            DownloadOperGrant_New(ws, false);
            DownloadCmData_New(ws, false);
            //下载商品报损信息
            RetailGlobal.Bll.ImportItemScrap();
            // Drops the local reference to the proxy at the end of the pass; every pass creates a
            // new one.
            ws = null;
        }

        ///<summary>下载门店价格信息 new</summary>      
        private bool DownloadBranchItemInfo_new(DownloadService _ws, bool isGetAll)
        {
            // Downloads branch prices. With the BigDataTrans parameter on, it requests
            // timestamp-ranged chunks in a loop until the server's upper timestamp is reached.
            // With it off, it downloads one file selected by a date breakpoint. Returns false only
            // when an exception was caught and logged.
            string minTS = "0x0000000000000000", pwd = "<zip-password>", strZipFile1 = string.Empty, strZipFile = string.Empty;
            string _zipDownFilePath = string.Empty;

            try
            {
                // Passed only to the single-file import below; the chunked path compares against
                // MaxDataTS instead.
                string strMaxMTS = _ws.GetMaxTS("t_pc_branch_price");
                string _zipFilePath = string.Format("{0}\\zip", Application.StartupPath);
                // Chunked mode is on only when the stored parameter equals this exact literal; any
                // other value turns it off.
                bool isBigDataTrans = RetailGlobal.Bll.GetSysParm("BigDataTrans") == "启用" ? true : false;
                WriteBackGround(string.Format("下载【{0}】数据：时间{1}", "机构价格信息", RetailGlobal.DefDateTime));
                _ws.Timeout = 480000;

                // The one-year default survives only for a full download; in incremental mode it
                // is replaced by the stored date breakpoint.
                DateTime dtBreakPoint = DateTime.Now.AddYears(-1);
                Dictionary<string, string> breakPoint = RetailGlobal.Bll.GetBreakPoint_New();
                bool useBreakPoint = breakPoint.ContainsKey("t_pc_branch_price");
                string minDataTS = minTS;
                string MaxDataTS = "";
                DateTime MaxDataTime = DateTime.Now.AddYears(-1);
                // A full download deletes the local price data first and then reads chunks
                // starting from the initial minTS.
                if (isGetAll)
                {
                    useBreakPoint = true;
                    RetailGlobal.Bll.CleanPcPriceInfo();
                }
                else
                {
                    // In incremental mode the lower timestamp comes from the stored breakpoint.
                    // When there is none, the server is asked for the smallest timestamp at the
                    // stored date.
                    dtBreakPoint = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price");
                    if (useBreakPoint)
                    {
                        minDataTS = breakPoint["t_pc_branch_price"];
                    }
                    else
                    {
                        minDataTS = _ws.GetMinTs("t_pc_branch_price", dtBreakPoint);
                        // useBreakPoint is true on every path through this block, so below only
                        // isBigDataTrans chooses between the single-file mode and the chunked
                        // mode.
                        useBreakPoint = true;
                    }
                }
                if (useBreakPoint)
                {
                    // Expects a comma-separated pair: an upper timestamp and then a date text. A
                    // reply without a comma, or with a date that cannot be parsed, throws; the
                    // exception is logged below and the method returns false.
                    string[] getBreakPoint = _ws.GetBreakPoint("t_pc_branch_price").Split(',');
                    MaxDataTS = getBreakPoint[0];
                    MaxDataTime = Convert.ToDateTime(getBreakPoint[1]);
                }
                // Holds the previous chunk's file name, which is sent with the next request; it is
                // empty for the first request.
                strZipFile = "";
                //one 下载新表                      
                do
                {
                    if (!useBreakPoint || !isBigDataTrans)
                    {
                        strZipFile1 = _ws.GetZipBranchPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, dtBreakPoint);
                    }
                    else
                    {
                        strZipFile1 = _ws.GetZipBranchPrice_Ts(RetailGlobal.BranchNo, RetailGlobal.PosId, minDataTS, MaxDataTS, dtBreakPoint, strZipFile);
                    }
                    // The do { } while (false) blocks run exactly once and only group their steps.
                    do
                    {
                        if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            //下载文件
                            _zipDownFilePath = DownloadFile(strZipFile1, _zipFilePath, false);
                            strZipFile = strZipFile1;
                        }
                    } while (false);

                    do
                    {
                        if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            UnZipClass.UnZip(_zipDownFilePath, _zipFilePath, pwd);
                        }
                    } while (false);

                    // The length check keeps the Substring below from throwing on a path shorter
                    // than its extension.
                    if (_zipDownFilePath.Trim() != "" && _zipDownFilePath.Length > 4)
                    {
                        string fileName = _zipDownFilePath.Substring(0, _zipDownFilePath.Length - 4) + ".db";
                        if (!useBreakPoint || !isBigDataTrans)
                        {
                            WriteBackGround(string.Format("下载【{0}】数据：时间{1}", "更新机构价格信息", RetailGlobal.DefDateTime));
                        }
                        else if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            WriteBackGround(string.Format("下载【{0}】数据：时间{1}, {2}", "更新机构价格信息", RetailGlobal.DefDateTime, strZipFile1));
                        }
                        if (!useBreakPoint || !isBigDataTrans)
                        {
                            RetailGlobal.Bll.ImportBranchItemInfo(fileName, isGetAll, strMaxMTS);
                        }
                        else if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            RetailGlobal.Bll.ImportBranchItemInfo_Ts(fileName, false);

                            // Field 3 of the '_'-separated chunk name is the next lower timestamp.
                            // For example, a name whose fourth field is 0x00000000000A1234 and
                            // differs from MaxDataTS sets minDataTS to that value and requests
                            // another chunk. A name with fewer than four fields throws, and the
                            // exception is logged.
                            if (strZipFile1.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                            {
                                if (MaxDataTS != strZipFile1.Split('_')[3])
                                {
                                    minDataTS = strZipFile1.Split('_')[3];
                                    // continue in a do-while(true) jumps back to the top, so the
                                    // next chunk is requested with the new lower bound.
                                    continue;
                                }
                            }
                            // The stored date breakpoint moves to the server's date only once the
                            // loop stops at this point, that is after the last chunk has been
                            // imported.
                            RetailGlobal.Bll.UpdatePCBranchPriceDateBreakPoint(MaxDataTime);
                        }
                    }
                    // Ends the loop in single-file mode and after the final chunk.
                    break;
                } while (true);
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", "机构价格信息", RetailGlobal.DefDateTime, ex.Message));
                return false;
            }
            return true;
        }

        //下载商品档案 new
        private bool DownloadItemInfo_New(DownloadService _ws, bool isGetAll)
        {
            // Downloads item records. It reads both a record-number breakpoint and a timestamp
            // breakpoint, and the server's IsCmData answer helps decide whether to fetch one
            // record-number file or a series of timestamp chunks.
            string minTS = "0x0000000000000000", pwd = "<zip-password>";
            long minRecordNo = 0;
            string zipFile = string.Empty;
            string fileName = string.Empty;
            string _zipDownFilePath = string.Empty;
            string _zipFilePath = string.Empty;
            string strZipFile = "";
            try
            {
                WriteBackGround(string.Format("下载【{0}】数据：时间{1}", "商品信息", RetailGlobal.DefDateTime));
                bool isBigDataTrans = RetailGlobal.Bll.GetSysParm("BigDataTrans") == "启用" ? true : false;
                _zipFilePath = string.Format("{0}\\zip", Application.StartupPath);
                Dictionary<string, string> breakPoint = RetailGlobal.Bll.GetBreakPoint_New();
                Dictionary<string, long> breakPoint1 = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
                _ws.Timeout = 480000;
                bool isExCmdata = false;

                //获得最大的数据标志
                if (isGetAll)
                {
                    minTS = "0x0000000000000000";
                    minRecordNo = 0;
                    // A full download asks IsCmData with -1 as the record number and deletes the
                    // local items before anything new is fetched.
                    isExCmdata = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_bd_item_info", -1);
                    //清除商品
                    RetailGlobal.Bll.CleanItemInfo();
                }
                else
                {
                    minRecordNo = breakPoint1.ContainsKey("t_bd_item_info") ? breakPoint1["t_bd_item_info"] : 0;
                    isExCmdata = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_bd_item_info", minRecordNo);
                    minTS = breakPoint.ContainsKey("t_bd_item_info") ? breakPoint["t_bd_item_info"] : "0x0000000000000000";
                    // When no timestamp breakpoint is stored, the server supplies the starting
                    // timestamp.
                    if ("0x0000000000000000" == minTS)
                    {
                        minTS = _ws.GetDataTransIniTs(minTS, "t_bd_item_info");
                    }
                }
                string strMaxMTS = _ws.GetMaxTS("t_bd_item_info");
                // When the server's highest timestamp equals the local lower bound, there is
                // nothing newer, and the method returns before any zip files are cleared.
                if (strMaxMTS == minTS)
                {
                    WriteBackGround(string.Format("【{0}】,时间{1}", "没有更新的商品数据", RetailGlobal.DefDateTime));
                    return false;
                }
                // Old zip files for this table are removed before the new ones are downloaded into
                // the same folder.
                RetailGlobal.Bll.ClearZipFile(_zipFilePath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_bd_item_info");
                //one 下载新表                      
                do
                {
                    // && binds tighter than ||, so this reads (minTS is the initial value and
                    // minRecordNo > 0) || !isBigDataTrans || isExCmdata. For example, with the
                    // initial minTS and minRecordNo 120, the record-number file is used even when
                    // BigDataTrans is on.
                    if (minTS == "0x0000000000000000" && minRecordNo > 0 || !isBigDataTrans || isExCmdata)
                    {
                        zipFile = _ws.GetZipItemInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, minRecordNo);
                    }
                    else
                    {
                        zipFile = _ws.GetZipItemInfo_New(RetailGlobal.BranchNo, RetailGlobal.PosId, minTS, strMaxMTS, strZipFile);
                    }
                    do
                    {
                        if (!string.IsNullOrEmpty(zipFile))
                        {
                            WriteBackGround(string.Format("下载文件【{0}】,时间{1}", zipFile, RetailGlobal.DefDateTime));
                            //下载文件
                            _zipDownFilePath = DownloadFile(zipFile, _zipFilePath, false);
                            strZipFile = zipFile;
                        }
                    } while (false);

                    do
                    {
                        if (!string.IsNullOrEmpty(_zipDownFilePath))
                        {
                            UnZipClass.UnZip(_zipDownFilePath, _zipFilePath, pwd);
                            //导入更新数据库
                            fileName = _zipDownFilePath.Substring(0, _zipDownFilePath.Length - 4) + ".db";
                        }
                    } while (false);
                    // The same three-part condition is used for the log line and for the choice of
                    // import, so these steps always follow the download mode chosen above.
                    if (minTS == "0x0000000000000000" && minRecordNo > 0 || !isBigDataTrans || isExCmdata)
                    {
                        WriteBackGround(string.Format("【{0}】,时间{1}", "更新商品档案信息", RetailGlobal.DefDateTime));
                    }
                    else if (!string.IsNullOrEmpty(zipFile))
                    {
                        WriteBackGround(string.Format("【{0}】,时间{1}", "更新商品档案信息[" + zipFile.Split('_')[3] + "]", RetailGlobal.DefDateTime));
                    }
                    if (minTS == "0x0000000000000000" && minRecordNo > 0 || !isBigDataTrans || isExCmdata)
                    {
                        RetailGlobal.Bll.ImportItemInfo(fileName, isGetAll, strMaxMTS);
                    }
                    else if (!string.IsNullOrEmpty(zipFile))
                    {
                        RetailGlobal.Bll.ImportItemInfo_New(fileName, false);
                        // Same chunk rule as for branch prices, but the comparison is against
                        // strMaxMTS: a differing field 3 becomes the new minTS and the loop
                        // requests the next chunk.
                        if (zipFile.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                        {
                            if (strMaxMTS != zipFile.Split('_')[3])
                            {
                                minTS = zipFile.Split('_')[3];
                                continue;
                            }
                        }
                    }
                    // Reached after a single record-number file or after the last chunk.
                    break;
                } while (true);
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", "商品信息", RetailGlobal.DefDateTime, ex.Message));
                return false;
            }
            return false;
        }

        //下载操作员权限表 new
        private bool DownloadOperGrant_New(DownloadService _ws, bool isGetAll)
        {
            // Runs only when BigDataTrans is on; otherwise nothing is downloaded. In full mode it
            // starts from the initial timestamp and deletes local grants first. The method returns
            // true even after an error, which it logs.
            string minTS = "0x0000000000000000";
            string _zipFilePath = string.Empty;
            string minDataTS = "";
            try
            {
                WriteBackGround(string.Format("下载【{0}】数据：时间{1}", "操作员权限", RetailGlobal.DefDateTime));
                _zipFilePath = string.Format("{0}\\zip", Application.StartupPath);
                bool isBigDataTrans = RetailGlobal.Bll.GetSysParm("BigDataTrans") == "启用" ? true : false;
                Dictionary<string, string> breakPoint = RetailGlobal.Bll.GetBreakPoint_New();
                Dictionary<string, long> breakPoint1 = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
                if (isBigDataTrans)
                {
                    RetailGlobal.Bll.ClearZipFile(_zipFilePath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_sys_oper_data_grant");
                    // A missing breakpoint falls back to the initial timestamp, so the first sync
                    // fetches from the start.
                    minDataTS = breakPoint.ContainsKey("t_sys_oper_data_grant") ? breakPoint["t_sys_oper_data_grant"] : "0x0000000000000000";
                    if (isGetAll)
                    {
                        minDataTS = minTS;
                        RetailGlobal.Bll.CleanOperGrant();
                    }
                    Down_Oper_Data_Grant(_ws, minDataTS, isGetAll);
                }
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", "操作员权限", RetailGlobal.DefDateTime, ex.Message));
            }
            return true;
        }

        /// <summary>
        /// Fetches one chunk between minTS and the server's highest timestamp and imports it. If
        /// the chunk name points to a further timestamp, the method calls itself with that value,
        /// so each chunk adds one stack frame. Errors are logged, and the method returns true
        /// either way.
        /// </summary>
        private bool Down_Oper_Data_Grant(DownloadService _ws, string minTS, bool isGetAll)
        {
            try
            {
                string strZipFile = string.Empty, strZipFile1 = string.Empty, fileName = string.Empty;
                string _zipDownFilePath = string.Empty;
                string _zipFilePath = string.Empty;
                string pwd = "<zip-password>";
                WriteBackGround(string.Format("下载【{0}】数据：时间{1}", "操作员权限", RetailGlobal.DefDateTime));

                _zipFilePath = string.Format("{0}\\zip", Application.StartupPath);
                _ws.Timeout = 480000;

                //获得最大的数据标志
                string strMaxMTS = _ws.GetMaxTS("t_sys_oper_data_grant");

                // When the local data already matches the server's highest timestamp, the method
                // returns without any download.
                if (strMaxMTS == minTS)
                {
                    WriteBackGround(string.Format("【{0}】,时间{1}", "没有更新的操作员权限", RetailGlobal.DefDateTime));
                    return true;
                }
                //one 下载新表                      
                do
                {
                    // The outer do-while(false) runs only once; further chunks are handled by the
                    // recursive call below, not by looping.
                    strZipFile1 = _ws.GetOper_Data_Grant(RetailGlobal.BranchNo, RetailGlobal.PosId, minTS, strMaxMTS, strZipFile);
                    do
                    {
                        if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            WriteBackGround(string.Format("下载文件【{0}】,时间{1}", strZipFile1, RetailGlobal.DefDateTime));
                            //下载文件
                            _zipDownFilePath = DownloadFile(strZipFile1, _zipFilePath, false);
                            strZipFile = strZipFile1;
                        }
                    } while (false);

                    do
                    {
                        if (!string.IsNullOrEmpty(_zipDownFilePath))
                        {
                            UnZipClass.UnZip(_zipDownFilePath, _zipFilePath, pwd);

                            //导入更新数据库
                            fileName = _zipDownFilePath.Substring(0, _zipDownFilePath.Length - 4) + ".db";
                        }
                    } while (false);

                    do
                    {
                        if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            WriteBackGround(string.Format("处理数据权限{0},时间{1}", strZipFile1, RetailGlobal.DefDateTime));
                            RetailGlobal.Bll.ImportOper_Data_Grant(fileName, false);
                            if (strZipFile1.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                            {
                                if (strMaxMTS != strZipFile1.Split('_')[3])
                                {
                                    minTS = strZipFile1.Split('_')[3];
                                    // The deeper call does its own download and import, and its
                                    // result is passed straight back.
                                    return Down_Oper_Data_Grant(_ws, minTS, isGetAll);
                                }
                            }
                        }
                    } while (false);
                } while (false);
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", "操作员权限", RetailGlobal.DefDateTime, ex.Message));
            }
            return true;
        }

        //下载废止表 new
        private bool DownloadCmData_New(DownloadService _ws, bool isGetAll)
        {
            // Fetches cancellation data only when BigDataTrans is on and isGetAll is false, so a
            // full-download request does nothing here apart from clearing this table's zip files.
            string minTS = "0x0000000000000000";
            string _zipFilePath = string.Empty;
            string minDataTS = "";
            try
            {
                WriteBackGround(string.Format("下载【{0}】数据：时间{1}", "废止数据", RetailGlobal.DefDateTime));
                _zipFilePath = string.Format("{0}\\zip", Application.StartupPath);
                bool isBigDataTrans = RetailGlobal.Bll.GetSysParm("BigDataTrans") == "启用" ? true : false;
                Dictionary<string, string> breakPoint = RetailGlobal.Bll.GetBreakPoint_New();
                Dictionary<string, long> breakPoint1 = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
                if (isBigDataTrans)
                {
                    RetailGlobal.Bll.ClearZipFile(_zipFilePath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_sys_cm_data_new");
                    // A missing breakpoint starts from the initial timestamp held in minTS.
                    minDataTS = breakPoint.ContainsKey("t_sys_cm_data_new") ? breakPoint["t_sys_cm_data_new"] : minTS;
                    if (!isGetAll)
                    {
                        Down_CmData_New(_ws, minDataTS);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", "废止数据", RetailGlobal.DefDateTime, ex.Message));
            }
            return true;
        }

        /// <summary>
        /// Follows the same one-chunk-then-recurse pattern as Down_Oper_Data_Grant, but it returns
        /// without writing a log line when nothing is newer.
        /// </summary>
        private bool Down_CmData_New(DownloadService _ws, string minTS)
        {
            try
            {
                string strZipFile = string.Empty, strZipFile1 = string.Empty, fileName = string.Empty;
                string _zipDownFilePath = string.Empty;
                string _zipFilePath = string.Empty;
                string pwd = "<zip-password>";
                WriteBackGround(string.Format("下载【{0}】数据：时间{1}", "废止数据", RetailGlobal.DefDateTime));
                _zipFilePath = string.Format("{0}\\zip", Application.StartupPath);
                _ws.Timeout = 480000;
                //获得最大的数据标志
                string strMaxMTS = _ws.GetMaxTS("t_sys_cm_data_new");
                if (strMaxMTS == minTS)
                {
                    return true;
                }
                //one 下载新表                      
                do
                {
                    strZipFile1 = _ws.GetCM_Data_New(RetailGlobal.BranchNo, RetailGlobal.PosId, minTS, strMaxMTS, strZipFile);
                    do
                    {
                        if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            WriteBackGround(string.Format("下载文件【{0}】,时间{1}", strZipFile1, RetailGlobal.DefDateTime));
                            //下载文件
                            _zipDownFilePath = DownloadFile(strZipFile1, _zipFilePath, false);
                            strZipFile = strZipFile1;
                        }
                    } while (false);

                    do
                    {
                        if (!string.IsNullOrEmpty(_zipDownFilePath))
                        {
                            UnZipClass.UnZip(_zipDownFilePath, _zipFilePath, pwd);

                            //导入更新数据库
                            fileName = _zipDownFilePath.Substring(0, _zipDownFilePath.Length - 4) + ".db";
                        }
                    } while (false);

                    do
                    {
                        if (!string.IsNullOrEmpty(strZipFile1))
                        {
                            WriteBackGround(string.Format("处理废止数据{0},时间{1}", strZipFile1, RetailGlobal.DefDateTime));
                            RetailGlobal.Bll.ImportCM_Data_New(fileName, false);
                            if (strZipFile1.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                            {
                                if (strMaxMTS != strZipFile1.Split('_')[3])
                                {
                                    minTS = strZipFile1.Split('_')[3];
                                    // Recurses with the next lower timestamp taken from the chunk
                                    // name until it reaches the server's highest timestamp.
                                    return Down_CmData_New(_ws, minTS);
                                }
                            }
                        }
                    } while (false);
                } while (false);
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", "废止数据", RetailGlobal.DefDateTime, ex.Message));
            }
            return true;
        }

        /// <summary>
        /// 开始下载文件
        /// </summary>
        private string DownloadFile(string fileName, string _zipPath, bool hasMD5 = true)
        {
            // Downloads webservice/zip/<name> from the server URL and saves it under the same name
            // in _zipPath. It returns the saved path, or "" after logging any failure. With hasMD5
            // true, the first 32 characters are dropped first: a 32-character prefix followed by
            // item.zip becomes item.zip.
            try
            {
                if (hasMD5)
                {
                    fileName = fileName.Substring(32);
                }

                string url = string.Format("{0}webservice/zip/{1}", RetailGlobal.ServerBll.ServerUrl, fileName.ToString());
                string saveFileName = string.Format("{0}\\{1}", _zipPath, fileName.ToString());
                // The resolved folder gets a trailing separator, so a name such as ..\x.zip that
                // resolves outside the folder fails the check. The separator also keeps a sibling
                // folder such as zip2 from matching zip.
                string zipRoot = Path.GetFullPath(_zipPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!Path.GetFullPath(saveFileName).StartsWith(zipRoot, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException(string.Format("文件名无效：{0}", fileName));
                }

                //创建一个请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                //发起请求,从服务器端接受反馈信息
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                long totalBytes = response.ContentLength;//根据 Response 中 Headers 的 Get() 方法中，键值为“Content-Length”的值就是响应文件的总大小。
                //创建响应流对象，响应头信息包含在 Response 中
                Stream netStream = response.GetResponseStream();
                //创建本地文件流对象stream，用于写本地文件
                Stream stream = new FileStream(saveFileName, FileMode.Create);
                long totalDownloadedByte = 0;

                //使用 Read 方法读取响应流数据到一个 byte 类型的数组中去，这是一个中间步骤的数据存储，其最大值 1024
                byte[] by = new byte[1024];
                //使用read方法读取响应数据，读取响应流到一个byte类型的数组中去，相当于读取了一部分响应数据
                int osize = netStream.Read(by, 0, by.Length);

                //用循环重复执从响应流读数据，然后写数据到本地文件的操作，最终实现了文件的下载
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    // Pumps the Windows message queue after each block of up to 1024 bytes, so a
                    // form running on the calling thread keeps responding during long downloads.
                    Application.DoEvents();

                    //将读取的数据保存到由name指定的文件中
                    stream.Write(by, 0, osize);

                    osize = netStream.Read(by, 0, by.Length);//继续读取数据
                }
                stream.Close();
                netStream.Close();
                return saveFileName;
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载文件【{2}】失败：时间{0}，{1}", RetailGlobal.DefDateTime, ex.Message, fileName));
                return "";
            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        public void WriteLog(string message)
        {
            // Appends one line per call to a daily file named from DefDateTime with yyyyMMdd. Each
            // line is a yyyy-MM-dd HH:mm:ss timestamp, a tab and the message. Any I/O error is
            // swallowed, so logging never throws into the polling loop.
            try
            {
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\\\log\\\\datacheck" + RetailGlobal.DefDateTime.ToString("yyyyMMdd") + ".txt", true, Encoding.UTF8))
                {
                    sw.WriteLine(RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    sw.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Appends the message as it is, without its own timestamp (callers put DefDateTime into
        /// the text), to mutexLog\yyyyMMdd.txt. It creates the folder when it is missing and
        /// ignores any error.
        /// </summary>
        private void WriteBackGround(string message)
        {
            try
            {
                if (!System.IO.Directory.Exists(string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, "mutexLog")))
                {
                    System.IO.Directory.CreateDirectory(string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, "mutexLog"));
                }
                string _fileName = string.Format("{0}\\mutexLog\\{1}.txt", System.Windows.Forms.Application.StartupPath, RetailGlobal.DefDateTime.ToString("yyyyMMdd"));
                System.IO.StreamWriter _sw = new System.IO.StreamWriter(_fileName, true);
                _sw.WriteLine("{0}", message);
                _sw.Close();
            }
            catch (Exception exp)
            {
                string strError = exp.Message;
            }
        }
    }
}
