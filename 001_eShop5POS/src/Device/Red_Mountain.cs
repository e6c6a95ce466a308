/*
 * Takes payment from a stored-value card through the native UrmqReader.dll library and a TCP link
 * to a center whose address and port come from the MB102 section of the local settings file.
 * payment runs a fixed sequence: get terminal info, read the card, check balance and status, and
 * test that the center is reachable. It then pairs each native call that builds a packet with a
 * socket round trip, and the next native call parses the reply. WriteLog records each step's
 * request and reply in a per-day text file, and any failure ends the sequence with false and text
 * in msg.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace eShop5POS.Device
{
    public class Red_Mountain
    {
        /// <summary>
        /// Static, so these are read once when the type is first used and are shared by all
        /// instances; later edits to the settings file are not picked up by a running process.
        /// </summary>
        private static string centerAdr = Gfunc.GetLocalSysParam("MB102", "centerAdr", "", RetailGlobal.InitFile).Trim();
        private static string centerPort = Gfunc.GetLocalSysParam("MB102", "centerPort", "", RetailGlobal.InitFile).Trim() ;

        /// <summary>
        /// Padding to 16 and 8 characters gives a 24-character terminal request. Longer values are
        /// not cut, so the request grows instead.
        /// </summary>
        string branchNo = Gfunc.GetLocalSysParam("MB102", "branchNo", "", RetailGlobal.InitFile).PadLeft(16, ' ');
        string Operator = Gfunc.GetLocalSysParam("MB102", "operator", "", RetailGlobal.InitFile).PadLeft(8, ' ');
        /// <summary>
        /// The file name is fixed when the object is created, so this object keeps writing to that
        /// day's file for as long as it lives.
        /// </summary>
        string _logFile = Application.StartupPath + @"\RedMountainLog\" + DateTime.Today.ToString("yyyyMMdd") + ".txt";

        public Red_Mountain()
        {
            // WriteLog appends to a file in this folder, so the folder has to exist before the
            // first entry.
            if (!Directory.Exists(Application.StartupPath + @"\RedMountainLog\"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\RedMountainLog\");
            }

        }

        [DllImport("UrmqReader.dll", CharSet = CharSet.Auto)]
        private static extern int funGetTermInfo(byte[] pDownTermPara, byte[] pDownCenterPara, byte[] pUpTermPara, byte[] pUpCenterPara);

        [DllImport("UrmqReader.dll", CharSet = CharSet.Auto)]
        private static extern int funReadCardInfo(byte[] pCardInfo);

        //D.钱包扣减请求报文初始化
        [DllImport("UrmqReader.dll", CharSet = CharSet.Auto)]
        private static extern int funReduceCardInit(byte[] pDownTermPara, byte[] pDownCenterPara, byte[] pUpTermPara, byte[] pUpCenterPara);
        //F.黑名单回执解析
        [DllImport("UrmqReader.dll", CharSet = CharSet.Auto)]
        private static extern int funBlkCardResult(byte[] pDownTermPara, byte[] pDownCenterPara, byte[] pUpTermPara, byte[] pUpCenterPara);

        //E.钱包扣值成功收数据最后一包报文
        [DllImport("UrmqReader.dll", CharSet = CharSet.Auto)]
        private static extern int funReduceCard(byte[] pDownTermPara, byte[] pDownCenterPara, byte[] pUpTermPara, byte[] pUpCenterPara);

        //G.消费数据上传回执解析
        [DllImport("UrmqReader.dll", CharSet = CharSet.Auto)]
        private static extern int funTollCardResult(byte[] pDownTermPara, byte[] pDownCenterPara, byte[] pUpTermPara, byte[] pUpCenterPara);

        public bool payment(decimal Amount,ref string msg,ref decimal Balance)
        {
            try
            {
                //收款金额
                string str_Amount = Convert.ToInt32(Amount * 100).ToString().PadLeft(8, '0');
                int result = 0;   
                byte[] pDownTermPara = new byte[16];         
                byte[] termRequest = Encoding.ASCII.GetBytes(branchNo + Operator);
                // The native call fills the 16-byte buffer with the terminal and operator numbers
                // that later requests reuse. On failure, the buffer text is appended to msg.
                result = funGetTermInfo(termRequest, null, pDownTermPara, null);//终端信息获取
                string sdownTermPara = Encoding.Default.GetString(pDownTermPara).Replace("\0", "");//硬件终端编号、操作员编号
                if (result != 0)
                {
                    msg += sdownTermPara;
                    WriteLog("终端信息获取失败", Encoding.Default.GetString(termRequest), sdownTermPara);
                    return false;
                }
                WriteLog("终端信息获取成功", Encoding.Default.GetString(termRequest), sdownTermPara);
                
                //06.读卡
                byte[] pCardInfo = new byte[64];
                result = funReadCardInfo(pCardInfo);
                string sCardInfo = Encoding.Default.GetString(pCardInfo).Replace("\0", "");
                if (result != 0)
                {
                    msg += "读卡失败";
                    WriteLog("读卡失败", "无", sCardInfo);
                    return false;
                }

                // Characters 38 to 45 of the card data hold the balance in cents, so "00005000"
                // gives 50.00. Data that is short or not numeric throws into the catch.
                Balance = Convert.ToDecimal(Convert.ToInt32(sCardInfo.Substring(38, 8)) / 100.0);//卡钱包余额（4字节）

                // Balance is checked before card status, so a disabled card with too little money
                // reports the balance message.
                if (Amount > Balance)
                {
                    msg += "卡内余额不足";
                    return false;
                }
                string cardstats = sCardInfo.Substring(36, 2);//卡片状态 (2字节)
                if (cardstats != "01")
                {
                    msg += "卡片未开启";
                    return false;
                }
                WriteLog("读卡成功", "无", sCardInfo ); 

                // If the test connection to the center fails, no deduction is attempted and the
                // method returns false.
                if (PingIP())
                {
                    byte[] pDownCenterPara = new byte[24];
                    byte[] pUpTermPara = new byte[512];

                    byte[] reduceRequest = Encoding.ASCII.GetBytes(str_Amount + sdownTermPara);
                    byte[] pSendTerm = reduceRequest;
                    //06.钱包扣减请求报文初始化
                    result = funReduceCardInit(reduceRequest, null, pDownCenterPara, pUpTermPara);
                    string sdownCenterPara = Encoding.Default.GetString(pDownCenterPara).Replace("\0", "");
                    if (result != 0)
                    {
                        msg += sdownCenterPara;
                        WriteLog("钱包扣值初始化失败", Encoding.Default.GetString(pSendTerm), sdownCenterPara); 
                        return false;
                    }
                    WriteLog("钱包扣值初始化成功", Encoding.Default.GetString(pSendTerm), sdownCenterPara); 

                    //08.黑名单回执解析
                    byte[] pUpCenterPara = new byte[2];
                    // The center's reply is encoded as ASCII and handed to the native parser,
                    // which writes a two-character code; any code other than "00" stops the
                    // payment.
                    byte[] SendSocket = Encoding.ASCII.GetBytes(socket(pUpTermPara));
                    result = funBlkCardResult(null, SendSocket, pUpCenterPara, null);
                    string sUpCenterPara = System.Text.Encoding.Default.GetString(pUpCenterPara).Replace("\0", "");
                    if (result != 0)
                    {
                        msg += sUpCenterPara;
                        WriteLog("黑名单回执解析失败", Encoding.Default.GetString(SendSocket), sUpCenterPara);
                        return false;
                    }
                    WriteLog("黑名单回执解析成功", Encoding.Default.GetString(SendSocket), sUpCenterPara);
                    if (sUpCenterPara != "00")
                    {
                        msg += "卡片已进入黑名单";
                        return false;
                    }

                    //08.卡钱包扣减成功
                    byte[] pDownCenterPara2 = new byte[40];
                    byte[] pUpTermPara2 = new byte[512];
                    // Same amount and terminal text as the first request, plus a 14-digit local
                    // timestamp.
                    byte[] reduceRequest2 = Encoding.ASCII.GetBytes(str_Amount + sdownTermPara + DateTime.Now.ToString("yyyyMMddHHmmss"));
                    result = funReduceCard(reduceRequest2, null, pDownCenterPara2, pUpTermPara2);
                    string sdownCenterPara2 = System.Text.Encoding.Default.GetString(pDownCenterPara2).Replace("\0", "");
                    if (result != 0)
                    {
                        msg += sdownCenterPara2;
                        WriteLog("钱包扣值失败", Encoding.Default.GetString(reduceRequest2), sdownCenterPara2); 
                        return false;
                    }
                    WriteLog("钱包扣值成功", Encoding.Default.GetString(reduceRequest2), sdownCenterPara2);

                    // The balance after deduction replaces the one read from the card. It is taken
                    // in cents from characters 16 to 23 of the result.
                    Balance = Convert.ToDecimal(Convert.ToInt32(sdownCenterPara2.Substring(16, 8)) / 100.0);//卡钱包余额(4字节)

                    //09.消费数据上传回执
                    byte[] pUpCenterPara2 = new byte[2];
                    byte[] SendSocket2 = Encoding.ASCII.GetBytes(socket(pUpTermPara2));
                    result = funTollCardResult(null, SendSocket2, pUpCenterPara2, null);
                    string sUpCenterPara2 = Encoding.Default.GetString(pUpCenterPara2).Replace("\0", "");
                    if (result != 0)
                    {
                        msg += sdownCenterPara2;
                        WriteLog("消费数据上传回执失败", Encoding.Default.GetString(SendSocket2), sUpCenterPara2);
                        return false;
                    }
                    WriteLog("消费数据上传回执成功", Encoding.Default.GetString(SendSocket2), sUpCenterPara2);

                    // On success msg is overwritten rather than appended, and holds characters 16
                    // to 31 of the card data.
                    msg = sCardInfo.Substring(16, 16);
                    return true;
                }
                else
                {
                    msg += "数据中心无法连接，禁止付款";
                }


            }
            catch (Exception ex)
            {
                // Exceptions from native calls, parsing and sockets all end here. An exception
                // thrown by WriteLog inside this block leaves the method.
                WriteLog("红山一卡通动态库调用失败", ex.Message, ex.Message);
                msg += "付款失败";
            }
            return false;
        }

        /// <summary>
        /// 中心ip判断
        /// </summary>
        public static bool PingIP()
        {
            // Parsing sits outside the try, and only SocketException becomes false, so a malformed
            // address or port throws to the caller.
            IPAddress ip = IPAddress.Parse(centerAdr);
            try
            {
                IPEndPoint point = new IPEndPoint(ip, Convert.ToInt32(centerPort));
                // Connect blocks until it succeeds or fails. The connection only tests
                // reachability and is closed at once.
                using (Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    sock.Connect(point);
                    sock.Close();
                    return true;
                }

            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens a new connection for each call, sends the whole buffer including trailing zero
        /// bytes, and takes a single Receive of up to 512 bytes as the reply. Any exception yields
        /// an empty string, which payment still passes to the native parser.
        /// </summary>
        private string socket(byte[] sendBytes)
        {
            try
            {
                IPAddress ip = IPAddress.Parse(centerAdr);
                IPEndPoint point = new IPEndPoint(ip, Convert.ToInt32(centerPort));
                Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sock.Connect(point);

                sock.Send(sendBytes);
                string str = "";
                byte[] buffer = new byte[512];
                int length = sock.Receive(buffer, buffer.Length, SocketFlags.None);
                str += Encoding.Default.GetString(buffer, 0, length);
                sock.Close();
                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 转换二进制参数
        /// </summary>
        public static string bianma(string s)
        {
            // Each UTF-16 byte becomes its binary digits without leading zeros. For example, "A"
            // gives bytes 65 and 0, which yield "1000001" followed by "0".
            byte[] bytes = Encoding.Unicode.GetBytes(s);

            StringBuilder builder = new StringBuilder(bytes.Length * 8);

            foreach (byte b in bytes)
            {
                builder.Append(Convert.ToString(b, 2));
            }

            return builder.ToString();
        }

        /// <summary>
        /// 写入log文件
        /// </summary>
        private void WriteLog(string api, string parameter, string result)
        {

            try
            {
                // Appends in GB2312 and creates the file if needed. Each entry is a timestamp and
                // step name, then the sent data, then the reply, each on its own line.
                using (StreamWriter sw = new StreamWriter(_logFile, true, Encoding.GetEncoding("GB2312")))
                {
                    string str = "";
                    str += api + "\r\n";
                    str += "发送数据：" + parameter + "\r\n";
                    str += "返回结果：" + result + "\r\n";

                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + str);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // Logging errors are passed to the caller, so inside payment they land in its
                // catch.
                throw ex;
            }
        }
    }


}
