using System;
using System.Net;
using System.Net.Security;
using System.Net.Cache;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Web;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using Newtonsoft.Json;

using ICSharpCode.SharpZipLib.Zip;

using eShop5POS.Common.CryptoUtil;
using System.Windows.Forms;
namespace eShop5POS.Commen
{
    public class SIEnvironment
    {
        /// <summary>
        /// The singleton instance of the <see cref="T:SIEnvironment"/> class.
        /// </summary>
        public static readonly SIEnvironment Instance = new SIEnvironment();

        private string _UrlVersionInfo;
        private string _UrlDownloadZip;
        private string _UpdateVersion = string.Empty;
        private string _RSAPublicKey;
        private string _AESKeyString;
        private string _AESVectorStr;

        private object _getResult;
        private object _lock_log = new object();
        private object _checkLock = new object();
        private string _aes_key = string.Empty;
        private string _aes_vec = string.Empty;
        private object _ptrLibrary = IntPtr.Zero;
        private object _ptrGetResult = IntPtr.Zero;
        private DateTime _Timestamp = DateTime.Now;
        private bool _IsLoadLibrary = false;
        private bool _bApiChecked = false;


        private object _EnvParm;
        private object _FileVersionData;

        [JsonIgnore]
        private string _WarnMsg = string.Empty;
        [JsonIgnore]
        private int _WarnTime = 120;

        private string _ProxyServer = string.Empty;
        private object _lock_HttpUpdate = new object();
        private bool _IsHttpCheckUpdateVersion = false;

        private bool _bIsSpecGrant = false;
        private bool _HaveWG = false;
        [JsonIgnore]
        private bool _IsOffline = false;
        [EvnInfoHelper]
        private bool _ShowWGForm = false;

        private bool _IsDebug = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="SIEnvironment"/> class.
        /// </summary>
        private SIEnvironment()
        {

            InitVar();
        }
        /// <summary>
        /// Initializes the vars.
        /// </summary>
        private void InitVar()
        {
            _EnvParm = new EnvironmentVar();

            _UrlVersionInfo = "http://wg.update-host.example:8327/api/Check/Version";
            _UrlDownloadZip = "http://wg.update-host.example:8327/Zip/";

            #region GenUpdateVersion Add
            _UpdateVersion = "202006191";
            #endregion
            _AESKeyString = "YOUR_AES_KEY";
            _AESVectorStr = "YOUR_AES_VECTOR";
            _RSAPublicKey = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDFcXyzGD2ycbcosuswiIx9sS0m\r\n"
                + "ri1tPQxSfmgyGMtp1rRuOxOxHHTOHmL1SzQunIniSm90EnVDqG94GcXK9JueeEcC\r\n"
                + "Gm8NFX4vyYGIQp75CqqAyJUnFlySBfCzcfnrBVXeRqcX8glqdLlol1grCQXXaUTb\r\n"
                + "DCnJay8kzsnLMy4HQwIDAQAB\r\n";

            _WarnMsg = "系统环境异常，存在数据被篡改风险，继续使用可能会有不可预测的错误，请确认并联系当地服务商！";

            try
            {

                if (!Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log")))
                {
                    Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"));
                }

                _IsDebug = File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "sxtest.txt"));

            }
            catch
            {

            }
        }


        #region Init And Call API

        /// <summary>
        /// Starts the work.
        /// </summary>
        [EvnInfoHelper]
        private string StartWork()
        {

            EnvironmentVar evn = _EnvParm as EnvironmentVar;
            EnvironmentVar cnf = RetailGlobal.EnvSetting;

            //是否win8系统 给扫描团队使用
            evn.EnabledWin8 = false;
            evn.DongleNo = cnf.DongleNo;
            evn.DongleSn = cnf.DongleSn ?? string.Empty;
            evn.ProductId = cnf.ProductId;
            evn.ProductName = cnf.ProductName;
            evn.VerDate = cnf.VerDate;
            evn.UserName = cnf.UserName ?? string.Empty;
            evn.RegNum = cnf.RegNum;
            evn.PosNo = cnf.PosNo ?? string.Empty;
            evn.IsOnline = cnf.IsOnline;
            evn.ProxyServer = cnf.ProxyServer ?? string.Empty;
            _ProxyServer = cnf.ProxyServer ?? string.Empty;
            _bIsSpecGrant = cnf.bIsGrant31;

            if (!_bIsSpecGrant)
            {
                if (string.IsNullOrEmpty(evn.DongleNo) || evn.DongleNo.Equals("00000000"))
                {
                    _bIsSpecGrant = true;
                }
            }

            Thread thr = new Thread(new ThreadStart(this.StartLoadWork));
            thr.Start();
            return "ok";

        }
        /// <summary>
        /// Inits the security dll.
        /// </summary>
        private void InitDll()
        {

            string script = string.Empty;
            if (string.IsNullOrEmpty(_aes_key) && string.IsNullOrEmpty(_aes_vec))
            {
                _aes_key = Guid.NewGuid().ToString("N").Substring(0, 16);
                _aes_vec = Guid.NewGuid().ToString("N").Substring(0, 16);
                script = _aes_key + "\r\n" + _aes_vec + "\r\n";
                script = SignatureTool.RSAEncrypt(script, _RSAPublicKey, "GB2312", false);

                delegateWorkFunc script_work = (delegateWorkFunc)GetAddress(_ptrLibrary, "initData", typeof(delegateWorkFunc));
                if (script_work != null)
                {
                    script_work(script);
                }
            }
        }

