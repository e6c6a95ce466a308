/*
 * Backs a borderless setup menu that is opened after login and offers three entries: POS front-end
 * settings, electronic scale setup and popular-goods setup, reachable by button or by F1, F2 and
 * F3. The constructor tints all three buttons from the global theme settings. Each entry first
 * checks the current cashier's grant and, after a successful dialog, reloads local parameters
 * before closing the form. The scale entry is the most involved. When the server is reachable it
 * reads the server URL from Application.xml, asks the web service for the latest scale version,
 * and downloads and unzips an update if needed. It then launches the scale program with store and
 * cashier arguments.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.WebServicePosInfo;
using System.Diagnostics;
using System.Net;
using System.Xml;


namespace eShop5POS
{
    public partial class FrmLoginSelectSetup : FrmBase
    {
        /// <summary>
        /// Picks one base color for all three buttons. The first match wins. Trade version "2" or
        /// "6" only decides the color while PosColorChoose is "0". Any explicit choice such as "1",
        /// "7" or "8" overrides it. Unknown values keep the designer color.
        /// </summary>
        public FrmLoginSelectSetup()
        {
            InitializeComponent();
            this.Text = _appTitle;
            if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
            {
                btnFrontSetup.BaseColor = Color.FromArgb(255, 0, 100);
                btnBalanceSetup.BaseColor = Color.FromArgb(255, 0, 100);
                btnPopularGoodsSetup.BaseColor = Color.FromArgb(255, 0, 100);
            }
            else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")
            {
                btnFrontSetup.BaseColor = Color.FromArgb(10, 100, 200);
                btnBalanceSetup.BaseColor = Color.FromArgb(10, 100, 200);
                btnPopularGoodsSetup.BaseColor = Color.FromArgb(10, 100, 200);
            }
            //绿色主题
            else if (RetailGlobal.PosColorChoose == "1")
            {
                btnFrontSetup.BaseColor = Color.FromArgb(101, 173, 63);
                btnBalanceSetup.BaseColor = Color.FromArgb(101, 173, 63);
                btnPopularGoodsSetup.BaseColor = Color.FromArgb(101, 173, 63);
            }
            else if (RetailGlobal.PosColorChoose == "7")
            {
                btnFrontSetup.BaseColor = Color.FromArgb(230, 148, 26);
                btnBalanceSetup.BaseColor = Color.FromArgb(230, 148, 26);
                btnPopularGoodsSetup.BaseColor = Color.FromArgb(230, 148, 26);
            }
            else if (RetailGlobal.PosColorChoose == "8")
            {
                btnFrontSetup.BaseColor = Color.FromArgb(54, 54, 52);
                btnBalanceSetup.BaseColor = Color.FromArgb(54, 54, 52);
                btnPopularGoodsSetup.BaseColor = Color.FromArgb(54, 54, 52);
            }
            else if (RetailGlobal.PosColorChoose == "99")
            {
                // Custom theme "99" expects "R,G,B", for example "30,144,255", giving
                // Color.FromArgb(30, 144, 255). Any other number of comma-separated parts falls
                // back to the green theme. Each part goes through SIString.TryInt before use.
                string posColorDiy = RetailGlobal.PosColorDiy;
                string[] strArr = posColorDiy.Split(',');
                this.BackgroundImage = null;
                if (strArr.Length == 3)
                {
                    int tmpDiyR = SIString.TryInt(strArr[0]);
                    int tmpDiyG = SIString.TryInt(strArr[1]);
                    int tmpDiyB = SIString.TryInt(strArr[2]);
                    btnFrontSetup.BaseColor = Color.FromArgb(tmpDiyR, tmpDiyG, tmpDiyB);
                    btnBalanceSetup.BaseColor = Color.FromArgb(tmpDiyR, tmpDiyG, tmpDiyB);
                    btnPopularGoodsSetup.BaseColor = Color.FromArgb(tmpDiyR, tmpDiyG, tmpDiyB);
                }
                else
                {
                    btnFrontSetup.BaseColor = Color.FromArgb(101, 173, 63);
                    btnBalanceSetup.BaseColor = Color.FromArgb(101, 173, 63);
                    btnPopularGoodsSetup.BaseColor = Color.FromArgb(101, 173, 63);
                }
            }
        }
        /// <summary>
        /// Startup folder. Every file the scale workflow reads, writes or launches is resolved
        /// against it.
        /// </summary>
        string _startParth = Application.StartupPath;
        string _appTitle = RetailGlobal.AppTitle;
        /// <summary>
        /// Password handed to UnZipClass.UnZip when the downloaded archive is unpacked.
        /// </summary>
        string _zipPassword = string.Empty;
        /// <summary>
        /// The date is fixed when the form is created. Every log line from this form instance goes
        /// into that day's file under the log folder.
        /// </summary>
        string _logFile = Application.StartupPath + "\\log\\ElectronicScale" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
        /// <summary>
        /// File name of the scale executable. It is used for the existence checks, the
        /// version-resource read and as the file name sent to the server's version query.
        /// </summary>
        string _startName = "EVMETOR.ElectronicScale.exe";
        /// <summary>
        /// 当前使用的POS服务器的完整网址 如 http://127.0.0.1/eshop5office/
        /// </summary>
        private string _httpParentUrl = string.Empty;
        /// <summary>
        /// Same executable name as _startName, but used only to find running processes to kill
        /// before unpacking an update.
        /// </summary>
        string _OperName = "EVMETOR.ElectronicScale.exe";

        #region POS前台设置
        private void btnFrontSetup_Click(object sender, System.EventArgs e)
        {
            // PosCheckGrant receives the cashier number and a message string by ref. On refusal
            // the message in sGrant is what gets shown to the user.
            string sGrant = "";
            string sCasherD = RetailGlobal.CashierNo;

            if (!Gfunc.PosCheckGrant(ref sCasherD, PosGrant.PosSetting, ref sGrant))
            {
                MessageBox.Show(sGrant, RetailGlobal.AppTitle);
                this.Close();
                return;
            }

            // The setup dialog is modal. Only an OK result triggers reloading the local
            // parameters, so a cancelled dialog leaves the global settings as they were.
            FrmSetupEx frm = new FrmSetupEx(Convert.ToInt32(PosSetType.POSSetType));
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                Gfunc.InitSysVar(InitParamType.LocalParam, true);
            }
            this.Close();
            return;
        }

        #endregion
        /// <summary>
        /// 获取服务器端文件版号
        /// </summary>
        /// <param name="serverUrl">POS服务器路径</param>
        /// <returns>文件版号</returns>
        private static string GetServerVersion(string serverUrl, string fileName)
        {
            // The proxy is disposed in the finally block whether the call succeeds or throws.
            PosService webService = new eShop5POS.WebServicePosInfo.PosService();

            try
            {
                // The framework flag is passed with the file name so the server can answer with
                // the version built for this runtime.
                bool is4Dot = Gfunc.CheckFor4DotVersion();

                webService.Url = serverUrl + "ProCode/Rtm/PosService.asmx";
                // Server URLs containing "/eshop4ws/" host PosService.asmx at their root. All
                // other URLs reach it under ProCode/Rtm.
                if (serverUrl.ToLower().Contains(@"/eshop4ws/"))
                {
                    webService.Url = serverUrl + "PosService.asmx";
                }
                else
                {
                    webService.Url = serverUrl + "ProCode/Rtm/PosService.asmx";
                }

                return webService.GetPosVersionByFramework(fileName, is4Dot);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                webService.Dispose();
            }
        }

        /// <summary>
        /// 比较是否有新版本
        /// </summary>
        /// <param name="serverV">网址上的版本号</param>
        /// <param name="localV">当前程序的版本号</param>
        /// <returns>true 网址版本高  false 程序版本高</returns>
        private bool CheckVersion(string severV, string localV)
        {
            // A missing version on either side counts as "no update".
            if (severV == null || localV == null)
            {
                return false;
            }
            // Strips any "V4" or "V3" prefix and compares the rest as integers with fallback 0.
            // For example, server "V4 120" against local "115" compares 120 > 115 and returns
            // true. Equal numbers return false.
            severV = severV.Replace("V4", string.Empty).Replace("V3", string.Empty).Trim();
            localV = localV.Replace("V4", string.Empty).Replace("V3", string.Empty).Trim();
            if (SIString.TryInt(severV, 0) > SIString.TryInt(localV, 0))
            {
                return true;
            }
            return false;
        }

        #region 获取服务器信息

        /// <summary>
        /// 获取服务器名称
        /// </summary>
        /// <returns></returns>
        private string GetServerName()
        {
            // Returns an empty string when Application.xml is absent. The caller treats that empty
            // string as a failure.
            string tempServerName = "";
            if (File.Exists(_startParth + "\\" + "Application.xml"))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(_startParth + "\\" + "Application.xml");

                XmlNamespaceManager nsMgr = new XmlNamespaceManager(xmlDoc.NameTable);
                XmlNode nodeServer = xmlDoc.SelectSingleNode("applicationConfig/ServerUrl", nsMgr);
                // The URL is taken as the raw inner text of applicationConfig/ServerUrl, so
                // callers depend on its trailing-slash form when appending paths.
                tempServerName = nodeServer.InnerText;
            }
            return tempServerName;
        }

        /// <summary>
        /// 获取当前前台文件版本号
        /// </summary>
        /// <returns></returns>
        private string GetProductVersion()
        {
            // The local version is read from the Comments field of the executable's version
            // resource, not from FileVersion. CheckVersion then compares it with the server
            // string.
            FileVersionInfo f = FileVersionInfo.GetVersionInfo(_startParth + "\\" + _startName);
            return f.Comments;
        }

        #endregion

        /// <summary>
        /// 电子秤设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBalanceSetup_Click(object sender, System.EventArgs e)
        {
            // Same grant pattern as the front setup, but with the BalanceSetup right. Refusal
            // closes the form.
            string sGrant = "";
            string sCasherD = RetailGlobal.CashierNo;

            if (!Gfunc.PosCheckGrant(ref sCasherD, PosGrant.BalanceSetup, ref sGrant))
            {
                MessageBox.Show(sGrant, RetailGlobal.AppTitle);
                this.Close();
                return;
            }

            // Online path: fetch the URL, check the version, update if needed, launch, then close.
            // Offline path: launch only when the executable is already present and keep the form
            // open.
            if (RetailGlobal.ServerBll.TestConnection())
            {
                string serverName = GetServerName();//获取网址
                if (serverName == string.Empty)
                {
                    throw new Exception("获取网址失败！网址不能为空！注：登录网址时或下载POS.net会检测本网址参数！");
                }
                // Stored because UpdateElectronicScale reads the URL from this field rather than
                // taking it as a parameter. It must be set before any update call.
                _httpParentUrl = serverName;
                // Despite its name, this holds the version reported by the server for the scale
                // executable.
                string localPosV = GetServerVersion(serverName, _startName);//获取服务器版本
                if (localPosV == string.Empty)
                {
                    throw new Exception("获取服务器最新版号失败！");
                }

                //文件不存在则是更新程序，存在则是检查更新
                if (!File.Exists(_startParth + "\\" + _startName))
                {
                    if (MessageBox.Show("未发现电子秤程序[" + _startName + "]，是否现在下载？",
                            _appTitle,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        UpdateElectronicScale();
                    }
                    else
                    {
                        // Declining the download leaves the form open and skips launching, since
                        // there is nothing to run.
                        return;
                    }
                }
                else
                {
                    string productVersion = GetProductVersion();
                    // A newer server version only prompts the user. Declining still runs the
                    // existing local copy below.
                    if (CheckVersion(localPosV, productVersion))
                    {
                        if (MessageBox.Show("检测到有新版本电子秤程序[" + localPosV + "]，是否现在更新？",
                                _appTitle,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            UpdateElectronicScale();
                        }
                    }
                }
                // Reached after a download, an update, a declined update or an up-to-date check.
                // RunElectronicScale repeats the file check, so a failed download that leaves no
                // executable shows its own message.
                RunElectronicScale();
                this.Close();
            }
            else
            {

                //需要先判断文件是否存在
                if (File.Exists(this._startParth + "\\" + this._startName))
                {
                    RunElectronicScale();
                }
                else
                {
                    // Offline with no executable, the localized message "#0111" is shown and the
                    // form stays open.
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                }
            }
        }

        /// <summary>
        /// 运行电子秤
        /// </summary>
        private void RunElectronicScale()
        {
            // The executable name is repeated here instead of using _startName, so both must be
            // changed together.
            string Path = "EVMETOR.ElectronicScale.exe";
            string strSourcePath = System.Windows.Forms.Application.StartupPath + "\\" + Path;
            if (!File.Exists(strSourcePath))
            {
                MessageBox.Show("没有找到电子秤程序：" + Path, RetailGlobal.AppTitle);
                this.Close();
                return;
            }
            //检查pos机号
            if (string.IsNullOrEmpty(RetailGlobal.PosId) && RetailGlobal.PosId == string.Empty)
            {
                MessageBox.Show("本机尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中登记POS机。", RetailGlobal.AppTitle);
                this.Close();
                return;
            }

            string key = "";

            // Arguments are space-separated and positional: a fixed company token, the quoted key,
            // branch number, store group, cashier number and POS id. Only the key is wrapped in
            // quotes, which keeps it a single argument.
            string arguments = string.Empty;
            arguments += " " + "ESHOP5";	                //公司名称
            arguments = arguments + " " + '\"' + key + '\"';					//加密密钥
            arguments = arguments + " " + RetailGlobal.BranchNo;		        //门店号
            arguments = arguments + " " + RetailGlobal.StoreNo;		            //营业组
            arguments = arguments + " " + RetailGlobal.CashierNo;		        //收银员
            arguments = arguments + " " + RetailGlobal.PosId;

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = strSourcePath;
            psi.Arguments = arguments;
            Process myP = new Process();
            myP.StartInfo = psi;
            // The process is started without waiting. The calling handler closes this form right
            // after launch.
            myP.Start();
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="fileName"></param>
        /// <param name="pathPos"></param>
        /// <returns></returns>
        private string DownloadFile(string serverName, string fileName, string pathPos)
        {
            string tempPath = "";
            try
            {
                // The trailing slash is trimmed first so each branch can add exactly one "/".
                // eshop4ws servers serve the file from their root, and all others from a POS
                // subfolder.
                serverName = serverName.TrimEnd('/');
                string filePath = serverName + "/POS/" + fileName;
                if (serverName.ToLower().Contains(@"/eshop4ws"))
                {
                    filePath = serverName + "/" + fileName;
                }
                else
                {
                    filePath = serverName + "/POS/" + fileName;
                }

                // pathPos must end with a separator; UpdateElectronicScale passes the startup
                // folder plus "\\". FileMode.Create overwrites any earlier archive of the same
                // name.
                string filedPath = pathPos + fileName;

                HttpWebRequest myrequest = (HttpWebRequest)WebRequest.Create(filePath);
                HttpWebResponse myrespones = (HttpWebResponse)myrequest.GetResponse();
                long totalBytes = myrespones.ContentLength;
                Stream stream = myrespones.GetResponseStream();
                Stream so = new FileStream(filedPath, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = stream.Read(by, 0, by.Length);
                long lbyte = 0;
                // The progress total is ContentLength in whole KB. For example, 5000 bytes gives
                // ki = 4. The counter adds one per read call and is capped at ki, so the label
                // shows roughly "4KB/4KB" at the end rather than an exact byte count.
                long ki = myrespones.ContentLength / 1024;
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    // DoEvents runs on each chunk so the window keeps repainting and the progress
                    // label updates during the blocking read loop.
                    Application.DoEvents();
                    so.Write(by, 0, osize);
                    osize = stream.Read(by, 0, by.Length);
                    lbyte = lbyte + 1;
                    if (lbyte > ki) lbyte = ki;
                    lblTip.Text = "正在下载更新文件[" + lbyte + "KB/" + ki + "KB]....";
                }
                so.Close();
                stream.Close();
                // The saved path is returned only after the loop ends and both streams are closed.
                // Any exception propagates to UpdateElectronicScale.
                tempPath = filedPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempPath;
        }

        /// <summary>
        /// 更新电子秤
        /// </summary>
        private void UpdateElectronicScale()
        {
            try
            {
                string pathPos = _startParth + "\\";
                string urlName = _httpParentUrl;
                if (urlName == string.Empty)
                {
                    throw new Exception("获取网址失败！网址不能为空！注：登录网址时或下载前台时会检测本网址参数！");
                }
                lblTip.Text = "正在下载更新文件...5%";
                // The archive is saved as ElectronicScale.zip in the startup folder, the same
                // folder it is later unpacked into.
                string downloadFilePath = DownloadFile(urlName, "ElectronicScale.zip", pathPos);
                if (!string.IsNullOrEmpty(downloadFilePath))
                {
                    Thread.Sleep(500);
                    // Every running instance of the scale program is killed and awaited before
                    // unzipping, so its files can be overwritten.
                    Process[] oldProcs = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(_OperName));
                    foreach (Process p in oldProcs)
                    {
                        p.Kill();
                        p.WaitForExit();
                        p.Close();
                    }
                    oldProcs = null;
                    Thread.Sleep(500);
                    lblTip.Text = "正在解压更新文件及覆盖原有文件...75%";
                    // Refresh forces the label to repaint immediately, because the unzip that
                    // follows blocks the UI thread.
                    lblTip.Refresh();
                    Thread.Sleep(500);
                    UnZipClass.UnZip(downloadFilePath, pathPos, _zipPassword);
                    Thread.Sleep(500);
                    lblTip.Text = "更新完成，正在启动主程序...100%";
                }
            }
            catch (Exception ex)
            {
                // Any failure in the URL check, download, kill or unzip is logged and then ends
                // the whole application, not just this form.
                this.WriteLog(ex.Message);
                MessageBox.Show("升级失败，请检查升级日志，确定失败原因后再升级!", RetailGlobal.AppTitle);
                Application.Exit();
            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="message"></param>
        private void WriteLog(string message)
        {
            // Appends one timestamped, tab-separated line to the daily log using GB2312. Errors
            // are swallowed so that logging cannot raise a second exception inside the update's
            // catch block.
            try
            {
                //日志
                using (StreamWriter sw = new StreamWriter(_logFile, true, Encoding.GetEncoding("GB2312")))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    sw.Close();
                }
            }
            catch
            { }
        }

        private void FrmLoginSelectSetup_KeyDown(object sender, KeyEventArgs e)
        {
            // The function keys mirror the button captions. F2 still reaches scale setup even
            // though the designer hides that button.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;

                case Keys.F1:
                    btnFrontSetup_Click(sender, e);
                    break;

                case Keys.F2:
                    btnBalanceSetup_Click(sender, e);
                    break;

                case Keys.F3:
                    btnPopularGoodsSetup_Click(sender, e);
                    break;


            }
        }
        /// <summary>
        /// Unlike the other two entries, a refused GSellingGoods grant only shows the message and
        /// leaves this form open.
        /// </summary>
        private void btnPopularGoodsSetup_Click(object sender, EventArgs e)
        {


            string sGrant = "";
            string sCasherD = RetailGlobal.CashierNo;

            if (!Gfunc.PosCheckGrant(ref sCasherD, PosGrant.GSellingGoods, ref sGrant))
            {
                MessageBox.Show(sGrant, RetailGlobal.AppTitle);
                return;
            }


            FrmSetupPopularGoods frm = new FrmSetupPopularGoods();
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                Gfunc.InitSysVar(InitParamType.LocalParam, true);
            }
            
            this.Close();
        }
    }
}
