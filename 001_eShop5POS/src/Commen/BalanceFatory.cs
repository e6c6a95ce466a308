/*
 * Reads weights from scales over a serial port and parses each scale's reply into a decimal.
 * BalanceBase owns the SerialPort in _portCom: Open builds and opens it from a port name, baud
 * rate, parity letter, data bits and stop bits, and Close closes and disposes it. Each subclass
 * implements GetData, which fills decValue and a status text and returns whether it accepted a
 * reply. Open has to come first for subclasses whose GetData reads or writes the port directly.
 * Several subclasses write a request, wait, then either read the buffer or attach a DataReceived
 * handler whose fields GetData polls for up to five seconds; ACS_150 and ACS_40D_XB go through a
 * native read_port call instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Management.Instrumentation;
namespace eShop5POS.Commen
{
    public abstract class BalanceBase
    {
        /// <summary>
        /// Created by Open and replaced by every later Open. It stays null until the first Open,
        /// and subclasses use it directly.
        /// </summary>
        protected SerialPort _portCom;
        public bool Isps1xdCom = false;
        public bool Isps1xdTest = false;

        public bool _isPCBalance = false;
        public abstract string GetName();
        /// <summary>
        /// Subclasses return true when they accept the reply and put the weight in decValue. They
        /// use retmsg for status or failure text in their own wording.
        /// </summary>
        public abstract bool GetData(ref decimal decValue, ref string retmsg);
        /// <summary>
        /// Opening replaces the port: a port that is already open is closed and disposed first, so
        /// calling Open again with new settings drops the old port. The method either returns true
        /// or throws.
        /// </summary>
        public virtual bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            if (_portCom != null && _portCom.IsOpen)
            {
                Close();
            }
            Parity enParity = Parity.None;

            // The parity letter is case-insensitive. Any letter not listed, such as 'N', gives
            // Parity.None.
            switch (cParity)
            {
                case 'O':
                case 'o':
                    enParity = Parity.Odd;
                    break;
                case 'E':
                case 'e':
                    enParity = Parity.Even;
                    break;
                case 'M':
                case 'm':
                    enParity = Parity.Mark;
                    break;
                case 'S':
                case 's':
                    enParity = Parity.Space;
                    break;
                default:
                    enParity = Parity.None;
                    break;
            }
            //构造新的串口对象 
            _portCom = new SerialPort(printerPort, BaudRate, enParity, (int)ByteSize, (StopBits)StopBits1);
            //保持端口打开允许　当设置端口属性时 
            _portCom.ReadTimeout = 5000;
            // Write throws a TimeoutException if the bytes are not sent within 2000 ms.
            // ReadExisting, which the subclasses use, returns at once with whatever is buffered,
            // so the 5000 ms read timeout only affects blocking reads.
            _portCom.WriteTimeout = 2000;
            //打开连接 
            try
            {
                // A failure to open reaches the caller as an exception, so Open returns true only
                // once the port is open.
                _portCom.Open();
            }
            catch (Exception ex)
            {
                //读取失败 ex错误信息
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// Errors while closing or disposing are swallowed. The disposed object stays in _portCom
        /// until the next Open replaces it.
        /// </summary>
        public virtual void Close()
        {
            try
            {
                if (_portCom != null)
                {
                    if (_portCom.IsOpen)
                    {
                        _portCom.Close();
                    }
                    _portCom.Dispose();
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }
        /// <summary>
        /// The default sends nothing and reports success; ACSJJ overrides it to send its zero
        /// command.
        /// </summary>
        public virtual bool SetWeight()
        {
            return true;
        }
    }
    /// <summary>
    /// Keeps state across calls: a text cache of received characters not yet used as a reading, and
    /// a ring of the last three readings that decides whether the weight is stable.
    /// </summary>
    public class A27E : BalanceBase
    {
        /// <summary>
        /// A reading frame is wn, ww or wt, then digits, any single character, more digits, and kg
        /// or lb. regGetValue pulls the number out of such a frame, and regOwe matches a minus sign
        /// anywhere.
        /// </summary>
        Regex regValue;
        Regex regGetValue;
        Regex regOwe;
        Match _match;
        /// <summary>
        /// When an append takes the cache past 36 characters, the oldest text is trimmed.
        /// </summary>
        int Length = 36;
        /// <summary>
        /// Size of valueArray. Being static it is shared by all instances, while each instance
        /// keeps its own array.
        /// </summary>
        static int num = 3;
        System.Text.StringBuilder reveiveDataCache;
        string reveiveData;
        string tempStr;

        int intex;
        int currentIntex;
        int clearNum;
        bool success;
        /// <summary>
        /// A slot holding -1 means that call produced no reading.
        /// </summary>
        decimal[] valueArray;
        public A27E()
        {
            regValue = new Regex(@"(wn|ww|wt)\d+.\d+(kg|lb)");
            regGetValue = new Regex(@"\d+.\d+");
            regOwe = new Regex(@"-");
            valueArray = new decimal[num];
            reveiveDataCache = new System.Text.StringBuilder();
            for (int i = 0; i < valueArray.Length; i++)
            {
                valueArray[i] = -1;
            }
        }
        /// <summary>
        /// Each call waits 100 ms, reads what the port has buffered and adds it to the cache. It
        /// takes the last complete frame as the weight and updates the ring. value, ret,
        /// durableFlag and success are reset at the start, so a call without a new frame reports 0
        /// and no success.
        /// </summary>
        public void ListenData(ref decimal value, ref string ret, ref bool durableFlag)
        {
            try
            {
                value = 0;
                ret = "未知数据";
                durableFlag = false;
                success = false;
                reveiveData = string.Empty;
                // The ring index cycles 0, 1, 2, 0: after three calls intex is 3, so this call
                // uses slot 3 % 3 = 0. The slot is cleared first, so a call that parses nothing
                // leaves -1 there and blocks stability until it is overwritten.
                intex = intex % num;
                currentIntex = intex;
                intex++;
                valueArray[currentIntex] = -1;
                System.Threading.Thread.Sleep(100);
                reveiveData = _portCom.ReadExisting();
                if (!string.IsNullOrEmpty(reveiveData))
                {
                    // A minus sign in the new chunk means underload. The ring and the cache are
                    // both discarded, so earlier readings cannot count toward stability
                    // afterwards.
                    if (regOwe.IsMatch(reveiveData)) //判断是否是欠载   
                    {
                        for (int i = 0; i < valueArray.Length; i++)
                            valueArray[i] = -1;
                        if (reveiveDataCache.Length > 0)
                        {
                            reveiveDataCache = new System.Text.StringBuilder();
                        }
                        ret = "欠载";
                    }
                    else
                    {
                        // Old text is trimmed only if some existed, and never by more characters
                        // than just arrived. For example, with 30 cached and 10 new the cache
                        // reaches 40, which exceeds 36, so the 10 oldest characters go and 30
                        // remain.
                        clearNum = reveiveDataCache.Length;
                        reveiveDataCache.Append(reveiveData);
                        if (reveiveDataCache.Length > Length && clearNum > 0)
                        {
                            clearNum = clearNum < reveiveData.Length ? clearNum : reveiveData.Length;
                            reveiveDataCache.Remove(0, clearNum);
                        }
                        tempStr = reveiveDataCache.ToString();
                        // When the text holds several frames the last one wins:
                        // "wn0.120kgwn0.125kg" yields 0.125 through regGetValue.
                        MatchCollection matches = regValue.Matches(tempStr);
                        if (matches != null && matches.Count > 0)
                        {
                            _match = regGetValue.Match(matches[matches.Count - 1].Value);
                            if (_match.Success && decimal.TryParse(_match.Value, out value))
                            {
                                valueArray[currentIntex] = value;
                                success = true;

                                ret = "";
                                // Stability compares slot 0 with slots 1 and 2 and stops at the
                                // first difference. [0.125, 0.125, 0.125] sets durableFlag true,
                                // while [0.125, -1, 0.125] or a -1 in slot 0 leaves it false.
                                for (int i = 1; i < valueArray.Length; i++)
                                {
                                    if ((valueArray[0] == -1)
                                        || (valueArray[0] != valueArray[i]))
                                    {
                                        durableFlag = false;
                                        break;
                                    }
                                    else
                                    {
                                        durableFlag = true;
                                    }
                                }
                            }
                            // Everything up to the end of the last frame is removed. A partial
                            // frame that arrived after it stays cached and can complete on the
                            // next call.
                            reveiveDataCache.Remove(0, tempStr.LastIndexOf(matches[matches.Count - 1].Value) + matches[matches.Count - 1].Value.Length);
                        }
                    }

                }
                else
                {
                    // An empty read clears the ring and the cache, so a stable result afterwards
                    // needs three fresh readings.
                    for (int i = 0; i < valueArray.Length; i++)
                        valueArray[i] = -1;
                    if (reveiveDataCache.Length > 0)
                    {
                        reveiveDataCache = new System.Text.StringBuilder();
                    }
                    ret = "未取到数据";
                }
            }
            catch (Exception ex)
            {
                // On an exception the ring and the cache are cleared and the exception is
                // rethrown, so GetData passes it on to its caller.
                for (int i = 0; i < valueArray.Length; i++)
                    valueArray[i] = -1;
                if (reveiveDataCache.Length > 0)
                {
                    reveiveDataCache = new System.Text.StringBuilder();
                }
                ret = "取重异常";
                throw ex;
            }
        }
        /// <summary>
        /// The stability flag is discarded. GetData returns success, which is true only when this
        /// call parsed a new frame into decValue.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            bool durableFlag = true;
            ListenData(ref decValue, ref retmsg, ref durableFlag);
            return success;
        }
        public override string GetName()
        {
            return "首衡XK3190-A27+E";
        }
    }
    public class ACS_150 : BalanceBase
    {
        [System.Runtime.InteropServices.DllImport("myport.dll")]
        public static extern string read_port(int port, string str);
        public override string GetName()
        {
            return "太航邮政150计价秤";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            int swport = 0;
            string str = string.Empty;
            // The port number is BalanceFatory.PrinterPort without its first three characters, so
            // "COM3" gives 3. If the rest is not a number, read_port is never called and the
            // result is "empty string".
            if (int.TryParse(BalanceFatory.PrinterPort.Substring(3), out swport))
                str = read_port(swport, "com");
            if (string.IsNullOrEmpty(str))
            {
                retmsg = "empty string";
            }
            else if (decimal.TryParse(str, out decValue))
            {
                // The parsed reply is multiplied by ten, for example "1.25" becomes 12.5.
                decValue = decValue * 10;
                retmsg = "parse succeed";
            }
            else
            {
                retmsg = "parse failed";
            }
            // Success is judged by comparing status text, so changing the "parse succeed" wording
            // in either place changes the return value.
            return retmsg.Equals("parse succeed");
        }
    }
    public class ACS_40D_XB : BalanceBase
    {
        [System.Runtime.InteropServices.DllImport("myport.dll")]
        public static extern string read_port(int port, string str);
        public override string GetName()
        {
            return "太航ACS-40D-XB";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            int swport = 0;
            string str = string.Empty;
            // Same port-number rule as ACS_150, but the parsed reply is returned without scaling.
            if (int.TryParse(BalanceFatory.PrinterPort.Substring(3), out swport))
                str = read_port(swport, "com");
            if (string.IsNullOrEmpty(str))
            {
                retmsg = "empty string";
            }
            else if (decimal.TryParse(str, out decValue))
            {
                retmsg = "parse succeed";
            }
            else
            {
                retmsg = "parse failed";
                // Only a non-numeric reply is logged, with the raw text appended. An empty reply
                // just sets retmsg.
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "称重称[太航ACS-40D-XB]错误：非数字！" + str, "称重称[太航ACS-40D-XB]错误：非数字！" + str, 1);
            }
            return retmsg.Equals("parse succeed");
        }
    }
    /// <summary>
    /// GetData and _portCom_DataReceived share the four fields below. SerialPort raises the handler
    /// on its own thread; the handler stores the weight in decValues and sets isgetdate, and
    /// GetData polls isgetdate.
    /// </summary>
    public class ACS15Ab : BalanceBase
    {
        string retmsgs = "";
        decimal decValues;
        bool isgetdate = false;
        bool isbusy = false;
        public override string GetName()
        {
            return "大华ACS-15-Ab计价秤";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // The result fields are reset on each call, so an old reading cannot be returned.
            decValues = 0;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = 0;
            retmsg = "";

            // One request byte is written, and the call then waits 900 ms before it starts
            // listening.
            byte[] bytes = new byte[] { 0x50 };
            _portCom.Write(bytes, 0, 1);
            System.Threading.Thread.Sleep(900);
            // The handler is attached only after the 900 ms pause; bytes already waiting are then
            // handled at once.
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                if (_portCom.BytesToRead > 0)
                    _portCom_DataReceived(_portCom, null);
                DateTime d = DateTime.Now;
                // Busy-waits without sleeping for up to five seconds. On timeout retmsg gets
                // retmsgs, which stays empty unless the handler recorded a message.
                while ((DateTime.Now - d).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                }
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                // Detaching in finally stops handlers from piling up across calls. A new delegate
                // instance removes the earlier one because delegates compare equal by target and
                // method.
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Once a reply without the LF CR pair sets isbusy, further events in this call are
            // ignored until GetData resets the flag. The wait then runs out its five seconds.
            if (isbusy)
                return;
            string str = _portCom.ReadExisting();
            byte[] CI = new byte[] { 0x0A, 0x0D };
            // A frame needs at least 7 characters and an LF CR pair with at least five characters
            // after it; the five characters after that pair are the weight.
            if (str.Length >= 7 && str.IndexOf(Encoding.ASCII.GetString(CI)) >= 0 && str.IndexOf(Encoding.ASCII.GetString(CI)) <= str.Length - 7)
            {
                str = str.Substring(str.IndexOf(Encoding.ASCII.GetString(CI)) + 2, 5);
                // On a parse failure isgetdate stays false, so GetData keeps waiting. If no later
                // event succeeds, it returns the unknown-data text.
                if (!decimal.TryParse(str, out decValues))
                {
                    retmsgs = "未知数据！" + str;
                    isgetdate = false;
                    return;
                }
                // The divisor depends on the scale_acs setting read from sxebakPOS.ini in the
                // startup folder: "1" divides by 100 and any other value by 1000. For example,
                // "\n\r01250" parses to 1250, which gives 12.50 or 1.250. The setting is read
                // again on every successful parse.
                if (Gfunc.GetLocalSysParam("pos", "scale_acs", "0", Application.StartupPath + "\\sxebakPOS.ini") == "1")
                {
                    decValues = decValues / 100;
                }
                else
                {
                    decValues = decValues / 1000;
                }
                isgetdate = true;
            }
            else
            {
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }
        }

    }
    public class ACS30AB : BalanceBase
    {
        string retmsgs = "";
        decimal decValues;
        bool isgetdate = false;
        bool isbusy = false;
        public override string GetName()
        {
            return "ACS-30-Ab大华计价秤";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Every flag is reset on each call, so an old reading cannot be returned.
            decValues = 0;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;

            decValue = 0;
            retmsg = "";
            // Unlike ACS15Ab, no request is written and buffered bytes are not handled directly. A
            // reading comes only from a DataReceived event raised while the handler is attached.
            System.Threading.Thread.Sleep(900);
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                DateTime d = DateTime.Now;
                while ((DateTime.Now - d).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                }
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
                return;
            string str = _portCom.ReadExisting();
            byte[] CI = new byte[] { 0x0A, 0x0D };
            // An index of at most Length - 7 already implies at least seven characters, so this
            // check has no separate length test.
            if (str.IndexOf(Encoding.ASCII.GetString(CI)) >= 0 && str.IndexOf(Encoding.ASCII.GetString(CI)) <= str.Length - 7)
            {
                // The five characters after LF CR are trimmed, so padded values such as " 1234"
                // still parse; a string too short to hold five characters after the pair is
                // treated like one without the pair.
                str = str.Substring(str.IndexOf(Encoding.ASCII.GetString(CI)) + 2, 5).Trim();
                if (!decimal.TryParse(str, out decValues))
                {
                    retmsgs = "未知数据！" + str;
                    isgetdate = false;
                    return;
                }
                // The trimmed value is read as thousandths, for example " 1234" gives 1.234.
                decValues = decValues / 1000;
                isgetdate = true;
            }
            else
            {
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }
        }
    }

    /// <summary>
    /// Accepts two reply forms in both read paths: text ending in KG, parsed as written, and a bare
    /// integer, read as thousandths. BalanceFatory.IsACSAa5a chooses between reading the buffer
    /// directly and the event-driven wait.
    /// </summary>
    public class ACSAa5a : BalanceBase
    {
        string retmsgs = "";
        decimal decValues;
        bool isgetdate = false;
        bool isbusy = false;
        public override string GetName()
        {
            return "大华ACS-Aa-5a";
        }

        /// <summary>
        /// 返回kg
        /// </summary>
        /// <param name="decValue"></param>
        /// <param name="retmsg"></param>
        /// <returns></returns>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            string str = "";
            byte[] bytes = new byte[] { 0x50 };
            _portCom.Write(bytes, 0, 1);
            // The pause after the request is BalanceFatory.Sleep_Time rather than a fixed value.
            System.Threading.Thread.Sleep(BalanceFatory.Sleep_Time);
            if (BalanceFatory.IsACSAa5a)
            {
                try
                {
                    str = _portCom.ReadExisting();
                    // Splitting on "\n\r" (LF then CR) supplies the bare-number form with its
                    // first piece; empty pieces are dropped.
                    string[] strs = str.Split(new string[] { "\n\r" }, StringSplitOptions.RemoveEmptyEntries); ;
                    if (str.Length >= 11 && str.IndexOf("KG") >= 0)
                    {
                        // For the KG form the first three characters are skipped and the rest up
                        // to KG is parsed. For example, "xxx01.234KG" has 11 characters with KG at
                        // index 9, giving "01.234", which is 1.234.
                        str = str.Substring(3, str.IndexOf("KG") - 3);
                        if (!decimal.TryParse(str, out decValues))
                        {
                            retmsg = "未知数据！" + str;
                            return false;
                        }
                        decValue = decValues;
                    }
                    else if (strs.Length > 0 && strs[0] != "")
                    {
                        if (!decimal.TryParse(strs[0], out decValues))
                        {
                            retmsg = "未知数据！" + strs[0];
                            return false;
                        }
                        string strdec = "0";
                        if (strs[0].Length >= 4)
                        {
                            // For the bare form a decimal point is inserted before the last three
                            // characters, so "1234" becomes "1.234". Shorter values are padded, so
                            // "56" becomes "0.056". The first TryParse only checks that the piece
                            // is numeric.
                            strdec = strs[0].Substring(0, strs[0].Length - 3) + "." + strs[0].Substring(strs[0].Length - 3);
                        }
                        else
                        {
                            strdec = "0." + strs[0].PadLeft(3, '0');
                        }
                        if (!decimal.TryParse(strdec, out decValues))
                        {
                            retmsg = "未知数据！" + strdec;
                            return false;
                        }
                        decValue = decValues;
                    }
                    // A reply matching neither form, including an empty one, still returns true
                    // with decValue 0.
                    return true;
                }
                catch (Exception)
                {
                    // Any exception returns false. This path never assigns retmsg, so it keeps
                    // whatever the caller passed in.
                    return false;
                }
            }
            else
            {
                // Only the two flags are reset here. decValues and retmsgs keep the previous
                // call's values until the handler overwrites them.
                isgetdate = false;
                isbusy = false;
                _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
                try
                {
                    if (_portCom.BytesToRead > 0)
                        _portCom_DataReceived(_portCom, null);
                    // The five-second limit is measured with RetailGlobal.DefDateTime rather than
                    // DateTime.Now, so the wait ends only as that value advances.
                    DateTime d = RetailGlobal.DefDateTime;
                    while ((RetailGlobal.DefDateTime - d).TotalSeconds < 5)
                    {
                        if (isgetdate)
                        {
                            decValue = decValues;
                            return true;
                        }
                    }
                    retmsg = retmsgs;
                    return false;
                }
                finally
                {
                    _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
                }
            }
        }
        /// <summary>
        /// Parses the same two forms as the direct path but stores the results in decValues and
        /// retmsgs. A parse failure returns without setting isgetdate, so GetData keeps waiting.
        /// </summary>
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
                return;
            string str = _portCom.ReadExisting();
            string[] strs = str.Split(new string[] { "\n\r" }, StringSplitOptions.RemoveEmptyEntries); ;
            if (str.Length >= 11 && str.IndexOf("KG") >= 0)
            {
                str = str.Substring(3, str.IndexOf("KG") - 3);
                if (!decimal.TryParse(str, out decValues))
                {
                    retmsgs = "未知数据！" + str;
                    isgetdate = false;
                    return;
                }
                isgetdate = true;
            }
            else
            {
                if (strs.Length > 0 && strs[0] != "")
                {
                    if (!decimal.TryParse(strs[0], out decValues))
                    {
                        retmsgs = "未知数据！" + strs[0];
                        return;
                    }
                    string strdec = "0";
                    if (strs[0].Length >= 4)
                    {
                        strdec = strs[0].Substring(0, strs[0].Length - 3) + "." + strs[0].Substring(strs[0].Length - 3);
                    }
                    else
                    {
                        strdec = "0." + strs[0].PadLeft(3, '0');
                    }
                    if (!decimal.TryParse(strdec, out decValues))
                    {
                        retmsgs = "未知数据！" + strdec;
                        return;
                    }
                    isgetdate = true;
                }
                else
                {
                    // Neither form matched: isbusy stops further parsing in this call, and GetData
                    // returns the timeout text once five seconds pass.
                    isbusy = true;
                    retmsgs = "超时,未取到数据！";
                }
            }
        }
        /// <summary>
        /// Appends one timestamped line per call to a daily file named ACSAa5a plus yyyyMMdd in the
        /// log folder under the base directory. A message over 1000 characters is replaced by a
        /// fixed text. Any failure, such as a missing folder, is ignored.
        /// </summary>
        public void WriteLog(string message)
        {
            try
            {
                if (message.TryStr().Length > 1000)
                {
                    message = "网络连接不上！";
                }
                using (StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "log\\\\ACSAa5a" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt", true, Encoding.UTF8))
                {
                    sw.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    sw.Close();
                }
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Uses the same frame rule as ACS15Ab with a fixed divisor of 1000 and no scale_acs setting.
    /// Its flags are reset only after the request and the pause.
    /// </summary>
    public class ACSAb5a : BalanceBase
    {
        string retmsgs = "";
        decimal decValues;
        bool isgetdate = false;
        bool isbusy = false;
        public override string GetName()
        {
            return "大华ACS-Ab-5a";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            byte[] bytes = new byte[] { 0x50 };
            _portCom.Write(bytes, 0, 1);
            System.Threading.Thread.Sleep(BalanceFatory.Sleep_Time);
            decValues = 0;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            // With a threshold of 1, SerialPort raises DataReceived as soon as one byte is
            // buffered, so the handler may see only part of a frame. The setting stays on the port
            // after this call.
            _portCom.ReceivedBytesThreshold = 1;
            try
            {
                if (_portCom.BytesToRead > 0)
                    _portCom_DataReceived(_portCom, null);
                DateTime d = DateTime.Now;
                while ((DateTime.Now - d).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                }
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
                return;
            string str = _portCom.ReadExisting();
            byte[] CI = new byte[] { 0x0A, 0x0D };
            if (str.Length >= 7 && str.IndexOf(Encoding.ASCII.GetString(CI)) >= 0 && str.IndexOf(Encoding.ASCII.GetString(CI)) <= str.Length - 7)
            {
                str = str.Substring(str.IndexOf(Encoding.ASCII.GetString(CI)) + 2, 5);
                if (!decimal.TryParse(str, out decValues))
                {
                    retmsgs = "未知数据！" + str;
                    isgetdate = false;
                    return;
                }
                // For example, "\n\r00850" parses to 850, giving 0.850.
                decValues = decValues / 1000;
                isgetdate = true;
            }
            else
            {
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }
        }
        /// <summary>
        /// The path is relative to the current working directory, not the base directory. Failures,
        /// including a missing log folder, are ignored.
        /// </summary>
        public static void WriteLog(string message)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter("log\\\\ACSAb5a" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt", true, Encoding.UTF8))
                {
                    sw.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    sw.Close();
                }
            }
            catch
            {

            }
        }
    }
    /// <summary>
    /// Polls with one request byte and reads the buffer after 300 ms. No event handler is involved.
    /// </summary>
    public class ACSJJ : BalanceBase
    {
        public override string GetName()
        {
            return "托利多ACS-JJ(VIVA)";
        }
        /// <summary>
        /// Writes the zero command and returns true without reading any reply.
        /// </summary>
        public override bool SetWeight()
        {
            byte[] bytes = new byte[] { 0x3C, 0x54, 0x4B, 0x3E, 0x09 };//置零<TK>  
            _portCom.Write(bytes, 0, bytes.Length);
            return true;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string str = "";
            byte[] bytes = new byte[] { 0x57 };
            _portCom.Write(bytes, 0, bytes.Length);
            // DTR is raised after the request is written and stays raised for later calls.
            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(300);
            str = _portCom.ReadExisting();
            // A reply shorter than 8 characters with a CR after its first character counts as zero
            // weight: the method returns true with decValue still 0.
            if (str.Length < 8 && str.IndexOf('\r') > 0)
            {
                str = "0.00";
                return true;
            }
            if (str.Length >= 8 && str.IndexOf('\r') > 0)
            {
                // Characters 3 to 6 of the reply are the weight. For example, "xxx1.23\r" gives
                // "xx1.23" and then "1.23". On failure retmsg shows the six-character slice.
                str = str.Substring(1, 6);
                if (!decimal.TryParse(str.Substring(2), out decValue))
                {
                    retmsg = "未知数据！" + str;
                    return false;
                }
                return true;
            }
            // A reply with no CR after its first character, including an empty one, ends as a
            // timeout.
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
    public class ACSSY : BalanceBase
    {
        static string startFlag = "\u0002";       //开始标识
        static string endflag = "\u0003";         //结束标识
        static string esc = "\u001B";             //分段符
        static string overloadFlag = "^";         //超载
        Regex checkRealValueReg = new Regex(startFlag + "02" + esc + "0" + esc + @"\d{5}" + esc + @"\d{6}" + esc + @"\d{6}" + endflag);          //判断是否是实称,ws02_0_12345_123455_123455
        Regex checkMutativeValueReg = new Regex(startFlag + "02" + esc + "1" + esc + @"\d{5}" + esc + @"\d{6}" + esc + @"\d{6}" + endflag);        //判断是不是易变值
        /// <summary>
        /// getValueReg1 cuts a frame down through its weight field, and getValueReg2 then takes the
        /// first five-digit run. The "02" and status fields are shorter than five digits, so that
        /// run is the weight.
        /// </summary>
        Regex getValueReg1 = new Regex(startFlag + "02" + esc + @"\d" + esc + @"\d{5}" + esc);                                         //获取重量值正则1
        Regex getValueReg2 = new Regex(@"\d{5}");                                                                                       //获取重量值正则2
        /// <summary>
        /// Underload shows as five 'u' characters and overload as five '^' characters in the weight
        /// field.
        /// </summary>
        Regex checkOweReg = new Regex(startFlag + "02" + esc + @"\d" + esc + "u{5}" + esc);                                        //判断是否是欠载
        Regex checkOverloadReg = new Regex(startFlag + "02" + esc + @"\d" + esc + @"\^{5}"+ esc);                                  //判断是否过载
        Match _match;

        /// <summary>
        /// Number of polls left in the current ListenData call.
        /// </summary>
        int num;

        /// <summary>
        /// Set by ListenData and returned by GetData. It is true only when that call parsed a
        /// weight.
        /// </summary>
        bool success;

        System.Text.StringBuilder valueStr = new System.Text.StringBuilder();
        string tempStr = string.Empty;
        string retmsgs = "";

        bool isbusy = false;
        decimal decValues;
        bool isgetdate = false;
        public override string GetName()
        {
            return "托利多ACS-SY(VIVA)";
        }
        /// <summary>
        /// The stability result is discarded, so a changing weight is returned as success just like
        /// a stable one.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            bool durableFlag = true;
            ListenData(ref decValue, ref retmsg, ref durableFlag);
            return success;
        }
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
                return;

            string str = _portCom.ReadExisting();
            byte[] CI = new byte[] { 0x03 };
            if (str.Length >= 26 && str.IndexOf(Encoding.ASCII.GetString(CI)) >= 0)
            {
                string[] strs = str.Split(new string[] { Encoding.ASCII.GetString(CI) }, StringSplitOptions.RemoveEmptyEntries);
                isbusy = true;
                string strd = "";
                foreach (string s in strs)
                {
                    if (s.Length >= 25)
                    {
                        if (s.StartsWith(Encoding.ASCII.GetString(new byte[] { 0x02 })) && s.Substring(4, 1) == "0")
                        {
                            strd = s.Substring(0, 11).Substring(6, 5).Trim();
                            break;
                        }
                    }
                }
                if (strd == "uuuuu")
                {
                    decValues = 0;
                    isgetdate = true;
                    return;
                }
                if (!decimal.TryParse(strd, out decValues))
                {
                    retmsgs = "未知数据！" + strd;
                    return;
                }
                decValues = decValues / 1000;
                isgetdate = true;
            }
            else
            {
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }
        }
        /// <summary>
        /// 通过串口读取重量数据
        /// </summary>
        /// <param name="value">返回值</param>
        /// <param name="durableFlag">是否已经稳定</param>
        void ListenData(ref decimal value, ref string ret, ref bool durableFlag)
        {
            success = false;
            value = 0;
            ret = "未取到数据";
            // Three polls of 190 ms each give roughly 570 ms of waiting at most.
            num = 3;
            tempStr = string.Empty;
            valueStr = new StringBuilder();
            SendData(new byte[] { 0x04, 0x02, (byte)'1', (byte)'0', 0x03 });
            durableFlag = false;
            do
            {
                System.Threading.Thread.Sleep(190);
                // The buffer starts empty each call but grows across the polls within it, so a
                // frame split across two reads can still match.
                valueStr.Append(_portCom.ReadExisting());
                if (valueStr.Length > 0)
                {
                    tempStr = valueStr.ToString();
                    if ((_match = checkRealValueReg.Match(tempStr)).Success)   //是否是稳定值
                    {
                        durableFlag = true;
                    }
                    else if (!(_match = checkMutativeValueReg.Match(tempStr)).Success)
                    {
                        if (checkOweReg.IsMatch(tempStr))  //判断是否是欠载
                        {
                            ret = "欠载";
                        }
                        else if (checkOverloadReg.IsMatch(tempStr)) //判断是否是过载
                        {
                            ret = "过载";
                        }
                    }
                    if (_match.Success)
                    {
                        tempStr = _match.Value;
                        //获取重量字符串
                        if ((_match = getValueReg1.Match(_match.Value)).Success)
                        {
                            // For example, a frame whose weight field is 01250 gives 1250 / 1000 =
                            // 1.250.
                            if ((_match = getValueReg2.Match(_match.Value)).Success)
                            {
                                tempStr = _match.Value;
                                if (decimal.TryParse(tempStr, out value))
                                {
                                    value = value / 1000;
                                    ret = "";
                                    success = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // When no weight parses, the loop ends after three polls. ret then holds the
                // no-data text, or the underload or overload text from the latest poll that saw
                // one.
                num--;
            }
            while (num > 0);
        }
        /// <summary>
        /// Writes only when the port exists and is open, setting DTR, RTS and the read timeout each
        /// time. Any exception is swallowed, so a failed write shows up only as a missing reply.
        /// </summary>
        public void SendData(byte[] bytes)
        {
            try
            {
                if (_portCom != null && _portCom.IsOpen)
                {
                    _portCom.DtrEnable = true;
                    _portCom.RtsEnable = true;
                    _portCom.ReadTimeout = 5000;
                    _portCom.Write(bytes, 0, bytes.Length);
                }
            }
            catch
            {

            }
        }
    }
}
