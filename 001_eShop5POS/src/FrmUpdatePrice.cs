/*
 * Downloads price and promotion data (and, in the standalone path, a whole data package) from a
 * back-office web service into the local POS database, showing progress in a small top-most form.
 * A button, F1/F2, or the Load handler in auto mode checks the connection and then starts
 * DownLoadData on a worker thread. For each table, that thread asks the web service for a zip file
 * name, DownloadFile fetches the file over HTTP into the zip folder and records its path in
 * _theCurrentZipFile, and the step unzips it and imports the .db file beside it. UI updates from
 * the worker go through EventThreadStart and ShowMessageProg, which re-post themselves to the UI
 * thread with BeginInvoke. Each download routine makes up to three attempts, logs every failure
 * and asks the user before retrying; a successful run sets _isSucces, and that makes
 * EventThreadStart close the form.
 */
using System.ComponentModel;

using System.Net;
using System.IO;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Text;


namespace eShop5POS
{
    /// <summary>
    /// Data-transfer dialog; the whole download runs off the UI thread, and the form only shows
    /// progress and enables or disables its three buttons.
    /// </summary>
    public class FrmUpdatePrice : FrmBase
    {        
        #region --- 参数初始化

        private bool _isAutoGetAll;            // 是否全部下传
        /// <summary>
        /// Set to true only at the end of a fully successful download; once it is true, the next
        /// EventThreadStart call closes the form.
        /// </summary>
        private bool _isSucces;
        /// <summary>
        /// In auto mode Load starts the download at once, system parameters are not reloaded
        /// afterwards, and a failed run leaves the incremental button disabled.
        /// </summary>
        private bool _isAutoDownload;
        /// <summary>
        /// Lets the caller read after the dialog closes whether the download finished; it can also
        /// be set from outside, which changes how EventThreadStart behaves.
        /// </summary>
        public bool IsSucces
        {
            set { _isSucces = value; }
            get { return _isSucces; }
        }

        /// <summary>
        /// Mirrors the constructor's isAutoDownload argument; it is read by Load, EventThreadStart
        /// and both download routines.
        /// </summary>
        public bool IsAutoDownload
        {
            get { return _isAutoDownload; }
            set { _isAutoDownload = value; }
        }

        #endregion 

        #region --- 私有变量定义
        /// <summary>
        /// Set in Load to the "zip" folder under the startup path; it stays empty until Load runs,
        /// so DownloadFile and UnZip depend on Load having run first.
        /// </summary>
        string _zipPath = string.Empty;
        /// <summary>
        /// The same password is used to unzip every downloaded package and to zip the backup of the
        /// local database.
        /// </summary>
        string _zipPassword = "<zip-password>";
        /// <summary>
        /// Web service proxy; its Url is assigned in Load, each call sets its own Timeout first,
        /// and it is disposed when the form closes.
        /// </summary>
        WebServiceDownload.DownloadService _ws = new WebServiceDownload.DownloadService();
        
        /// <summary>
        /// Full path of the most recently downloaded zip, written by DownloadFile and read right
        /// after by UnZip and by the .db name derivation, so each step must download before it
        /// unzips.
        /// </summary>
        private string _theCurrentZipFile = string.Empty;

        private delegate void MyThreadEvent(bool flag);       // 定义线程委托(主线程调用子线程干的事)
        /// <summary>
        /// Signature of ShowMessageProg; the int goes straight into the progress bar, so it must
        /// stay within the bar's range.
        /// </summary>
        private delegate void MyThreadMessageProg(string message, int vale);

        string _threadErrorMessage = string.Empty;
        /// <summary>
        /// Result of the last MonStyleAfter run; it is reset to false at that method's start and
        /// set to true only after every table has been imported.
        /// </summary>
        bool _monStyleAfterOk = false;
        #endregion        

        #region --- 控件定义
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar prbPrecent;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Label lblNotice;
        private ButtonEx btnGetAll;
        private ButtonEx btnGetInc;
        private ButtonEx btnExit;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        #endregion

        /// <summary>
        /// Stores the two mode flags for Load; the progress bar is reset to 0 here because the
        /// designer leaves it at 50.
        /// </summary>
        public FrmUpdatePrice(bool isAutoDownload, bool isGetAll)
        {
            InitializeComponent();
            _isAutoDownload = isAutoDownload;
            _isAutoGetAll = isGetAll;
            prbPrecent.Value = 0;
        }

