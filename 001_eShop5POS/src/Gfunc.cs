/*
 * Brings the POS client from launch to the login screen. It checks disk space, loads local
 * settings and the server address, tests the connection, and runs updates, uploads, a clock check,
 * a backup and the data download, each step bracketed by start-log lines. InitSystem runs the full
 * sequence and ReInitSystem runs a shorter one. Both share state through RetailGlobal and the
 * isInitDb flag. Their long result means -1 for an error with RetailGlobal.ErrMsg set, 0 for a
 * stop chosen by the user or by an update step, and 8 when CheckAutoUpdate reports an update; any
 * other value is the result of CheckSysInfo.
 */
using CheckVA;
using eShop5POS.Device;
using FaceRecognition;
using EVMETOR.Common;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace eShop5POS
{
    public static partial class Gfunc
    {
        /// <summary>
        /// Runs the full start sequence and returns early at the first failing step, so later steps
        /// can rely on the globals set by earlier ones. Any exception is caught, copied to ErrMsg
        /// and returned as -1.
        /// </summary>
        public static long InitSystem(FrmBackground frmBack)
        {
            try
            {
                //检查当前硬盘剩余大小
                if (!CheckHardDiskSpace())
                {
                    // Startup stops before any log or setting is touched when the disk check
                    // fails.
                    return -1;
                }
                DeleteStartLog();
                WriteStartLog(string.Format("时间：{0}，开始启动程序", RetailGlobal.DefDateTime));
                WriteStartLog(string.Format("时间：{0}，开始初始化系统信息及配置前台POS机号及分店编号", RetailGlobal.DefDateTime));
                // InitBaseInfo must run before InitEnvironment, because it fills LocalMac, which
                // InitEnvironment checks first.
                long retcd = InitBaseInfo();
                if (retcd < 0)
                {
                    return -1;
                }
                // The background form's controls are hidden around steps that may open dialogs,
                // and shown again afterwards.
                frmBack.SetControlVisible(false);
                retcd = InitEnvironment();
                frmBack.SetControlVisible(true);
                // A result of -3 means the first-run setup dialog was cancelled. That is turned
                // into 0, so the caller sees a quiet stop rather than an error.
                if (retcd == -3)
                {
                    return 0;
                }
                else if (retcd <= 0)
                {
                    return retcd;
                }
                WriteStartLog(string.Format("时间：{0}，初始化系统信息结束", RetailGlobal.DefDateTime));
                WriteStartLog(string.Format("时间：{0}，开始检测联网及版本", RetailGlobal.DefDateTime));
                // The connection result is stored globally and used as the online/offline switch
                // for upload, download, memory cache and update steps below.
                RetailGlobal.IsConnectonServer = RetailGlobal.ServerBll.TestConnectionBDNoServer();
                if (RetailGlobal.IsConnectonServer && string.IsNullOrEmpty(RetailGlobal.LocalMac))
                {
                    RetailGlobal.ErrMsg = "获取本机MAC地址失败!";
                    return -1;
                }
                if (!RetailGlobal.IsConnectonServer)
                {
                    frmBack.SetControlVisible(false);
                    MessageBox.Show("服务器连接不上，接下来将以断网模式运行！\r\n注：初始化系统中需要实时连接服务器功能将不执行！", RetailGlobal.AppTitle);
                }
                // Online only: if AutoUpdatePOSUpdate returns false, startup returns 0. If
                // CheckAutoUpdate returns true, startup returns 8 before any data is downloaded.
                if (RetailGlobal.IsConnectonServer)
                {
                    frmBack.SetControlVisible(false);
                    if (!AutoUpdatePOSUpdate())
                        return 0;
                    if (CheckAutoUpdate())
                        return 8;
                }
                WriteStartLog(string.Format("时间：{0}，检测联网及版本结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);
                //自动进入初始化监控的界面
                InitStartCheckWG();
                WriteStartLog(string.Format("时间：{0}，开始初始化本地数据库", RetailGlobal.DefDateTime));
                // Clearing isInitDb makes the next InitBaseInfo call, for example from
                // ReInitSystem, open the local database again.
                isInitDb = false;

                //检测断网超过规定天数
                if (!RetailGlobal.IsConnectonServer)
                {
                    int days = RetailGlobal.Bll.GetNetDays();
                    // Offline only: once GetNetDays reports at least one day, the user must
                    // confirm to continue. Answering No ends startup with 0.
                    if (days >= 1)
                    {
                        frmBack.SetControlVisible(false);
                        DialogResult dr = MessageBox.Show(string.Format("当前断网天数已超过{0}天，是否继续登录！", days), RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            return 0;
                        }
                        frmBack.SetControlVisible(true);
                    }

                }
                WriteStartLog(string.Format("时间：{0}，本地数据库初始化结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(false);

                WriteStartLog(string.Format("时间：{0}，开始启动上传程序", RetailGlobal.DefDateTime));
                //上传操作员信息
                if (RetailGlobal.IsConnectonServer)
                {
                    UploadData();
                }
                WriteStartLog(string.Format("时间：{0}，上传程序启动结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);

                frmBack.SetControlVisible(false);
                WriteStartLog(string.Format("时间：{0}，开始客户端时间校验", RetailGlobal.DefDateTime));
                // A result of zero or less from the clock check ends startup, and that value is
                // passed back to the caller unchanged.
                retcd = CheckSysInfo(RetailGlobal.IsConnectonServer);
                if (retcd <= 0)
                {
                    return retcd;
                }
                WriteStartLog(string.Format("时间：{0}，客户端时间校验结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);

                frmBack.SetControlVisible(false);
                //禁用window按键
                WriteStartLog(string.Format("时间：{0}，开始禁用window功能", RetailGlobal.DefDateTime));
                // The "windowskey" setting in the init file defaults to "0". Only "1" calls
                // KeyLost(false); every other value, including a missing key, calls KeyLost(true).
                if (GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) == "1")
                {
                    KeyLost(false);
                }
                else
                {
                    KeyLost(true);
                }
                WriteStartLog(string.Format("时间：{0}，禁用window功能结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);

                // salelog.db is created only when absent. File.Create's handle is disposed so that
                // File.Copy can then overwrite the empty file with a copy of sale.db.
                if (!File.Exists(Application.StartupPath + "\\salelog.db"))
                {
                    File.Create(Application.StartupPath + "\\salelog.db").Dispose();
                    File.Copy(Application.StartupPath + "\\sale.db", Application.StartupPath + "\\salelog.db", true);
                }

                //备份
                frmBack.SetControlVisible(false);
                string salebacDate = string.Empty;
                DateTime salebacDateTime = DateTime.MinValue;
                // The last backup date comes from System.ini. When it is missing, it defaults to
                // DateTime.MinValue, so the three-day test below passes on first run.
                salebacDate = GetLocalSysParam("pos", "salebacktime", DateTime.MinValue.ToString("yyyy-MM-dd"), RetailGlobal.SysFile);
                salebacDateTime = DateTime.Parse(salebacDate);
                TimeSpan hhh = DateTime.Now - salebacDateTime;
                // TimeSpan.Days counts whole days only: a backup 2 days 23 hours ago gives 2 and
                // is skipped, while 3 days 1 hour gives 3 and is attempted.
                if (hhh.Days >= 3)
                {
                    // DateTime.MaxValue from GetEarliestUnUploadPayflowTime means nothing is
                    // waiting for upload, so SaleBak runs. Otherwise the user may retry, which
                    // queries again, or cancel, which skips the backup for this start.
                    while (true)
                    {
                        DateTime salebacDate1 = RetailGlobal.Bll.GetEarliestUnUploadPayflowTime();
                        if (salebacDate1 != DateTime.MaxValue)
                        {
                            if (MessageBox.Show("本地数据备份检测到部分数据没有上传！\r\n如果重试请在数据上传数据中及时处理,然后点击【重试】，不重试请点击【取消】！", RetailGlobal.AppTitle, MessageBoxButtons.RetryCancel) != DialogResult.Retry)
                            {
                                break;
                            }
                        }
                        else
                        {
                            SaleBak();
                            break;
                        }
                    }
                }
                WriteStartLog(string.Format("时间：{0}，开始下载后台数据", RetailGlobal.DefDateTime));
                bool isGetAll = false;
                if (RetailGlobal.IsConnectonServer)
                {
                    // With setup_speedup on, the download is split. A full download opens the
                    // download window synchronously, with downloadFinish set to true. A partial
                    // one first fetches cashiers and system parameters, loads settings and does
                    // the follow-up downloads inline, then opens the window on a background thread
                    // with downloadFinish set to false.
                    RetailGlobal.setupSpeedup = GetLocalSysParam("security", "setup_speedup", "0", RetailGlobal.InitFile) == "1";

                    if (RetailGlobal.setupSpeedup)
                    {
                        string errinfo = string.Empty;
                        string downLabel = string.Empty;
                        isGetAll = IsGetAllDownloadData(frmBack, ref errinfo, ref downLabel);
                        DownLoadDataParam downLoadParam = new DownLoadDataParam { isGetAll = isGetAll, downLabel = downLabel };
                        if (isGetAll)
                        {
                            RetailGlobal.downloadFinish = true;
                            OpenDownloadWin(downLoadParam);
                        }
                        else
                        {
                            // A non-empty errinfo from IsGetAllDownloadData skips every download
                            // in the partial path.
                            if (string.IsNullOrEmpty(errinfo))
                            {
                                frmBack.SetControlVisible(true);
                                PreDownloadData(isGetAll);//先下载员工门店数据；
                                frmBack.SetControlVisible(false);
                                //不进行操作员验证，需要加载一些数据；
                                InitSysVar(InitParamType.AllParam, true);
                                if (RetailGlobal.IsConnectonServer)
                                {
                                    GoodSaleManage();//下载门店滞销商品
                                }

                                //二次下载；
                                if (RetailGlobal.IsConnectonServer)
                                {
                                    //从服务器上下载的数据
                                    DoubleDownloadData();
                                }
                                RetailGlobal.downloadFinish = false;
                                //启动window关闭快速下载
                                Thread downloadThrit = new Thread(new ParameterizedThreadStart(p => OpenDownloadWin(p)));
                                downloadThrit.IsBackground = true;
                                downloadThrit.Start(downLoadParam);
                            }
                        }
                    }
                    else
                    {
                        DownloadData();
                    }
                }
                else
                {
                    // Offline, the memory_cache setting decides whether items are cached in memory
                    // from the local database.
                    RetailGlobal.IsMemoryCacheItemsOpen = (GetLocalSysParam("security", "memory_cache", "0", RetailGlobal.InitFile) == "1");
                    if (RetailGlobal.IsMemoryCacheItemsOpen)
                    {
                        RetailGlobal.Bll.CacheItemsInMemory(null);
                    }
                }
                WriteStartLog(string.Format("时间：{0}，下载数据结束", RetailGlobal.DefDateTime));

                // The condition is true unless speedup is on and the download was partial. The
                // partial path already ran InitSysVar, GoodSaleManage and DoubleDownloadData
                // inline, so AfterDownloadData is not repeated.
                if (!RetailGlobal.setupSpeedup || (RetailGlobal.setupSpeedup && isGetAll != false))
                {
                    frmBack.SetControlVisible(true);
                    AfterDownloadData();//下载数据结束之后加载其他数据
                    frmBack.SetControlVisible(false);
                }
                //门店人脸识别初始化

                try
                {
                    // The load and save handlers are assigned before LoadSetting, so the face
                    // settings are read through ReadFaceParam. IsInit records whether loading
                    // succeeded, and a failure is logged without stopping startup.
                    FaceMarager.LoadSettingHandler = ReadFaceParam;
                    FaceMarager.SaveBranchSettingHandler = SaveFaceParam;
                    FaceMarager.LoadSetting();
                    FaceMarager.IsInit = true;
                }
                catch (Exception ex)
                {
                    FaceMarager.IsInit = false;
                    WriteErrorLog(string.Format("人脸识别初始化异常，异常信息：{0}", ex.Message));
                }
                try
                {
                    eShop5POS.Device.OSDFunction.InitOSDParameters();
                }
                catch (Exception ex)
                {
                    // A failed overlay setup clears DevOSDWriter, so startup continues without
                    // that device.
                    RetailGlobal.DevOSDWriter = null;
                    WriteErrorLog(string.Format("叠加器初始化异常，异常信息：{0}", ex.Message));
                }
                //初始化电子发票
                try
                {
                    // Electronic invoicing is turned on when open_ticket_server is "1" or "2". Any
                    // other value leaves RetailGlobal.Einvoice as it was.
                    bool isEinvoice = GetLocalSysParam("pos", "open_ticket_server", "0", RetailGlobal.InitFile) == "1"
                        || GetLocalSysParam("pos", "open_ticket_server", "0", RetailGlobal.InitFile) == "2";
                    if (isEinvoice)
                    {
                        RetailGlobal.Einvoice = new EinviceManage();
                    }
                }
                catch (Exception ex)
                {
                    RetailGlobal.Einvoice = null;
                    WriteErrorLog(string.Format("电子发票初始化异常，异常信息：{0}", ex.Message));
                }
                #region 称
                PricingScaleRegister();
                #endregion


                // On success this is the value from CheckSysInfo, which is always greater than
                // zero at this point.
                return retcd;
            }
            catch (System.Exception ex)
            {
                RetailGlobal.ErrMsg = ex.Message;
                return -1;
            }
        }
        //下载之后需要加载的
        public static void AfterDownloadData()
        {
            WriteStartLog(string.Format("时间：{0}，开始初始化POS设置", RetailGlobal.DefDateTime));
            try
            {
                //初始化POS的一些设置
                InitSysVar(InitParamType.AllParam, true);
            }
            catch (System.Exception ex)
            {
                WriteStartLog(string.Format("时间：{0}，异常:" + ex.Message, RetailGlobal.DefDateTime));
            }
          
            WriteStartLog(string.Format("时间：{0}，POS设置结束", RetailGlobal.DefDateTime));
            if (RetailGlobal.IsConnectonServer)
            {
                GoodSaleManage();//下载门店滞销商品
            }
            if (RetailGlobal.IsConnectonServer)
            {
                //从服务器上下载的数据
                DoubleDownloadData();
            }
      
            WriteStartLog(string.Format("时间：{0}，启动程序结束，开始登录", RetailGlobal.DefDateTime));
        }
        /// <summary>
        /// Repeats startup without the disk check, connection test, update check, Windows-key
        /// setting or device setup. It uses the IsConnectonServer value left by an earlier run,
        /// downloads through DownloadData whether or not speedup is configured, and then runs the
        /// same backup check as InitSystem.
        /// </summary>
        public static long ReInitSystem(FrmBackground frmBack)
        {
            try
            {
                long retcd = InitBaseInfo();
                frmBack.SetControlVisible(false);
                // The InitBaseInfo result is replaced here, so only the InitEnvironment result is
                // tested below. A cancelled setup dialog returns -3 from this method unchanged.
                retcd = InitEnvironment();
                frmBack.SetControlVisible(false);
                WriteStartLog(string.Format("时间：{0}，开始初始化本地数据库", RetailGlobal.DefDateTime));
                isInitDb = false;

                if (retcd <= 0)
                {
                    return retcd;
                }
                //检测断网超过规定天数
                if (!RetailGlobal.IsConnectonServer)
                {
                    int days = RetailGlobal.Bll.GetNetDays();
                    if (days >= 1)
                    {
                        frmBack.SetControlVisible(false);
                        DialogResult dr = MessageBox.Show(string.Format("当前断网天数已超过{0}天，是否继续登录！", days), RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            return 0;
                        }
                        frmBack.SetControlVisible(true);
                    }

                }
                WriteStartLog(string.Format("时间：{0}，本地数据库初始化结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(false);

                WriteStartLog(string.Format("时间：{0}，开始启动上传程序", RetailGlobal.DefDateTime));
                //上传操作员信息
                if (RetailGlobal.IsConnectonServer)
                {
                    UploadData();
                }
                WriteStartLog(string.Format("时间：{0}，上传程序启动结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);

                frmBack.SetControlVisible(false);
                WriteStartLog(string.Format("时间：{0}，开始客户端时间校验", RetailGlobal.DefDateTime));
                retcd = CheckSysInfo(RetailGlobal.IsConnectonServer);
                if (retcd <= 0)
                {
                    return retcd;
                }
                WriteStartLog(string.Format("时间：{0}，客户端时间校验结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);

                frmBack.SetControlVisible(false);
                WriteStartLog(string.Format("时间：{0}，开始下载后台数据", RetailGlobal.DefDateTime));
                //从服务器上下载的数据
                if (RetailGlobal.IsConnectonServer)
                {
                    DownloadData();
                }
                WriteStartLog(string.Format("时间：{0}，下载数据结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);

                frmBack.SetControlVisible(false);
                //初始化基本资料表中配置的一些资料
                WriteStartLog(string.Format("时间：{0}，开始初始化POS设置", RetailGlobal.DefDateTime));
                //初始化POS的一些设置
                InitSysVar(InitParamType.AllParam, true);
                WriteStartLog(string.Format("时间：{0}，POS设置结束", RetailGlobal.DefDateTime));
                frmBack.SetControlVisible(true);

                frmBack.SetControlVisible(false);
                string salebacDate = string.Empty;
                DateTime salebacDateTime = DateTime.MinValue; 
                salebacDate = GetLocalSysParam("pos", "salebacktime", DateTime.MinValue.ToString("yyyy-MM-dd"), RetailGlobal.SysFile);
                salebacDateTime = DateTime.Parse(salebacDate);
                TimeSpan hhh = DateTime.Now - salebacDateTime;
                if (hhh.Days >= 3)
                {
                    while (true)
                    {
                        DateTime salebacDate1 = RetailGlobal.Bll.GetEarliestUnUploadPayflowTime();
                        if (salebacDate1 != DateTime.MaxValue)
                        {
                            if (MessageBox.Show("本地数据备份检测到部分数据没有上传！\r\n如果重试请在数据上传数据中及时处理,然后点击【重试】，不重试请点击【取消】！", RetailGlobal.AppTitle, MessageBoxButtons.RetryCancel) != DialogResult.Retry)
                            {
                                break;
                            }
                        }
                        else
                        {
                            SaleBak();
                            break;
                        }
                    }
                }
                frmBack.SetControlVisible(true);
                WriteStartLog(string.Format("时间：{0}，启动程序结束，开始登录", RetailGlobal.DefDateTime));

                return retcd;
            }
            catch (System.Exception ex)
            {
                RetailGlobal.ErrMsg = ex.Message;
                return -1;
            }
        }
        /// <summary>
        /// Re-registers the PricingScale component when the sale parameter "mscomm32_load" is "1".
        /// Unregistering first means a stale registration is replaced. Exceptions are swallowed so
        /// scale setup never blocks startup.
        /// </summary>
        private static void PricingScaleRegister()
        {
            try
            {
                if (GetDicValue(RetailGlobal.SaleParm, "mscomm32_load", "0") == "1")
                {
                    PricingScale.DllUnregisterServer();
                    PricingScale.DllRegisterServer();
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Fetches cashier records and then system parameters, each as a zipped database. The
        /// request for each carries the breakpoint stored for its table, or 0 when none is stored.
        /// Each is downloaded, unzipped into the "zip" folder and imported. isGetAll is passed to
        /// the server and to both import calls.
        /// </summary>
        public static void PreDownloadData(bool isGetAll)
        {
            eShop5POS.WebServiceDownload.DownloadService dwnService = new eShop5POS.WebServiceDownload.DownloadService();
            dwnService.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
            Dictionary<string, long> breakpoint = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
            // The timeout is in milliseconds: 180000 is three minutes per web service call.
            dwnService.Timeout = 180000;
            long currentMaxPoint = 0;
            string zipFileFullPath = string.Empty;
            string zipFile = string.Empty;
            string dbFile = string.Empty;
            string savePath = Application.StartupPath + "\\zip";

            currentMaxPoint = breakpoint.ContainsKey(("t_sys_operator"))?breakpoint["t_sys_operator"]:0 ;
            zipFile = dwnService.GetZipCashierInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, currentMaxPoint);
            DownloadFile(zipFile, ref zipFileFullPath, savePath);
            UnZipClass.UnZip(zipFileFullPath, savePath, "<zip-password>");
            // The database name is the zip path with its last four characters replaced:
            // "…\zip\abc.zip" becomes "…\zip\abc.db". This relies on the zip containing a .db file
            // of the same base name.
            dbFile = zipFileFullPath.Substring(0, zipFileFullPath.Length - 4) + ".db";
            RetailGlobal.Bll.ImportCashierInfo(dbFile, isGetAll);
            dwnService.Timeout = 180000;
            currentMaxPoint = breakpoint.ContainsKey(("t_sys_system"))?breakpoint["t_sys_system"]:0;
            zipFile = dwnService.GetZipSysParam(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, currentMaxPoint);
            DownloadFile(zipFile, ref zipFileFullPath, savePath);
            UnZipClass.UnZip(zipFileFullPath, savePath, "<zip-password>");
            dbFile = zipFileFullPath.Substring(0, zipFileFullPath.Length - 4) + ".db";
            RetailGlobal.Bll.ImportSysParm(dbFile, isGetAll);
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="fileName">带MD5前缀的文件名</param>
        private static void DownloadFile(string fileName, ref string _theCurrentZipFile, string _zipPath)
        {
            try
            {
                //去掉MD5字符串
                string md5 = fileName.Substring(0, 32);
                fileName = fileName.Substring(32);
                // The remaining name must be a bare file name: no invalid characters, no directory
                // part, and not "." or "..". This keeps the saved file inside _zipPath.
                if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                    || fileName != Path.GetFileName(fileName)
                    || fileName == "." || fileName == "..")
                {
                    throw new Exception("文件名无效");
                }

                string fileUrlName = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName.ToString();
                // Servers whose URL contains "/eshop4ws/" (compared in lower case) serve zips from
                // "zip/". Every other server uses "webservice/zip/".
                if (RetailGlobal.ServerBll.ServerUrl.ToLower().Contains("/eshop4ws/"))
                {
                    fileUrlName = RetailGlobal.ServerBll.ServerUrl + "zip/" + fileName.ToString();
                }
                else
                {
                    fileUrlName = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName.ToString();
                }
                string filePath = _zipPath + "\\" + fileName.ToString();
                HttpWebRequest httpReq = (HttpWebRequest)HttpWebRequest.Create(fileUrlName);
                HttpWebResponse httpRes = (HttpWebResponse)httpReq.GetResponse();
                long fileLength = httpRes.ContentLength;
                Stream netStream = httpRes.GetResponseStream();
                Stream fileStream = new FileStream(filePath, FileMode.Create);
                long fileSize = 0;
                // The response is copied in 1024-byte chunks until Read returns 0.
                // Application.DoEvents lets the UI process messages between chunks.
                byte[] read = new byte[1024];
                int realReadLen = netStream.Read(read, 0, read.Length);
                long slen = 0;
                long scal = httpRes.ContentLength / 1024;
                while (realReadLen > 0)
                {
                    fileSize = realReadLen + fileSize;
                    Application.DoEvents();
                    fileStream.Write(read, 0, realReadLen);
                    realReadLen = netStream.Read(read, 0, read.Length);
                    slen = slen + 1;
                    if (slen > scal)
                    {
                        slen = scal;
                    }

                }
                fileStream.Close();
                netStream.Close();
                // The full local path is reported through the ref parameter only after both
                // streams are closed. On any failure the caller gets an exception naming the file
                // instead.
                _theCurrentZipFile = filePath;
            }
            catch (Exception ex)
            {
                throw new Exception("下载文件(" + fileName + ")失败：" + ex.Message);
            }

        }

        /// <summary>
        /// Sets the fixed file paths, log names and identifiers in RetailGlobal, opens the local
        /// database the first time it is called, and builds the window title. Returns -1 with
        /// ErrMsg set when the machine address lookup throws, and 0 otherwise.
        /// </summary>
        private static long InitBaseInfo()
        {
            RetailGlobal.ProductCode = "issbakbs";
            RetailGlobal.InitFile = Application.StartupPath + "\\sxebakPOS.ini";
            RetailGlobal.BaSetting = Application.StartupPath + "\\eShop5Balance.ini";
            RetailGlobal.SysFile = Application.StartupPath + "\\System.ini";
            RetailGlobal.TradeVersions = "1";//交易方版本号默认为1；

            // isInitDb limits the database open to once. It is set even when InitDbConnect returns
            // 0 or -1, so a failed open is not retried until the flag is cleared.
            if (!isInitDb)
            {
                if (InitDbConnect() > 0)
                {
                    RetailGlobal.IsHiddenEvmetorLogo = RetailGlobal.Bll.GetSysParm("is_hidden_sisslogo") == "1";
                    if (RetailGlobal.IsHiddenEvmetorLogo)
                        RetailGlobal.AppTitle = "  ";
                }
                isInitDb = true;
            }

            switch (RetailGlobal.TradeVersions)
            {
                case "1":
                    RetailGlobal.TradeName = "门店系统";
                    break;
                default:
                    break;
            }

            // The title looks like "门店系统[DN:00000000][version]". The lock number is trimmed, and a
            // blank one shows as eight zeros.
            RetailGlobal.AppTitle = RetailGlobal.TradeName + "[DN:" + (string.IsNullOrEmpty(RetailGlobal.LockNo.Trim()) ? "00000000" : RetailGlobal.LockNo.Trim()) + "][" + GetVersion() + "]           ";

            // Daily log files carry the date as yyyyMMdd, so a new file starts each day the
            // program starts.
            RetailGlobal.DownloadExpLogFile = Application.StartupPath + "\\log\\DownloadDataExp" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
            RetailGlobal.DataDownProcessLogFile = Application.StartupPath + "\\log\\DownloadDataInfo" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
            RetailGlobal.FlowNoFile = Application.StartupPath + "\\flowno.isf";
            RetailGlobal.LogFile = Application.StartupPath + "\\log\\Pos" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
            RetailGlobal.BillFile = Application.StartupPath + "\\log\\小票" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
            RetailGlobal.DataPQLogFile = Application.StartupPath + "\\log\\PQdata" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
            RetailGlobal.BillFlowFile = Application.StartupPath + "\\databak\\";
            RetailGlobal.DateExpLogFile = Application.StartupPath + "\\log\\UnlineDateExp" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
            // These service paths are defaults. InitEnvironment replaces both with the
            // "ProCode/Rtm/" paths once Application.xml is read.
            RetailGlobal.WebPosServicePath = "PosService.asmx";
            RetailGlobal.WebDownloadServicePath = "DownloadService.asmx";
            //'获取本机ip地址和mac地址
            try
            {
                // LocalMac begins with a new 32-character GUID in "N" format followed by the value
                // from GetLocalMac. InitEnvironment's length test against 32 depends on this
                // layout.
                RetailGlobal.LocalMac = System.Guid.NewGuid().ToString("N") + GetLocalMac(false);
                RetailGlobal.LocalIpAddress = GetIpAddress();
                RetailGlobal.ComputerName = Environment.MachineName;
            }
            catch (System.Exception ex)
            {
                RetailGlobal.ErrMsg = "获取本地/地址失败！错误信息为\r\n\r\n" + ex.Message;
                return -1;
            }
            try
            {
                string pic = Application.StartupPath + "\\eShop4INI";
                if (!Directory.Exists(pic))
                {
                    Directory.CreateDirectory(pic);
                }
            }
            catch
            {

            }
            return 0;
        }
        /// <summary>
        /// Checks LocalMac, runs the FrmInitData setup dialog when Application.xml is absent, then
        /// reads ServerUrl, PosId and BranchNo from it. Returns 1 on success, 0 for a bad LocalMac,
        /// -3 when setup is cancelled, and -2 for any read failure or a missing BranchNo.
        /// </summary>
        private static long InitEnvironment()
        {
            if (string.IsNullOrEmpty(RetailGlobal.LocalMac) || RetailGlobal.LocalMac.Length < 32)
            {
                MessageBox.Show("获取本机MAC地址失败", RetailGlobal.AppTitle);
                return 0;
            }
            if (!File.Exists(Application.StartupPath + "\\Application.xml"))
            {
                FrmInitData frm = new FrmInitData();
                DialogResult _dia = frm.ShowDialog();
                if (_dia == DialogResult.Cancel)
                {
                    return -3;
                }
            }
            try
            {
                XmlDocument xd = new XmlDocument();
                // With XmlResolver set to null, Load resolves no external resources while reading
                // the config file.
                xd.XmlResolver = null;
                xd.Load(Application.StartupPath + "\\Application.xml");
                XmlNamespaceManager xnm = new XmlNamespaceManager(xd.NameTable);
                XmlNode xn = xd.SelectSingleNode("applicationConfig/ServerUrl", xnm);
                RetailGlobal.HttpAddress = xn.InnerText;
                RetailGlobal.ServerBll.ServerUrl = xn.InnerText;
                RetailGlobal.WebPosServicePath = "ProCode/Rtm/PosService.asmx";
                RetailGlobal.WebDownloadServicePath = "ProCode/Rtm/DownloadService.asmx";
                RetailGlobal.WebApiServicePath = "api/BranchAPI/";
                // A missing ServerUrl or PosId node makes InnerText throw a
                // NullReferenceException, which the catch below returns as -2. A missing BranchNo
                // is checked explicitly and returns -2 without setting ErrMsg.
                xn = xd.SelectSingleNode("applicationConfig/PosId", xnm);
                RetailGlobal.PosId = xn.InnerText;
                xn = xd.SelectSingleNode("applicationConfig/BranchNo", xnm);
                if ((xn != null))
                {
                    RetailGlobal.BranchNo = xn.InnerText;

                }
                else
                {
                    return -2;
                }
            }
            catch (System.Exception ex)
            {
                RetailGlobal.ErrMsg = ex.Message;
                return -2;
            }
            return 1;
        }
        /// <summary>
        /// Returns 1 when dbOpen succeeds and 0 when it returns false. When dbOpen throws, it sets
        /// ErrMsg with the database error and returns -1.
        /// </summary>
        private static long InitDbConnect()
        {
            try
            {
                if (RetailGlobal.Bll.dbOpen())
                {
                    return 1;
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                RetailGlobal.ErrMsg = "无法连接本地数据库：\r\n" + ex.Message;
            }
            return -1;
        }

        #region Win32-API

        /// <summary>
        /// Kernel32 INI file routines, used for reading and writing the local .ini settings.
        /// </summary>
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        /// <summary>
        /// GetPrivateProfileString writes into the StringBuilder and returns the number of
        /// characters copied. The caller must size the buffer through intSize.
        /// </summary>
        [DllImport("kernel32")]//返回0表示失败，非0为成功
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// The ANSI FindWindow and ShowWindow entry points let other code in this class find a
        /// top-level window by class or title and change whether it is shown.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowA")]//查找窗体对柄
        public static extern IntPtr FindWindowA(string lp1, string lp2);
        [DllImport("user32.dll", EntryPoint = "FindWindowExA")]//查找窗体对柄
        static extern IntPtr FindWindowExA(IntPtr hWnd1, int hWnd2, string lpsz1, string lpsz2);
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]//显示和隐藏窗体
        public static extern IntPtr ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]//显示和隐藏窗体
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfoA")]
        static extern UInt64 SystemParametersInfoA(int uAction, int uParam, int lpvParam, int fuWinIni);

        /// <summary>
        /// DisableTaskKeys comes from the native TaskKeyDll.dll, which must be present next to the
        /// program for any call to it to succeed.
        /// </summary>
        [DllImport("TaskKeyDll.dll")]
        static extern bool DisableTaskKeys(bool bDisable, bool bBeep);
        [DllImport("user32.dll")]
        public static extern int GetKeyState(int nVirtKey);

        #endregion
    }
}