        [EvnInfoHelper]
        private void CheckResult()
        {

            try
            {
                if (!((IntPtr)_ptrLibrary != IntPtr.Zero) || !_IsLoadLibrary)
                {
                    TimeSpan span = DateTime.Now - _Timestamp;

                    if (Math.Abs(span.TotalMinutes) >= (_IsDebug ? 2 : 20))
                    {
                        WriteLog("安全组件超时20分钟未启用");

                        _WarnTime = 200;
                        _WarnMsg = $"星联POS系统运行环境被破坏(7769), 系统异常";
                        _HaveWG = true;
                        _ShowWGForm = true;
                    }

                    return;

                }
                Thread thr = new Thread(new ThreadStart(CheckThreadWork));
                thr.Start();
            }
            catch (Exception ex)
            {
                WriteLog($"安开组件(启动读取)：{ex.Message},{ex.InnerException}" ?? string.Empty);
            }
        }
        /// <summary>
        /// Checks the work.
        /// </summary>
        private void CheckThreadWork()
        {

            try
            {

                if (_IsLoadLibrary)
                {

                    EnvironmentVar evn = _EnvParm as EnvironmentVar;
                    EventWaitHandle evt = new EventWaitHandle(false, EventResetMode.ManualReset);
                    Thread thr = new Thread(new ParameterizedThreadStart(CheckWorkFunc));
                    thr.Start(evt);


                    if (!evt.WaitOne(60000))
                    {
                        _WarnTime = 200;
                        _WarnMsg = $"[{evn.DongleNo}][{evn.VerDate}]星联POS系统运行环境被破坏(7773), 系统异常";
                        _HaveWG = true;
                        _ShowWGForm = true;
                    }


                    TimeSpan span = DateTime.Now - _Timestamp;
                    if (Math.Abs(span.TotalMinutes) >= 60)
                    {
                        _Timestamp = DateTime.Now;
                        Thread thrUpdate = new Thread(new ThreadStart(StartHttpCheckUpdate));
                        thrUpdate.Start();
                    }

                    DateTime fixTime = new DateTime(2020, 12, 7, 10, 30, 30);

                    if (!_HaveWG && DateTime.Now > fixTime)
                    {
                        checkMemoryResult();
                    }
                }

                if (!((IntPtr)_ptrLibrary != IntPtr.Zero) || !_IsLoadLibrary)
                {

                    TimeSpan span = DateTime.Now - _Timestamp;

                    if (Math.Abs(span.TotalMinutes) >= (_IsDebug ? 2 : 20))
                    {
                        WriteLog("安全组件超时20分钟未启用");

                        _WarnTime = 200;
                        _WarnMsg = $"星联POS系统运行环境被破坏(7769), 系统异常";
                        _HaveWG = true;
                        _ShowWGForm = true;
                    }

                }

            }
            catch (Exception ex)
            {
                WriteLog("安全组件(读取数据)" + ex.Message ?? $"{string.Empty},{ex.InnerException}" ?? string.Empty);
            }
        }
        /// <summary>
        /// Checks the work func.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void CheckWorkFunc(object obj)
        {
            EventWaitHandle evt = obj as EventWaitHandle;
            lock (_checkLock)
            {
                if (_IsDebug)
                {
                    WriteLog("读取安检结果开始");
                }
                checkResultData(0, string.Empty);
                _bApiChecked = true;
                if (evt != null)
                {
                    evt.Set();
                }

                if (_IsDebug)
                {
                    WriteLog("读取安检结果结束");
                }
            }
        }

        private bool checkResultData(int type, string result)
        {

            EnvironmentVar evn = _EnvParm as EnvironmentVar;

            bool unsafe_result = true;

            int nnn = 200;
            string tip_msg = $"[{evn.DongleNo}][{evn.VerDate}]星联POS系统运行环境被破坏(7778), 系统异常！";
            string scrip = null;

            try
            {

                if (type == 0)
                {
                    IntPtr ptr = (IntPtr)_ptrLibrary;
                    if (_getResult == null && ptr != IntPtr.Zero)
                    {
                        IntPtr ptr2 = NativeWin32Api.GetProcAddress(ptr, "getResult");
                        if (ptr2 != IntPtr.Zero)
                        {
                            _ptrGetResult = ptr2;
                            _getResult = Marshal.GetDelegateForFunctionPointer(ptr2, typeof(delegateCallbackFunc));
                        }
                    }

                    if (_getResult == null)
                    {
                        WriteLog("安全组件[" + type.ToString() + "]查询GetResult()异常");
                    }
                    else
                    {
                        StringBuilder sb = new StringBuilder(512);
                        delegateCallbackFunc work_func = (delegateCallbackFunc)_getResult;
                        work_func(sb, 512);
                        scrip = sb.ToString().TrimEnd('\0');
                    }

                }
                else
                {
                    scrip = result;
                    result = string.Empty;
                }

                if (!string.IsNullOrEmpty(scrip))
                {
                    result = SignatureTool.AESDecrypt(scrip, "GB2312", _aes_key, _aes_vec);
                }


                string[] lines = result.Split('\n');
                if (lines.Length >= 4)
                {
                    string timestr = lines[0];
                    string resultstr = lines[1];
                    string nstr = lines[2];
                    string msgstr = lines[3];

                    DateTime time = new DateTime(2000, 1, 1, 0, 0, 0);
                    IFormatProvider provider = new CultureInfo("zh-CN", true);
                    DateTime.TryParseExact(timestr, "yyyyMMddHHmmss", provider, DateTimeStyles.None, out time);

                    TimeSpan span = DateTime.Now - time;

                    if (type == 0 || type == 2)
                    {

                        if (Math.Abs(span.TotalSeconds) <= 45)
                        {
                            unsafe_result = resultstr.Equals("1");
                            int.TryParse(nstr, out nnn);
                            tip_msg = msgstr;
                        }

                    }
                    else if (type == 1)
                    {
                        unsafe_result = (Math.Abs(span.TotalMinutes) > 10 && msgstr.IndexOf("successfully") < 0) || (_bApiChecked && Math.Abs(span.TotalMinutes) > 10 && msgstr.IndexOf("successfully") > 0);
                    }

                }


            }
            catch (Exception ex)
            {
                WriteLog("安全组件(解析结果异常)：" + ex.Message ?? $"{string.Empty},{ex.InnerException}" ?? string.Empty);
            }
            if (unsafe_result)
            {
                if (tip_msg.IndexOf("7778") >= 0)
                {
                    WriteLog("检测结果[" + type.ToString() + "](异常结果 #1)：" + scrip);
                    WriteLog("检测结果[" + type.ToString() + "](异常结果 #2)：" + result);
                }

                _WarnTime = nnn >= 100 ? nnn : 100;
                _WarnMsg = tip_msg;

                _HaveWG = unsafe_result;
                _ShowWGForm = unsafe_result && nnn < 9999;
                _IsOffline = unsafe_result && nnn == 9999;
            }

            return unsafe_result;
        }
        private void checkMemoryResult()
        {

            try
            {

                string result = string.Empty;
                string text = string.Empty;

                int pid = Process.GetCurrentProcess().Id;
                IntPtr fileHandle = NativeWin32Api.OpenFileMapping(
                                               NativeWin32Api.FileMapRights.FILE_MAP_READ,
                                               false,
                                               $"SystemMappingFileWU20LKJ0SAC12XOIK20{pid:X}");
                if (fileHandle != IntPtr.Zero)
                {
                    UIntPtr length = new UIntPtr(0);
                    IntPtr mapHeader = NativeWin32Api.MapViewOfFile(
                                                   fileHandle,
                                                   NativeWin32Api.FileMapRights.FILE_MAP_READ,
                                                   0, 0, length);

                    if (mapHeader != IntPtr.Zero)
                    {
                        byte[] buffer = new byte[1024];
                        Marshal.Copy(mapHeader, buffer, 0, buffer.Length);
                        text = Encoding.Default.GetString(buffer, 0, buffer.Length);
                        result = text.TrimEnd('\0');
                        NativeWin32Api.UnmapViewOfFile(mapHeader);
                    }
                    NativeWin32Api.CloseHandle(fileHandle);
                }
                if (!string.IsNullOrEmpty(result))
                {
                    checkResultData(result.StartsWith("0") ? 1 : 2, result.Substring(1));
                }

            }
            catch (Exception ex)
            {
                WriteLog("安全组件(解析MEM异常)：" + ex.Message ?? $"{string.Empty},{ex.InnerException}" ?? string.Empty);
            }
        }

