/*
 * Connects the POS with a separate download program, issbabsdp.exe, which runs beside it and talks
 * to it over a pipe. When the New_Download setting is "1", the single instance built by Down opens
 * the pipe and registers ActionByGet and ActionBySend as its callbacks. RunDownload either sends a
 * command through the pipe to a running copy or starts the program with the command as its
 * argument. For automatic downloads it then waits on the static IsStart state. Pipe messages
 * update IsStart and DownloadCount, and an end or finish report starts a background refresh of
 * system variables, once per new download count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using eShop5POS.Extend;
using System.Linq;

namespace eShop5POS.Download
{
    /// <summary>
    /// 同步方法类
    /// </summary>
    public sealed class GfuncDownload : IDisposable
    {
        /// <summary>
        /// The name has no extension because Process.GetProcessesByName matches on process name
        /// only; ProcessesExe is joined with the startup folder to get the full path.
        /// </summary>
        private static string ProcessesName = "issbabsdp";
        private static string ProcessesExe = "issbabsdp.exe";

        private static GfuncDownload down = null;
        private static object lockObject = new object();

        /// <summary>
        /// Lazily builds the single instance under lockObject, so concurrent first callers share
        /// one object; building it may open the pipe, so the first access starts listening.
        /// </summary>
        public static GfuncDownload Down
        {
            get
            {
                lock (lockObject)
                {
                    if (down == null)
                    {
                        down = new GfuncDownload();
                    }
                }
                return down;
            }
        }

        /// <summary>
        /// 新下载（非稳定状态，未合并进来）
        /// </summary>
        public bool New_Download { get; private set; }
        /// <summary>
        /// Last count reported by a "downcount" message; RunInitSys compares it with DownCount to
        /// decide whether a refresh is due.
        /// </summary>
        public static string DownloadCount = "";

        /// <summary>
        /// 下载状态
        /// </summary>
        public static DownloadState IsStart = DownloadState.None;

        /// <summary>
        /// Count for which the last refresh completed; it starts equal to DownloadCount (both
        /// empty), so no refresh runs until a downcount message brings a new value.
        /// </summary>
        private string DownCount = "";
        private GfuncDownload()
        {
            string New_DownloadStr = Gfunc.GetLocalSysParam("security", "New_Download", "0", RetailGlobal.InitFile);
            string localDll = Path.Combine(Application.StartupPath, ProcessesExe);
            // Only "1" enables the pipe; any other value, including the default "0", leaves the
            // pipe closed and _thInitSysVar null.
            New_Download = New_DownloadStr == "1";
            if (New_Download)
            {
                // Created but not started here; RunInitSys replaces it with a fresh thread each
                // time it starts a refresh.
                _thInitSysVar = new Thread(DownloadAfterInitSys);
                PipeByPos.Create();
                PipeByPos.ActionByGet = ActionByGet;
                PipeByPos.ActionBySend = ActionBySend;
                PipeByPos.Execute();
            }
        }

        /// <summary>
        /// 下载信息的处理
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void ActionByGet(bool arg1, string arg2, string arg3)
        {
            WriteEvmetorLog(arg3);
            if (string.IsNullOrWhiteSpace(arg3))
            {
                return;
            }

            // Messages are tab-separated, and the first field selects the kind, e.g. "down\tend"
            // or "downcount\t12".
            if (arg3.StartsWith("down\t"))
            {
                string[] arrGetInfo = arg3.Split('\t');
                List<string> listGetInfo = new List<string>(arrGetInfo);
                listGetInfo = listGetInfo.Select(r => r.Trim()).ToList();

                // Searching from index 1 skips the leading "down" field, so a found token yields
                // at least 1: "down\tstart" splits to ["down","start"] and gives 1. The checks run
                // in order, so a message holding both end and finish leaves IsStart at Finish.
                if (listGetInfo.IndexOf("start", 1) > 0)
                {
                    IsStart = DownloadState.Start;
                    WriteEvmetorLog("下载已开始");
                }
                if (listGetInfo.IndexOf("end", 1) > 0)
                {
                    IsStart = DownloadState.End;
                    WriteEvmetorLog("下载已完成");
                }
                if (listGetInfo.IndexOf("finish", 1) > 0)
                {
                    IsStart = DownloadState.Finish;
                    WriteEvmetorLog("下载已结束");
                }

                if (IsStart == DownloadState.End || IsStart == DownloadState.Finish)
                {
                    Down.RunInitSys();
                }
            }
            else if (arg3.StartsWith("downcount\t"))
            {
                string[] arrGetInfo = arg3.Split('\t');
                List<string> listGetInfo = new List<string>(arrGetInfo);
                listGetInfo = listGetInfo.Select(r => r.Trim()).ToList();
                if (listGetInfo.Count > 1)
                {
                    string strCount = listGetInfo[1]; 
                    if (!string.IsNullOrWhiteSpace(strCount))
                    {
                        DownloadCount = listGetInfo[1]; 
                        // Resetting to None keeps a waiting RunDownload loop polling until a later
                        // end or finish report arrives.
                        IsStart = DownloadState.None;
                    }
                }
            }
        }

        /// <summary>
        /// 发送信息的处理
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        private void ActionBySend(bool arg1, string arg2, string arg3)
        {
            // arg2 is logged as is; arg1 chooses between the in-progress and the sent message.
            WriteEvmetorLog(arg2);
            if (arg1)
            {
                WriteEvmetorLog("正在发送下载信息");
            }
            else
            {
                WriteEvmetorLog("已发送下载信息");
            }
        }
        #region 主调用区

        /// <summary>
        /// 下载之后更新线程
        /// </summary>
        private Thread _thInitSysVar;

        /// <summary>
        /// 是否正在更新系统信息变量
        /// </summary>
        private bool isInitSysVar = false;

        private void DownloadAfterInitSys(object obj)
        {
            try
            {
                // A refresh that starts while isInitSysVar is set skips InitSysVar entirely.
                if (!isInitSysVar)
                {
                    isInitSysVar = true;
                    WriteEvmetorLog("启动系统变量更新 {0}", DownloadCount);
                    // Logs only when the call returns zero or less and RetailGlobal.ErrMsg holds
                    // text.
                    if (Gfunc.InitSysVar(InitParamType.ServerParam, true) <= 0L && !string.IsNullOrWhiteSpace(RetailGlobal.ErrMsg))
                    {
                        WriteEvmetorLog(RetailGlobal.ErrMsg);
                    }
                    WriteEvmetorLog("完成系统变量更新 {0}", DownloadCount);
                    // Recorded whatever InitSysVar returned, so RunInitSys will not rerun for this
                    // count; an exception skips this line, so the next end report retries.
                    DownCount = DownloadCount;
                }
            }
            catch (Exception ex)
            {
                WriteEvmetorLog(ex);
            }
            finally
            {
                Thread.Sleep(1000);
                WriteEvmetorLog("已结束系统变量更新 {0}", DownloadCount);
                isInitSysVar = false;
            }
        }

        private void RunInitSys()
        {
            // Example: DownCount "" and DownloadCount "5" start a thread; once it finishes,
            // DownCount is "5" and further end reports start nothing until the count changes.
            if (DownCount != DownloadCount)
            {
                WriteEvmetorLog("启动系统变量更新 下载状态IsStart为{0}，当前下载计数[{1}]", IsStart, DownloadCount);
                _thInitSysVar = new Thread(DownloadAfterInitSys);
                _thInitSysVar.Start();
            }
        }

        /// <summary>
        /// 下载命令
        /// </summary>
        /// <param name="isAutoDownload"></param>
        /// <param name="isGetAll"></param>
        /// <returns></returns>
        public static bool RunDownload(bool isAutoDownload, bool isGetAll)
        {
            bool retRun = false;//是否成功调用下载程序
            string sendCommand = string.Empty;
            sendCommand = "command\tshow";
            if (isAutoDownload)
            {
                // Cleared before the command goes out, so the wait below ends only on a report
                // that arrives after this call, or when the process exits.
                IsStart = DownloadState.None;
                if (isGetAll)
                {
                    sendCommand = "command\tauto\tgetall\tautoshow";
                }
                else
                {
                    sendCommand = "command\tauto\tget\tautoshow";
                }
            }

            string localDll = Path.Combine(Application.StartupPath, ProcessesExe);
            bool IsExists = false;//是否已存在进程
            IsExists = isExistsByProcess(localDll);
            // A running copy gets the command over the pipe; otherwise the program is started with
            // the command as its argument.
            if (IsExists)
            {
                PipeByPos.SendCommand = sendCommand;
                retRun = true;//已启动下载程序
            }
            else if (File.Exists(localDll))
            {
                Process process = new Process();
                ProcessStartInfo psi = new ProcessStartInfo(localDll, sendCommand);
                psi.ErrorDialog = true;
                process.StartInfo = psi;
                retRun = process.Start();//启动下载程序
                // Gives the new process time to appear in the process list before the check below.
                System.Threading.Thread.Sleep(1000);
            }
            // The recheck covers both paths: if no matching process is found, the user is told and
            // false is returned even when Process.Start returned true.
            IsExists = isExistsByProcess(localDll);
            if (!IsExists)
            {
                MessageBox.Show(string.Format("下载程序启动失败，请手动启动下载程序[{0}]或与管理员联系！", localDll), RetailGlobal.AppTitle);
                retRun = false;
            }
            else if (isAutoDownload)
            {
                // The wait ends when the download program reports end or finish, or when it is
                // no longer running, since then no report can come.
                do
                {
                    Thread.Sleep(100);
                } while (IsStart != DownloadState.Finish && IsStart != DownloadState.End && isExistsByProcess(localDll));
            }

            return retRun;
        }

        /// <summary>
        /// 获取模块信息是否有与其相关进程
        /// </summary>
        /// <param name="exeFile">完整文件路径（包含文件名）</param>
        /// <returns></returns>
        private static bool isExistsByProcess(string exeFile)
        {
            Process[] ps = Process.GetProcessesByName(ProcessesName);
            //判断文件路径修改返回值的值，能判断存相同名文件问题，但不能判断文件相同路径多次执行
            bool isExists = false;
            if (ps != null && ps.Length > 0)
            {
                foreach (Process p in ps)
                {
                    string filename = p.MainModule.FileName;
                    // Plain string equality, so the running module path must match the
                    // Path.Combine result exactly.
                    if (exeFile == filename)
                    {
                        isExists = true;
                        break;
                    }
                }
            }

            return isExists;
        }
        #endregion
        #region 焦点控制（对话框的显示会转移焦点，导致输入丢失）
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="isGetAll"></param>
        /// <param name="isShow"></param>
        private void GetData(bool isGetAll, bool isShow)
        {
            // Example: GetData(true, false) sends "command\tauto\tgetall".
            string str = "command\tauto";
            if (isGetAll)
            {
                str += "\tgetall";
            }
            if (isShow)
            {
                str += "\tshow";
            }
            PipeByPos.SendCommand = str;
        }

        /// <summary>
        /// 显示隐藏下载窗口
        /// </summary>
        /// <param name="isShow"></param>
        private void ShowDownload(bool isShow)
        {
            // Sends "command\tshow" or "command\thide".
            string str = "command";
            if (isShow)
            {
                str += "\tshow";
            }
            else
            {
                str += "\thide";
            }
            PipeByPos.SendCommand = str;
        }
        #endregion
        #region 监视日志
        public static void WriteEvmetorLog(string format, params object[] props)
        {
            EVMETOR.Common.TraceHelper.WriteLine(format, props);
        }
        /// <summary>
        /// Passing msg as the argument of "{0}" keeps braces inside it from being read as format
        /// placeholders.
        /// </summary>
        public static void WriteEvmetorLog(string msg)
        {
            EVMETOR.Common.TraceHelper.WriteLine("{0}", msg);
        }
        public static void WriteEvmetorLog(object msg)
        {
            EVMETOR.Common.TraceHelper.WriteLine(msg);
        }
        #endregion
        #region IDisposable 成员

        /// <summary>
        /// Closes the pipe and aborts the refresh thread if one was created; any exception is
        /// logged rather than thrown, and the closing log line is always written.
        /// </summary>
        public void Dispose()
        {
            try
            {
                PipeByPos.Disposable();
                if (_thInitSysVar != null)
                {
                    _thInitSysVar.Abort();
                }
            }
            catch (Exception ex)
            {
                WriteEvmetorLog(ex);
            }
            finally
            {
                WriteEvmetorLog("下载信息监控线程销毁");
            }
        }

        #endregion
    }
}
