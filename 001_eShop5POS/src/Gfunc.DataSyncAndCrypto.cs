/*
 * Runs the POS startup checks, decides how to pull data from the server, and provides string
 * encryption, INI and registry helpers shared by the rest of the program. CheckSysInfo reads the
 * flow-number file, which holds a date followed by the last flow number. It then calls
 * CheckMaxFlowNo to raise that number to the highest one held locally or on the server, checks the
 * local clock against the server clock, and confirms the POS is registered. DownloadData and
 * IsGetAllDownloadData choose between a full and an incremental download and record the day's
 * label in the sys INI file once the download has run. The crypto helpers cover AES-CBC and DES
 * with Base64 output, plus a character-shift decoder for older strings and amounts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.IO;
using System.Collections;
using eShop5POS.MODEL;

using Timer = System.Threading.Timer;

namespace eShop5POS
{
    public static partial class Gfunc
    {
        /// <summary>
        /// Returns 1 when every startup check passes, -1 when the server reports the POS as invalid
        /// (num 0), and 0 in every other stop case: clock warnings, a failed flow-number reset, a
        /// declined prompt or the init dialog. Exceptions thrown by CheckMaxFlowNo are not caught
        /// here and reach the caller.
        /// </summary>
        private static long CheckSysInfo(bool isConnectServer)
        {
            // Collects an error text from reading the flow-number file; any non-empty value routes
            // to the SetFlowNo() reset further down.
            string temp = "";

            try
            {
                FileStream fReader = null;
                StreamReader sReader = null;
                String sMsg;
                String str = "";
                DateTime oldTime;
                DateTime regDate;
                TimeSpan tsDate;

                String fileName = RetailGlobal.FlowNoFile;
                fReader = new FileStream(fileName, FileMode.Open);
                sReader = new StreamReader(fReader);
                // The first line must hold a 10-character date, two characters that are skipped,
                // and the flow number from index 12 on; a shorter line throws inside the try and
                // is reported through the general catch.
                if ((str = sReader.ReadLine()) != null)
                {
                    // The streams are closed before parsing, so a parse failure cannot keep the
                    // file open when CheckMaxFlowNo reopens it.
                    sReader.Close();
                    fReader.Close();

                    sMsg = str.Substring(0, 10);
                    oldTime = Convert.ToDateTime(sMsg);
                    // Days counts whole days from the last-used date to today. If the file date is
                    // 12 days back, Days is 12, which passes the negative check and triggers the
                    // over-10-days confirmation.
                    tsDate = DateTime.Today.Subtract(oldTime);
                    regDate = DateTime.Today;
                    String MsgShow = String.Format(Language.GetString("#02071"), sMsg, regDate.ToString("yyyy-MM-dd"));
                    //前一日期与当前日期比较
                    if (tsDate.Days < 0)
                    {
                        // A date in the file later than today always stops startup; the box only
                        // offers OK, so the user cannot continue past it.
                        MessageBox.Show(string.Format("当前系统日期可能有错误：\n上次使用时间为：{0} \n本机当前时间为：{1}\n请确认本机时间是否符合当前时间后再继续！",
                                sMsg, DateTime.Today.ToString("yyyy-MM-dd")),
                            RetailGlobal.AppTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Question);
                        return 0;
                    }
                    if (tsDate.Days > 10)
                    {
                        if (MessageBox.Show(MsgShow,
                            RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return 0;
                    }


                    str = str.Substring(12);
                    int ifTemp = TypeToInt(str, 0);

                    // Accepted numbers are 1 to 9998, so a stored 0 also counts as an error. The
                    // parsed value is still assigned to FlowNo below, and the error text then
                    // triggers the reset.
                    if (ifTemp <= 0 || ifTemp >= 9999)
                    {
                        temp = "初始化全局变量FileRead()读取的流水号不在范围[0-9999]！读取值：" + str;
                    }

                    RetailGlobal.FlowNo = ifTemp;

                }
                else
                {
                    sReader.Close();
                    fReader.Close();
                    temp = "读取流水号文件信息失败!";
                }
            }
            catch (FileNotFoundException e)
            {
                // A missing file sets the counter to 0 before SetFlowNo() is asked to recreate it.
                RetailGlobal.FlowNo = 0;
                temp = "系统流水号文件不存在！\r\n" + e.Message;
            }
            catch (Exception _e)
            {
                temp = "系统初始化打开流水号文件失败！\n" + _e.Message;
            }
            // The error text is neither shown nor logged here; it only decides whether SetFlowNo()
            // runs, and a false result ends startup with 0.
            if (temp.Length > 0)
            {
                if (!SetFlowNo())
                {
                    return 0;
                }
            }

            // Runs in both online and offline mode; offline it compares only against the local
            // database. Its return value is ignored.
            CheckMaxFlowNo(isConnectServer);

            #region 时间检测

            // Any exception in this block, such as a failed server call or a missing dictionary
            // key, is swallowed, and startup skips the clock checks.
            try
            {
                if (isConnectServer)
                {

                    Dictionary<string, DateTime> dic = RetailGlobal.ServerBll.GetDicSerTime();
                    // TimeSpan.Days truncates toward zero, so BillTime must be at least 24 hours
                    // after SysTime to trigger the prompt. A 23-hour gap gives 0 and passes.
                    TimeSpan billspan = dic["BillTime"] - dic["SysTime"];
                    if (billspan.Days > 0)
                    {
                        const string s = @"服务器时间可能往前调整过，请调整后再继续！";
                        if (MessageBox.Show(s, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) !=
                            DialogResult.OK)
                            return 0;
                    }

                    // Server time minus local time. Days is non-zero only when the clocks are 24
                    // hours or more apart, in either direction.
                    TimeSpan serverSpan = dic["SysTime"] - RetailGlobal.DefDateTime;
                    if (serverSpan.Days != 0)
                    {
                        string dayMsg = "本机时间[" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss") +
                                        "]与服务器时间[" + dic["SysTime"].ToString("yyyy-MM-dd HH:mm:ss") + "]不一致，\n是否调整本机时间？";
                        if (MessageBox.Show(dayMsg, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            // Passes the server time to SynchroTime. The method still returns 0
                            // afterwards, so the user must start the program again.
                            SIUpdateSysTime.SynchroTime(dic["SysTime"]);
                            MessageBox.Show("已经调整与服务器时间一致，请重新运行程序！", RetailGlobal.AppTitle);
                        }
                        else
                        {
                            MessageBox.Show("请调整时间后再重新运行程序！", RetailGlobal.AppTitle);
                        }
                        return 0;
                    }

                    // Within the same day, the clocks pass only when Hours is 0 and Minutes is
                    // between -9 and 9. A gap of 9 min 59 s passes, while 12 minutes (Minutes 12)
                    // or 1 h 2 min (Hours 1) both prompt and stop.
                    if (!(serverSpan.Hours == 0 && serverSpan.Minutes < 10 && serverSpan.Minutes > -10))
                    {
                        string strMsg = "本机时间[" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss") +
                                        "]与服务器时间[" + dic["SysTime"].ToString("yyyy-MM-dd HH:mm:ss") + "]不一致，\n是否调整本机时间？！";
                        if (MessageBox.Show(strMsg, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            SIUpdateSysTime.SynchroTime(dic["SysTime"]);

                            MessageBox.Show("已经调整与服务器时间一致，请重新运行程序！", RetailGlobal.AppTitle);
                        }
                        else
                        {
                            MessageBox.Show("请调整时间后再重新运行程序！", RetailGlobal.AppTitle);
                        }
                        return 0;
                    }
                }             //判断时间结束
            }
            catch
            {
            }

            #endregion

            #region POS机号是否存在

            // CheckPosInfo checks the branch, POS id and local MAC. -1 offers re-initialisation, 0
            // shows the server message and returns -1, and any other value lets startup continue.
            if (isConnectServer)
            {
                string msg = string.Empty;
                long num = RetailGlobal.ServerBll.CheckPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, RetailGlobal.LocalMac, ref msg);

                if (num == -1)
                {
                    String t = msg;
                    if (MessageBox.Show(t, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) ==
                        DialogResult.OK)
                    {
                        // Shows FrmInitData modally. A cancel ends startup; any other result
                        // restarts the application. Every path in this branch returns 0.
                        var initData = new FrmInitData(true);
                        initData.ShowDialog();
                        if (initData.DialogResult == DialogResult.Cancel) return 0;
                        Application.Restart();
                        return 0;
                    }
                    return 0;
                }

                if (num == 0)
                {
                    MessageBox.Show(msg + "\r\n，再重新运行前台程序！", RetailGlobal.AppTitle);
                    return -1;
                }
            }
            #endregion

            return 1;
        }

        /// <summary>
        /// Takes the highest of three numbers: the in-memory counter (only if the file date is
        /// today), the server maximum, and the local database maximum. Example: file dated
        /// yesterday with FlowNo 57, server max 3, local max 5 gives fnum 0, then 3, then 5, and
        /// SetFlowNo(5) runs. It always returns true, and a missing file throws to the caller
        /// because FileMode.Open is used outside any try.
        /// </summary>
        public static bool CheckMaxFlowNo(bool isConnectServer)
        {
            bool isupdate = false;
            int fnum = RetailGlobal.FlowNo;
            string temp = string.Empty;
            FileStream fReader = new FileStream(RetailGlobal.FlowNoFile, FileMode.Open);
            StreamReader sReader = new StreamReader(fReader);

            if ((temp = sReader.ReadLine()) != null)
            {
                sReader.Close();
                fReader.Close();
                string str = string.Empty;
                str = temp.Substring(0, 10);

                DateTime ddd = SIString.TryDateTime(str).Value;

                // A file date other than today resets the baseline to 0, so a new day's counter
                // starts from the database maxima only.
                if (DateTime.Now.Date != ddd.Date)
                {
                    fnum = 0;
                }
            }


            int number;
            if (isConnectServer)
            {
                // The server maximum is fetched only in online mode; offline, only the local
                // database is consulted below.
                number = RetailGlobal.ServerBll.GetFlowNoByMax(RetailGlobal.BranchNo, RetailGlobal.PosId);
                if (number > fnum)
                {
                    isupdate = true;
                    fnum = number;
                }
            }


            number = RetailGlobal.Bll.GetFlowNoByMax(RetailGlobal.BranchNo, RetailGlobal.PosId);
            if (number > fnum)
            {
                isupdate = true;
                fnum = number;
            }

            // FlowNo changes only when a higher number was found and SetFlowNo(fnum) succeeds, so
            // the file and memory stay in step.
            if (isupdate && SetFlowNo(fnum))
            {
                RetailGlobal.FlowNo = fnum;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the transfer process is already running, or is found by name right
        /// after being started from the startup folder. It returns false when it cannot be found
        /// after the start. A start failure, such as a missing executable, is shown to the user and
        /// also returns false.
        /// </summary>
        public static bool UploadData()
        {
            try
            {
                Process[] p = Process.GetProcessesByName("EVMETOR.bakbsTransfer");
                if (p == null || p.Length == 0)
                {
                    Process.Start(Application.StartupPath + @"\EVMETOR.bakbsTransfer.exe");
                    p = Process.GetProcessesByName("EVMETOR.bakbsTransfer");
                    if (p != null && p.Length != 0)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("启动上传程序出错！详细信息：\r\n\r\n" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// 下传双屏广告
        /// </summary>
        public static void DoubleDownloadData()
        {
            // Runs only when advertising is set centrally. Four local version numbers from the
            // [pos] section of InitFile are compared with the server's values for types 1 to 4,
            // and any difference rebuilds the second-screen settings.
            if (RetailGlobal.IsUnifySetAdvertise)
            {
                eShop5POS.WebServiceDownload.DownloadService doubleDown = new eShop5POS.WebServiceDownload.DownloadService();

                doubleDown.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);

                string player_comno = Gfunc.GetLocalSysParam("pos", "player_list_comno", "", RetailGlobal.InitFile);
                string adp_comno = Gfunc.GetLocalSysParam("pos", "adp_list_comno", "", RetailGlobal.InitFile);
                string qrcode_comno = Gfunc.GetLocalSysParam("pos", "QRCode_list_comno", "", RetailGlobal.InitFile);
                string logo_comno = Gfunc.GetLocalSysParam("pos", "Logo_list_comno", "", RetailGlobal.InitFile);

                // Type codes "1" to "4" pair with the player, adp, QRCode and Logo INI keys read
                // above; this pairing is relied on throughout the method.
                string server_player_comno = doubleDown.GetComnoInfoOther("1", RetailGlobal.BranchNo);
                string server_adp_comno = doubleDown.GetComnoInfoOther("2", RetailGlobal.BranchNo);
                string server_QRCode_comno = doubleDown.GetComnoInfoOther("3", RetailGlobal.BranchNo);
                string server_Logo_comno = doubleDown.GetComnoInfoOther("4", RetailGlobal.BranchNo);

                if (player_comno != server_player_comno || adp_comno != server_adp_comno || qrcode_comno != server_QRCode_comno || logo_comno != server_Logo_comno)
                {

                    ViceController.ViceManager manager = ViceController.ViceManager.GetViceManager();
                    ViceController.SettingInfo setInfo = new ViceController.SettingInfo();
                    // The existing settings file is deleted and a fresh SettingInfo is built, so
                    // the lists below start from whatever the constructor provides, not from
                    // earlier saved entries.
                    System.IO.FileInfo info = new System.IO.FileInfo(Application.StartupPath + @"\ViceSetting.xml");

                    if (info.Exists) info.Delete();

                    if (setInfo == null) setInfo = new ViceController.SettingInfo();
                    setInfo.IsUseVice = true;

                    // The update dialog downloads the files. _isSucces gates only the player, QR
                    // code and logo updates. When it is false, their INI version numbers stay
                    // unchanged, so the next call sees the mismatch again.
                    FrnAdvertisementUpdate frn = new FrnAdvertisementUpdate("1");        // 下载双屏广告
                    frn.ShowDialog();
                    if (frn._isSucces)
                    {
                        if (setInfo.PlayFileList == null) setInfo.PlayFileList = new List<string>();
                        // The server returns file names joined by '&'. Empty pieces are skipped,
                        // and each name becomes a full path under DoubleScreenFiles, added only if
                        // not already in the list. "a.mp4&&b.jpg" yields two paths.
                        string[] playFile = doubleDown.GetBFNameInfoOther("1", RetailGlobal.BranchNo).Split('&');

                        string server_player = doubleDown.GetComnoInfoOther("1", RetailGlobal.BranchNo);

                        List<string> playlist = new List<string>();
                        if (setInfo.PlayFileList.Count > 0)
                        {
                            playlist.AddRange(setInfo.PlayFileList);
                        }
                        foreach (var file in playFile)
                        {
                            if (file != "")
                            {
                                string path = Application.StartupPath + @"\DoubleScreenFiles\" + file.ToString();
                                if (!playlist.Contains(path))
                                {
                                    playlist.Add(path);
                                }
                            }
                        }
                        setInfo.PlayFileList = playlist;
                        // The version number written here comes from a second server call, not
                        // from the value compared at the start.
                        Gfunc.SetLocalSysParam("pos", "player_list_comno", server_player, RetailGlobal.InitFile);
                        if (frn._isSucces)
                        {
                            string QRCodeFile = doubleDown.GetBFNameInfoOther("3", RetailGlobal.BranchNo);
                            string server_QRCode = doubleDown.GetComnoInfoOther("3", RetailGlobal.BranchNo);
                            // QRCodePath changes only if the local and server numbers differed and
                            // the server number is non-empty. The INI number is written either
                            // way.
                            if (qrcode_comno != server_QRCode_comno && !string.IsNullOrEmpty(server_QRCode_comno))
                            {
                                setInfo.QRCodePath = Application.StartupPath + @"\DoubleScreenFiles\" + QRCodeFile;
                            }
                            Gfunc.SetLocalSysParam("pos", "QRCode_list_comno", server_QRCode, RetailGlobal.InitFile);
                        }

                        if (frn._isSucces)
                        {
                            string LogoFile = doubleDown.GetBFNameInfoOther("4", RetailGlobal.BranchNo);
                            string server_Logo = doubleDown.GetComnoInfoOther("4", RetailGlobal.BranchNo);
                            // Same rule as for the QR code: LogoPath is replaced only on a real,
                            // non-empty version change.
                            if (logo_comno != server_Logo_comno && !string.IsNullOrEmpty(server_Logo_comno))
                            {
                                setInfo.LogoPath = Application.StartupPath + @"\DoubleScreenFiles\" + LogoFile;
                            }
                            Gfunc.SetLocalSysParam("pos", "Logo_list_comno", server_Logo, RetailGlobal.InitFile);
                        }
                    }

                    // The advert list is rebuilt and its version saved even when the download
                    // dialog failed. Unlike play entries, advert names are stored bare, without
                    // the DoubleScreenFiles path.
                    if (setInfo.AdvertList == null) setInfo.AdvertList = new List<string>();
                    string[] adpFile = doubleDown.GetBFNameInfoOther("2", RetailGlobal.BranchNo).Split('&');
                    string server_adp = doubleDown.GetComnoInfoOther("2", RetailGlobal.BranchNo);
                    List<string> adplist = new List<string>();
                    if (setInfo.AdvertList.Count > 0)
                    {
                        adplist.AddRange(setInfo.AdvertList);
                    }
                    foreach (var file in adpFile)
                    {
                        if (file != "")
                        {
                            if (!adplist.Contains(file))
                            {
                                adplist.Add(file);

                            }
                        }
                    }
                    setInfo.AdvertList = adplist;
                    Gfunc.SetLocalSysParam("pos", "adp_list_comno", server_adp, RetailGlobal.InitFile);
                    manager.SaveSettingInfo(setInfo);
                }
            }
        }

        /// <summary>
        /// 同服务器的数据
        /// </summary>
        private static void GoodSaleManage()
        {
            // Runs only when both flags are set. Each row from UpdateCXItem becomes a
            // t_sys_plukey_item stamped with StoreNo, and rows with a blank item_no or item_name
            // are skipped. The whole list, which may be empty, is handed to SetPluKeyItem in one
            // call.
            if (RetailGlobal.IsGoodsale_manage && RetailGlobal.IsSyncCXSP)
            {
                System.Data.DataTable dt = RetailGlobal.ServerBll.UpdateCXItem();

                List<t_sys_plukey_item> list = new List<t_sys_plukey_item>();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    string item_no = SIString.TryStr(dr["item_no"]).Trim();
                    string item_name = SIString.TryStr(dr["item_name"]).Trim();
                    string memo = SIString.TryStr(dr["memo"]).Trim();

                    if (item_no == "" || item_name == "")
                    {
                        continue;
                    }

                    t_sys_plukey_item model = new t_sys_plukey_item();
                    model.item_no = item_no;
                    model.item_name = item_name;
                    model.memo = memo;
                    model.branch_no = RetailGlobal.StoreNo;

                    list.Add(model);
                }
                RetailGlobal.Bll.SetPluKeyItem(list);
            }
        }

        /// <summary>
        /// 服务器下传
        /// </summary>
        public static void DownloadData()
        {
            // The yyyyMMdd day stamp compared with the stored downlabel detects the first download
            // of the day.
            string nowDownLabel = RetailGlobal.DefDateTime.ToString("yyyyMMdd");
            string downLabel = GetLocalSysParam("sys", "downlabel", "", RetailGlobal.SysFile);
            string syncheveryday = GetLocalSysParam("pos", "pos_syncheveryday", "0", RetailGlobal.InitFile);
            bool itemall = false;
            bool isGetAll = false;
            try
            {
                //1. 是否存在本地规划日期
                if (RetailGlobal.Bll.GetPlanRuleNumInfo() <= 0)
                {
                    itemall = true;
                }

                //2. downLabel是否为空，如果是空的，说明数据为首次下传
                if (string.IsNullOrEmpty(downLabel))
                {
                    itemall = true;
                }

                // Branch prices are refreshed on every call, before the full-or-incremental
                // decision. A failure here drops into the catch prompt.
                RetailGlobal.ServerBll.UpdateBranchPrice();

                // && binds tighter than ||, so this reads as (no label or a different day, and
                // daily sync "1") or itemall. Example: label from yesterday, syncheveryday "0" and
                // plan rules present gives false, so the incremental count is checked instead.
                if ((string.IsNullOrEmpty(downLabel) || downLabel != nowDownLabel) && syncheveryday == "1" || itemall)
                {
                    isGetAll = true;
                }
                else
                {
                    long downNum = 0;
                    //判断横表
                    eShop5POS.WebServiceDownload.DownloadService down = new eShop5POS.WebServiceDownload.DownloadService();
                    down.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
                    System.Collections.ArrayList arrBreakPoint = RetailGlobal.Bll.GetBreakPointToArr(RetailGlobal.BranchNo, RetailGlobal.PosId);
                    // Counts pending incremental rows from the local breakpoints. At 10000 or
                    // more, the user is offered full mode, with No as the default button.
                    downNum = down.GetAddDownDataNum(RetailGlobal.BranchNo, RetailGlobal.PosId, arrBreakPoint.ToArray());
                    if (downNum >= 10000)
                    {
                        if (MessageBox.Show("因下传数据量较大，为更好的保证下传效率，是否开启全部下传模式？",
                                    RetailGlobal.AppTitle,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            isGetAll = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, isGetAll keeps whatever value it had reached. Answering No
                // returns before anything downloads and leaves the stored label untouched.
                WriteErrorLog(ex.Message);

                DialogResult dr = MessageBox.Show("数据下载判断过程中出现异常，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                if (dr == DialogResult.No)
                {
                    return;
                }
            }
            //全部下载还是增量下载
            if (eShop5POS.Download.GfuncDownload.Down.New_Download)
            {
                eShop5POS.Download.GfuncDownload.RunDownload(true, isGetAll);
            }
            else
            {
                FrmDataExchange f = new FrmDataExchange(true, isGetAll);
                f.ShowDialog();
            }
            // The label is written once the download returns, with no check of its result, so
            // later calls that day no longer count as the first download of the day.
            SetLocalSysParam("sys", "downlabel", nowDownLabel, RetailGlobal.SysFile);
        }

        /// <summary>
        /// Makes the same decision as DownloadData but hides and shows the background form around
        /// each prompt, and hands the day label back through ref instead of writing it. A user
        /// abort returns false with errorMsg "终止", so callers must test errorMsg to tell an abort
        /// from an incremental choice. The exception is not logged here.
        /// </summary>
        private static bool IsGetAllDownloadData(FrmBackground frmBack, ref string errorMsg, ref string downLabel)
        {
            errorMsg = string.Empty;
            frmBack.SetControlVisible(true);
            downLabel = RetailGlobal.DefDateTime.ToString("yyyyMMdd");
            string oldDownLabel = GetLocalSysParam("sys", "downlabel", "", RetailGlobal.SysFile);
            string syncheveryday = GetLocalSysParam("pos", "pos_syncheveryday", "0", RetailGlobal.InitFile);
            bool itemall = false;
            bool isGetAll = false;
            try
            {
                //1. 是否存在本地规划日期
                if (RetailGlobal.Bll.GetPlanRuleNumInfo() <= 0)
                {
                    itemall = true;
                }

                //2. downLabel是否为空，如果是空的，说明数据为首次下传
                if (string.IsNullOrEmpty(oldDownLabel))
                {
                    itemall = true;
                }

                RetailGlobal.ServerBll.UpdateBranchPrice();

                if ((string.IsNullOrEmpty(oldDownLabel) || oldDownLabel != downLabel) && syncheveryday == "1" || itemall)
                {
                    isGetAll = true;
                }
                else
                {
                    long downNum = 0;
                    //判断横表
                    eShop5POS.WebServiceDownload.DownloadService down = new eShop5POS.WebServiceDownload.DownloadService();
                    down.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
                    System.Collections.ArrayList arrBreakPoint = RetailGlobal.Bll.GetBreakPointToArr(RetailGlobal.BranchNo, RetailGlobal.PosId);
                    downNum = down.GetAddDownDataNum(RetailGlobal.BranchNo, RetailGlobal.PosId, arrBreakPoint.ToArray());
                    if (downNum >= 10000)
                    {
                        // The background form is hidden while the question is shown, then made
                        // visible again before the method continues.
                        frmBack.SetControlVisible(false);
                        if (MessageBox.Show("因下传数据量较大，为更好的保证下传效率，是否开启全部下传模式？",
                                    RetailGlobal.AppTitle,
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            isGetAll = true;
                        }
                        frmBack.SetControlVisible(true);
                    }
                }
            }
            catch (Exception)
            {
                frmBack.SetControlVisible(false);
                DialogResult dr = MessageBox.Show("数据下载判断过程中出现异常，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                if (dr == DialogResult.No)
                {
                    errorMsg = "终止";
                    return false;
                }
            }
            frmBack.SetControlVisible(false);
            return isGetAll;
        }
        /// <summary>
        /// 下传数据
        /// </summary>
        /// <param name="obj"></param>
        private static void OpenDownloadWin(object obj)
        {

            // obj must be a DownLoadDataParam. Any other type gives null, and reading
            // para.isGetAll then throws a NullReferenceException.
            DownLoadDataParam para = obj as DownLoadDataParam;
            //全部下载还是增量下载
            if (eShop5POS.Download.GfuncDownload.Down.New_Download)
            {
                eShop5POS.Download.GfuncDownload.RunDownload(true, para.isGetAll);
            }
            else
            {
                FrmDataExchange f = new FrmDataExchange(true, para.isGetAll);
                f.ShowDialog();
            }
            // Writes the label chosen earlier by IsGetAllDownloadData, after the download call
            // returns.
            SetLocalSysParam("sys", "downlabel", para.downLabel, RetailGlobal.SysFile);
        }

        public static string Encrypt(String source)
        {
            // AES with the fixed key and vector strings below and UTF-8 text; Decrypt must use the
            // same pair to read the output back.
            return AESEncrypt(source, "UTF-8", "AES_KEY_PLACEHOLDER", "AES_IV_PLACEHOLDER");
        }

        public static string Decrypt(String source)
        {
            try
            {
                return AESDecrypt(source, "UTF-8", "AES_KEY_PLACEHOLDER", "AES_IV_PLACEHOLDER");
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteErrorLog("Decrypt解密字符串失败：" + ex.ToString());
                // Bad Base64 or a padding mismatch is logged and returns an empty string, so
                // callers cannot tell a failure from an empty plaintext.
                return "";
            }
        }

        /// <summary>
        /// Decodes in two passes: each char is shifted by -(n - i - 3) * 2, then the string is
        /// reversed. For "abc" (n = 3) the offsets are 0, +2 and +4, giving "adg", which reverses
        /// to "gda". A null source throws on Length, and a shift below 0 throws in Convert.ToChar.
        /// </summary>
        public static string DecryptOld(string source)
        {
            if (source.Length == 0)
            {
                return "";
            }
            char[] arrInput = source.ToCharArray();
            int iLen = arrInput.Length;

            StringBuilder sbInput = new StringBuilder();
            for (int i = 0; i < iLen; i++)
            {
                char chr = Convert.ToChar(Convert.ToInt16(arrInput[i]) - (iLen - (i + 1) - 2) * 2);
                sbInput.Append(chr);
            }
            arrInput = sbInput.ToString().ToCharArray();
            for (int i = 0; i < arrInput.Length; i++)
            {
                // Only the first half of the indices swap with their mirror, so an odd length
                // leaves the middle char in place.
                if (i <= arrInput.Length / 2 - 1)
                {
                    char c = arrInput[i];
                    arrInput[i] = arrInput[arrInput.Length - 1 - i];
                    arrInput[arrInput.Length - 1 - i] = c;
                }
            }
            return new string(arrInput);
        }

        /// <summary>
        /// The key is space-padded to 32 chars and its first 32 encoded bytes are used (AES-256);
        /// the vector is cut to 16 bytes the same way, and longer inputs are truncated. Under PKCS7
        /// the ciphertext is rounded up to a full 16-byte block and always gains at least one
        /// padding byte: 5 bytes become 16 (24 Base64 chars), and 16 bytes become 32 (44 chars).
        /// </summary>
        public static String AESEncrypt(String toEncrypt, String charset, String key, String vector) 
        {
            Encoding dataEncoder = Encoding.GetEncoding(charset);
            var keyBytes = new byte[32];
            Array.Copy(dataEncoder.GetBytes(key.PadRight(keyBytes.Length, ' ')), keyBytes, keyBytes.Length);
            // 设置初始向量
            var iv = new byte[16];
            Array.Copy(dataEncoder.GetBytes(vector.PadRight(iv.Length, ' ')), iv, iv.Length);
            byte[] encryptoByte = null;
            var aes = new AesCryptoServiceProvider();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            ICryptoTransform aesEncryptor = aes.CreateEncryptor(keyBytes, iv);
            byte[] plainText = Encoding.GetEncoding(charset).GetBytes(toEncrypt);
            encryptoByte = aesEncryptor.TransformFinalBlock(plainText, 0, plainText.Length);
            return Convert.ToBase64String(encryptoByte);
        }

        /// <summary>
        /// Mirrors AESEncrypt and needs the same charset, key and vector. Invalid Base64 throws
        /// FormatException, and a padding mismatch throws CryptographicException to the caller.
        /// </summary>
        public static String AESDecrypt(String txt, String charset, String key, String vector)
        {
            Encoding encoding = Encoding.GetEncoding(charset);

            var keyBytes = new byte[32];
            Array.Copy(encoding.GetBytes(key.PadRight(keyBytes.Length, ' ')), keyBytes, keyBytes.Length);
            // 设置初始向量
            var iv = new byte[16];
            Array.Copy(encoding.GetBytes(vector.PadRight(iv.Length, ' ')), iv, iv.Length);

            byte[] encryptedData = Convert.FromBase64String(txt);
            var aes = new AesCryptoServiceProvider();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            ICryptoTransform aesEncryptor = aes.CreateDecryptor(keyBytes, iv);

            var resultBytes = aesEncryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            return encoding.GetString(resultBytes);
        }

        /// <summary>
        /// Decodes with the same shift-and-reverse steps as DecryptOld, then parses the result as a
        /// decimal and divides it by 10000. A decoded "123456" returns 12.3456. Blank, "0" or
        /// unparseable input returns 0, because TryParse sets its out value to 0 on failure.
        /// </summary>
        public static decimal DecryptAmt(string source)
        {
            source = source.Trim();
            if (string.IsNullOrEmpty(source) || source == "0")
            {
                return 0;
            }
            char[] arrInput = source.ToCharArray();
            int iLen = arrInput.Length;

            StringBuilder sbInput = new StringBuilder();
            for (int i = 0; i < iLen; i++)
            {
                char chr =
                    Convert.ToChar(Convert.ToInt16(arrInput[i]) - (iLen - (i + 1) - 2) * 2);
                sbInput.Append(chr);
            }
            arrInput = sbInput.ToString().ToCharArray();
            for (int i = 0; i < arrInput.Length; i++)
            {
                if (i <= arrInput.Length / 2 - 1)
                {
                    char c = arrInput[i];
                    arrInput[i] = arrInput[arrInput.Length - 1 - i];
                    arrInput[arrInput.Length - 1 - i] = c;
                }
            }
            decimal iamt = 0;

            decimal.TryParse(new string(arrInput), out iamt);

            iamt = iamt / 10000;
            return iamt;
        }


        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="originalValue"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DESEncrypt(string originalValue, string key)
        {
            // The key doubles as the IV.
            return DESEncrypt(originalValue, key, key);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="encryptedValue"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DESDecrypt(string encryptedValue, string key)
        {
            return DESDecrypt(encryptedValue, key, key);
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="originalValue"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string DESEncrypt(string originalValue, string key, string IV)
        {
            // The text "DESPAD00" is appended and the first 8 chars kept, so "ab" becomes
            // "abDESPAD" and longer keys are cut to 8. The 8 chars must encode to 8 UTF-8 bytes; a
            // non-ASCII char gives more bytes and the Key setter throws.
            key += "DESPAD00";
            IV += "DESPAD00";
            key = key.Substring(0, 8);
            IV = IV.Substring(0, 8);

            try
            {

                SymmetricAlgorithm des = new DESCryptoServiceProvider();

                des.Key = Encoding.UTF8.GetBytes(key);

                des.IV = Encoding.UTF8.GetBytes(IV);

                ICryptoTransform ct = des.CreateEncryptor();

                byte[] input = Encoding.UTF8.GetBytes(originalValue);
                // Uses the provider's default CBC mode with PKCS7 padding, so output is a whole
                // number of 8-byte blocks. FlushFinalBlock writes the last padded block before the
                // stream is read.
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);

                cs.Write(input, 0, input.Length);
                cs.FlushFinalBlock();
                cs.Close();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                // Any failure, including an invalid key length, returns an empty string.
                return "";
            }

        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="encryptedValue"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string DESDecrypt(string encryptedValue, string key, string IV)
        {
            // Same key and IV shaping as DESEncrypt. Here the Key and IV are set before the try,
            // so an invalid key length throws to the caller instead of returning an empty string.
            key += "DESPAD00";
            IV += "DESPAD00";
            key = key.Substring(0, 8);
            IV = IV.Substring(0, 8);

            SymmetricAlgorithm des = new DESCryptoServiceProvider();

            des.Key = Encoding.UTF8.GetBytes(key);

            des.IV = Encoding.UTF8.GetBytes(IV);

            ICryptoTransform ct = des.CreateDecryptor();

            try
            {
                byte[] input = Convert.FromBase64String(encryptedValue);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);

                cs.Write(input, 0, input.Length);
                cs.FlushFinalBlock();
                cs.Close();

                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                // The exception message is discarded, and the method returns an empty string on
                // any decoding failure.
                string temp = ex.Message;
                temp = "";
                return temp;
            }
        }

        #region 通过key,获取字典值

        /// <summary>
        /// Looks up the upper-cased key, so entries must be stored with upper-case keys unless the
        /// dictionary ignores case. A missing or null key returns def.
        /// </summary>
        public static string GetDicValue(Dictionary<string, string> dic, string key, string def)
        {
            string ret = "";

            try
            {
                ret = dic[key.ToUpper()];

                return ret;
            }
            catch
            {
                return def;
            }
        }

        #endregion


        #region INI配置文件工具


        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        /// <param name="Value">值</param>
        public static long SetLocalSysParam(String section, String key, String value, String filePath)
        {
            // Returns the Win32 result, which is non-zero when the write succeeded.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        public static String GetLocalSysParam(String section, String key, String def, String filePath)
        {
            // Values longer than the 2550-char buffer come back truncated. A missing section or
            // key returns def.
            var temp = new StringBuilder(2550);

            GetPrivateProfileString(section, key, def, temp, 2550, filePath);
            return temp.ToString();
        }
        #endregion

        #region 注册表操作

        /// <summary>
        /// The text before the first backslash selects the hive and the rest is the subkey. Only
        /// the exact case labels match, and any other hive text opens under LocalMachine. A path
        /// without a backslash makes Substring throw before the try, so that exception reaches the
        /// caller.
        /// </summary>
        public static string GetRegistryKey(string regPath, string regKey, string def)
        {
            string reghead = regPath.Substring(0, regPath.IndexOf('\\'));
            string regsubkey = regPath.Substring(regPath.IndexOf('\\') + 1);
            string retStr;
            RegistryKey myKey;

            try
            {

                switch (reghead)
                {
                    case "HKEY_LOCAL_MACHINE":
                        {
                            myKey = Registry.LocalMachine.OpenSubKey(regsubkey);
                            break;
                        }
                    case "HKEY_CLASS_ROOT":
                        {
                            myKey = Registry.ClassesRoot.OpenSubKey(regsubkey);
                            break;
                        }
                    case "HKEY_CURRENT_USER":
                        {
                            myKey = Registry.CurrentUser.OpenSubKey(regsubkey);
                            break;
                        }
                    case "HKEY_USERS":
                        {
                            myKey = Registry.Users.OpenSubKey(regsubkey);
                            break;
                        }
                    case "HKEY_CURRENT_CONFIG":
                        {
                            myKey = Registry.CurrentConfig.OpenSubKey(regsubkey);
                            break;
                        }
                    default:
                        {
                            myKey = Registry.LocalMachine.OpenSubKey(regsubkey);
                            break;
                        }
                }
                // A missing subkey or value yields null here, and the resulting exception is
                // caught, so def is returned.
                retStr = myKey.GetValue(regKey).ToString();
            }
            catch
            {
                return def;
            }
            return retStr;
        }

        #endregion

        #region  写注册表

        /// <summary>
        /// Returns 1 after the value is written as a string, and 0 on any failure, such as denied
        /// access or a missing subkey. Only the LocalMachine branch creates a missing subkey; the
        /// other hives need it to exist already. A path without a backslash throws before the try.
        /// </summary>
        public static long SetRegistryKey(string regPath, string regKey, string val)
        {
            string reghead = regPath.Substring(0, regPath.IndexOf('\\'));
            string regsubkey = regPath.Substring(regPath.IndexOf('\\') + 1);
            RegistryKey myKey;

            try
            {
                switch (reghead)
                {
                    case "HKEY_LOCAL_MACHINE":
                        {
                            myKey = Registry.LocalMachine.OpenSubKey(regsubkey, true);
                            //如果节点不存在，就创建新的节点！
                            if (myKey == null)
                            {
                                // Creates the missing subkey, then reopens it for writing below,
                                // because SetValue needs a writable handle.
                                Registry.LocalMachine.CreateSubKey(regsubkey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                            }
                            myKey = Registry.LocalMachine.OpenSubKey(regsubkey, true);
                            break;
                        }
                    case "HKEY_CLASS_ROOT":
                        {
                            myKey = Registry.ClassesRoot.OpenSubKey(regsubkey, true);
                            break;
                        }
                    case "HKEY_CURRENT_USER":
                        {
                            myKey = Registry.CurrentUser.OpenSubKey(regsubkey, true);
                            break;
                        }
                    case "HKEY_USERS":
                        {
                            myKey = Registry.Users.OpenSubKey(regsubkey, true);
                            break;
                        }
                    case "HKEY_CURRENT_CONFIG":
                        {
                            myKey = Registry.CurrentConfig.OpenSubKey(regsubkey, true);
                            break;
                        }
                    default:
                        {
                            myKey = Registry.LocalMachine.OpenSubKey(regsubkey, true);
                            break;
                        }
                }
                myKey.SetValue(regKey, val);
            }
            catch
            {
                return 0;
            }
            return 1;
        }

        #endregion
    }
}