        private void CheckLibFileLoad(object obj)
        {

            FileVersionData fileVersion = obj as FileVersionData;
            if (fileVersion == null || string.IsNullOrEmpty(fileVersion.FileSign))
            {
                checkFixedFileSign();
            }
            else
            {
                checkHttpFileSign(fileVersion);
            }

            _FileVersionData = fileVersion;
            _IsLoadLibrary = true;

        }

        private void checkFixedFileSign()
        {

            string dllFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkcwg.dll");
            string versionFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkcwg.dat");
            if (!File.Exists(dllFile))
            {
                throw new ApplicationException("安全组件异常(checkcwg.dll 缺失)");
            }
            if (!File.Exists(versionFile))
            {
                throw new ApplicationException("安全组件异常(checkcwg.dat 缺失)");
            }
            string[] versionData = File.ReadAllLines(versionFile);
            if (versionData.Length < 3)
            {
                throw new ApplicationException("安全组件异常(checkcwg.dat 有误)");
            }

            string srcText = versionData[0].Trim() + "\r\n" + versionData[1].Trim();

            if (!SignatureTool.RSACheckContent(srcText, versionData[2].Trim(), _RSAPublicKey, "GB2312", "RSA2", false))
            {

                throw new ApplicationException("安全组件异常(checkcwg.dat 验签失败)");
            }
            if (!versionData[0].Trim().Equals(_UpdateVersion))
            {
                throw new ApplicationException("程序组件异常(版本有误)");
            }
            if (!SignatureTool.RSACheckFile(dllFile, versionData[1].Trim(), _RSAPublicKey, "RSA2", false))
            {
                throw new ApplicationException("安全组件异常(checkcwg.dll 验签失败)");
            }

            string dllDescription = string.Empty;
            try
            {

                if ((IntPtr)_ptrLibrary == IntPtr.Zero)
                {
                    _ptrLibrary = NativeWin32Api.LoadLibrary(dllFile);
                }

                InitDll();
                dllDescription = GetDescription();
            }
            catch (Exception ex1)
            {
                WriteLog("安全组件异常：" + ex1.Message ?? $"{string.Empty},{ex1.InnerException}" ?? string.Empty);
                throw new ApplicationException("安全组件异常(加载 checkcwg.dll 失败)");
            }

            string[] dllInfo = dllDescription.Split('\n');
            if (dllInfo.Length < 3)
            {
                throw new ApplicationException("安全组件异常(查询 checkcwg.dll 信息失败)");
            }
            string timestamp = dllInfo[0];
            string version = dllInfo[1];


            DateTime time = new DateTime(2020, 1, 1, 0, 0, 0);
            IFormatProvider provider = new CultureInfo("zh-CN", true);
            DateTime.TryParseExact(timestamp, "yyyyMMddHHmmss", provider, DateTimeStyles.None, out time);
            TimeSpan span = DateTime.Now - time;

            if (Math.Abs(span.TotalSeconds) > 30)
            {
                throw new ApplicationException("安全组件异常(查询 checkcwg.dll 信息时间戳有误)");
            }
            if (!version.Equals(_UpdateVersion))
            {
                throw new ApplicationException("安全组件异常(查询 checkcwg.dll 信息版本号有误)");
            }

            delegateWorkFunc getWork = (delegateWorkFunc)GetAddress(_ptrLibrary, "getlist", typeof(delegateWorkFunc));
            if (getWork == null)
            {
                throw new ApplicationException("安全组件异常(开启安全组件的API缺失)");
            }

            string d = JsonConvert.SerializeObject(_EnvParm);
            d = SignatureTool.AESEncrypt(d, "GB2312", _aes_key, _aes_vec);
            getWork(d);

        }

        private void checkHttpFileSign(object obj)
        {

            string dllDescription = string.Empty;
            FileVersionData fileVersion = obj as FileVersionData;

            try
            {

                if ((IntPtr)_ptrLibrary == IntPtr.Zero)
                {
                    _ptrLibrary = NativeWin32Api.LoadLibrary(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileVersion.CurrName));
                }

                InitDll();
                dllDescription = GetDescription();
            }
            catch (Exception ex1)
            {
                WriteLog($"程序组件异常：{ex1.ToString()}");
                throw new ApplicationException($"程序组件异常(加载 {fileVersion.CurrName} 失败)");
            }

