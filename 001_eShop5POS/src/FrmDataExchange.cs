/*
 * Runs the POS data download behind a borderless progress dialog. A button, F1/F2 or the automatic
 * flags passed to the constructor start a background thread that works through a fixed sequence of
 * tables. For each table it asks the download web service for a zip file name, fetches that file
 * over HTTP into the zip folder, unpacks it with the shared password and hands the resulting .db
 * file to a RetailGlobal.Bll import method. Local breakpoints decide full or incremental fetches,
 * and large tables are paged by timestamp until the page marker reaches the server's maximum. The
 * worker reports through delegates that re-post themselves onto the UI thread, and DownloadFile
 * passes the last downloaded path to the unzip and import steps through _theCurrentZipFile, so
 * every download must finish before its unzip. In setup speed-up mode, a one-second timer watches
 * keyboard and mouse idleness and sets a static flag that holds back automatic incremental steps
 * while the user is active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using System.Threading;
using System.Timers;
using System.Data.SqlClient;
using eShop5POS.WebServiceDownload;  

namespace eShop5POS
{
  public partial class FrmDataExchange : FrmBase
  {
    /// <summary>
    /// Set from the constructor's isGetAll argument. Load uses it to choose which button handler to
    /// fire for an automatic run. Every suspend check also reads it: steps wait for user idleness
    /// only when this is false and _isAutoDownload is true.
    /// </summary>
    private bool _isAutoGetAll;
    /// <summary>
    /// Becomes true only after a whole pass of DownLoadData or MonStyleDownLoadData completes.
    /// EventThreadStart reads it to close the form. Callers read it through IsSucces after the
    /// dialog ends to learn whether the download succeeded.
    /// </summary>
    private bool _isSucces;
    /// <summary>
    /// 是否是自动下载
    /// </summary>
    private bool _isAutoDownload;
    /// <summary>
    /// Path of the local item database beside the executable. Every worker finally block passes it
    /// to Bll.UpdateTrim, so that call runs after each attempt, whether the attempt succeeded or
    /// failed.
    /// </summary>
    private string _dbItemPath = Application.StartupPath + "\\item.db";
    /// <summary>
    /// Filled in by Load with the "zip" subfolder of the startup directory. Every downloaded
    /// package, and the .db file unpacked from it, is written there. DownloadFile builds its target
    /// path from this field, so Load must run before any download.
    /// </summary>
    private string _zipPath = string.Empty;
    /// <summary>
    /// Shared by every UnZipClass.UnZip call on a downloaded package and by the ZipClass.ZipFile
    /// backup in MonStyleDownLoadData.
    /// </summary>
    private string _zipPassword = "<zip-password>";
    /// <summary>
    /// Switched on in Load by the BigDataTrans system parameter. When true, item, price, promotion
    /// and member tables use the timestamp-paged service methods. The operator grant, PLUS member,
    /// PLUS price and t_sys_cm_data_new steps also run only while this is true.
    /// </summary>
    private bool _bigDataTrans = false;
    /// <summary>
    /// One web-service proxy shared by all steps and both worker methods. Each step sets Timeout
    /// just before its call, so a step inherits no timeout from the step before it. Load sets the
    /// Url, and FormClosing disposes the proxy only when the close is not cancelled.
    /// </summary>
    private DownloadService _ws = new DownloadService();
    /// <summary>
    /// A Thread object can be started only once. For that reason DownLoadData replaces this field
    /// with a fresh Thread once the previous run has finished, before starting it again.
    /// </summary>
    private Thread threadClearLog = new Thread(Commen.ClearPosLog.ClearLog.ClearPosLogThread);
    private string _theCurrentZipFile = string.Empty;   //当前下载包文件名称如：E1_XGPOS_200204_pos.zip
    /// <summary>
    /// Cleared at the start of every attempt in both worker methods, so each attempt begins with no
    /// error text left over from an earlier one.
    /// </summary>
    private string _threadErrorMessage = string.Empty;
    private string _retMsg = string.Empty;

    /// <summary>
    /// Read by the caller after the form closes. It is true only when a full pass of the download
    /// sequence reached its end.
    /// </summary>
    public bool IsSucces
    {
      get { return _isSucces; }
      set { _isSucces = value; }
    }

    /// <summary>
    /// Mirrors the constructor's isAutoDownload flag. It changes how buttons are enabled after a
    /// failure, whether steps can be suspended, and whether InitSysVar runs at the end of a
    /// download.
    /// </summary>
    public bool IsAutoDownload
    {
      get { return _isAutoDownload; }
      set { _isAutoDownload = value; }
    }

    /// <summary>
    /// 全部下传
    /// </summary>
    public FrmDataExchange(bool isAutoDownload, bool isGetAll)
    {
      // InitializeComponent must come first because it creates prbPrecent. The designer gives that
      // bar a Value of 50, which the constructor then resets to 0.
      InitializeComponent();

      _isAutoDownload = isAutoDownload;
      _isAutoGetAll = isGetAll;
      this.prbPrecent.Value = 0;
    }

    /// <summary>
    /// Runs before the form is first shown. It reads settings, makes sure the zip folder exists and
    /// points the proxy at the download service. For automatic runs it then calls a button handler
    /// directly with null sender and args, so the worker starts without a click.
    /// </summary>
    private void FrmDataExchange_Load(object sender, EventArgs e)
    {
      // Any value of the BigDataTrans parameter other than the literal 禁用 turns on paged transfer
      // for this form instance. The field is never switched back off afterwards.
      if (RetailGlobal.Bll.GetSysParm("BigDataTrans") != "禁用")
      {
        _bigDataTrans = true;
      }
      // In setup speed-up mode, until a first download has finished, the dialog starts minimized
      // and hidden from the taskbar. After a failure, _showDownloadUi brings it back to normal
      // size.
      if (RetailGlobal.setupSpeedup && !RetailGlobal.downloadFinish)
      {
        this.WindowState = FormWindowState.Minimized;
        this.ShowInTaskbar = false;
      }

      // Hides the title-bar buttons on the borderless designer form. Esc still reaches btnExit
      // through the form's CancelButton.
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ControlBox = false;

      // An automatic incremental run in speed-up mode gets a single border with a minimize box
      // through FrmUiReInit. Every other combination keeps the borderless style.
      if (RetailGlobal.setupSpeedup && _isAutoDownload && !_isAutoGetAll)
      {
        FrmUiReInit();
      }

      // The folder must exist before DownloadFile opens its FileStream there, otherwise the very
      // first download would throw.
      this._zipPath = Application.StartupPath + "\\zip";
      if (!Directory.Exists(this._zipPath))
      {
        Directory.CreateDirectory(this._zipPath);
      }

      // The URL is resolved from the server settings on every Load, so a change to the service
      // path takes effect the next time the form opens.
      _ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);

      // Automatic mode: a full run calls btnGetAll_Click and an incremental run calls
      // btnGetInc_Click. Both still test the connection before they start the worker.
      if (this._isAutoDownload)
      {
        if (_isAutoGetAll)
        {
          this.btnGetAll_Click(null, null);
        }
        else
        {
          this.btnGetInc_Click(null, null);
        }
      }
    }

    /// <summary>
    /// Gives the form a single border with a minimize box and a control box while keeping maximize
    /// off. Load calls it for automatic incremental runs in speed-up mode.
    /// </summary>
    private void FrmUiReInit()
    {
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = true;
      this.ControlBox = true;
    }

    /// <summary>
    /// Restores a fixed-dialog border with every title-bar button hidden, the opposite of
    /// FrmUiReInit.
    /// </summary>
    private void FrmUiRevert()
    {
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ControlBox = false;
    }

    /// <summary>
    /// KeyPreview is set in the designer, so the form sees F1 and F2 before any child control does.
    /// PerformClick raises Click only when the button can be selected, so while the worker has the
    /// buttons disabled these keys do nothing.
    /// </summary>
    private void FrmDataExchange_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F1)
      {
        btnGetAll.PerformClick();
      }
      else if (e.KeyCode == Keys.F2)
      {
        btnGetInc.PerformClick();
      }
    }

    /// <summary>
    /// Whenever log clearing is still running, and always when setupSpeedup is on, the close is
    /// cancelled. That includes closes requested by btnExit_Click and EventThreadStart. The proxy
    /// is disposed only when the close is allowed to go ahead.
    /// </summary>
    private void FrmDataExchange_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (Commen.ClearPosLog.ClearLog.IsClearIng)
      {
        e.Cancel = true;
      }
      if (RetailGlobal.setupSpeedup)
      {
        e.Cancel = true;
      }
      if (_ws != null && !e.Cancel)
      {
        _ws.Dispose();
      }
    }

    /// <summary>
    /// Set once a full-download thread has started. Nothing in this class clears it again, so later
    /// full-download requests on the same form instance return at once.
    /// </summary>
    bool threadStar;               //线程是否在运行
    /// <summary>
    /// 全部下传
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnGetAll_Click(object sender, EventArgs e)
    {
      // This guard applies only to full downloads. The incremental handler relies on the disabled
      // buttons to keep a second run from being started.
      if (threadStar)
      {
        return;
      }


      // A failed connection test shows message #0111 and returns. The buttons are left untouched
      // and no worker thread is created.
      if (!RetailGlobal.ServerBll.TestConnection())
      {
        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);          //网络连接失败，检查网络连接
        return;
      }

      try
      {
        // The thread is a background thread, so it does not keep the process alive if the
        // application exits. The boxed true becomes isGetAll in DownLoadData.
        Thread thread = new Thread(new ParameterizedThreadStart(this.DownLoadData)) { IsBackground = true };
        thread.Start(true);
        threadStar = true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
      }
    }

    /// <summary>
    /// 增量下传
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnGetInc_Click(object sender, EventArgs e)
    {      
      // Same connection check as the full download. Failure shows #0111 and starts nothing.
      if (!RetailGlobal.ServerBll.TestConnection())
      {
        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
        return;
      }

      try
      {
        // Boxed false makes DownLoadData run incrementally, unless its database check later forces
        // a full run anyway.
        Thread thread = new Thread(new ParameterizedThreadStart(this.DownLoadData)) { IsBackground = true };
        thread.Start(false);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
      }
    }

    /// <summary>
    /// 退出
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnExit_Click(object sender, EventArgs e)
    {
      // Also reached from worker threads through btnExit.BeginInvoke, which marshals the call onto
      // the UI thread. Close may be cancelled by FormClosing, but Dispose still runs afterwards.
      this.Close();
      this.Dispose();
    }


    /// <summary>
    /// 传递是否全部下传
    /// </summary>
    /// <param name="flag"></param>
    private delegate void MyThreadEvent(bool flag);

    /// <summary>
    /// 线程启动时按钮控制及关闭事件
    /// </summary>
    /// <param name="flag"></param>
    private void EventThreadStart(bool flag)
    {
      // The worker calls this directly. If the call arrives off the UI thread, it re-posts itself
      // with BeginInvoke and returns at once, so the worker never waits for the UI to process it.
      if (this.btnGetAll.InvokeRequired)
      {
        FrmDataExchange.MyThreadEvent MyUI = new FrmDataExchange.MyThreadEvent(EventThreadStart);
        this.BeginInvoke(MyUI, flag);
      }
      else
      {
        // flag is false when an attempt starts and true in each attempt's finally block. So all
        // three buttons are disabled for the length of an attempt and enabled again when it ends.
        this.btnGetAll.Enabled = flag;
        this.btnGetInc.Enabled = flag;
        this.btnExit.Enabled = flag;
        // After a failed automatic run, the incremental button stays disabled even though the
        // other buttons are enabled again.
        if (_isAutoDownload && !_isSucces)
        {
          this.btnGetInc.Enabled = false;
        }
        // On success, the finally block's MyUI(true) lands here. It marks the global download as
        // finished and closes the form, unless FormClosing cancels the close.
        if (_isSucces)
        {
          RetailGlobal.downloadFinish = true;
          this.Close();
          this.Dispose();
        }
      }
    }

    /// <summary>
    /// Signature shared by ShowMessageProg and the showMsgProg parameters of the download helpers,
    /// so any of them can report status text plus a percentage.
    /// </summary>
    private delegate void MyThreadMessageProg(string message, int vale);

    /// <summary>
    /// Posts itself onto the UI thread with BeginInvoke when needed. Callers pass values from 1 to
    /// 100, which fit the ProgressBar's default range of 0 to 100. A value outside that range would
    /// throw on the UI thread, not in the worker.
    /// </summary>
    private void ShowMessageProg(string message, int value)
    {
      if (this.prbPrecent.InvokeRequired)
      {
        FrmDataExchange.MyThreadMessageProg MyUI = new FrmDataExchange.MyThreadMessageProg(ShowMessageProg);
        this.BeginInvoke(MyUI, message, value);
      }
      else
      {
        lblTips.Text = message;
        this.prbPrecent.Value = value;
      }
    }

    /// <summary>
    /// 线程方法
    /// </summary>
    /// <param name="parm"></param>
    private void DownLoadData(object parm)
    {
      // retryNum counts failed attempts. importPending drives every "wait, then act" block: each
      // block loops while it is true, sleeping during suspension, and clears it after doing its
      // work. The code sets it back to true before the next block.
      int retryNum = 0;
      bool importPending = false;
      // parm is the boxed bool passed to Thread.Start. It can later be forced to true when the
      // database check fails.
      bool isGetAll = Convert.ToBoolean(parm);
      MyThreadEvent MyUI = new MyThreadEvent(this.EventThreadStart);
      MyThreadMessageProg MyUIProg = new MyThreadMessageProg(this.ShowMessageProg);
      // Progress can be reported straight from this thread, because ShowMessageProg marshals
      // itself onto the UI thread.
      MyUIProg("检查数据库...", 1);
      bool dbCheck = true;
      try
      {
        // An exception here shows a message and leaves the method before the retry loop. No
        // finally block has run at that point, so the button state is left exactly as it was.
        dbCheck = RetailGlobal.Bll.CheckDB();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
        return;
      }
      // A failed structure check means the local database was reset. The whole run is then
      // switched to a full download, whatever was requested.
      if (!dbCheck)
      {
        MyUIProg("检查数据库结构，已重置数据库...", 5);
        Thread.Sleep(500);
        isGetAll = true;
      }
      MyUIProg("数据库检查完成...", 2);
      try
      {
        // A thread that has run and finished cannot be restarted, so a new one is created. An
        // unstarted thread, either the original or the replacement, is then started. A thread
        // still running is left alone.
        if (threadClearLog.ThreadState != ThreadState.Unstarted && !threadClearLog.IsAlive)
          threadClearLog = new Thread(Commen.ClearPosLog.ClearLog.ClearPosLogThread);
        if (threadClearLog.ThreadState == ThreadState.Unstarted)
          threadClearLog.Start();
        // Gives the log-clearing thread a short moment before IsClearIng is read, so the status
        // line can report that clearing is under way.
        Thread.Sleep(50);
        if (Commen.ClearPosLog.ClearLog.IsClearIng)
        {
          MyUIProg("正在清理日志...", 5);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
        return;
      }
      // Allows at most four attempts. Each failure restarts the whole sequence from the first
      // step. On the fourth failure the catch block neither prompts nor breaks, so the loop simply
      // ends.
      while (retryNum < 4)
      {
        _threadErrorMessage = "";
        try
        {
          MyUI(false);                     // 传输前按钮设定为不可用
          string theFileName = string.Empty;
          string thedbFileName = string.Empty;
          Int64 breakPoint = 0;
          string mainMinTs = "";
          isEndDownload = false;
          // breakPointHash maps table names to Int64 breakpoints for the single-file service
          // calls. breakPointHash_new maps table names to timestamp strings for the paged calls. A
          // missing key falls back to 0 in the first and to _minTS in the second.
          Dictionary<string, Int64> breakPointHash = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
          Dictionary<string, string> breakPointHash_new = RetailGlobal.Bll.GetBreakPoint_New();

          // The system-parameter step and the cashier step are skipped only for an automatic
          // incremental run in speed-up mode. Manual, full or non-speed-up runs always perform
          // them.
          if (!RetailGlobal.setupSpeedup || !RetailGlobal.setupSpeedup || !_isAutoDownload || _isAutoGetAll)
          {
            // 1.获得POS后台设置信息
            MyUIProg("下载POS后台设置信息...", 3);
            // Timeouts are in milliseconds: 180000 is three minutes, 300000 is five and 480000 is
            // eight. Each step sets its own value on the shared proxy before calling it.
            _ws.Timeout = 180000;
            // A breakpoint of 0 is sent when the table has no stored breakpoint. For example, with
            // t_sys_system stored as 1500, the service receives 1500 together with isGetAll.
            breakPoint = breakPointHash.ContainsKey("t_sys_system") ? breakPointHash["t_sys_system"] : 0;
            // The returned name carries a 32-character prefix. The four-argument DownloadFile
            // overload strips that prefix before building the URL.
            theFileName = _ws.GetZipSysParam(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
       
           

            DownloadFile(theFileName, MyUIProg, "POS后台设置", 3);

            // Unpacks whatever DownloadFile last recorded in _theCurrentZipFile. The download must
            // therefore succeed before this line, or the previous package would be unpacked again.
            UnZipClass.UnZip(this._theCurrentZipFile, _zipPath, this._zipPassword);
            // Replaces the four-character ".zip" extension with ".db". For example,
            // "...\zip\P1.zip" becomes "...\zip\P1.db", the file the import method reads.
            thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
            MyUIProg("更新POS后台设置信息...", 4);
            RetailGlobal.Bll.ImportSysParm(thedbFileName, isGetAll);
          }

          // Set true so the wait-then-import block for POS info below runs at least once.
          importPending = true;

          // 2.获得POS机公店通信设置信息
          MyUIProg("下载POS机基本信息...", 5);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_sys_pos_status") ? breakPointHash["t_sys_pos_status"] : 0;
          theFileName = _ws.GetZipPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "POS机", 5);

          UnZipClass.UnZip(this._theCurrentZipFile, _zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新POS机基本信息...", 6);
          // This pattern repeats for most steps. While the idle timer reports recent input, an
          // automatic incremental run sleeps in one-second steps. Manual and full runs go straight
          // to the import.
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              RetailGlobal.Bll.ImportPosInfo(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;

          // Same skip rule as the system-parameter step above. importPending was set true just
          // before, so the cashier wait block can run.
          if (!RetailGlobal.setupSpeedup || !RetailGlobal.setupSpeedup || !_isAutoDownload || _isAutoGetAll)
          {
            // 3.获得收银员/操作员信息
            MyUIProg("下载收银员/操作员信息...", 15);
            _ws.Timeout = 180000;
            breakPoint = breakPointHash.ContainsKey("t_sys_operator") ? breakPointHash["t_sys_operator"] : 0;
            theFileName = _ws.GetZipCashierInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
            DownloadFile(theFileName, MyUIProg, "收银员/操作员", 15);
       
           
            UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
            thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
            MyUIProg("更新收银员/操作员信息...", 16);
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                RetailGlobal.Bll.ImportCashierInfo(thedbFileName, isGetAll);
                importPending = false;
              }
            }          
          }

          // The operator data grants are fetched only in paged mode. A full run first empties the
          // local grant table and starts from _minTS. Otherwise paging resumes from the stored
          // timestamp.
          if (_bigDataTrans)
          {
            RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_sys_oper_data_grant");
            mainMinTs = breakPointHash_new.ContainsKey("t_sys_oper_data_grant") ? breakPointHash_new["t_sys_oper_data_grant"] : _minTS;
            if (isGetAll)
            {
              mainMinTs = _minTS;
              RetailGlobal.Bll.CleanOperGrant();
            }
            Down_Oper_Data_Grant(MyUIProg, mainMinTs, isGetAll);
          }
          // The login image step is wrapped in the same suspend wait as the table steps, although
          // it imports nothing into the database.
          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 4.获得登陆页面图片        
              string loginImgFile = RetailGlobal.Bll.GetSystemVarValue("SysLoginPageLogo");
              // An empty SysLoginPageLogo value skips the image download entirely.
              if (loginImgFile != "")
              {
                MyUIProg("下载登录页图片信息...", 25);
                _ws.Timeout = 480000;
                // Drops the first 15 characters of the stored value to get the file name. A stored
                // value shorter than 15 characters throws here, and the retry loop catches the
                // exception.
                string currFileName = loginImgFile.Substring(15);
                DownloadImgFile(currFileName, MyUIProg, "登录页图片", 26);
              }
              importPending = false;
            }
          }
          importPending = true;

          // 5.获得机构信息
          MyUIProg("下载机构信息...", 30);
          // From here to the barcode step, each table follows the same sequence: read the
          // breakpoint, call the service, download, unzip, derive the .db path, then wait for
          // idleness and import.
          _ws.Timeout = 300000;
          breakPoint = breakPointHash.ContainsKey("t_bd_branch_info") ? breakPointHash["t_bd_branch_info"] : 0;
          theFileName = _ws.GetZipBranchInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "机构", 30);

          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新机构信息...", 31);
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              RetailGlobal.Bll.ImportBranchInfo(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;

          // 6.获得基础代码
          MyUIProg("下载基础代码...", 45);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_bd_base_code") ? breakPointHash["t_bd_base_code"] : 0;
          theFileName = _ws.GetZipBaseCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "基础代码", 45);
        
         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新基础代码信息...", 46);
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              RetailGlobal.Bll.ImportBaseCode(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;

          // 7. 取得付款方式
          MyUIProg("下载付款方式信息...", 47);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_bd_payment_info") ? breakPointHash["t_bd_payment_info"] : 0;
          theFileName = _ws.GetZipPayMentInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "付款方式", 47);

        
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新付款方式信息...", 48);
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              RetailGlobal.Bll.ImportPaymentInfo(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;

          // 8.获得商品类别
          MyUIProg("下载商品类别信息...", 60);
          _ws.Timeout = 300000;
          breakPoint = breakPointHash.ContainsKey("t_bd_item_cls") ? breakPointHash["t_bd_item_cls"] : 0;
          theFileName = _ws.GetZipItemCls(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "商品类别", 60);
        
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新商品类别信息...", 61);
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              RetailGlobal.Bll.ImportItemCls(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;

          // 9.获得商品档案
          MyUIProg("下载商品档案信息...", 70);
          // Item info supports two modes: the legacy call driven by an Int64 breakpoint, and paged
          // calls driven by a timestamp range from mainMinTs to maxTs. The flags computed here
          // pick the mode for each page.
          _ws.Timeout = 480000;
          bool hasIniTs = false;
          if (isGetAll)
          {
            mainMinTs = _minTS;
            breakPoint = 0;
            // A full run asks IsCmData with breakpoint -1 and empties the local item table before
            // any page arrives.
            hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_bd_item_info", -1);
            RetailGlobal.Bll.CleanItemInfo();
          }
          else
          {
            // An incremental run asks IsCmData with the stored breakpoint and resumes from the
            // stored timestamp.
            breakPoint = breakPointHash.ContainsKey("t_bd_item_info") ? breakPointHash["t_bd_item_info"] : 0;    //获取市场端断点
            hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_bd_item_info", breakPoint);
            mainMinTs = breakPointHash_new.ContainsKey("t_bd_item_info") ? breakPointHash_new["t_bd_item_info"] : _minTS;
            // When no timestamp is stored, mainMinTs still equals _minTS. In that case the service
            // supplies the starting timestamp instead.
            if (_minTS == mainMinTs)
            {
              mainMinTs = _ws.GetDataTransIniTs(mainMinTs, "t_bd_item_info");
            }
          }
          // The server's current maximum timestamp marks where paging ends.
          string maxTs = _ws.GetMaxTS("t_bd_item_info");
          // When IsCmData returns true, maxTs is pulled back to mainMinTs. The loop below then
          // takes the legacy branch for as long as hasIniTs stays true.
          if (hasIniTs)
          {
            maxTs = mainMinTs;
          }
          string prevFile = "";
          bool hasNextPage = false;
          // The item section is skipped when IsCmData returned false and the server maximum equals
          // the resume point, meaning there is nothing newer to fetch.
          if (hasIniTs || maxTs != mainMinTs)
          {
            // Cleans up old item packages in the zip folder before the first page is fetched.
            RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_bd_item_info");
            // Each pass handles one page: fetch a file name, download it, unzip it and import it.
            // The pass then either sets hasNextPage and breaks out of the import block, or leaves
            // hasNextPage false, which ends the loop.
            while (true)
            {
              while (importPending)
              {
                if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                {
                  Thread.Sleep(1000);
                }
                else
                {
                  // The legacy call is used when no timestamp is stored but a breakpoint is, or
                  // when paging is off, or while IsCmData is true. Otherwise the paged call
                  // receives the timestamp range and the previous file name.
                  if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                  {
                    theFileName = _ws.GetZipItemInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
                  }
                  else
                  {
                    theFileName = _ws.GetZipItemInfo_New(RetailGlobal.BranchNo, RetailGlobal.PosId, mainMinTs, maxTs, prevFile);
                  }
                  importPending = false;
                }
              }
              // Each wait block clears importPending, so it is set true again before the next
              // block to make that block run.
              importPending = true;
              while (importPending)
              {
                if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                {
                  Thread.Sleep(1000);
                }
                else
                {
                  // An empty name means there is no page to download. _theCurrentZipFile then
                  // keeps its earlier path, and prevFile keeps the last name that was fetched.
                  if (!string.IsNullOrEmpty(theFileName))
                  {
                    DownloadFile(theFileName, MyUIProg, "商品档案", 70, false);
                    prevFile = theFileName;
                  }
                  importPending = false;
                }
              }
              importPending = true;
              while (importPending)
              {
                if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                {
                  Thread.Sleep(1000);
                }
                else
                {
                  if (!string.IsNullOrEmpty(theFileName))
                  {
                    UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
                  }
                  importPending = false;
                }
              }
              // Built from _theCurrentZipFile, so it names the most recently downloaded package,
              // even when this pass downloaded nothing.
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
              {
                MyUIProg("更新商品档案信息...", 71);
              }
              else if (!string.IsNullOrEmpty(theFileName))
              {
                // Shows the page timestamp, which is the fourth '_'-separated segment of the name.
                // A name with fewer than four segments throws here.
                MyUIProg("更新商品档案信息[" + theFileName.Split('_')[3] + "]", 71);
              }
              importPending = true;
              hasNextPage = false;
              // hasNextPage is cleared on each pass, so the loop stops unless the import block
              // explicitly asks for another page.
              while (importPending)
              {
                if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                {
                  Thread.Sleep(1000);
                }
                else
                {
                  if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                  {
                    RetailGlobal.Bll.ImportItemInfo(thedbFileName, isGetAll, maxTs);
                    // After a legacy import in paged mode, IsCmData is asked again. The break
                    // leaves importPending true, so the fetch block runs again on the next pass.
                    if (hasIniTs && _bigDataTrans)
                    {
                      hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_bd_item_info", -1);
                      hasNextPage = true;
                      break;
                    }
                  }
                  else
                  {
                    if (!string.IsNullOrEmpty(theFileName))
                    {
                      RetailGlobal.Bll.ImportItemInfo_New(thedbFileName, false);
                      // A page whose fourth segment equals the fixed literal ends paging, as does
                      // a page whose segment equals maxTs.
                      if (theFileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                      {

                        // Example: maxTs is "T9" and the page name's fourth segment is "T4". The
                        // values differ, so mainMinTs becomes "T4" and another page is requested.
                        // When a page returns "T9", the loop ends.
                        if (maxTs != theFileName.Split('_')[3])
                        {
                          mainMinTs = theFileName.Split('_')[3];
                          hasNextPage = true;
                          break;
                        }
                      }
                    }
                  }
                  importPending = false;
                }
              }
              if (!hasNextPage)
              {
                break;
              }
            }
          }

          // Branch prices use a date breakpoint for the legacy call, and a timestamp range plus
          // that date for the paged call.
          importPending = true;
          // 10.获得机构商品价格
          MyUIProg("下载机构价格信息...", 75);
          _ws.Timeout = 480000;
          // Both dates default to one year before now. A full run keeps that default for
          // lastChangeDt.
          DateTime lastChangeDt = DateTime.Now.AddYears(-1);
          bool hasIni = breakPointHash_new.ContainsKey("t_pc_branch_price");
          string mainMinTs_pc = _minTS;
          string maxTs_pc = "";
          DateTime maxChangeDt = DateTime.Now.AddYears(-1);
          // A full run marks the range as known and empties local branch prices before paging
          // begins.
          if (isGetAll)
          {
            hasIni = true;
            RetailGlobal.Bll.CleanPcPriceInfo();
          }
          else
          {
            // An incremental run reads the stored date. If a timestamp is also stored, paging
            // resumes from it. Otherwise the service converts the date into a starting timestamp.
            lastChangeDt = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price");
            if (hasIni)
            {
              mainMinTs_pc = breakPointHash_new["t_pc_branch_price"];
            }
            else
            {
              mainMinTs_pc = _ws.GetMinTs("t_pc_branch_price", lastChangeDt);
              hasIni = true;
            }
          }

          // Both branches above leave hasIni true. So the legacy price call is chosen below only
          // when paged transfer is off.
          if (hasIni)
          {
            // The service returns "timestamp,date". Index 0 becomes the paging end and index 1 the
            // new date breakpoint. A reply without a comma throws, and the retry loop catches it.
            string[] result_pc = _ws.GetBreakPoint("t_pc_branch_price").Split(',');
            maxTs_pc = result_pc[0];
            maxChangeDt = Convert.ToDateTime(result_pc[1]);
          }
          prevFile = "";
          while (true)
          {
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                // The legacy call takes only the date. The paged call also takes the timestamp
                // range and the previous file name.
                if (!hasIni || !_bigDataTrans)
                {
                  theFileName = _ws.GetZipBranchPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lastChangeDt);
                }
                else
                {
                  theFileName = _ws.GetZipBranchPrice_Ts(RetailGlobal.BranchNo, RetailGlobal.PosId, mainMinTs_pc, maxTs_pc, lastChangeDt, prevFile);
                }
                importPending = false;
              }
            }
            importPending = true;
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                if (!string.IsNullOrEmpty(theFileName))
                {
                  DownloadFile(theFileName, MyUIProg, "机构价格", 76, false);
                  prevFile = theFileName;
                }
                importPending = false;
              }
            }
            importPending = true;
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                if (!string.IsNullOrEmpty(theFileName))
                {
                  UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
                }
                importPending = false;
              }
            }
            thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
            if (!hasIni || !_bigDataTrans)
            {
              MyUIProg("更新机构价格信息...", 77);
            }
            else if (!string.IsNullOrEmpty(theFileName))
            {
              MyUIProg("更新机构价格信息[" + theFileName.Split('_')[3] + "]", 77);
            }
            importPending = true;
            hasNextPage = false;
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                if (!hasIni || !_bigDataTrans)
                {
                  RetailGlobal.Bll.ImportBranchItemInfo(thedbFileName, isGetAll, maxTs);
                }
                else if (!string.IsNullOrEmpty(theFileName))
                {
                  // Each page is imported incrementally, whether or not the run is a full
                  // download.
                  RetailGlobal.Bll.ImportBranchItemInfo_Ts(thedbFileName, false);
                  if (theFileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                  {

                    if (maxTs_pc != theFileName.Split('_')[3])
                    {
                      mainMinTs_pc = theFileName.Split('_')[3];
                      hasNextPage = true;
                      break;
                    }
                  }
                  // Reached only when no further page was requested. The date breakpoint is
                  // therefore stored after the last page has been imported.
                  RetailGlobal.Bll.UpdatePCBranchPriceDateBreakPoint(maxChangeDt);
                }
                importPending = false;
              }
            }
            if (!hasNextPage)
            {
              break;
            }
          }

          // Barcodes go back to the single-file pattern, using the Int64 breakpoint of
          // t_bd_item_barcode.
          importPending = true;
          // 11.获得商品条码
          MyUIProg("下载商品条码信息...", 85);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_bd_item_barcode") ? breakPointHash["t_bd_item_barcode"] : 0;
          theFileName = _ws.GetZipItemBarCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "商品条码", 85);
        
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新商品条码信息...", 86);
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              RetailGlobal.Bll.ImportItemBarcode(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;

          // The outer wait wraps the whole promotion section. When the inner paging loop ends
          // normally, importPending is false and the outer loop exits.
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 12.获得促销规则信息
              importPending = true;
              MyUIProg("下载促销规则信息...", 83);
              _ws.Timeout = 480000;
              hasIniTs = false;
              if (isGetAll)
              {
                mainMinTs = _minTS;
                breakPoint = 0;
                hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_plan_master", -1);
                RetailGlobal.Bll.CleanProMotionRule();
              }
              else
              {
                breakPoint = breakPointHash.ContainsKey("t_rm_plan_master") ? breakPointHash["t_rm_plan_master"] : 0;
                hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_plan_master", breakPoint);
                mainMinTs = breakPointHash_new.ContainsKey("t_rm_plan_master") ? breakPointHash_new["t_rm_plan_master"] : _minTS;
                if (_minTS == mainMinTs)
                {
                  mainMinTs = _ws.GetDataTransIniTs(mainMinTs, "t_rm_plan_master");
                }
              }
              maxTs = _ws.GetMaxTS("t_rm_plan_master");
              if (hasIniTs)
              {
                maxTs = mainMinTs;
              }
              RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_plan_master");
              prevFile = "";
              while (true)
              {
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    // The fetch choice for promotions does not consider hasIniTs. The legacy call
                    // is used only when no timestamp is stored but a breakpoint is, or when paging
                    // is off.
                    if (mainMinTs == _minTS && breakPoint > 0 || !_bigDataTrans)
                    {
                      theFileName = _ws.GetZipPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
                    }
                    else
                    {
                      theFileName = _ws.GetZipPromotionInfo_New(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, mainMinTs, maxTs, prevFile);
                    }
                    importPending = false;
                  }
                }
                importPending = true;
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    if (!string.IsNullOrEmpty(theFileName))
                    {
                      DownloadFile(theFileName, MyUIProg, "促销规则", 83, false);
                      prevFile = theFileName;
                    }
                    importPending = false;
                  }
                }
                importPending = true;
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    if (!string.IsNullOrEmpty(theFileName))
                    {
                      UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
                    }
                    importPending = false;
                  }
                }
                thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
                if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                {
                  MyUIProg("更新促销规则信息...", 84);
                }
                else if (!string.IsNullOrEmpty(theFileName))
                {
                  MyUIProg("更新促销规则信息[" + theFileName.Split('_')[3] + "]", 84);
                }
                importPending = true;
                hasNextPage = false;
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                    {
                      RetailGlobal.Bll.ImportPromotionRule(thedbFileName, isGetAll, maxTs);
                      if (hasIniTs && _bigDataTrans)
                      {
                        hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_plan_master", -1);
                        hasNextPage = true;
                        break;
                      }
                    }
                    else
                    {
                      if (!string.IsNullOrEmpty(theFileName))
                      {
                        // Paged promotion pages are imported with isGetAll false and an empty
                        // maxTs. The legacy branch above passes the real values instead.
                        RetailGlobal.Bll.ImportPromotionRule(thedbFileName, false, "");
                        if (theFileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                        {

                          if (maxTs != theFileName.Split('_')[3])
                          {
                            mainMinTs = theFileName.Split('_')[3];
                            hasNextPage = true;
                            break;
                          }
                        }
                      }
                    }
                    importPending = false;
                  }
                }
                if (!hasNextPage)
                {
                  break;
                }
              }
            }
          }
          importPending = true;

          // DM promotions repeat the promotion structure. Their fetch, however, always uses the
          // timestamp-range service call.
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 12.获得DM促销规则信息

              importPending = true;
              MyUIProg("下载DM促销...", 83);
              _ws.Timeout = 480000;
              hasIniTs = false;
              if (isGetAll)
              {
                mainMinTs = _minTS;
                breakPoint = 0;
                hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_dm_sheet_master", -1);
                RetailGlobal.Bll.CleanDMProMotionRule();
              }
              else
              {
                breakPoint = breakPointHash.ContainsKey("t_dm_sheet_master") ? breakPointHash["t_dm_sheet_master"] : 0;
                hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_dm_sheet_master", breakPoint);
                mainMinTs = breakPointHash_new.ContainsKey("t_dm_sheet_master") ? breakPointHash_new["t_dm_sheet_master"] : _minTS;
                if (_minTS == mainMinTs)
                {
                  mainMinTs = _ws.GetDataTransIniTs(mainMinTs, "t_dm_sheet_master");
                }
              }
              maxTs = _ws.GetMaxTS("t_dm_sheet_master");
              if (hasIniTs)
              {
                maxTs = mainMinTs;
              }
              RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_dm_sheet_master");
              prevFile = "";
              while (true)
              {
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    // There is no legacy branch here. Even full and non-paged runs send mainMinTs,
                    // maxTs and the previous file name.
                    theFileName = _ws.GetZipDMPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, mainMinTs, maxTs, prevFile);
                    importPending = false;
                  }
                }
                importPending = true;
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    if (!string.IsNullOrEmpty(theFileName))
                    {
                      DownloadFile(theFileName, MyUIProg, "DM促销", 85, false);
                      prevFile = theFileName;
                    }
                    importPending = false;
                  }
                }
                importPending = true;
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    if (!string.IsNullOrEmpty(theFileName))
                    {
                      UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
                    }
                    importPending = false;
                  }
                }
                thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
                if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                {
                  MyUIProg("更新DM促销...", 84);
                }
                else if (!string.IsNullOrEmpty(theFileName))
                {
                  MyUIProg("更新DM促销[" + theFileName.Split('_')[3] + "]", 86);
                }
                importPending = true;
                hasNextPage = false;
                while (importPending)
                {
                  if (isSuspend && _isAutoDownload && !_isAutoGetAll)
                  {
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                    {
                      RetailGlobal.Bll.ImportDMPromotionRule(thedbFileName, isGetAll, maxTs);
                      if (hasIniTs && _bigDataTrans)
                      {
                        hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_dm_sheet_master", -1);
                        hasNextPage = true;
                        break;
                      }
                    }
                    else
                    {
                      if (!string.IsNullOrEmpty(theFileName))
                      {
                        RetailGlobal.Bll.ImportDMPromotionRule(thedbFileName, false, "");
                        if (theFileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                        {

                          if (maxTs != theFileName.Split('_')[3])
                          {
                            mainMinTs = theFileName.Split('_')[3];
                            hasNextPage = true;
                            break;
                          }
                        }
                      }
                    }
                    importPending = false;
                  }
                }
                if (!hasNextPage)
                {
                  break;
                }
              }
            }
          }
          importPending = true;
          // Mixed-sale items: download, unzip and import all happen inside a single wait block.
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 13.获得混售商品信息
              MyUIProg("下载混售商品信息...", 77);
              _ws.Timeout = 180000;
              breakPoint = breakPointHash.ContainsKey("t_bd_item_element") ? breakPointHash["t_bd_item_element"] : 0;
              theFileName = _ws.GetZipItemElement(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
              DownloadFile(theFileName, MyUIProg, "商品混售", 78);

          
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("更新混售商品信息...", 80);
              RetailGlobal.Bll.ImportItemElement(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          // The memory-cache switch is re-read from the local ini file (section "security", key
          // "memory_cache", default "0"). Only the value "1" loads the items into memory.
          RetailGlobal.IsMemoryCacheOpen = Gfunc.GetLocalSysParam("security", "memory_cache", "0", RetailGlobal.InitFile) == "1";
          if (RetailGlobal.IsMemoryCacheOpen)
          {
            MyUIProg(Language.GetString("#0401"), 92);
            RetailGlobal.Bll.CacheItemsInMemory(null);
          }

          // 标签商品打印设置
          if (RetailGlobal.Bll.GetSysParm("disfood_print") == "1")
          {

            // Label-print settings are downloaded only when the disfood_print system parameter is
            // "1". Each stage is also written to the download process log.
            importPending = true;
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                // 13.获得标签商品打印设置信息           
                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + "：下载标签商品打印设置信息\r\n");
                MyUIProg("下载标签商品打印设置信息...", 93);
                _ws.Timeout = 480000;
                breakPoint = breakPointHash.ContainsKey("t_bd_item_print_setup") ? breakPointHash["t_bd_item_print_setup"] : 0;
                theFileName = _ws.GetZipItemKitchenPrintInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
                DownloadFile(theFileName, MyUIProg, "标签商品打印设置", 93);
                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + "：解压标签商品打印设置信息\r\n");
                UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
                thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + "：更新标签商品打印设置信息\r\n");
                MyUIProg("更新标签商品打印设置信息...", 94);
                RetailGlobal.Bll.ImportItemKitchenPrint(thedbFileName, isGetAll);
                importPending = false;
              }
            }
          }

          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 14.获得商品组合 DownLoadServiec

              MyUIProg("下载商品组合信息...", 95);
              _ws.Timeout = 180000;
              breakPoint = breakPointHash.ContainsKey("t_bd_item_combsplit") ? breakPointHash["t_bd_item_combsplit"] : 0;
              theFileName = _ws.GetZipItemComb(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
              DownloadFile(theFileName, MyUIProg, "商品组合", 95);
             
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("更新商品组合信息...", 96);
              RetailGlobal.Bll.ImportItemComb(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 获得套餐明细替换商品

              MyUIProg("下载套餐明细替换商品...", 95);
              _ws.Timeout = 180000;
              breakPoint = breakPointHash.ContainsKey("t_bd_item_combsplit_sup") ? breakPointHash["t_bd_item_combsplit_sup"] : 0;
              // Combo replacement items are always requested and imported as full data, with a
              // breakpoint passed, whatever isGetAll is.
              theFileName = _ws.GetZipItemCombSup(RetailGlobal.BranchNo, RetailGlobal.PosId, true, breakPoint);
              DownloadFile(theFileName, MyUIProg, "套餐明细替换商品", 95);

              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("更新套餐明细替换商品...", 96);
              RetailGlobal.Bll.ImportItemCombSup(thedbFileName, true);
              importPending = false;
            }
          }
          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 获得商品搭配设置

              MyUIProg("下载商品搭配设置...", 95);
              _ws.Timeout = 180000;
              breakPoint = breakPointHash.ContainsKey("t_bd_item_match") ? breakPointHash["t_bd_item_match"] : 0;
              // Item matching settings are also always requested and imported in full mode.
              theFileName = _ws.GetZipItemMatch(RetailGlobal.BranchNo, RetailGlobal.PosId, true, breakPoint);
              DownloadFile(theFileName, MyUIProg, "商品搭配设置", 95);

              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("更新商品搭配设置...", 96);
              RetailGlobal.Bll.ImportItemMatch(thedbFileName, true);
              importPending = false;
            }
          }

          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              // 14.获得会员卡类别/积分折扣/ DownLoadServiec
              MyUIProg("下载会员卡等级/会员积分折扣/商品类别折扣...", 96);
              _ws.Timeout = 180000;
              breakPoint = breakPointHash.ContainsKey("t_rm_vip_type") ? breakPointHash["t_rm_vip_type"] : 0;
              // VIP type, point-discount and category-discount data arrive together in one
              // package, keyed by the t_rm_vip_type breakpoint.
              theFileName = _ws.GetZipVipTypeInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
              DownloadFile(theFileName, MyUIProg, "会员卡等级/会员积分折扣/商品类别折扣", 96);
             
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("更新会员卡等级/会员积分折扣/商品类别折扣...", 97);
              RetailGlobal.Bll.ImportVipTypeInfo(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              //获取会员生日促销信息            
              MyUIProg("下载会员生日促销规则信息...", 97);
              _ws.Timeout = 480000;
              // Birthday plans use a date breakpoint read from the local database, not an Int64
              // breakpoint.
              lastChangeDt = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_vip_birthday_plan_master");
              theFileName = _ws.GetZipVipBirthdayPlan(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lastChangeDt);
              DownloadFile(theFileName, MyUIProg, "会员生日促销规则", 97);
              
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("会员生日促销规则信息...", 98);
              RetailGlobal.Bll.ImportVipBirthdayPlanInfo(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              //获取会员限量特价单规则            
              MyUIProg("下载会员限量特价单规则信息...", 97);
              _ws.Timeout = 480000;
              // Special-price plans follow the same date-breakpoint pattern as birthday plans.
              lastChangeDt = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_vip_speprice_master");
              theFileName = _ws.GetZipVipSpecPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lastChangeDt);
              DownloadFile(theFileName, MyUIProg, "会员限量特价单规则信息", 97);
              
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("会员限量特价单规则信息...", 98);
              RetailGlobal.Bll.ImportVipSpecPrice(thedbFileName, isGetAll);
              importPending = false;
            }
          }

          // 15.获得会员档案
          importPending = true;
          // Member info repeats the item-info paging logic: IsCmData, a resume timestamp and maxTs
          // decide between the legacy call and the paged call.
          MyUIProg("下载会员档案...", 98);
          _ws.Timeout = 480000;
          hasIniTs = false;
          if (isGetAll)
          {
            mainMinTs = _minTS;
            breakPoint = 0;
            hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_vip_info", -1);
            RetailGlobal.Bll.CleanVipInfo();
          }
          else
          {
            breakPoint = breakPointHash.ContainsKey("t_rm_vip_info") ? breakPointHash["t_rm_vip_info"] : 0;   //获取市场端断点
            hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_vip_info", breakPoint);
            mainMinTs = breakPointHash_new.ContainsKey("t_rm_vip_info") ? breakPointHash_new["t_rm_vip_info"] : _minTS;
            if (_minTS == mainMinTs)
            {
              mainMinTs = _ws.GetDataTransIniTs(mainMinTs, "t_rm_vip_info");
            }
          }
          maxTs = _ws.GetMaxTS("t_rm_vip_info");
          if (hasIniTs)
          {
            maxTs = mainMinTs;
          }
          RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_vip_info");
          prevFile = "";
          while (true)
          {
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                {
                  theFileName = _ws.GetZipVipInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
                }
                else
                {
                  theFileName = _ws.GetZipVipInfo_New(RetailGlobal.BranchNo, RetailGlobal.PosId, mainMinTs, maxTs, prevFile);
                }
                importPending = false;
              }
            }
            importPending = true;
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                if (!string.IsNullOrEmpty(theFileName))
                {
                  DownloadFile(theFileName, MyUIProg, "会员档案", 98, false);
                  prevFile = theFileName;
                }
                importPending = false;
              }
            }
            importPending = true;
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                if (!string.IsNullOrEmpty(theFileName))
                {
                  UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
                }
                importPending = false;
              }
            }
            thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
            if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
            {
              MyUIProg("更新会员档案...", 99);
            }
            else if (!string.IsNullOrEmpty(theFileName))
            {
              MyUIProg("更新会员档案[" + theFileName.Split('_')[3] + "]", 99);
            }
            importPending = true;
            hasNextPage = false;
            while (importPending)
            {
              if (isSuspend && _isAutoDownload && !_isAutoGetAll)
              {
                Thread.Sleep(1000);
              }
              else
              {
                if (mainMinTs == _minTS && breakPoint > 0 || (!_bigDataTrans || hasIniTs))
                {
                  RetailGlobal.Bll.ImportVipInfo(thedbFileName, isGetAll, maxTs);
                  if (hasIniTs && _bigDataTrans)
                  {
                    hasIniTs = _ws.IsCmData(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_vip_info", -1);
                    hasNextPage = true;
                    break;
                  }
                }
                else
                {
                  if (!string.IsNullOrEmpty(theFileName))
                  {
                    RetailGlobal.Bll.ImportVipInfo_New(thedbFileName, false);
                    if (theFileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
                    {

                      if (maxTs != theFileName.Split('_')[3])
                      {
                        mainMinTs = theFileName.Split('_')[3];
                        hasNextPage = true;
                        break;
                      }
                    }
                  }
                }
                importPending = false;
              }
            }
            if (!hasNextPage)
            {
              break;
            }
          }
          // 获得会员卡信息
          if (_bigDataTrans)
          {
            // PLUS member info is paged only in paged mode. A full run empties the local table and
            // starts from _minTS.
            RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_vip_plusinfo");
            mainMinTs = breakPointHash_new.ContainsKey("t_rm_vip_plusinfo") ? breakPointHash_new["t_rm_vip_plusinfo"] : _minTS;
            if (isGetAll)
            {
              mainMinTs = _minTS;
              RetailGlobal.Bll.CleanVipPlusInfo();
            }
            Download_VipPlusInfo(MyUIProg, mainMinTs, isGetAll);
          }
          // 获得会员卡价格信息
          if (_bigDataTrans)
          {
            // PLUS member prices work the same way, with their own timestamp key.
            RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_rm_vip_plus_iteminfo");
            mainMinTs = breakPointHash_new.ContainsKey("t_rm_vip_plus_iteminfo") ? breakPointHash_new["t_rm_vip_plus_iteminfo"] : _minTS;
            if (isGetAll)
            {
              mainMinTs = _minTS;
              RetailGlobal.Bll.CleanVipPlusPrice();
            }
            Download_VipPlusPrice(MyUIProg, mainMinTs, isGetAll);
          }
          // 废止数据
          if (_bigDataTrans)
          {
            // The t_sys_cm_data_new records are fetched only on incremental paged runs. A full run
            // just clears their packages and does not download them.
            RetailGlobal.Bll.ClearZipFile(this._zipPath, RetailGlobal.BranchNo, RetailGlobal.PosId, "t_sys_cm_data_new");
            if (!isGetAll)
            {
              mainMinTs = breakPointHash_new.ContainsKey("t_sys_cm_data_new") ? breakPointHash_new["t_sys_cm_data_new"] : _minTS;
              Down_CmData_New(MyUIProg, mainMinTs);
            }
          }
          MyUIProg("淘汰商品处理...", 97);
          // Runs after all item and member imports, on every successful pass.
          RetailGlobal.Bll.ImportItemScrap();
          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              //获取门店收银风格信息            
              MyUIProg("下载门店收银风格信息...", 99);
              _ws.Timeout = 480000;
              // Cashier style uses a date breakpoint from the local database.
              lastChangeDt = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_sys_branch_cashierstyle");
              theFileName = _ws.GetSysBranchCashierStyle(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lastChangeDt);
              DownloadFile(theFileName, MyUIProg, "门店收银风格信息", 99);
              
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("门店收银风格信息...", 99);
              RetailGlobal.Bll.ImportSysBranchCashierStyle(thedbFileName, isGetAll);
              importPending = false;
            }
          }
          importPending = true;
          while (importPending)
          {
            if (isSuspend && _isAutoDownload && !_isAutoGetAll)
            {
              Thread.Sleep(1000);
            }
            else
            {
              //获取门店业态支持            
              MyUIProg("下载门店业态支持信息...", 99);
              _ws.Timeout = 480000;
              lastChangeDt = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_sys_branch_formatsupport");
              theFileName = _ws.GetSysBranchFormatSupport(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lastChangeDt);
              DownloadFile(theFileName, MyUIProg, "门店业态支持信息", 99);
              
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
              thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
              MyUIProg("门店业态支持信息...", 99);
              RetailGlobal.Bll.ImportSysBranchFormatSupport(thedbFileName, isGetAll);
              // Applied right after the format-support import, so the newly imported rows take
              // effect at once.
              RetailGlobal.Bll.SetBranchFormatSupport();
              importPending = false;
            }
          }
          // The percentage reaches 100 here, before the final initialisation.
          MyUIProg(Language.GetString("#040D"), 100);    //正在启动POS...
          // Server-side system variables are re-initialised only for manually started downloads.
          if (!_isAutoDownload)
          {
            Gfunc.InitSysVar(InitParamType.ServerParam, true);
          }
          MyUIProg(Language.GetString("#040A"), 100);    //参数下载结束
          // Success: the flag lets EventThreadStart close the form, and isEndDownload stops the
          // suspend timer. The break leaves the retry loop, and the finally block still runs
          // first.
          _isSucces = true;
          RetailGlobal.CenterDataChanged = false;
          isEndDownload = true;
          break;
        }
        catch (Exception ex)
        {
          // Only the exception message is logged, together with RetailGlobal.DefDateTime.
          RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, RetailGlobal.DefDateTime.ToString() + "：\r\n" + ex.Message);
          retryNum++;
          // After the first and second failures, message #707 asks whether to retry. It is shown
          // on the default desktop, so it appears even while the form is minimized.
          if (retryNum < 3)
          {
            DialogResult myResult = MessageBox.Show(Language.GetString("#707"),
              RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            if (myResult == DialogResult.No)
            {
              RetailGlobal.downloadFinish = true;
              isEndDownload = true;
              // No ends the download. The exit handler is posted onto the UI thread with
              // BeginInvoke, because this code runs on the worker.
              btnExit.BeginInvoke(new EventHandler(this.btnExit_Click));
              break;
            }
            else
            {
              // Yes in speed-up incremental mode brings the minimized dialog back into view and
              // keeps the timer running for the next attempt.
              if (RetailGlobal.setupSpeedup && !_isAutoGetAll)
              {
                isEndDownload = false;
                _showDownloadUi();
              }
            }
          }
          else if (retryNum == 3)
          {
            // After the third failure, message #784 is asked instead. Yes closes the database,
            // deletes item.db and reopens the database before the fourth attempt.
            DialogResult myResult = MessageBox.Show(Language.GetString("#784"),
              RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            if (myResult == DialogResult.No)
            {
              RetailGlobal.downloadFinish = true;
              isEndDownload = true;
              btnExit.BeginInvoke(new EventHandler(this.btnExit_Click));
              break;
            }
            else
            {
              string _item_db = Application.StartupPath + "\\item.db";
              try
              {
                RetailGlobal.Bll.dbClose();
                if (File.Exists(_item_db))
                {
                  File.Delete(_item_db);
                }
                RetailGlobal.Bll.dbOpen();
              }
              catch (Exception ex1)
              {
                // If deletion or reopening fails, the user is told to remove the file by hand. The
                // loop still goes on to another attempt.
                MessageBox.Show("本地资料库数据库结构错误！\r\n" + ex1.Message + "\r\n请退出程序删除文件：" + _item_db + "后再试！", RetailGlobal.AppTitle);
              }
              if (RetailGlobal.setupSpeedup && !_isAutoGetAll)
              {
                isEndDownload = false;
                _showDownloadUi();
              }
            }
          }
          // Goes on to the next attempt. After a fourth failure, retryNum is 4 and the while
          // condition ends the method.
          continue;
        }
        finally
        {
          // Runs after every attempt, successful or not. It enables the buttons again, or closes
          // the form on success, and trims the item database.
          RetailGlobal.downloadFinish = true;

          MyUI(true);                 // 传输结束按钮设置为可用
          RetailGlobal.Bll.UpdateTrim(this._dbItemPath);
        }
      }
    }

    /// <summary>
    /// Starting timestamp used when nothing is stored. Comparing a resume value against it tells
    /// whether a stored timestamp existed.
    /// </summary>
    private string _minTS = "0x0000000000000000";
    /// <summary>
    /// Downloads operator data grants page by page. Each imported page that has not reached the
    /// server maximum calls this method again with that page's timestamp. It returns true when it
    /// finishes, and rethrows any failure after logging it.
    /// </summary>
    private bool Down_Oper_Data_Grant(MyThreadMessageProg showMsgProg, string minTS, bool isGetAll)
    {

      try
      {
        string fileName = string.Empty;
        string prevFile = "";
        string dbFileName = string.Empty;
        string serverMaxTS = string.Empty;
        showMsgProg("下载数据权限...", 20);
        _ws.Timeout = 480000;
        serverMaxTS = _ws.GetMaxTS("t_sys_oper_data_grant");
        // Nothing newer on the server: the method returns before any download.
        if (serverMaxTS == minTS) return true;
        bool retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            // Only the first call of a chain sees a non-empty prevFile. Each recursive call starts
            // again with prevFile set to "".
            fileName = _ws.GetOper_Data_Grant(RetailGlobal.BranchNo, RetailGlobal.PosId, minTS, serverMaxTS, prevFile);
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              DownloadFile(fileName, showMsgProg, "数据权限", 88, false);
              prevFile = fileName;
            }
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
            }
            retryFlag = false;
          }
        }
        // Built from _theCurrentZipFile. It names the package just downloaded when fileName is
        // non-empty.
        dbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
        if (!string.IsNullOrEmpty(fileName))
        {
          showMsgProg("处理数据权限[" + fileName.Split('_')[3] + "]", 88);
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              RetailGlobal.Bll.ImportOper_Data_Grant(dbFileName, false);
              // Paging stops on the fixed literal in the fourth segment, on a segment equal to
              // serverMaxTS, or when the service returns an empty name.
              if (fileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
              {
                if (serverMaxTS != fileName.Split('_')[3])
                {
                  minTS = fileName.Split('_')[3];
                  // Recursion depth grows by one for each page.
                  return Down_Oper_Data_Grant(showMsgProg, minTS, isGetAll);
                }
              }
            }
            retryFlag = false;
          }
        }
      }
      catch (Exception ex)
      {
        // Failures are logged with their stack trace under a grant-specific log name, then
        // rethrown so DownLoadData's retry loop handles them.
        RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("{0};{1}", ex.Message, ex.StackTrace), "Evmetor_oper_data_grant_new");
        throw ex;
      }
      return true;
    }

    /// <summary>
    /// Pages through t_sys_cm_data_new in the same recursive way as Down_Oper_Data_Grant, but
    /// without a full-download flag.
    /// </summary>
    private bool Down_CmData_New(MyThreadMessageProg showMsgProg, string minTS)
    {

      try
      {
        string fileName = string.Empty;
        string prevFile = "";
        string dbFileName = string.Empty;
        string serverMaxTS = string.Empty;
        showMsgProg("删除废止数据...", 99);
        _ws.Timeout = 480000;
        serverMaxTS = _ws.GetMaxTS("t_sys_cm_data_new");
        if (serverMaxTS == minTS) return true;
        bool retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            fileName = _ws.GetCM_Data_New(RetailGlobal.BranchNo, RetailGlobal.PosId, minTS, serverMaxTS, prevFile);
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              DownloadFile(fileName, showMsgProg, "废止数据", 96, false);
              prevFile = fileName;
            }
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
            }
            retryFlag = false;
          }
        }
        dbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
        if (!string.IsNullOrEmpty(fileName))
        {
          showMsgProg("处理废止数据[" + fileName.Split('_')[3] + "]", 99);
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              RetailGlobal.Bll.ImportCM_Data_New(dbFileName, false);
              if (fileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
              {
                if (serverMaxTS != fileName.Split('_')[3])
                {
                  minTS = fileName.Split('_')[3];
                  // Passes the new page timestamp on. serverMaxTS is fetched again by the
                  // recursive call.
                  return Down_CmData_New(showMsgProg, minTS);
                }
              }
            }
            retryFlag = false;
          }
        }
      }
      catch (Exception ex)
      {
        RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("{0};{1}", ex.Message, ex.StackTrace), "Evmetor_cm_data_new");
        throw ex;
      }
      return true;
    }

    /// <summary>
    /// Pages PLUS member info recursively, using the same stopping rules as the other timestamp
    /// helpers.
    /// </summary>
    private bool Download_VipPlusInfo(MyThreadMessageProg showMsgProg, string minTS, bool isGetAll)
    {

      try
      {
        string fileName = string.Empty;
        string prevFile = "";
        string dbFileName = string.Empty;
        string serverMaxTS = string.Empty;
        showMsgProg("下载PLUS会员信息...", 20);
        _ws.Timeout = 480000;
        serverMaxTS = _ws.GetMaxTS("t_rm_vip_plusinfo");
        if (serverMaxTS == minTS) return true;
        bool retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            fileName = _ws.GetZipVipPlusInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, minTS, serverMaxTS, prevFile);
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              DownloadFile(fileName, showMsgProg, "数据权限", 88, false);
              prevFile = fileName;
            }
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
            }
            retryFlag = false;
          }
        }
        dbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
        if (!string.IsNullOrEmpty(fileName))
        {
          showMsgProg("处理数据权限[" + fileName.Split('_')[3] + "]", 88);
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              RetailGlobal.Bll.ImportVipPlusInfo(dbFileName, false);
              if (fileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
              {
                if (serverMaxTS != fileName.Split('_')[3])
                {
                  minTS = fileName.Split('_')[3];
                  return Download_VipPlusInfo(showMsgProg, minTS, isGetAll);
                }
              }
            }
            retryFlag = false;
          }
        }
      }
      catch (Exception ex)
      {
        RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("{0};{1}", ex.Message, ex.StackTrace), "Evmetor_plus_vip_info");
        throw ex;
      }
      return true;
    }

    /// <summary>
    /// Pages PLUS member prices recursively. The caller has already cleared old packages and, on a
    /// full run, emptied the local table.
    /// </summary>
    private bool Download_VipPlusPrice(MyThreadMessageProg showMsgProg, string minTS, bool isGetAll)
    {
      try
      {
        string fileName = string.Empty;
        string prevFile = "";
        string dbFileName = string.Empty;
        string serverMaxTS = string.Empty;
        showMsgProg("下载PLUS会员价格信息...", 20);
        _ws.Timeout = 480000;
        serverMaxTS = _ws.GetMaxTS("t_rm_vip_plus_iteminfo");
        if (serverMaxTS == minTS) return true;
        bool retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            fileName = _ws.GetZipVipPlusPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, minTS, serverMaxTS, prevFile);
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              DownloadFile(fileName, showMsgProg, "PLUS会员价格信息", 88, false);
              prevFile = fileName;
            }
            retryFlag = false;
          }
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
            }
            retryFlag = false;
          }
        }
        dbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
        if (!string.IsNullOrEmpty(fileName))
        {
          showMsgProg("处理PLUS会员价格信息[" + fileName.Split('_')[3] + "]", 88);
        }
        retryFlag = true;
        while (retryFlag)
        {
          if (isSuspend && _isAutoDownload && !_isAutoGetAll)
          {
            Thread.Sleep(1000);
          }
          else
          {
            if (!string.IsNullOrEmpty(fileName))
            {
              RetailGlobal.Bll.ImportVipPlusPrice(dbFileName, false);
              if (fileName.Split('_')[3] != "0xXXXXXXXXXXXXXXXX")
              {
                if (serverMaxTS != fileName.Split('_')[3])
                {
                  minTS = fileName.Split('_')[3];
                  return Download_VipPlusPrice(showMsgProg, minTS, isGetAll);
                }
              }
            }
            retryFlag = false;
          }
        }
      }
      catch (Exception ex)
      {
        RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("{0};{1}", ex.Message, ex.StackTrace), "Evmetor_plus_vip_price");
        throw ex;
      }
      return true;
    }

    /// <summary>
    /// 下载图片文件
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="showMsgProg"></param>
    /// <param name="dispalyName"></param>
    /// <param name="displayPercent"></param>
    private void DownloadImgFile(string fileName, MyThreadMessageProg showMsgProg,
     string dispalyName, int displayPercent)
    {

      // Downloads a single image into Photo\SysLog under the startup folder. Any exception is
      // caught and discarded, so the calling step always goes on.
      try
      {

        string localPath = Application.StartupPath + @"\Photo\SysLog";
        if (!Directory.Exists(localPath))
        {
          Directory.CreateDirectory(localPath);
        }

        // The image URL is the server base URL plus "Photo/SysLog/" plus the file name. There is
        // no MD5 prefix to strip.
        string theDownLoadUrl = RetailGlobal.ServerBll.ServerUrl + "Photo/SysLog/" + fileName.ToString();
        string theFilePath = localPath + @"\" + fileName.ToString();

        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(theDownLoadUrl);

        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();

        long totalBytes = response.ContentLength;
        Stream st = response.GetResponseStream();
        Stream so = new FileStream(theFilePath, FileMode.Create);

        long totalDownloadedByte = 0;
        byte[] by = new byte[1024];

        int osize = st.Read(by, 0, by.Length);
        long totalSize = 0;
        // The label counts 1024-byte reads, capped at ContentLength / 1024. For ContentLength
        // 5300, the cap is 5, so the label stops at 5KB/5KB. An unknown length of -1 gives 0/0.
        long totalSize1 = totalBytes / 1024;
        while (osize > 0)
        {
          totalDownloadedByte = osize + totalDownloadedByte;
          System.Windows.Forms.Application.DoEvents();
          so.Write(by, 0, osize);
          osize = st.Read(by, 0, by.Length);
          totalSize++;
          if (totalSize > totalSize1)
          {
            totalSize = totalSize1;
          }
          showMsgProg("正在下载[" + dispalyName + "]信息" + "[" + totalSize + "KB/" + totalSize1 + "KB]....", displayPercent);
        }

        so.Close();
        st.Close();
      }
      catch (Exception)
      {
      }
    }


    /// <summary>
    /// 下载文件
    /// </summary>
    /// <param name="fileName"></param>
    private void DownloadFile(string fileName, MyThreadMessageProg showMsgProg,
     string dispalyName, int displayPercent)
    {
      // Overload for single-file steps, whose service reply includes the 32-character prefix.
      DownloadFile(fileName, showMsgProg, dispalyName, displayPercent, true);
    }

    private void DownloadFile(string fileName, MyThreadMessageProg showMsgProg,
     string dispalyName, int displayPercent, bool hasMD5)
    {
      try
      {
        // Only the name after the first 32 characters is used for the URL and the local path.
        if (hasMD5)
        {
          string md5 = fileName.Substring(0, 32);
          fileName = fileName.Substring(32);
        }
        string theDownLoadUrl = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName.ToString();
        // A server URL containing "/eshop4ws/" (case-insensitive) serves packages from "zip/". Any
        // other server URL uses "webservice/zip/".
        if (RetailGlobal.ServerBll.ServerUrl.ToLower().Contains("/eshop4ws/"))
        {
          theDownLoadUrl = RetailGlobal.ServerBll.ServerUrl + "zip/" + fileName.ToString();
        }
        else
        {
          theDownLoadUrl = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName.ToString();
        }
        // The package is saved under its own name in the zip folder, and FileMode.Create
        // overwrites any earlier copy.
        string theFilePath = this._zipPath + @"\" + fileName.ToString();

        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(theDownLoadUrl);

        using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
        {

        long totalBytes = response.ContentLength;
        using (Stream st = response.GetResponseStream())
        using (Stream so = new FileStream(theFilePath, FileMode.Create))
        {

        long totalDownloadedByte = 0;
        byte[] by = new byte[1024];

        // Copies in 1024-byte reads until Read returns 0, updating the status line after each
        // write.
        int osize = st.Read(by, 0, by.Length);
        long totalSize = 0;
        long totalSize1 = totalBytes / 1024;
        while (osize > 0)
        {
          totalDownloadedByte = osize + totalDownloadedByte;
          System.Windows.Forms.Application.DoEvents();
          so.Write(by, 0, osize);
          osize = st.Read(by, 0, by.Length);
          totalSize++;
          if (totalSize > totalSize1)
          {
            totalSize = totalSize1;
          }
          showMsgProg("正在下载[" + dispalyName + "]信息" + "[" + totalSize + "KB/" + totalSize1 + "KB]....", displayPercent);
        }

        so.Close();
        st.Close();
        }
        }
        // Recorded only after the streams have closed. A failed download leaves the previous path
        // in place, and the exception reaches the caller.
        this._theCurrentZipFile = theFilePath;
      }
      catch (Exception ex)
      {
        // Wraps any failure with the file name, so the download log shows which package failed.
        throw new Exception("下载文件(" + fileName + ")失败：" + ex.Message);
      }

    }


    /// <summary>
    /// 监控显示下载方式
    /// </summary>
    /// <param name="parm"></param>
    private void MonStyleDownLoadData(object parm)
    {
      // Alternative flow built around a single whole-database package from GetMonDataZipInfo. It
      // updates the breakpoints and several small tables from that package, then replaces the
      // local database with it. When there is no package, it hands over to DownLoadData instead.
      int retryNum = 0;
      while (retryNum < 4)
      {
        MyThreadEvent MyUI = new MyThreadEvent(this.EventThreadStart);
        MyThreadMessageProg MyUIProg = new MyThreadMessageProg(this.ShowMessageProg);
        _threadErrorMessage = string.Empty;
        try
        {
          MyUI(false);                     // 传输前按钮设定为不可用
          Convert.ToBoolean(parm);
          string theFileName = string.Empty;
          string thedbFileName = string.Empty;

          // 下载数据包
          MyUIProg("下载数据包信息...", 3);
          _ws.Timeout = 300000;
          // An empty reply means there is no prepared package. The else branch then starts the
          // normal download.
          theFileName = _ws.GetMonDataZipInfo(RetailGlobal.BranchNo);
          if (theFileName != "")
          {
            DownloadFile(theFileName, MyUIProg, "数据包", 3);

            UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
            thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
            // Maps the unpacked package to the live database path. With BranchNo "B01",
            // "...\zip\B01_item.db" becomes "...\item.db".
            string localDbFile = thedbFileName.Replace("zip\\" + RetailGlobal.BranchNo + "_item.db", "item.db");
            MyUIProg("更新POS机基本信息断点信息...", 4);
            RetailGlobal.Bll.UpdatePosInfoBreakPoint(thedbFileName);
            MyUIProg("更新收银员/操作员断点信息...", 6);
            RetailGlobal.Bll.UpdateCashierInfoBreakPoint(thedbFileName);
            MyUIProg("更新POS后台设置断点信息...", 16);
            RetailGlobal.Bll.UpdateSysParmBreakPoint(thedbFileName);
            MyUIProg("更新机构断点信息...", 26);
            RetailGlobal.Bll.UpdateBranchInfoBreakPoint(thedbFileName);
            MyUIProg("更新基础代码断点信息...", 31);
            RetailGlobal.Bll.UpdateBaseCodeBreakPoint(thedbFileName);
            MyUIProg("更新付款方式断点信息...", 46);
            RetailGlobal.Bll.UpdatePaymentInfoBreakPoint(thedbFileName);
            MyUIProg("更新商品类别断点信息...", 61);
            RetailGlobal.Bll.UpdateItemClsBreakPoint(thedbFileName);
            MyUIProg("更新商品档案断点信息...", 71);
            RetailGlobal.Bll.UpdateItemInfoBreakPoint(thedbFileName);
            MyUIProg("更新机构价格断点信息...", 76);
            RetailGlobal.Bll.UpdateBranchItemInfoBreakPoint(thedbFileName);
            MyUIProg("更新商品条码断点信息...", 84);
            RetailGlobal.Bll.UpdateItemBarcodeBreakPoint(thedbFileName);
            MyUIProg("更新商品组合断点信息...", 86);
            RetailGlobal.Bll.UpdateItemCombBreakPoint(thedbFileName);
            MyUIProg("更新促销规则断点信息...", 91);
            RetailGlobal.Bll.UpdatePromotionRuleBreakPoint(thedbFileName);
            MyUIProg("更新会员卡等级/会员积分折扣断点信息...", 93);
            RetailGlobal.Bll.UpdateVipTypeInfoBreakPoint(thedbFileName);
            MyUIProg("更新其它数据信息...", 95);
            RetailGlobal.Bll.Import_t_rm_balance(thedbFileName);
            RetailGlobal.Bll.Import_t_rm_function(thedbFileName);
            RetailGlobal.Bll.Import_t_sys_error_info(thedbFileName);
            RetailGlobal.Bll.Import_t_sys_mailmsg_info(thedbFileName);
            RetailGlobal.Bll.Import_t_sys_plukey(thedbFileName);
            RetailGlobal.Bll.Import_t_sys_pos_display(thedbFileName);
            RetailGlobal.Bll.Import_t_sys_pos_printer(thedbFileName);
            MyUIProg("备份数据库信息...", 97);
            // The connection is closed before item.db is zipped into an "_old.zip" backup and then
            // overwritten by the package. It is reopened afterwards.
            RetailGlobal.Bll.dbClose();
            ZipClass.ZipFile(localDbFile, localDbFile.Replace(".db", "_old.zip"), this._zipPassword);
            MyUIProg("覆盖数据库信息...", 99);
            File.Copy(thedbFileName, localDbFile, true);
            RetailGlobal.Bll.dbOpen();
          }
          else
          {
            // Starts DownLoadData on a new foreground thread with the same parameter, then leaves
            // this loop. Because break passes through the finally block, the buttons are enabled
            // again here while the new thread runs.
            Thread thread = new Thread(new ParameterizedThreadStart(this.DownLoadData));
            thread.Start(parm);
            break;
          }
          // Pulls incremental updates of the main tables on top of the newly installed database.
          MonStyleAfter();
          RetailGlobal.IsMemoryCacheItemsOpen = Gfunc.GetLocalSysParam("security", "memory_cache", "0", RetailGlobal.InitFile) == "1";
          if (RetailGlobal.IsMemoryCacheItemsOpen)
          {
            MyUIProg(Language.GetString("#040E"), 97);
            RetailGlobal.Bll.CacheItemsInMemory(null);
          }
          MyUIProg(Language.GetString("#040D"), 98);    //正在启动POS...
          if (!_isAutoDownload)
          {
            Gfunc.InitSysVar(InitParamType.ServerParam, true);
          }
          MyUIProg(Language.GetString("#040A"), 100);    //参数下载结束
          _isSucces = true;
          RetailGlobal.CenterDataChanged = false;
          break;
        }
        catch (Exception ex)
        {
          RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, RetailGlobal.DefDateTime.ToString() + "：\r\n" + ex.Message);
          retryNum++;
          if (retryNum < 3)
          {
            // The connection is reset before asking whether to retry.
            RetailGlobal.Bll.dbClose();
            RetailGlobal.Bll.dbOpen();
            DialogResult myResult = MessageBox.Show(Language.GetString("#707"),
            RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            if (myResult == DialogResult.No)
            {
              RetailGlobal.downloadFinish = true;
              btnExit.BeginInvoke(new EventHandler(this.btnExit_Click));
              break;
            }
            else
            {
              if (RetailGlobal.setupSpeedup)
              {
                _showDownloadUi();
              }
            }
          }
          else if (retryNum == 3)
          {
            DialogResult myResult = MessageBox.Show(Language.GetString("#784"),
              RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            if (myResult == DialogResult.No)
            {
              RetailGlobal.downloadFinish = true;
              btnExit.BeginInvoke(new EventHandler(this.btnExit_Click));
              break;
            }
            else
            {
              string _item_db = Application.StartupPath + "\\item.db";
              try
              {
                RetailGlobal.Bll.dbClose();
                if (File.Exists(_item_db))
                {
                  File.Delete(_item_db);
                }
                RetailGlobal.Bll.dbOpen();
              }
              catch (Exception ex1)
              {
                MessageBox.Show("本地资料库数据库结构错误！\r\n" + ex1.Message + "\r\n请退出程序删除文件：" + _item_db + "后再试！", RetailGlobal.AppTitle);
              }
              if (RetailGlobal.setupSpeedup && !_isAutoGetAll)
              {
                _showDownloadUi();
              }
            }
          }
          continue;
        }
        finally
        {
          RetailGlobal.downloadFinish = true;
          MyUI(true);                 // 传输结束按钮设置为可用
          RetailGlobal.Bll.UpdateTrim(this._dbItemPath);
        }
      }
    }

    /// <summary>
    /// 监控显示下载方式下载后处理
    /// </summary>
    public void MonStyleAfter()
    {
      // Runs a fixed sequence of single-file incremental downloads, one per table, using the Int64
      // and date breakpoints. It retries with the same prompts as the other workers.
      int retryNum = 0;
      while (retryNum < 4)
      {
        MyThreadMessageProg MyUIProg = new MyThreadMessageProg(this.ShowMessageProg);
        try
        {
          // Always incremental. None of the paged or timestamp calls are used here.
          bool isGetAll = false;
          string theFileName = string.Empty;
          string thedbFileName = string.Empty;
          Int64 breakPoint = 0;
          Dictionary<string, Int64> breakPointHash = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
          // 1.获得POS后台设置信息
          MyUIProg("下载POS后台设置信息...", 3);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_sys_system") ? breakPointHash["t_sys_system"] : 0;
          theFileName = _ws.GetZipSysParam(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "POS后台设置", 3);
         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新POS后台设置信息...", 4);
          RetailGlobal.Bll.ImportSysParm(thedbFileName, isGetAll);

          // 2.获得POS机公店通信设置信息
          MyUIProg("下载POS机基本信息...", 5);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_sys_pos_status") ? breakPointHash["t_sys_pos_status"] : 0;
          theFileName = _ws.GetZipPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "POS机", 5);
         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新POS机基本信息...", 6);
          RetailGlobal.Bll.ImportPosInfo(thedbFileName, isGetAll);

          // 3.获得收银员/操作员信息
          MyUIProg("下载收银员/操作员信息...", 15);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_sys_operator") ? breakPointHash["t_sys_operator"] : 0;
          theFileName = _ws.GetZipCashierInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "收银员/操作员", 15);
         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新收银员/操作员信息...", 16);
          RetailGlobal.Bll.ImportCashierInfo(thedbFileName, isGetAll);

          // 5.获得机构信息
          MyUIProg("下载机构信息...", 25);
          _ws.Timeout = 300000;
          breakPoint = breakPointHash.ContainsKey("t_bd_branch_info") ? breakPointHash["t_bd_branch_info"] : 0;
          theFileName = _ws.GetZipBranchInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "机构", 25);
          
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新机构信息...", 26);
          RetailGlobal.Bll.ImportBranchInfo(thedbFileName, isGetAll);

          // 6.获得基础代码
          MyUIProg("下载基础代码...", 30);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_bd_base_code") ? breakPointHash["t_bd_base_code"] : 0;
          theFileName = _ws.GetZipBaseCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "基础代码", 30);
        
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新基础代码信息...", 31);
          RetailGlobal.Bll.ImportBaseCode(thedbFileName, isGetAll);

          // 7. 取得付款方式
          MyUIProg("下载付款方式信息...", 45);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_bd_payment_info") ? breakPointHash["t_bd_payment_info"] : 0;
          theFileName = _ws.GetZipPayMentInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "付款方式", 45);
        
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新付款方式信息...", 46);
          RetailGlobal.Bll.ImportPaymentInfo(thedbFileName, isGetAll);

          // 8.获得商品类别
          MyUIProg("下载商品类别信息...", 55);
          _ws.Timeout = 300000;
          breakPoint = breakPointHash.ContainsKey("t_bd_item_cls") ? breakPointHash["t_bd_item_cls"] : 0;
          theFileName = _ws.GetZipItemCls(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "商品类别", 55);
         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新商品类别信息...", 56);
          RetailGlobal.Bll.ImportItemCls(thedbFileName, isGetAll);

          // 9.获得商品档案
          MyUIProg("下载商品档案信息...", 60);
          _ws.Timeout = 480000;
          breakPoint = breakPointHash.ContainsKey("t_bd_item_info") ? breakPointHash["t_bd_item_info"] : 0;
          theFileName = _ws.GetZipItemInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "商品档案", 60);
          
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新商品档案信息...", 61);
          RetailGlobal.Bll.ImportItemInfo(thedbFileName, isGetAll);

          // 10.获得机构商品价格
          MyUIProg("下载机构价格信息...", 70);
          _ws.Timeout = 480000;
          DateTime lastChangeDt = RetailGlobal.Bll.GetDateBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price");
          theFileName = _ws.GetZipBranchPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, lastChangeDt);
          DownloadFile(theFileName, MyUIProg, "机构价格", 70);
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新机构价格信息...", 71);
          RetailGlobal.Bll.ImportBranchItemInfo(thedbFileName, isGetAll);

          // 11.获得商品条码
          MyUIProg("下载商品条码信息...", 75);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_bd_item_barcode") ? breakPointHash["t_bd_item_barcode"] : 0;
          theFileName = _ws.GetZipItemBarCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "商品条码", 75);
         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新商品条码信息...", 76);
          RetailGlobal.Bll.ImportItemBarcode(thedbFileName, isGetAll);

          // 12.获得促销规则信息
          MyUIProg("下载促销规则信息...", 83);
          _ws.Timeout = 480000;
          breakPoint = breakPointHash.ContainsKey("t_rm_plan_master") ? breakPointHash["t_rm_plan_master"] : 0;
          theFileName = _ws.GetZipPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "促销规则", 83);

         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新促销规则信息...", 84);
          RetailGlobal.Bll.ImportPromotionRule(thedbFileName, isGetAll);

          // 13.获得商品组合
          MyUIProg("下载商品组合信息...", 85);
          _ws.Timeout = 180000;
          breakPoint = breakPointHash.ContainsKey("t_bd_item_combsplit") ? breakPointHash["t_bd_item_combsplit"] : 0;
          theFileName = _ws.GetZipItemComb(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "商品组合", 85);
                  
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新商品组合信息...", 86);
          RetailGlobal.Bll.ImportItemComb(thedbFileName, isGetAll);

          RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + "：下载标签商品打印设置信息\r\n");
          MyUIProg("下载标签商品打印设置信息...", 90);
          _ws.Timeout = 480000;
          breakPoint = breakPointHash.ContainsKey("t_bd_item_print_setup") ? breakPointHash["t_bd_item_print_setup"] : 0;
          theFileName = _ws.GetZipItemKitchenPrintInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "标签商品打印设置", 90);
          RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + "：解压标签商品打印设置信息\r\n");
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + "：更新标签商品打印设置信息\r\n");
          MyUIProg("更新标签商品打印设置信息...", 91);
          RetailGlobal.Bll.ImportItemKitchenPrint(thedbFileName, isGetAll);

          // 14.获得会员卡类别/积分折扣/
          MyUIProg("下载会员卡等级/会员积分折扣...", 95);
          _ws.Timeout = 480000;
          breakPoint = breakPointHash.ContainsKey("t_rm_vip_type") ? breakPointHash["t_rm_vip_type"] : 0;
          theFileName = _ws.GetZipVipTypeInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isGetAll, breakPoint);
          DownloadFile(theFileName, MyUIProg, "会员卡等级/会员积分折扣", 95);
         
          UnZipClass.UnZip(this._theCurrentZipFile, this._zipPath, this._zipPassword);
          thedbFileName = this._theCurrentZipFile.Substring(0, this._theCurrentZipFile.Length - 4) + ".db";
          MyUIProg("更新会员卡等级/会员积分折扣...", 96);
          RetailGlobal.Bll.ImportVipTypeInfo(thedbFileName, isGetAll);
          // Success: leaves the retry loop without setting _isSucces. The caller does that.
          break;
        }
        catch (Exception ex)
        {
          RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, RetailGlobal.DefDateTime.ToString() + "：\r\n" + ex.Message);
          retryNum++;
          if (retryNum < 3)
          {
            RetailGlobal.Bll.dbClose();
            RetailGlobal.Bll.dbOpen();
            DialogResult myResult = MessageBox.Show(Language.GetString("#707"),
            RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            if (myResult == DialogResult.No)
            {
              RetailGlobal.downloadFinish = true;
              btnExit.BeginInvoke(new EventHandler(this.btnExit_Click));
              break;
            }
            else
            {
              if (RetailGlobal.setupSpeedup)
              {
                _showDownloadUi();
              }
            }
          }
          else if (retryNum == 3)
          {
            DialogResult myResult = MessageBox.Show(Language.GetString("#784"),
              RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            if (myResult == DialogResult.No)
            {
              RetailGlobal.downloadFinish = true;
              btnExit.BeginInvoke(new EventHandler(this.btnExit_Click));
              break;
            }
            else
            {
              string _item_db = Application.StartupPath + "\\item.db";
              try
              {
                RetailGlobal.Bll.dbClose();
                if (File.Exists(_item_db))
                {
                  File.Delete(_item_db);
                }
                RetailGlobal.Bll.dbOpen();
              }
              catch (Exception ex1)
              {
                MessageBox.Show("本地资料库数据库结构错误！\r\n" + ex1.Message + "\r\n请退出程序删除文件：" + _item_db + "后再试！", RetailGlobal.AppTitle);
              }
              if (RetailGlobal.setupSpeedup && !_isAutoGetAll)
              {
                _showDownloadUi();
              }
            }
          }
          continue;
        }
        finally
        {
          // Only trims the database. Buttons and downloadFinish are left to the caller.
          RetailGlobal.Bll.UpdateTrim(this._dbItemPath);
        }
      }
    }
    //断点前窗体初始化
    private void FrmDataExchange_Shown(object sender, EventArgs e)
    {
      // The idle monitor is started only in speed-up mode when the run is not a full automatic
      // download.
      if (RetailGlobal.setupSpeedup && !_isAutoGetAll)
      {
        _initSuspTimer();
      }
    }

    /// <summary>
    /// Idle threshold in milliseconds: 10 × 1000 = 10000, so input within the last ten seconds
    /// counts as activity.
    /// </summary>
    private static int speed = 10 * 1000;
    /// <summary>
    /// Static, so it is shared by every instance of this form. The suspend timer stops when it
    /// becomes true.
    /// </summary>
    private static bool isEndDownload = false;  // 下载是否完成

    /// <summary>
    /// 下载线程局部标量
    /// </summary>
    private static bool isSuspend = false; //线程状态，需要挂起
    /// <summary>
    /// Counts consecutive failed idle checks. IsFree resets it after a success, or after reaching
    /// five.
    /// </summary>
    private static int freeErrNum = 0;
    /// <summary>
    /// Raises Elapsed on a thread-pool thread. The handler only writes the static isSuspend flag,
    /// which the worker reads.
    /// </summary>
    private System.Timers.Timer _suspTimer;//线程挂起检测

    /// <summary>
    /// 断点检测是否有鼠标和键盘动作结构封装
    /// </summary>
    private struct LASTINPUTINFO
    {
      /// <summary>
      /// The Win32 layout expected by GetLastInputInfo: cbSize must hold the struct size, and
      /// dwTime receives the tick count of the last input.
      /// </summary>
      [MarshalAs(UnmanagedType.U4)]
      public Int32 cbSize;
      [MarshalAs(UnmanagedType.U4)]
      public UInt32 dwTime;
    }
    /// <summary>
    /// 断点挂起存活时间检测方法
    /// </summary>
    /// <param name="vLastInputInfo">结构体</param>
    /// <returns>bool</returns>
    private static bool IsFree(LASTINPUTINFO vLastInputInfo)
    {
      // Returns true when the user has been idle for at least speed milliseconds. When the check
      // fails, it returns true once after every fifth consecutive failure and false otherwise.
      try
      {
        if (!GetLastInputInfo(ref vLastInputInfo))
        {
          freeErrNum++;
        }
        else
        {
          freeErrNum = 0;
          // Unsigned subtraction copes with tick-count wraparound. For example, TickCount 50000
          // minus dwTime 45000 gives 5000, which is below 10000, so the user counts as active and
          // the download is suspended.
          if (unchecked((UInt32)Environment.TickCount - vLastInputInfo.dwTime) < speed)
            return false;
          else
            return true;
        }
      }
      catch (Exception)
      {
        freeErrNum++;
      }
      // After five failures in a row, the user is treated as idle once and the counter starts
      // again.
      if (freeErrNum >= 5)
      {
        freeErrNum = 0;
        return true;
      }
      else
        return false;
    }
    //断点挂起方法
    private void _initSuspTimer()
    {
      // Checks idleness every 1000 ms.
      _suspTimer = new System.Timers.Timer();
      _suspTimer.Interval = 1000;
      _suspTimer.Elapsed += new System.Timers.ElapsedEventHandler(_suspTimer_Elapsed);
      _suspTimer.Start();
    }

    private void _suspTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      // The timer stops and releases itself once the download has ended. Later ticks that were
      // already queued also return here.
      if (isEndDownload)
      {
        _suspTimer.Stop();
        _suspTimer.Dispose();
        _suspTimer = null;
        return;
      }
      LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
      // cbSize must be set before the call. Marshal.SizeOf gives the unmanaged size, 8 bytes for
      // the two 32-bit fields.
      vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
      if (!IsFree(vLastInputInfo))
      {
        isSuspend = true;
      }
      else
      {
        isSuspend = false;
      }
    }

    /// <summary>
    /// 获取键盘鼠标动作存活时间 DLL导入方法
    /// </summary>
    /// <param name="plii">结构体</param>
    /// <returns>bool</returns>
    [DllImport("user32.dll")]
    private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

    /// <summary>
    /// 显示下载进度界面
    /// </summary>
    private void _showDownloadUi()
    {
      // Invoke is synchronous, so the worker waits until the form has been restored before it
      // continues.
      if (this.InvokeRequired)
      {
        this.Invoke(new _show(_showDownloadUi));
        return;
      }
      else
      {
        this.WindowState = FormWindowState.Normal;
        this.ShowInTaskbar = true;
      }
    }
    /// <summary>
    /// 隐藏下载进度界面
    /// </summary>
    public void _hide()
    {
      // Minimizes the dialog on the UI thread, calling itself back through Invoke when reached
      // from another thread.
      if (this.InvokeRequired)
      {
        this.Invoke(new _show(_hide));
        return;
      }
      else
      {
        this.WindowState = FormWindowState.Minimized;
      }
    }
  }
}