        #region --- 窗体
        /// <summary>
        /// Prepares the zip folder and the service URL, then in auto mode starts a full or
        /// incremental download without user input.
        /// </summary>
        private void FrmDataExchange_Load(object sender, EventArgs e)
        {
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            _zipPath = System.Windows.Forms.Application.StartupPath + "\\zip";
            if (!Directory.Exists(_zipPath))
                Directory.CreateDirectory(_zipPath);            
            // The URL must be set before the click handlers below run, because they reach the
            // service through _ws.
            _ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
            if (_isAutoDownload)
            {
                // The handlers ignore sender and args, so null is passed for both.
                if (_isAutoGetAll)
                    btnGetAll_Click(null, null);
                else
                    btnGetInc_Click(null, null);
            }
        }

        private String _retMsg = string.Empty;              // 返回信息

        /// <summary>
        /// The form receives these keys before the focused control does because KeyPreview is set
        /// in InitializeComponent; Esc is handled separately through CancelButton.
        /// </summary>
        private void FrmDataExchange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                btnGetAll.PerformClick();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                btnGetInc.PerformClick();
            }
        }

        /// <summary>
        /// Releases the web service proxy; the null check guards the call, although the field is
        /// always assigned at construction.
        /// </summary>
        private void FrmDataExchange_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_ws != null)
                _ws.Dispose();
        }
        #endregion

        #region --- 按钮事件及函数
        /// <summary>
        /// 全下传
        /// </summary>        
        private void btnGetAll_Click(object sender, EventArgs e)
        {
            #region 检查是否连接后台
            // The connection test runs on the UI thread before any worker starts; on failure it
            // shows the "#0111" message and no download thread is created.
            if (RetailGlobal.ServerBll.TestConnection() == false)        // 检查是否连接
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            #endregion

            #region --- 开启线程，连线下载数据
            // --- 连线下载数据
            try
            {
                Thread gosub = new Thread(new ParameterizedThreadStart(DownLoadData));      // 开启线程委托子线程
                // The boxed true becomes isGetAll in DownLoadData, so the server is asked for a
                // full set instead of changes since the breakpoint.
                gosub.Start(true);
            }
            catch (Exception err)
            {
                // Only catches failures to create or start the thread; errors inside the download
                // are handled by DownLoadData itself.
                MessageBox.Show(err.Message, RetailGlobal.AppTitle);
            }
            #endregion
        }

        /// <summary>
        /// 增量下传
        /// </summary>        
        private void btnGetInc_Click(object sender, EventArgs e)
        {
            #region --- 检查是否连接后台
            // Same connection check as the full download; nothing starts when the server cannot be
            // reached.
            if (RetailGlobal.ServerBll.TestConnection() == false)        // 检查是否连接
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            #endregion

            #region --- 开启线程，连线下载数据
            // --- 连线下载数据
            try
            {
                Thread gosub = new Thread(new ParameterizedThreadStart(DownLoadData));      // 开启线程委托子线程
                // False selects an incremental download, in which the server is given the stored
                // breakpoints.
                gosub.Start(false);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, RetailGlobal.AppTitle);
            }
            #endregion
        }

        /// <summary>
        /// 退出
        /// </summary>        
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Also reached from worker threads through btnExit.BeginInvoke when the user declines
            // a retry.
            this.Close();
        }

        /// <summary>
        /// 线程委托
        /// </summary>
        /// <param name="flag"></param>
        private void EventThreadStart(bool flag)
        {
            // When called from the worker thread, it queues itself on the UI thread and returns at
            // once, so the worker does not wait for the buttons to change.
            if (this.btnGetAll.InvokeRequired)
            {
                MyThreadEvent gosub = new MyThreadEvent(EventThreadStart);
                this.BeginInvoke(gosub, new object[] { flag });
                return;
            }
            
            // False disables all three buttons while an attempt runs, so no second download or
            // close can start; the finally block of each attempt passes true again.
            this.btnGetAll.Enabled = flag;
            this.btnGetInc.Enabled = flag;
            this.btnExit.Enabled = flag;

            // After a failed auto download only the full download and exit stay usable, so the
            // incremental button is disabled again right after being enabled.
            if (_isAutoDownload && !_isSucces)
            {
                this.btnGetInc.Enabled = false;
            }

            // Because the download routines call gosub(true) in finally even after a successful
            // break, this is how the form closes at the end of a good run.
            if (_isSucces)
                this.Close();
        }

        /// <summary>
        /// Updates the status text and progress bar, marshalling to the UI thread the same way
        /// EventThreadStart does; callers pass values from 3 to 100.
        /// </summary>
        private void ShowMessageProg(string message, int value)
        {
            if (this.prbPrecent.InvokeRequired)
            {
                MyThreadMessageProg gosub = new MyThreadMessageProg(ShowMessageProg);
                this.BeginInvoke(gosub, new object[] { message, value });
                return;
            }

            lblTips.Text = message;
            prbPrecent.Value = value;
        }
        #endregion 

        #region --- 下载数据(全下传、更新)
        /// <summary>
        /// Worker-thread body for the price update: it downloads and imports branch prices, runs
        /// item-scrap processing, then downloads and imports promotion rules. parm is the boxed
        /// bool passed to Thread.Start.
        /// </summary>
        private void DownLoadData(object parm)
        {
            // Up to three attempts; a successful attempt leaves the loop with break, and each
            // failure adds one to the count.
            int icheckcount = 0;
            while (icheckcount < 3)
            {
                // The delegates wrap this form's own methods, so each call runs synchronously on
                // the worker thread, and those methods then hand the UI work to the UI thread.
                MyThreadEvent gosub = new MyThreadEvent(EventThreadStart);       // 线程委托，主线程调用子线程干的事
                MyThreadMessageProg myprogress = new MyThreadMessageProg(ShowMessageProg);
                _threadErrorMessage = string.Empty;
                try
                {
                    gosub(false);        // 文本框变成只读状态
                    bool isGetAll = System.Convert.ToBoolean(parm);     //强制全下传

                    string fileName = string.Empty;
                    string zipDbfFile = string.Empty;
                    // Branch prices use a date breakpoint, while the other tables use numeric
                    // breakpoints from the dictionary below.
                    DateTime dtBreakpoint = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price"); 
                    long lngBreakPoint = 0;

                    // Holds the stored numeric breakpoint of each table, keyed by table name; a
                    // missing key is treated as 0.
                    Dictionary<string, long> dic = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);

                    myprogress("下载机构价格信息...", 30);                //t_pc_branch_price
                    // The web service timeout is in milliseconds: 300000 is five minutes for the
                    // larger price package, and 180000 below is three minutes.
                    _ws.Timeout = 300000;
                    fileName = _ws.GetZipBranchPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, dtBreakpoint);
                    System.Threading.Thread.Sleep(200);
                    // Downloads into the zip folder and sets _theCurrentZipFile, which the UnZip
                    // call on the next line reads.
                    DownloadFile(fileName, myprogress, "机构价格", 50);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    // The import file is the zip path with its last four characters replaced by
                    // ".db"; for example, "...\zip\p1.zip" becomes "...\zip\p1.db", which is
                    // expected to be what UnZip extracted.
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新机构价格信息...", 75);
                    // isGetAll is passed through so the import can treat the file as a full set or
                    // as changes.
                    RetailGlobal.Bll.ImportBranchItemInfo(zipDbfFile, isGetAll);
                    myprogress("淘汰商品处理...", 80);
                    // Runs after the price import and before the promotion download, inside the
                    // same attempt, so a failure here repeats the price step on retry.
                    RetailGlobal.Bll.ImportItemScrap();

                    myprogress("下载促销规则信息...", 83);      //t_rm_plan_master
                    _ws.Timeout = 180000;
                    // With no stored breakpoint for the table, 0 is sent to the service.
                    lngBreakPoint = dic.ContainsKey("t_rm_plan_master") ? dic["t_rm_plan_master"] : 0;
                    fileName = _ws.GetZipPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "促销规则", 83);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新促销规则信息...", 84);
                    RetailGlobal.Bll.ImportPromotionRule(zipDbfFile, isGetAll);

                    myprogress(Language.GetString("#040D"), 90);
                    // 重设系统参数信息
                    if (!_isAutoDownload)       //主界面下载时要重读系统参数
                        Gfunc.InitSysVar(InitParamType.ServerParam, true);

                    myprogress(Language.GetString("#040A"), 100);
                    // Keeps the 100% message on screen for 0.8 s before finally re-enables the
                    // buttons and the form closes.
                    System.Threading.Thread.Sleep(800);

                    // Set only after every step has succeeded; EventThreadStart reads it in the
                    // finally block below.
                    _isSucces = true;
                    RetailGlobal.CenterDataChanged = false;   // 重新统一上传门店数据
                    break;
                }
                catch (Exception err)
                {
                    // Every failure is appended to the download log with a timestamp and the
                    // exception message, including the third one, which gets no prompt.
                    RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, RetailGlobal.DefDateTime.ToString() + "：\r\n" + err.Message);
                    icheckcount = icheckcount + 1;
                    // Only the first two failures ask the user; after the third the loop ends, and
                    // _isSucces stays as it was.
                    if (icheckcount < 3)
                    {
                        DialogResult mydret;
                        // The box is shown from the worker thread without an owner window, so
                        // DefaultDesktopOnly is used to keep it visible above the top-most form.
                        mydret = MessageBox.Show(Language.GetString("#707"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        if (mydret == DialogResult.No)
                        {
                            // Closing is queued onto the UI thread through the button's
                            // BeginInvoke, because the form cannot be closed directly from this
                            // thread.
                            this.btnExit.BeginInvoke(new EventHandler(btnExit_Click));
                            break;
                        }
                    }
                }
                finally
                {
                    // Runs after every attempt, whether it succeeded, failed or broke out, so the
                    // buttons are re-enabled and a success closes the form.
                    gosub(true);
                }
            }
        }

        /// <summary>
        ///  匹配数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="showMsgProg"></param>
        /// <param name="dispalyName"></param>
        /// <param name="displayPercent"></param>
        private void DownloadFile(string fileName, MyThreadMessageProg showMsgProg, string dispalyName, int displayPercent)
        {
            // Fetches the named zip over plain HTTP from the server's zip folder into _zipPath.
            // Any error is rethrown as one Exception naming the file, which the calling retry loop
            // logs.
            try
            {
                //每一个文件前面以32位随机数字区分，所以需要截取32位前面这段
                fileName = fileName.Substring(32);
                string url = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName;
                // The case-insensitive check picks the folder layout: servers whose URL contains
                // "/eshop4ws/" serve files from "zip/", and all others from "webservice/zip/".
                if (RetailGlobal.ServerBll.ServerUrl.ToLower().Contains("/eshop4ws/"))
                {
                    url = RetailGlobal.ServerBll.ServerUrl + "zip/" + fileName;
                }
                else
                {
                    url = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName;
                }
                // The file keeps the server-side name, with its 32-character prefix already
                // removed, so a later download with the same name overwrites it because of
                // FileMode.Create.
                string to_path = _zipPath + "\\" + fileName;
                string zipRoot = Path.GetFullPath(_zipPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // Resolves the target to a full path and rejects it unless it lies under the zip
                // folder plus a trailing separator; for example, a name such as "..\x.zip"
                // resolves outside that folder and throws before any request is made.
                if (!Path.GetFullPath(to_path).StartsWith(zipRoot, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("文件名无效");

                // Both the response and the two streams sit in using blocks, so they are released
                // even when a read or write throws.
                HttpWebRequest httpWeb = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWeb.GetResponse())
                {

                long len = httpWebResponse.ContentLength;

                using (Stream stream = httpWebResponse.GetResponseStream())
                using (Stream streamNew = new FileStream(to_path, FileMode.Create))
                {
                long curLength = 0;
                // Copies in 1 KB chunks; Read returns 0 only at the end of the stream, and that
                // ends the loop.
                byte[] by = new byte[1024];
                int getByteSize = stream.Read(by, 0, by.Length); //Read方法将返回读入by变量中的总字节数
                long x = 0;
                // This is the content length in whole KB, truncated; for example, 5000 bytes gives
                // 4, and a response without a length (-1) gives 0.
                long allSize = httpWebResponse.ContentLength / 1024;
                while (getByteSize > 0)
                {
                    curLength += getByteSize;
                    System.Windows.Forms.Application.DoEvents();
                    streamNew.Write(by, 0, getByteSize);
                    getByteSize = stream.Read(by, 0, by.Length);
                    // x counts chunks read, which roughly equals KB, and is capped at allSize;
                    // with the 5000-byte example, five reads show "4KB/4KB".
                    x += 1;
                    if (x > allSize)
                        x = allSize;
                    // The percent stays at the caller's fixed value; only the text changes during
                    // the download.
                    showMsgProg("正在下载[" + dispalyName + "]信息[" + x + "KB/" + allSize + "KB]....", displayPercent);
                }
                streamNew.Close();
                stream.Close();
                }
                }
                // Recorded only after the copy has finished, so after a failed download
                // _theCurrentZipFile still names the previous file.
                _theCurrentZipFile = to_path;
            }
            catch (Exception ex)
            {
                // The original exception type is lost here, and only its message is kept in the
                // new one.
                throw new Exception("下载文件(" + fileName + ")失败：" + ex.Message);
            }
        }
        #endregion

        #region --- [单机模式]下载数据(全下传、更新)
        /// <summary>
        /// Worker body for standalone mode: it downloads one data package, applies its breakpoints
        /// and extra tables, replaces the local item database with it (keeping a zipped backup),
        /// and then runs MonStyleAfter for incremental updates. With no package it falls back to a
        /// full DownLoadData.
        /// </summary>
        private void MonStyleDownLoadData(object parm)
        {
            int icheckcount = 0;
            while (icheckcount < 3)
            {
                MyThreadEvent gosub = new MyThreadEvent(EventThreadStart);       // 线程委托，主线程调用子线程干的事
                MyThreadMessageProg myprogress = new MyThreadMessageProg(ShowMessageProg);
                _threadErrorMessage = string.Empty;
                try
                {
                    gosub(false);        // 文本框变成只读状态
                    bool isGetAll = System.Convert.ToBoolean(parm);     //强制全下传                 

                    string fileName = string.Empty;
                    string zipDbfFile = string.Empty;

                    myprogress("下载数据包信息...", 3);
                    _ws.Timeout = 300000;
                    // An empty name means the server has no package for this branch, and that
                    // leads to the full-download fallback below.
                    fileName = _ws.GetMonDataZipInfo(RetailGlobal.BranchNo);
                    string testfilename = fileName;

                    if (testfilename != "")
                    {
                        DownloadFile(fileName, myprogress, "数据包", 3);
                        UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                        zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                        // The live database path is derived from the package path; for example,
                        // with branch "001", "...\zip\001_item.db" becomes "...\item.db". Any
                        // other file name leaves the path unchanged.
                        string destfile = zipDbfFile.Replace(@"zip\" + RetailGlobal.BranchNo + "_item.db", "item.db");

                        myprogress("更新POS机基本信息断点信息...", 4);
                        // These Update*BreakPoint calls read breakpoints from the package before
                        // the file replaces the live database, so later incremental downloads
                        // continue from the package's state.
                        RetailGlobal.Bll.UpdatePosInfoBreakPoint(zipDbfFile);

                        myprogress("更新收银员/操作员断点信息...", 6);
                        RetailGlobal.Bll.UpdateCashierInfoBreakPoint(zipDbfFile);

                        myprogress("更新POS后台设置断点信息...", 16);
                        RetailGlobal.Bll.UpdateSysParmBreakPoint(zipDbfFile);

                        myprogress("更新机构断点信息...", 26);
                        RetailGlobal.Bll.UpdateBranchInfoBreakPoint(zipDbfFile);

                        myprogress("更新商品类别断点信息...", 31);
                        RetailGlobal.Bll.UpdateItemClsBreakPoint(zipDbfFile);

                        myprogress("更新商品档案断点信息...", 46);
                        RetailGlobal.Bll.UpdateItemInfoBreakPoint(zipDbfFile);

                        myprogress("更新机构价格断点信息...", 61);
                        RetailGlobal.Bll.UpdateBranchItemInfoBreakPoint(zipDbfFile);

                        myprogress("更新商品条码断点信息...", 71);
                        RetailGlobal.Bll.UpdateItemBarcodeBreakPoint(zipDbfFile);

                        myprogress("更新商品组合断点信息...", 76);
                        RetailGlobal.Bll.UpdateItemCombBreakPoint(zipDbfFile);

                        myprogress("更新促销规则断点信息...", 84);
                        RetailGlobal.Bll.UpdatePromotionRuleBreakPoint(zipDbfFile);

                        myprogress("更新付款方式断点信息...", 86);
                        RetailGlobal.Bll.UpdatePaymentInfoBreakPoint(zipDbfFile);

                        myprogress("更新基础代码断点信息...", 91);
                        RetailGlobal.Bll.UpdateBaseCodeBreakPoint(zipDbfFile);

                        myprogress("更新会员卡等级/会员积分折扣断点信息...", 93);
                        RetailGlobal.Bll.UpdateVipTypeInfoBreakPoint(zipDbfFile);

                        myprogress("更新其它数据信息...", 95);

                        // 账户余额
                        RetailGlobal.Bll.Import_t_rm_balance(zipDbfFile);
                        // 菜单功能信息
                        RetailGlobal.Bll.Import_t_rm_function(zipDbfFile);
                        // 最新错误信息
                        RetailGlobal.Bll.Import_t_sys_error_info(zipDbfFile);
                        // 邮件信息
                        RetailGlobal.Bll.Import_t_sys_mailmsg_info(zipDbfFile);
                        // 授权码
                        RetailGlobal.Bll.Import_t_sys_plukey(zipDbfFile);

                        // 顾客看板界面数据表
                        RetailGlobal.Bll.Import_t_sys_pos_display(zipDbfFile);

                        // 小票打印程序
                        RetailGlobal.Bll.Import_t_sys_pos_printer(zipDbfFile);

                        myprogress("备份数据库信息...", 97);
                        // 关闭当前数据库   
                        RetailGlobal.Bll.dbClose();

                        // The backup name comes from replacing ".db" with "_old.zip", so
                        // "...\item.db" is zipped to "...\item_old.zip" with the shared password.
                        ZipClass.ZipFile(destfile, destfile.Replace(".db", "_old.zip"), _zipPassword);

                        myprogress("覆盖数据库信息...", 99);
                        // The overwrite is allowed, so the downloaded package becomes the live
                        // database in place.
                        File.Copy(zipDbfFile, destfile, true);

                        // 重新打开当前数据库   
                        RetailGlobal.Bll.dbOpen();
                    }
                    else
                    {
                        // Starts a separate full download thread and leaves this loop at once; the
                        // finally block below still re-enables the buttons for this routine.
                        Thread gosub1 = new Thread(new ParameterizedThreadStart(DownLoadData));      // 开启线程委托子线程
                        gosub1.Start(true);
                        break;
                    }
                    
                    //更新门店信息 数据验证
                    MonStyleAfter();
                    // When MonStyleAfter gave up, the loop ends here without setting _isSucces and
                    // without further retries at this level.
                    if (!_monStyleAfterOk)
                        break;

                    // Progress goes back to 98 here, after MonStyleAfter has shown values up to
                    // 96.
                    myprogress(Language.GetString("#040D"), 98);
                    // 重设系统参数信息
                    if (!_isAutoDownload)       //主界面下载时要重读系统参数
                        Gfunc.InitSysVar(InitParamType.ServerParam, true);

                    myprogress(Language.GetString("#040A"), 100);

                    _isSucces = true;
                    RetailGlobal.CenterDataChanged = false;   // 重新统一上传门店数据
                    break;
                }
                catch (Exception err)
                {
                    RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, RetailGlobal.DefDateTime.ToString() + "：\r\n" + err.Message);
                    icheckcount = icheckcount + 1;

                    // 重新连接当前数据库   
                    RetailGlobal.Bll.dbClose();
                    // The database is reopened on every failure, so an exception thrown between
                    // dbClose and dbOpen in the try block does not leave it closed.
                    RetailGlobal.Bll.dbOpen();

                    if (icheckcount < 3)
                    {
                        DialogResult mydret;
                        mydret = MessageBox.Show(Language.GetString("#707"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        if (mydret == DialogResult.No)
                        {
                            this.btnExit.BeginInvoke(new EventHandler(btnExit_Click));
                            break;
                        }
                    }
                }
                finally
                {
                    gosub(true);
                }
            }
        }

        /// <summary>
        /// 后续门店处理信息
        /// </summary>
        public void MonStyleAfter()
        {
            // Runs an incremental download of ten tables in a fixed order, each by download, unzip
            // and import. It has its own three-attempt retry and reports success only through
            // _monStyleAfterOk.
            int icheckcount = 0;
            _monStyleAfterOk = false;
            while (icheckcount < 3)
            {
                try
                {
                    MyThreadMessageProg myprogress = new MyThreadMessageProg(ShowMessageProg);
                    // Always false here, so every table is requested from its stored breakpoint.
                    bool isGetAll = false;     //强制全下传
                    string fileName = string.Empty;
                    string zipDbfFile = string.Empty;
                    long lngBreakPoint = 0;


                    // The breakpoints are read again at the start of each attempt, so a retry
                    // picks up whatever the previous attempt's imports stored.
                    Dictionary<string, long> dic = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
                   

                    myprogress("下载POS机基本信息...", 3);       //t_sys_pos_status
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_sys_pos_status") ? dic["t_sys_pos_status"] : 0;
                    fileName = _ws.GetZipPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "POS机", 3);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新POS机基本信息...", 4);
                    RetailGlobal.Bll.ImportPosInfo(zipDbfFile, isGetAll);

                    myprogress("下载收银员/操作员信息...", 5);     //t_sys_operator
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_sys_operator") ? dic["t_sys_operator"] : 0;
                    fileName = _ws.GetZipCashierInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "收银员/操作员", 5);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新收银员/操作员信息...", 6);
                    RetailGlobal.Bll.ImportCashierInfo(zipDbfFile, isGetAll);

                    myprogress("下载POS后台设置信息...", 15);     //t_sys_system
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_sys_system") ? dic["t_sys_system"] : 0;
                    fileName = _ws.GetZipSysParam(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "POS后台设置", 15);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新POS后台设置信息...", 16);
                    RetailGlobal.Bll.ImportSysParm(zipDbfFile, isGetAll);

                    myprogress("下载机构信息...", 25);     //t_bd_branch_info
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_bd_branch_info") ? dic["t_bd_branch_info"] : 0;
                    fileName = _ws.GetZipBranchInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "机构", 25);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新机构信息...", 26);
                    RetailGlobal.Bll.ImportBranchInfo(zipDbfFile, isGetAll);

                    myprogress("下载商品类别信息...", 30);       //t_bd_item_cls
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_bd_item_cls") ? dic["t_bd_item_cls"] : 0;
                    fileName = _ws.GetZipItemCls(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "商品类别", 30);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新商品类别信息...", 31);
                    RetailGlobal.Bll.ImportItemCls(zipDbfFile, isGetAll);

                    myprogress("下载商品档案信息...", 45);               //t_bd_item_info
                    _ws.Timeout = 300000;
                    lngBreakPoint = dic.ContainsKey("t_bd_item_info") ? dic["t_bd_item_info"] : 0;
                    fileName = _ws.GetZipItemInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "商品档案", 45);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新商品档案信息...", 46);
                    RetailGlobal.Bll.ImportItemInfo(zipDbfFile, isGetAll);

                    myprogress("下载机构价格信息...", 60);                //t_pc_branch_price
                    _ws.Timeout = 300000;
                    // As in DownLoadData, branch prices use the stored date breakpoint instead of
                    // a dictionary entry.
                    DateTime dtBreakpoint = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price"); 
                    fileName = _ws.GetZipBranchPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, dtBreakpoint);
                    DownloadFile(fileName, myprogress, "机构价格", 60);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新机构价格信息...", 61);
                    RetailGlobal.Bll.ImportBranchItemInfo(zipDbfFile, isGetAll);

                    myprogress("下载商品条码信息...", 70);       //t_bd_item_barcode
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_bd_item_barcode") ? dic["t_bd_item_barcode"] : 0;
                    fileName = _ws.GetZipItemBarCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "商品条码", 70);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新商品条码信息...", 71);
                    RetailGlobal.Bll.ImportItemBarcode(zipDbfFile, isGetAll);

                    myprogress("下载商品组合信息...", 75);       //t_bd_item_combsplit
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_bd_item_combsplit") ? dic["t_bd_item_combsplit"] : 0;
                    fileName = _ws.GetZipItemComb(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "商品组合", 75);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新商品组合信息...", 76);
                    RetailGlobal.Bll.ImportItemComb(zipDbfFile, isGetAll);

                    myprogress("下载促销规则信息...", 83);      //t_rm_plan_master
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_rm_plan_master") ? dic["t_rm_plan_master"] : 0;
                    fileName = _ws.GetZipPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "促销规则", 83);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新促销规则信息...", 84);
                    RetailGlobal.Bll.ImportPromotionRule(zipDbfFile, isGetAll);

                    myprogress("下载付款方式信息...", 85);       //t_bd_payment_info
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_bd_payment_info") ? dic["t_bd_payment_info"] : 0;
                    fileName = _ws.GetZipPayMentInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "付款方式", 85);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新付款方式信息...", 86);
                    RetailGlobal.Bll.ImportPaymentInfo(zipDbfFile, isGetAll);

                    myprogress("下载基础代码...", 90);           //t_bd_base_code
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_bd_base_code") ? dic["t_bd_base_code"] : 0;
                    fileName = _ws.GetZipBaseCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "基础代码", 90);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新基础代码信息...", 91);
                    RetailGlobal.Bll.ImportBaseCode(zipDbfFile, isGetAll);

                    myprogress("下载会员卡等级/会员积分折扣...", 95);           //t_rm_vip_type
                    _ws.Timeout = 180000;
                    lngBreakPoint = dic.ContainsKey("t_rm_vip_type") ? dic["t_rm_vip_type"] : 0;
                    fileName = _ws.GetZipVipTypeInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lngBreakPoint);
                    DownloadFile(fileName, myprogress, "会员卡等级/会员积分折扣", 95);
                    UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
                    zipDbfFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
                    myprogress("更新会员卡等级/会员积分折扣...", 96);
                    RetailGlobal.Bll.ImportVipTypeInfo(zipDbfFile, isGetAll);
                    // Set only after the last import has succeeded; the caller then goes on to
                    // reload parameters and mark success.
                    _monStyleAfterOk = true;
                    break;
                }
                catch (Exception err)
                {
                    RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, RetailGlobal.DefDateTime.ToString() + "：\r\n" + err.Message);
                    icheckcount = icheckcount + 1;

                    // Reconnects and prompts only before a retry; after the third failure it
                    // returns with the flag still false.
                    if (icheckcount < 3)
                    {
                        // 重新连接当前数据库   
                        RetailGlobal.Bll.dbClose();
                        RetailGlobal.Bll.dbOpen();
                        DialogResult mydret;
                        mydret = MessageBox.Show(Language.GetString("#707"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        if (mydret == DialogResult.No)
                        {
                            // Declining closes the form, and the caller still sees
                            // _monStyleAfterOk as false and stops.
                            this.btnExit.BeginInvoke(new EventHandler(btnExit_Click));
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region --- 窗体设计器生成的代码
        /// <summary>
        /// Disposes the components container that owns the ButtonEx and LabelTitle instances, then
        /// lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the borderless, top-most dialog. The full-download button is created hidden,
        /// KeyPreview lets F1 and F2 reach the form, and CancelButton maps Esc to the exit button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdatePrice));
            this.prbPrecent = new System.Windows.Forms.ProgressBar();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblNotice = new System.Windows.Forms.Label();
            this.btnGetAll = new ButtonEx(this.components);
            this.btnGetInc = new ButtonEx(this.components);
            this.btnExit = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // prbPrecent
            // 
            this.prbPrecent.Location = new System.Drawing.Point(13, 81);
            this.prbPrecent.Name = "prbPrecent";
            this.prbPrecent.Size = new System.Drawing.Size(356, 20);
            this.prbPrecent.Step = 1;
            this.prbPrecent.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prbPrecent.TabIndex = 1;
            this.prbPrecent.Value = 50;
            // 
            // lblTips
            // 
            this.lblTips.Location = new System.Drawing.Point(13, 60);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(358, 14);
            this.lblTips.TabIndex = 2;
            this.lblTips.Text = "请选择按钮开始下载...";
            // 
            // lblNotice
            // 
            this.lblNotice.Font = new System.Drawing.Font("宋体", 9F);
            this.lblNotice.ForeColor = System.Drawing.Color.Blue;
            this.lblNotice.Location = new System.Drawing.Point(12, 110);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(359, 40);
            this.lblNotice.TabIndex = 3;
            this.lblNotice.Text = "注意：系统正在传输数据，可能需要比较长的时间，在此期间不要关闭电脑，以免造成数据混乱，请耐心等待...";
            // 
            // btnGetAll
            // 
            this.btnGetAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetAll.Location = new System.Drawing.Point(87, 147);
            this.btnGetAll.Name = "btnGetAll";
            this.btnGetAll.Size = new System.Drawing.Size(88, 44);
            this.btnGetAll.TabIndex = 4;
            this.btnGetAll.Text = "全部下传(F1)";
            this.btnGetAll.UseVisualStyleBackColor = true;
            this.btnGetAll.Visible = false;
            this.btnGetAll.Click += new System.EventHandler(this.btnGetAll_Click);
            // 
            // btnGetInc
            // 
            this.btnGetInc.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetInc.Location = new System.Drawing.Point(193, 147);
            this.btnGetInc.Name = "btnGetInc";
            this.btnGetInc.Size = new System.Drawing.Size(88, 44);
            this.btnGetInc.TabIndex = 5;
            this.btnGetInc.Text = "更新(F2)";
            this.btnGetInc.UseVisualStyleBackColor = true;
            this.btnGetInc.Click += new System.EventHandler(this.btnGetInc_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(299, 147);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 44);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "退出(Esc)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.prbPrecent);
            this.panel1.Controls.Add(this.btnGetInc);
            this.panel1.Controls.Add(this.lblTips);
            this.panel1.Controls.Add(this.btnGetAll);
            this.panel1.Controls.Add(this.lblNotice);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 202);
            this.panel1.TabIndex = 7;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(389, 50);
            this.labelTitle1.TabIndex = 7;
            this.labelTitle1.Text = "数据传输";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmUpdatePrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(405, 217);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmUpdatePrice";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDataExchange_FormClosing);
            this.Load += new System.EventHandler(this.FrmDataExchange_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDataExchange_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