            string[] dllInfo = dllDescription.Split('\n');
            if (dllInfo.Length < 3)
            {
                throw new ApplicationException($"程序组件异常(查询 {fileVersion.CurrName} 信息失败)");
            }
            string timestamp = dllInfo[0];
            string version = dllInfo[1];


            DateTime time = new DateTime(2020, 1, 1, 0, 0, 0);
            IFormatProvider provider = new CultureInfo("zh-CN", true);
            DateTime.TryParseExact(timestamp, "yyyyMMddHHmmss", provider, DateTimeStyles.None, out time);
            TimeSpan span = DateTime.Now - time;
            if (Math.Abs(span.TotalSeconds) > 60)
            {
                throw new ApplicationException("程序组件异常(查询 " + fileVersion.CurrName + " 信息时间戳有误)");
            }
            if (!version.Equals(fileVersion.Version))
            {
                throw new ApplicationException("程序组件异常(查询 " + fileVersion.CurrName + " 信息版本号有误)");
            }

            delegateWorkFunc getWork = (delegateWorkFunc)GetAddress(_ptrLibrary, "getlist", typeof(delegateWorkFunc));
            if (getWork == null)
            {
                throw new ApplicationException("程序组件异常(开启安全组件的API缺失#2)");
            }

            string d = JsonConvert.SerializeObject(_EnvParm);
            d = SignatureTool.AESEncrypt(d, "GB2312", _aes_key, _aes_vec);
            getWork(d);
        }
        /// <summary>
        /// Starts the load work.
        /// </summary>
        private void StartLoadWork()
        {
            lock (_lock_HttpUpdate)
            {
                if (!_IsLoadLibrary)
                {

                    object updateInfo = ReadVersionConfig();
                    if (updateInfo == null)
                    {
                        updateInfo = new FileVersionData() { FileSign = null, CurrName = "checkcwgz.dll", Version = _UpdateVersion };
                    }
                    StartHttpCheckUpdate(updateInfo, true);

                }
            }
        }

        private void StartHttpCheckUpdate()
        {
            if (_IsHttpCheckUpdateVersion)
            {
                return;
            }
            StartHttpCheckUpdate(_FileVersionData, false);
        }

        private void StartHttpCheckUpdate(object obj, bool bFlag)
        {

            FileVersionData data = null;
            string dllPath = null;
            string resultText = null;
            bool dllUpdate = false;

            FileVersionData temp = obj as FileVersionData;


            try
            {



                resultText = HttpGetVersion(temp.CurrName, temp.Version);


                data = ReadVersionData(resultText, true) as FileVersionData;

                if (data == null)
                {
                    WriteLog("安全组件的线上版本信息获取或验证失败:" + resultText);
                }
                else
                {
                    // 是否最新，只按版本号匹配了
                    if (data.Version.Equals(temp.Version, StringComparison.CurrentCultureIgnoreCase))
                    {
                        dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, data.CurrName);

                        if (File.Exists(dllPath))
                        {
                            // 再验签下
                            if (SignatureTool.RSACheckFile(dllPath, data.FileSign, _RSAPublicKey, "RSA2", false))
                            {

                                dllUpdate = true;
                                _IsHttpCheckUpdateVersion = true;
                                data.ZipName = string.Empty;
                                // 保存本地记录文件
                                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkcwg.cfg");
                                File.WriteAllText(dllPath, resultText, Encoding.ASCII);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(data.ZipName))
                    {
                        // 线上Zip文件下载到本地
                        string localPath = "checkcwgUpdate.zip";
                        string extDll = "checkcwg.dll";
                        if (HttpGetFile(_ProxyServer, _UrlDownloadZip + data.ZipName, localPath))
                        {

                            try
                            {
                                string temPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, localPath);
                                if (!File.Exists(temPath))
                                {
                                    WriteLog($"获取安全组件解压缩时没找到 {temPath}");
                                }
                                else
                                {
                                    string extPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExtractTemp");
                                    // 实体文件解压
                                    ExtractZipUpdate(temPath, extPath);
                                    dllPath = Path.Combine(extPath, extDll);

                                    if (!File.Exists(dllPath))
                                    {
                                        WriteLog($"获取安全组件解压缩时没找到 {dllPath}");
                                    }
                                    else if (!SignatureTool.RSACheckFile(dllPath, data.FileSign, _RSAPublicKey, "RSA2", false))
                                    {
                                        // 再验签下
                                        WriteLog($"获取安全组件解压缩时验证失败 {dllPath}");
                                    }
                                    else
                                    {

                                        DirectoryInfo folder = new DirectoryInfo(extPath);
                                        FileInfo[] files = folder.GetFiles();

                                        foreach (FileInfo file in files)
                                        {

                                            if (file.Name.ToLower().Equals(extDll))
                                            {
                                                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, data.CurrName);
                                            }
                                            else
                                            {
                                                dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file.Name);
                                            }
                                            file.CopyTo(dllPath, true);
                                        }

                                        dllUpdate = true;
                                        _IsHttpCheckUpdateVersion = true;
                                        // 保存本地记录文件
                                        dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkcwg.cfg");
                                        File.WriteAllText(dllPath, resultText, Encoding.ASCII);
                                        try
                                        {
                                            //文件删掉
                                            File.Delete(temPath);
                                            //文件夹删掉 递归
                                            Directory.Delete(extPath, true);
                                        }
                                        catch { }
                                    }
                                }
                            }
                            catch (FileLoadException ex)
                            {

                                WriteLog("安全组件启动异常,程序退出：" + ex.Message ?? $"{string.Empty},{ex.InnerException}" ?? string.Empty);

                                ShowMsgBox(ex.Message ?? string.Empty);
                                Process.GetCurrentProcess().Kill();
                            }
                            catch (Exception ex)
                            {
                                WriteLog("获取安全组件解压缩失败：" + ex.Message ?? $"{string.Empty},{ex.InnerException}" ?? string.Empty);
                            }
                        }
                    }




                }


            }
            catch (Exception ex)
            {
                WriteLog("获取安全组件更新失败：" + ex.Message ?? $"{string.Empty},{ex.InnerException}" ?? string.Empty);
            }

            if (bFlag)
            {

                try
                {

                    if (dllUpdate)
                    {
                        CheckLibFileLoad(data);
                    }
                    else
                    {

                        bool userFlag = true;
                        if (!string.IsNullOrEmpty(temp.FileSign))
                        {
                            string curr = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd");
                            if (curr.CompareTo(temp.GetTime.Substring(0, 10)) >= 0 && curr.CompareTo(temp.InvalidDate) <= 0)
                            {
                                userFlag = false;
                            }
                            else
                            {
                                WriteLog("安全组件的版本信息：已过有效期");
                            }
                        }
                        if (userFlag && !_bIsSpecGrant)
                        {
                            if (CheckInternet())
                            {
                                throw new ApplicationException("程序组件启动失败(7767)，请连通网络。");
                            }
                            else
                            {
                                throw new ApplicationException("程序组件启动失败(7768)，请连通网络。");
                            }
                        }
                        CheckLibFileLoad(temp);
                    }

                    if (_IsDebug)
                    {
                        WriteLog("加载完成");
                    }

                }
                catch (Exception ex)
                {
                    WriteLog("安全组件启动异常,程序退出：" + ex.ToString());
                    ShowMsgBox(ex.Message ?? ex.ToString());
                    Process.GetCurrentProcess().Kill();
                }
            }


        }
        private string HttpGetVersion(string n, string v)
        {

            string sData = null;
            string resultText = null;

            try
            {

                RequestStr request = new RequestStr();
                RequestDataInfo info = new RequestDataInfo();
                int timeoutSec = 30;

                if (_IsDebug)
                {
                    WriteLog("获取安全组件版本 " + _UrlVersionInfo + " 开始 " + _ProxyServer);
                }

                try
                {
                    string timeoutMsg = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkcwg.timeout"));
                    if (timeoutMsg.Length > 0 && timeoutMsg.Length <= 4)
                    {
                        int.TryParse(timeoutMsg, out timeoutSec);
                    }
                }
                catch { }

                EnvironmentVar evn = _EnvParm as EnvironmentVar;
                info.id = evn.DongleNo;
                info.sn = evn.DongleSn;
                info.productId = evn.ProductId;
                info.verdate = evn.VerDate;
                info.posno = evn.PosNo;
                info.timestamp = DateTime.UtcNow.AddHours(8).ToString("yyyyMMddHHmmss");
                info.dllname = n;
                info.dllver = v;

                request.data = SignatureTool.RSAEncrypt(JsonConvert.SerializeObject(info), _RSAPublicKey, "GB2312", false);
                sData = JsonConvert.SerializeObject(request);

                WebRequest webRequest = WebRequest.Create(_UrlVersionInfo);
                try
                {
                    if (!string.IsNullOrEmpty(_ProxyServer))
                    {
                        webRequest.Proxy = new WebProxy(_ProxyServer);
                    }
                }
                catch { }
                webRequest.Method = "POST";
                webRequest.ContentType = "application/json;charset=utf-8";
                webRequest.Timeout = 1000 * timeoutSec;

                using (Stream stream
                    = webRequest.GetRequestStream())
                {
                    byte[] reqBuffer = Encoding.UTF8.GetBytes(sData);
                    stream.Write(reqBuffer, 0, reqBuffer.Length);
                    stream.Flush();

                    using (WebResponse webResponse = webRequest.GetResponse())
                    {
                        using (Stream resStream = webResponse.GetResponseStream())
                        {
                            using (StreamReader streamReader = new StreamReader(resStream, Encoding.UTF8))
                            {
                                resultText = streamReader.ReadToEnd();
                            }
                        }
                    }

                }
                if (_IsDebug)
                {
                    WriteLog("获取安全组件版本 " + _UrlVersionInfo + " 完成 ");
                }

            }
            catch (Exception ex)
            {
                if (!_bIsSpecGrant)
                {
                    string text = ex.Message ?? string.Empty;
                    WriteLog($"获取安全组件版本 {_UrlVersionInfo} 异常： {text}，{ex.InnerException}" ?? $"{string.Empty}");
                }

                return string.Empty;
            }

            return resultText;
        }
        private bool HttpGetFile(string p, string n, string z)
        {

            try
            {

                string pathDLL = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, z);
                string pathDLTmp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmp." + z);
                int timeoutSec = 30;
                try
                {
                    string timeoutMsg = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkcwg.timeout"));
                    if (timeoutMsg.Length > 0 && timeoutMsg.Length <= 4)
                    {
                        int.TryParse(timeoutMsg, out timeoutSec);
                    }
                }
                catch { }

                if (_IsDebug)
                {
                    WriteLog("下载 " + n + " 开始 " + p);
                }

                if (File.Exists(pathDLTmp))
                {
                    File.Delete(pathDLTmp);
                }

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(n);
                if (!string.IsNullOrEmpty(p))
                {
                    try
                    {
                        WebProxy proxy = new WebProxy(p);
                        request.Proxy = proxy;
                    }
                    catch { }
                }
                request.Method = "GET";
                request.Timeout = 1000 * timeoutSec;
                request.ReadWriteTimeout = 1000 * timeoutSec * 10;

                using (WebResponse webResponse = request.GetResponse())
                {
                    using (Stream responseStream = webResponse.GetResponseStream())
                    {
                        using (FileStream fileStream = File.Create(pathDLTmp))
                        {
                            byte[] buffer = new byte[8192];
                            int curSize = 0;
                            while ((curSize = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                fileStream.Write(buffer, 0, curSize);
                            }
                        }
                    }
                }


                if (File.Exists(pathDLL))
                {
                    File.Delete(pathDLL);
                }

                File.Move(pathDLTmp, pathDLL);

                if (_IsDebug)
                {
                    WriteLog("下载 " + n + " 完成");
                }

                return true;
            }
            catch (Exception ex)
            {
                if (!_bIsSpecGrant)
                {
                    string text = ex.Message ?? string.Empty;
                    WriteLog("下载 " + n + " 异常：" + text + "，" + ex.InnerException ?? $"{string.Empty}");
                }
            }

            return false;
        }

        private object ReadVersionData(string h, bool bFlag)
        {

            FileVersionData data = null;

            if (string.IsNullOrEmpty(h))
            {
                return data;
            }

            if (h.IndexOf("Sign") >= 0 && h.IndexOf("Data") >= 0)
            {
                InfoVersion info = JsonConvert.DeserializeObject<InfoVersion>(h);

                string encstr, sign;

                if (string.IsNullOrEmpty(info.Data) || string.IsNullOrEmpty(info.Sign))
                {
                    WriteLog("安全组件的版本信息验证：验签失败#1");
                    return data;
                }
                encstr = info.Data;
                sign = info.Sign;
                if (SignatureTool.RSACheckContent(encstr, sign, _RSAPublicKey, "GB2312", "RSA2", false))
                {

                    encstr = SignatureTool.AESDecrypt(encstr, "GB2312", _AESKeyString, _AESVectorStr);

                    if (_IsDebug)
                    {
                        WriteLog("版本信息：" + encstr);
                    }

                    data = JsonConvert.DeserializeObject<FileVersionData>(encstr);



                    EnvironmentVar evn = _EnvParm as EnvironmentVar;
                    if (!data.LockNO.Equals(evn.DongleNo, StringComparison.CurrentCultureIgnoreCase) || !data.LockSN.Equals(evn.DongleSn, StringComparison.CurrentCultureIgnoreCase))
                    {
                        WriteLog("安全组件的版本信息验证：加密锁号有误");
                        return null;
                    }

                    if (bFlag)
                    {
                        string curr;
                        DateTime dt = DateTime.UtcNow;
                        curr = dt.AddHours(8).ToString("yyyy-MM-dd");

                        if (curr.CompareTo(data.GetTime.Substring(0, 10)) < 0 || curr.CompareTo(data.InvalidDate) > 0)
                        {
                            //过期了
                            WriteLog("安全组件的版本信息验证：已过有效期");
                            return null;
                        }

                    }

                    data.ZipName = info.ZipName ?? string.Empty;
                }
                else
                {
                    WriteLog("安全组件的版本信息验证：验签失败#2");
                }
            }

            return data;

        }

        private object ReadVersionConfig()
        {

            FileVersionData temp = null;

            try
            {

                string currPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkcwg.cfg");
                if (!File.Exists(currPath))
                {
                    return null;
                }
                string resultText = File.ReadAllText(currPath);

                temp = ReadVersionData(resultText, false) as FileVersionData;
                if (temp == null)
                {
                    return null;
                }

                if (!SignatureTool.RSACheckFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, temp.CurrName), temp.FileSign, _RSAPublicKey, "RSA2", false))
                {
                    WriteLog("安全组件的程序文件验证：验签失败");
                    return null;
                }

                return temp;

            }
            catch (Exception ex1)
            {
                WriteLog("安全组件(版本&文件)验证异常：" + ex1.Message ?? $"{string.Empty},{ex1.InnerException}" ?? string.Empty);
            }


            return null;
        }

        private object GetAddress(object d, string f, Type t)
        {

            IntPtr ptr = (IntPtr)d;
            if (ptr != IntPtr.Zero)
            {
                IntPtr ptr2 = NativeWin32Api.GetProcAddress(ptr, f);
                if (ptr2 != IntPtr.Zero)
                {
                    return Marshal.GetDelegateForFunctionPointer(ptr2, t);
                }
            }

            return null;
        }

        private string GetDescription()
        {
            string result = string.Empty;

            delegateCallbackFunc descriptionWork = (delegateCallbackFunc)GetAddress(_ptrLibrary, "getDescription", typeof(delegateCallbackFunc));
            if (descriptionWork != null && !string.IsNullOrEmpty(_aes_key))
            {
                StringBuilder sb = new StringBuilder(512);
                descriptionWork(sb, 512);
                string script = sb.ToString().TrimEnd('\0');
                result = SignatureTool.AESDecrypt(script.TrimEnd('\0'), "GB2312", _aes_key, _aes_vec);
            }
            return result;
        }

        private bool CheckInternet()
        {

            List<string> sUrlList = new List<string>();
            sUrlList.Add("https://www.baidu.com:443");
            sUrlList.Add("https://www.360.cn:443");
            sUrlList.Add("https://www.meituan.com:443");
            sUrlList.Add("https://pay.weixin.qq.com:443");
            sUrlList.Add("https://www.alipay.com:443");
            sUrlList.Add("https://b.alipay.com:443");
            sUrlList.Add("http://www.semoor.cn:80");
            sUrlList.Add("http://400.semoor.cn:80");
            sUrlList.Add("http://www.liantuofu.com:80");
            sUrlList.Add("http://houtai.liantuofu.com:80");


            if (!string.IsNullOrEmpty(_ProxyServer))
            {
                return false;
            }


            foreach (var item in sUrlList)
            {
                if (HttpWebCheck(item, _ProxyServer, 15))
                {
                    return true;
                }
            }

            return false;
        }

        private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        private bool HttpWebCheck(string u, string p, int s)
        {

            try
            {
                string host = null;
                IPAddress[] hostaddr = null;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(u);
                try
                {
                    if (!string.IsNullOrEmpty(p))
                    {
                        request.Proxy = new WebProxy(p);
                    }
                }
                catch { }

                if (u.StartsWith("https://"))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    ServicePointManager.CheckCertificateRevocationList = true;
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ServicePointManager.Expect100Continue = false;
                    request.KeepAlive = false;
                    host = u.Substring(8, u.Length - 4 - 8);
                }
                else
                {
                    host = u.Substring(7, u.Length - 3 - 7);
                }

                if (string.IsNullOrEmpty(p))
                {
                    try
                    {
                        hostaddr = Dns.GetHostAddresses(host);
                    }
                    catch { }

                    if (hostaddr == null || hostaddr.Length == 0)
                    {
                        return false;
                    }
                }

                request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/63.0.3239.132 Safari/537.36";
                request.Method = "GET";
                request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);

                request.Timeout = 1000 * s;

                using (WebResponse webResponse = request.GetResponse())
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                        {
                        }
                    }
                }

                return true;
            }
            catch { }

            return false;
        }

        #endregion

        #region Local Method

        /// <summary>
        /// Writes the log.
        /// </summary>
        /// <param name="txt">The text.</param>
        private void WriteLog(string txt)
        {

            if (!string.IsNullOrEmpty(txt))
            {
                lock (_lock_log)
                {
                    FileStream fs = null;
                    StreamWriter sw = null;
                    try
                    {
                        string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\安全日志.txt");

                        if (File.Exists(logPath))
                        {
                            if (File.GetAttributes(logPath) != FileAttributes.Normal)
                            {
                                File.SetAttributes(logPath, FileAttributes.Normal);
                            }
                        }

                        fs = new FileStream(logPath, FileMode.Append, FileAccess.Write);
                        sw = new StreamWriter(fs);
                        sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + txt);
                        sw.Close();
                        fs.Close();
                    }
                    catch
                    {
                        if (sw != null)
                        {
                            sw.Close();
                        }
                        if (fs != null)
                        {
                            fs.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extracts the zip update.
        /// </summary>
        /// <param name="z">The zip file.</param>
        /// <param name="e">The extract folder.</param>
        private void ExtractZipUpdate(string z, string e)
        {
            try
            {
                if (Directory.Exists(e))
                {
                    Directory.Delete(e, true);
                }
            }
            catch { }
            FastZip fastZip = new FastZip();
            fastZip.ExtractZip(z, e, string.Empty);
        }

        private void ShowMsgBox(string msg)
        {

            try
            {

                if (Application.OpenForms.Count > 0)
                {
                    Form frm = Application.OpenForms[0];
                    frm.Invoke(new Action<string>(s =>
                    {
                        MessageBox.Show(s, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }), msg);
                }

            }
            catch { }

        }

        #endregion

        #region Local Help

        /// <summary>
        /// Gets the local ip.
        /// </summary>
        /// <returns>System.String.</returns>
        [EvnInfoHelper]
        public string GetLocalIp()
        {

            try
            {
                return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault().ToString();
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// Gets the mac by network interface.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        [EvnInfoHelper]
        public List<string> GetMacByNetworkInterface()
        {

            List<string> list = new List<string>();
            System.Net.NetworkInformation.NetworkInterface[] interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in interfaces)
            {
                list.Add(adapter.GetPhysicalAddress().ToString());
            }

            return list;
        }

        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        /// <returns>System.String.</returns>
        [EvnInfoHelper]
        public string GetMachineName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Gets the system directory.
        /// </summary>
        /// <returns>System.String.</returns>
        [EvnInfoHelper]
        public string GetSystemDirectory()
        {
            return Environment.SystemDirectory;
        }


        #endregion

        #region AES 加密解密

        /// <summary>
        /// AEs the encrypt.
        /// </summary>
        /// <param name="toEncrypt">The text to encrypt.</param>
        /// <param name="charset">The charset.</param>
        /// <param name="key">The key.</param>
        /// <param name="vector">The vector.</param>
        /// <returns>System.String.</returns>
        [EvnInfoHelper]
        public string AESEncrypt(string toEncrypt, string charset, string key, string vector)
        {

            Encoding encoding = Encoding.GetEncoding(charset);

            byte[] newKey = new byte[32];
            Array.Copy(encoding.GetBytes(key.PadRight(newKey.Length, ' ')), newKey, newKey.Length);
            byte[] newVct = new byte[16];
            Array.Copy(encoding.GetBytes(vector.PadRight(newVct.Length, ' ')), newVct, newVct.Length);

            byte[] streamValue = null;
            AesCryptoServiceProvider provider = new AesCryptoServiceProvider();
            provider.Mode = CipherMode.CBC;
            provider.Padding = PaddingMode.PKCS7;

            ICryptoTransform ict = provider.CreateEncryptor(newKey, newVct);

            byte[] byContent = Encoding.GetEncoding(charset).GetBytes(toEncrypt);
            streamValue = ict.TransformFinalBlock(byContent, 0, byContent.Length);
            return Convert.ToBase64String(streamValue);

        }

        /// <summary>
        /// AEs the decrypt.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <param name="charset">The charset.</param>
        /// <param name="key">The key.</param>
        /// <param name="vector">The vector.</param>
        /// <returns>System.String.</returns>
        [EvnInfoHelper]
        public string AESDecrypt(string txt, string charset, string key, string vector)
        {

            Encoding encoding = Encoding.GetEncoding(charset);
            byte[] newKey = new byte[32];
            Array.Copy(encoding.GetBytes(key.PadRight(newKey.Length, ' ')), newKey, newKey.Length);
            byte[] newVct = new byte[16];
            Array.Copy(encoding.GetBytes(vector.PadRight(newVct.Length, ' ')), newVct, newVct.Length);

            byte[] toEncryptArray = Convert.FromBase64String(txt);

            AesCryptoServiceProvider provider = new AesCryptoServiceProvider();
            provider.Mode = CipherMode.CBC;
            provider.Padding = PaddingMode.PKCS7;

            ICryptoTransform ict = provider.CreateDecryptor(newKey, newVct);
            byte[] resultArray = ict.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return encoding.GetString(resultArray);

        }

        #endregion

        #region 加密

        [EvnInfoHelper]
        public string DESEncrypt(string originalValue, string key)
        {
            try
            {

                key += "12345678";
                string iv = key + "12345678";
                key = key.Substring(0, 8);
                iv = iv.Substring(0, 8);
                SymmetricAlgorithm algorithm = new DESCryptoServiceProvider();
                algorithm.Key = System.Text.Encoding.UTF8.GetBytes(key);
                algorithm.IV = System.Text.Encoding.UTF8.GetBytes(iv);
                ICryptoTransform transform = algorithm.CreateEncryptor();
                byte[] inputBuffer = System.Text.Encoding.UTF8.GetBytes(originalValue);
                MemoryStream memStream = new MemoryStream();
                CryptoStream crpStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write);
                crpStream.Write(inputBuffer, 0, inputBuffer.Length);
                crpStream.FlushFinalBlock();
                crpStream.Close();
                return Convert.ToBase64String(memStream.ToArray());

            }
            catch { }
            return string.Empty;
        }

        #endregion

        #region 解密

        [EvnInfoHelper]
        public string DESDecrypt(string encryptedValue, string key)
        {
            if (string.IsNullOrEmpty(encryptedValue))
            {
                return string.Empty;
            }
            try
            {

                key += "12345678";
                string iv = key + "12345678";
                key = key.Substring(0, 8);
                iv = iv.Substring(0, 8);
                SymmetricAlgorithm algorithm = new DESCryptoServiceProvider();
                algorithm.Key = System.Text.Encoding.UTF8.GetBytes(key);
                algorithm.IV = System.Text.Encoding.UTF8.GetBytes(iv);
                ICryptoTransform transform = algorithm.CreateDecryptor();
                byte[] inputBuffer = Convert.FromBase64String(encryptedValue);
                MemoryStream memStream = new MemoryStream();
                CryptoStream crpStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write);
                crpStream.Write(inputBuffer, 0, inputBuffer.Length);
                crpStream.FlushFinalBlock();
                crpStream.Close();
                return System.Text.Encoding.UTF8.GetString(memStream.ToArray());


            }
            catch { }

            return "";
        }



        #endregion      

        #region To
        /// <summary>
        /// 类型转换高
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [EvnInfoHelper]
        public bool TryBool(object obj)
        {
            return TryBool(obj, false);
        }

        /// <summary>
        /// 类型转换高
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="decDef"></param>
        [EvnInfoHelper]
        public bool TryBool(object obj, bool decDef)
        {
            bool returnValue = false;
            if (object.Equals(obj, System.DBNull.Value) || obj == null || object.Equals(obj, string.Empty)) return decDef;
            if (bool.TryParse((string)obj.ToString(), out returnValue)) { return returnValue; }
            return decDef;
        }

        //----------TryInt---------------
        [EvnInfoHelper]
        public int TryInt(object obj)
        {
            return TryInt(obj, 0);

        }

        [EvnInfoHelper]
        public int TryInt(object obj, int defInt)
        {
            int returnValue = 0;
            if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty)) return defInt;
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (obj.ToString().Contains("."))
                obj = float.Parse(obj.ToString());
            if (int.TryParse((string)obj.ToString(), out returnValue)) { return returnValue; }
            return defInt;
        }
        //----------TryLong---------------

        [EvnInfoHelper]
        public long TryLong(object obj)
        {
            return TryLong(obj, 0);

        }

        [EvnInfoHelper]
        public long TryLong(object obj, int defLong)
        {
            long returnValue = 0;
            if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty)) return defLong;
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (obj.ToString().Contains("."))
                obj = float.Parse(obj.ToString());
            if (long.TryParse((string)obj.ToString(), out returnValue)) { return returnValue; }
            return defLong;
        }
        //----------TryShort---------------
        public short TryShort(object obj)
        {
            return TryShort(obj, 0);

        }

        [EvnInfoHelper]
        public short TryShort(object obj, short defInt)
        {
            short returnValue = 0;
            if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty)) return defInt;
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (obj.ToString().Contains("."))
                obj = float.Parse(obj.ToString());
            if (short.TryParse((string)obj.ToString(), out returnValue)) { return returnValue; }
            return defInt;
        }

        //--------------------TryDev---------------------

        [EvnInfoHelper]
        public decimal TryDec(object obj)
        {

            return TryDec(obj, 0.0000m);
        }

        [EvnInfoHelper]
        public decimal TryDec(object obj, decimal defDec)
        {
            decimal returnValue = 0.0000m;
            if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty)) return defDec;
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (decimal.TryParse((string)obj.ToString(), out returnValue)) { return returnValue; }
            return defDec;
        }

        //--------------------TryDouble---------------------

        [EvnInfoHelper]
        public double TryDou(object obj, double defDou)
        {

            double returnValue = 0.0000;
            if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty)) return defDou;
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (double.TryParse((string)obj.ToString(), out returnValue)) { return returnValue; }
            return defDou;
        }


        //----------TryChar---------------

        [EvnInfoHelper]
        public char TryChar(object obj, char defstr)
        {
            if (object.Equals(obj, System.DBNull.Value) || obj == null) return defstr;
            char value = '0';
            if (char.TryParse(TryStr(obj, defstr.ToString()), out value)) { return value; }
            return defstr;

        }

        //----------TryStr---------------
        [EvnInfoHelper]
        public string TryStr(object obj)
        {
            return TryStr(obj, "");
        }

        [EvnInfoHelper]
        public string TryStr(object obj, string defstr)
        {
            if (object.Equals(obj, System.DBNull.Value) || obj == null) return defstr;
            return obj.ToString().Trim();
        }

        //----------TryDateTime---------------

        [EvnInfoHelper]
        public DateTime? TryDateTime(object obj)
        {
            if (object.Equals(obj, System.DBNull.Value) || obj == null || object.Equals(obj, string.Empty)) return null;
            return Convert.ToDateTime(obj);
        }
        [EvnInfoHelper]
        public DateTime TryDateTime(object obj, DateTime defDt)
        {
            try
            {
                if (object.Equals(obj, System.DBNull.Value) || obj == null || object.Equals(obj, string.Empty)) return defDt;
                return Convert.ToDateTime(obj);
            }
            catch
            {
                return defDt;
            }

        }
        #endregion
        static System.Action<string> qz;
    }

}
