using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using Newtonsoft.Json;

namespace eShop5POS
{
    public static partial class Gfunc
    {
        #region 版本与升级
        /// <summary>
        /// 程序版本：POS.net.exe 文件信息的备注(Comments)，取不到为空
        /// </summary>
        public static string GetVersion()
        {
            try
            {
                return FileVersionInfo.GetVersionInfo(Application.ExecutablePath).Comments ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static bool CheckFor4DotVersion()
        {
            return Environment.Version.Major >= 4;
        }

        /// <summary>
        /// 服务器版本号大于本地时为真(去掉 V3/V4 后按整数比，任一为0不比)
        /// </summary>
        private static bool IsNewerVersion(string serverV, string localV)
        {
            int s = TypeToInt((serverV ?? "").Replace("V4", "").Replace("V3", "").Trim(), 0);
            int l = TypeToInt((localV ?? "").Replace("V4", "").Replace("V3", "").Trim(), 0);
            return s != 0 && l != 0 && s > l;
        }

        private const string UpdaterFile = "AutoUpdate.exe";

        /// <summary>
        /// 先更新升级程序本身：后台有更新的 AutoUpdate.exe 时下载覆盖；下载失败返回false，
        /// 后台无版本信息或不可达时照常启动
        /// </summary>
        private static bool AutoUpdatePOSUpdate()
        {
            string serverV;
            try
            {
                serverV = RetailGlobal.ServerBll.GetPosVersion(UpdaterFile);
            }
            catch (Exception ex)
            {
                WriteStartLog("取升级程序版本失败：" + ex.Message);
                return true;
            }
            string file = Application.StartupPath + "\\" + UpdaterFile;
            string localV = File.Exists(file) ? FileVersionInfo.GetVersionInfo(file).Comments : "";
            if (!IsNewerVersion(serverV, localV)) return true;
            try
            {
                string http = (RetailGlobal.HttpAddress ?? "").TrimEnd('/');
                string url = http + (http.ToLower().Contains("/eshop4ws") ? "/" : "/POS/") + UpdaterFile;
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(url, file);
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteErrorLog("下载升级程序失败：" + ex.Message);
                MessageBox.Show("下载升级程序失败，请重新启动程序！\r\n" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// 后台有新版前台程序且有升级程序时启动升级程序，返回true(本程序随即退出)
        /// </summary>
        private static bool CheckAutoUpdate()
        {
            string serverV;
            try
            {
                serverV = RetailGlobal.ServerBll.GetPosVersion("POS.net.exe");
            }
            catch (Exception ex)
            {
                WriteStartLog("取前台程序版本失败：" + ex.Message);
                return false;
            }
            string updater = Application.StartupPath + "\\" + UpdaterFile;
            if (!IsNewerVersion(serverV, GetVersion()) || !File.Exists(updater)) return false;
            MessageBox.Show("检测到有新版本程序[" + serverV + "]，将关闭系统进行升级！", RetailGlobal.AppTitle);
            Process.Start(updater);
            return true;
        }
        #endregion

        #region 启动检查
        private static string StartLogFile { get { return Application.StartupPath + "\\log\\StartLog.txt"; } }

        public static void WriteStartLog(string msg) { PosBll.AppendLog(StartLogFile, msg); }

        private static void DeleteStartLog()
        {
            try
            {
                if (File.Exists(StartLogFile)) File.Delete(StartLogFile);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 程序所在盘剩余空间不足100M时不启动
        /// </summary>
        private static bool CheckHardDiskSpace()
        {
            try
            {
                DriveInfo drive = new DriveInfo(Path.GetPathRoot(Application.StartupPath));
                if (drive.AvailableFreeSpace < 100L * 1024 * 1024)
                {
                    RetailGlobal.ErrMsg = string.Format("磁盘[{0}]剩余空间不足100M，请清理后再启动！", drive.Name);
                    return false;
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog("检查磁盘空间失败：" + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// 销售库备份到 databak\，并记下备份日期
        /// </summary>
        private static void SaleBak()
        {
            try
            {
                string dir = string.IsNullOrEmpty(RetailGlobal.BillFlowFile) ? Application.StartupPath + "\\databak\\" : RetailGlobal.BillFlowFile;
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                File.Copy(Application.StartupPath + "\\sale.db", Path.Combine(dir, "sale" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".db"), true);
                SetLocalSysParam("pos", "salebacktime", DateTime.Today.ToString("yyyy-MM-dd"), RetailGlobal.SysFile);
            }
            catch (Exception ex)
            {
                WriteErrorLog("销售数据备份失败：" + ex.Message);
            }
        }

        public static string GetLocalMac(bool withSeparator)
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                byte[] b = ni.GetPhysicalAddress().GetAddressBytes();
                if (b.Length == 6) return string.Join(withSeparator ? "-" : "", b.Select(x => x.ToString("X2")));
            }
            return "";
        }

        public static string GetIpAddress()
        {
            IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return ip == null ? "127.0.0.1" : ip.ToString();
        }
        #endregion

        #region Windows 键
        private delegate IntPtr LowLevelKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, LowLevelKeyboardProc lpfn, IntPtr hMod, uint dwThreadId);
        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);
        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        private static IntPtr _keyHook = IntPtr.Zero;
        private static LowLevelKeyboardProc _keyHookProc;

        /// <summary>
        /// enable 为 false 时屏蔽 Windows 键和菜单键，true 时交还
        /// </summary>
        public static void KeyLost(bool enable)
        {
            try
            {
                if (enable)
                {
                    if (_keyHook != IntPtr.Zero) UnhookWindowsHookEx(_keyHook);
                    _keyHook = IntPtr.Zero;
                    return;
                }
                if (_keyHook != IntPtr.Zero) return;
                _keyHookProc = (code, w, l) =>
                {
                    int vk = code >= 0 ? Marshal.ReadInt32(l) : 0;
                    return vk == 0x5B || vk == 0x5C || vk == 0x5D ? (IntPtr)1 : CallNextHookEx(IntPtr.Zero, code, w, l);
                };
                _keyHook = SetWindowsHookEx(13, _keyHookProc, GetModuleHandle(null), 0);
            }
            catch (Exception ex)
            {
                WriteErrorLog("设置Windows键失败：" + ex.Message);
            }
        }
        #endregion

        #region 许可与权限
        /// <summary>
        /// 许可证校验：向许可证服务登记本机，未获授权返回-1(ErrMsg 为原因)
        /// </summary>
        public static int LockCheck(bool showMsg)
        {
            LockOperResult<LockLoginResultData> rs = Register.LockLogin();
            if (rs.Code != LockOperResultCode.Success || rs.Data == null || rs.Data.State == LockState.Stopped || string.IsNullOrEmpty(rs.Data.LockNo))
            {
                RetailGlobal.ErrMsg = "许可证校验未通过，禁止登录！" + (string.IsNullOrEmpty(rs.Message) ? "" : "\r\n" + rs.Message);
                Register.WriteLcokLog(RetailGlobal.ErrMsg);
                if (showMsg) MessageBox.Show(RetailGlobal.ErrMsg, RetailGlobal.AppTitle);
                return -1;
            }
            RetailGlobal.LockNo = rs.Data.LockNo;
            RetailGlobal.SerialNo = rs.Data.SerialNo;
            RetailGlobal.LockCustomer = rs.Data.Customer;
            RetailGlobal.RegNum = rs.Data.RegNum;
            RetailGlobal.IsDemo = rs.Data.Type == LockType.Demo || rs.Data.State == LockState.Trial;
            return 1;
        }

        /// <summary>
        /// 收银员权限：t_sys_operator.cashier_grant 第 grant 位为 1 即有权。
        /// 返回 1 有权，0 无权，-1 无此人，-2 口令错(checkPwd 时)，-4 已停用
        /// </summary>
        public static long PosCheckGrant(string cashierNo, string pwd, PosGrant grant, bool checkPwd)
        {
            t_sys_operator oper = RetailGlobal.Bll.GetCashierInfo(cashierNo, RetailGlobal.BranchNo);
            if (oper == null) return -1;
            if (oper.oper_status == "1") return -4;
            if (checkPwd && (oper.oper_pw ?? "").Trim() != (pwd ?? "").Trim()) return -2;
            string grants = oper.cash_grant ?? "";
            int i = (int)grant - 1;
            return i >= 0 && i < grants.Length && grants[i] == '1' ? 1 : 0;
        }

        /// <summary>
        /// 当前收银员无此权限(或未指定)时请授权人输入工号和口令；成功时 cashierNo 改为授权人
        /// </summary>
        public static bool PosCheckGrant(ref string cashierNo, PosGrant grant, ref string msgString)
        {
            if (!string.IsNullOrEmpty(cashierNo) && PosCheckGrant(cashierNo, "", grant, false) == 1) return true;
            string operId = "", pwd = "";
            if (!InputGrantOper(string.Format("[{0}]需要授权", grant), ref operId, ref pwd))
            {
                msgString = "授权已取消";
                return false;
            }
            long r = PosCheckGrant(operId, pwd, grant, !RetailGlobal.IsPosGrantIgnorePwd);
            switch (r)
            {
                case 1:
                    cashierNo = operId;
                    msgString = "";
                    return true;
                case -1:
                    msgString = string.Format("授权人[{0}]不存在", operId);
                    break;
                case -2:
                    msgString = string.Format("授权人[{0}]口令错误", operId);
                    break;
                case -4:
                    msgString = string.Format("授权人[{0}]已停用", operId);
                    break;
                default:
                    msgString = string.Format("授权人[{0}]没有[{1}]权限", operId, grant);
                    break;
            }
            return false;
        }

        private static bool InputGrantOper(string title, ref string operId, ref string pwd)
        {
            using (Form f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(300, 130), MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, TopMost = true })
            {
                TextBox txtOper = new TextBox { Left = 110, Top = 15, Width = 160, MaxLength = 4 };
                TextBox txtPwd = new TextBox { Left = 110, Top = 50, Width = 160, PasswordChar = '*', Enabled = !RetailGlobal.IsPosGrantIgnorePwd };
                Button ok = new Button { Text = "确定", Left = 110, Top = 88, DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "取消", Left = 195, Top = 88, DialogResult = DialogResult.Cancel };
                f.Controls.AddRange(new Control[] { new Label { Text = "授权人工号", Left = 15, Top = 18, AutoSize = true }, txtOper, new Label { Text = "授权人口令", Left = 15, Top = 53, AutoSize = true }, txtPwd, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                if (f.ShowDialog() != DialogResult.OK) return false;
                operId = txtOper.Text.Trim();
                pwd = txtPwd.Text.Trim();
                return operId.Length > 0;
            }
        }

        /// <summary>
        /// 收银员退出
        /// </summary>
        public static void UserLogOut()
        {
            RetailGlobal.CashierNo = "";
            RetailGlobal.CashierName = "";
            RetailGlobal.CashierPassword = "";
        }
        #endregion

        #region 流水号
        private static DateTime? _flowDate;

        /// <summary>
        /// flowno.isf 的日期(yyyy-MM-dd，前10位)；无文件为 null
        /// </summary>
        private static DateTime? FlowDate
        {
            get
            {
                if (_flowDate == null && File.Exists(RetailGlobal.FlowNoFile))
                {
                    string line = File.ReadAllLines(RetailGlobal.FlowNoFile).FirstOrDefault() ?? "";
                    _flowDate = line.Length >= 10 ? SIString.TryDateTime(line.Substring(0, 10)) : null;
                }
                return _flowDate;
            }
        }

        /// <summary>
        /// 当日已用到的流水号(FlowNo，隔日为0)
        /// </summary>
        private static int LastFlowNo { get { return FlowDate == DateTime.Today ? RetailGlobal.FlowNo : 0; } }

        /// <summary>
        /// 本单流水号：门店号前4位+机号前4位+yyMMdd+5位序号(当日已用号加1)
        /// </summary>
        public static string GetFlowNo()
        {
            string branch = RetailGlobal.BranchNo ?? "", pos = RetailGlobal.PosId ?? "";
            return (branch.Length > 4 ? branch.Substring(0, 4) : branch) + (pos.Length > 4 ? pos.Substring(0, 4) : pos)
                + DateTime.Today.ToString("yyMMdd") + (LastFlowNo + 1).ToString("D5");
        }

        /// <summary>
        /// isGen 为真时取号即占用(操作日志等非销售单据)
        /// </summary>
        public static string GetFlowNo(bool isGen)
        {
            string flowNo = GetFlowNo();
            if (isGen) SetFlowNo();
            return flowNo;
        }

        /// <summary>
        /// 本单流水号已用：序号加1并写入 flowno.isf(文件不存在时只建立文件)
        /// </summary>
        public static bool SetFlowNo()
        {
            return SetFlowNo(File.Exists(RetailGlobal.FlowNoFile) ? LastFlowNo + 1 : LastFlowNo);
        }

        public static bool SetFlowNo(int flowNo)
        {
            try
            {
                File.WriteAllText(RetailGlobal.FlowNoFile, DateTime.Today.ToString("yyyy-MM-dd") + "||" + flowNo);
                RetailGlobal.FlowNo = flowNo;
                _flowDate = DateTime.Today;
                return true;
            }
            catch (Exception ex)
            {
                RetailGlobal.ErrMsg = "写流水号文件失败！" + ex.Message;
                MessageBox.Show(RetailGlobal.ErrMsg, RetailGlobal.AppTitle);
                return false;
            }
        }

        private static readonly Random _rand = new Random();

        /// <summary>
        /// 小票随机号
        /// </summary>
        public static string GetRandNo()
        {
            lock (_rand)
            {
                return DateTime.Now.ToString("yyMMddHHmmss") + _rand.Next(100, 1000);
            }
        }
        #endregion

        #region 日志
        public static void WriteErrorLog(string msg) { PosBll.AppendLog(PosBll.DayLogFile("Error"), PosBll.Stamp(msg)); }
        public static void WriteYZFStartEndLog(string msg) { PosBll.AppendLog(PosBll.DayLogFile("YZF"), PosBll.Stamp(msg)); }
        public static void WriteAwardStartEndLog(string msg) { PosBll.AppendLog(PosBll.DayLogFile("Award"), PosBll.Stamp(msg)); }
        public static void WriteSHPLog(bool isOnline, string msg) { PosBll.AppendLog(PosBll.DayLogFile("SHP"), PosBll.Stamp((isOnline ? "[线上]" : "") + msg)); }

        /// <summary>
        /// 写 程序目录\folder\prefix yyyyMMdd.txt
        /// </summary>
        public static void WriteTempLog(string msg, string folder, string prefix)
        {
            PosBll.AppendLog(Application.StartupPath + "\\" + folder + "\\" + prefix + DateTime.Today.ToString("yyyyMMdd") + ".txt", PosBll.Stamp(msg));
        }

        public static void WriteSaleFlowLog(List<EVMETOR.MODEL.t_rm_saleflow> list) { PosBll.AppendLog(PosBll.DayLogFile("SaleFlow"), PosBll.Stamp(JsonConvert.SerializeObject(list))); }
        public static void WritePayFlowLog(List<t_rm_payflow> list) { PosBll.AppendLog(PosBll.DayLogFile("PayFlow"), PosBll.Stamp(JsonConvert.SerializeObject(list))); }

        private static void WriteFJYLog(List<PrintString> list)
        {
            PosBll.AppendLog(PosBll.DayLogFile("FJY"), PosBll.Stamp(string.Join(Environment.NewLine, list.Select(p => p.PrtSrt))));
        }
        #endregion

        #region 钱箱、打印
        public static void PrintHeader()
        {
            PrintHeader("");
        }

        /// <summary>
        /// 开钱箱并计数
        /// </summary>
        public static void OpenCash()
        {
            if (RetailGlobal.CashBoxPort == "钱箱驱动文件")
            {
                if (File.Exists(RetailGlobal.CashOpenFile)) Process.Start(RetailGlobal.CashOpenFile).WaitForExit();
            }
            else
            {
                RetailGlobal.PosCashBox.OpenCashBox();
            }
            RetailGlobal.Bll.OpenCashBoxNumberAdd(RetailGlobal.CashierNo);
        }

        /// <summary>
        /// 按打印宽度(汉字占2)截取并对齐
        /// </summary>
        public static string PrintStrAlign(string str, int len, TextAlign align = TextAlign.Left)
        {
            StringBuilder sb = new StringBuilder();
            int width = 0;
            foreach (char c in str ?? "")
            {
                int w = Encoding.Default.GetByteCount(c.ToString()) > 1 ? 2 : 1;
                if (width + w > len) break;
                sb.Append(c);
                width += w;
            }
            int pad = Math.Max(0, len - width);
            if (align == TextAlign.Right) return new string(' ', pad) + sb;
            if (align == TextAlign.Center) return new string(' ', pad / 2) + sb + new string(' ', pad - pad / 2);
            return sb + new string(' ', pad);
        }

        /// <summary>
        /// 税控格式打印小票；打印行同时带回 lines
        /// </summary>
        public static void TaxPrint(bool isRePrint, List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, string flowNo, ref List<string> lines)
        {
            if (lines == null) lines = new List<string>();
            lines.Add("单号:" + flowNo + (isRePrint ? " (重印)" : ""));
            lines.Add("日期:" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss") + " 收银员:" + RetailGlobal.CashierNo);
            decimal total = 0;
            foreach (var s in listSaleFlow ?? new List<EVMETOR.MODEL.t_rm_saleflow>())
            {
                lines.Add(s.item_name);
                lines.Add(PrintStrAlign(s.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint) + " x " + s.sale_price.ToString(RetailGlobal.PosSalePrcPoint), RetailGlobal.PrtLen - 12)
                    + PrintStrAlign(s.sale_money.ToString(RetailGlobal.PosSaleAmtPoint), 12, TextAlign.Right));
                total += s.sale_money;
            }
            lines.Add("合计:" + total.ToString(RetailGlobal.PosSaleAmtPoint));
            foreach (var p in listPayFlow ?? new List<t_rm_payflow>())
            {
                lines.Add((string.IsNullOrEmpty(p.pay_name) ? p.pay_way : p.pay_name) + ":" + p.pay_amount.ToString(RetailGlobal.PosSaleAmtPoint));
            }
            PrintHeader(flowNo, true);
            PrintAtOnce(lines);
            PrintFooter();
            SendToPrintNoOpenCashBox();
        }
        #endregion

        #region 转换
        public static int TypeToInt(object value, int def)
        {
            int r;
            return value != null && int.TryParse(value.ToString().Trim(), out r) ? r : def;
        }

        public static decimal TypeToDecimal(object value, decimal def)
        {
            decimal r;
            return value != null && decimal.TryParse(value.ToString().Trim(), out r) ? r : def;
        }

        /// <summary>
        /// 深复制(对象须可序列化)
        /// </summary>
        public static object Clone(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, obj);
                ms.Position = 0;
                return bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// 键的字符形式(与功能键表 pos_key 对照，小写；Shift 加字母为大写，不对应功能键，录入助记码用)：字母、数字及常用符号；无字符形式的键为空
        /// </summary>
        public static string ParseKeyCode(bool shift, Keys key)
        {
            if (key >= Keys.A && key <= Keys.Z) return ((char)((shift ? 'A' : 'a') + (key - Keys.A))).ToString();
            if (key >= Keys.D0 && key <= Keys.D9) return shift ? ")!@#$%^&*(".Substring(key - Keys.D0, 1) : ((char)('0' + (key - Keys.D0))).ToString();
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9) return ((char)('0' + (key - Keys.NumPad0))).ToString();
            switch (key)
            {
                case Keys.Decimal: return ".";
                case Keys.Add: return "+";
                case Keys.Subtract: return "-";
                case Keys.Multiply: return "*";
                case Keys.Divide: return "/";
                case Keys.Space: return " ";
                case Keys.OemPeriod: return shift ? ">" : ".";
                case Keys.Oemcomma: return shift ? "<" : ",";
                case Keys.OemMinus: return shift ? "_" : "-";
                case Keys.Oemplus: return shift ? "+" : "=";
                case Keys.OemQuestion: return shift ? "?" : "/";
                case Keys.OemSemicolon: return shift ? ":" : ";";
                case Keys.OemQuotes: return shift ? "\"" : "'";
                case Keys.OemOpenBrackets: return shift ? "{" : "[";
                case Keys.OemCloseBrackets: return shift ? "}" : "]";
                case Keys.OemPipe: return shift ? "|" : "\\";
                case Keys.Oemtilde: return shift ? "~" : "`";
                default: return "";
            }
        }
        #endregion

        #region 门店人脸识别参数
        /// <summary>
        /// 门店人脸识别参数：以 JSON 存于本地 ini 的 [face] branch_setting
        /// </summary>
        public static Dictionary<string, string> ReadFaceParam()
        {
            string json = GetLocalSysParam("face", "branch_setting", "", RetailGlobal.InitFile);
            return string.IsNullOrEmpty(json) ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
        }

        public static bool SaveFaceParam(Dictionary<string, string> param)
        {
            return SetLocalSysParam("face", "branch_setting", JsonConvert.SerializeObject(param), RetailGlobal.InitFile) != 0;
        }
        #endregion
    }
}
