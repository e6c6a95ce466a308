/*
 * Two scale drivers built on BalanceBase that read a weight as a decimal. PS1X always reads the
 * inherited serial port: it raises DTR, waits 100 ms and pulls a number out of whatever text has
 * arrived. PS1XD does the same when Isps1xdCom is set; otherwise Open, Close and GetData go
 * through the native PS1DLL functions, so Open must succeed before GetData, and Close releases the
 * native port and then the native object. Failures return false with the reason in retmsg.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Threading;
using System.Text.RegularExpressions;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 顶尖电子秤 TJ-PS编码器 要用 PS1D
    /// </summary>
    public class PS1X : BalanceBase
    {
        /// <summary>
        /// The unescaped dot matches any one character, and three digits must follow it, so after
        /// comma replacement a frame such as "ST.GS  12.345kg" yields "12.345".
        /// </summary>
        private Regex reg = new Regex(@"\d{1,3}.\d{3}");
        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm();

        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();

        [DllImport("PS1DLL.dll")]
        public static extern void closeport();

        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);

        [DllImport("PS1DLL.dll")]
        public static extern string GetWeight();

        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();

        [DllImport("PS1DLL.dll")]
        public static extern bool Peelskin();

        [DllImport("PS1DLL.dll")]
        public static extern bool ClearZero();

        [DllImport("PS1DLL.dll")]
        public static extern bool SendPrice(double price);
        public override string GetName()
        {
            return "顶尖(PS1X)";
        }
        public override bool SetWeight()
        {
            return Peelskin();
        }
        /// <summary>
        /// TryParse sets decValue to zero on failure, so the incoming value is restored; on the
        /// short-read path decValue is never touched.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decimal old = decValue;
            retmsg = "";
            string s = "";
            // ReadExisting returns only what is already buffered and does not block, so the 100 ms
            // pause is the only wait for the scale to send.
            _portCom.DtrEnable = true;
            Thread.Sleep(100);
            s = _portCom.ReadExisting();

            // Fewer than five characters counts as no reading, for example an empty buffer after
            // the wait.
            if (s.Length >= 5)
            {
                if (s.IndexOf(',') >= 0)
                    s = s.Replace(',', '.');
                // When no number matches, Value is empty, TryParse fails and the else branch
                // reports the failure.
                s = reg.Match(s).Value;

                if (decimal.TryParse(s, out decValue))
                {
                    return true;
                }
                else
                {
                    retmsg = "未知数据！" + s;
                    decValue = old;
                    return false;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
        /// <summary>
        /// Returns the last n characters, or the whole string when it is not longer than n;
        /// Right("000123", 3) gives "123", and null gives "".
        /// </summary>
        public string Right(string str, int n)
        {
            string result = "";
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            if (str.Length <= n)
            {
                return str;
            }
            result = str.Substring(str.Length - n);
            return result;
        }
    }
    /// <summary>
    /// 顶尖电子秤 TM-PS编码器 要用 PS1XD
    /// </summary>
    public class PS1XD : BalanceBase
    {
        private Regex reg = new Regex(@"\d{1,3}.\d{3}");
        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm();

        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();

        [DllImport("PS1DLL.dll")]
        public static extern void closeport();

        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);

        [DllImport("PS1DLL.dll")]
        public static extern string GetWeight();

        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();

        [DllImport("PS1DLL.dll")]
        public static extern bool Peelskin();

        [DllImport("PS1DLL.dll")]
        public static extern bool ClearZero();

        [DllImport("PS1DLL.dll")]
        public static extern bool SendPrice(double price);
        public override string GetName()
        {
            return "顶尖(PS1XD)";
        }

        /// <summary>
        /// Without Isps1xdCom the port is opened with DTR and RTS raised and closed again,
        /// releasing the managed handle before the native library opens the same port by name; the
        /// result is openport's flag.
        /// </summary>
        public override bool Open(string printerPort, int BaudRate, char cParity,
            byte ByteSize, byte StopBits1)
        {
            if (Isps1xdCom)
                return base.Open(printerPort, BaudRate, cParity, ByteSize, StopBits1);
            _portCom = new SerialPort(printerPort, BaudRate);
            _portCom.DtrEnable = true;
            _portCom.RtsEnable = true;
            _portCom.Open();
            _portCom.Close();
            CreateComm();
            return openport(printerPort, BaudRate);
        }
        /// <summary>
        /// Mirrors Open: the serial path goes to the base class, the native path closes the port
        /// before destroying the object made by CreateComm.
        /// </summary>
        public override void Close()
        {
            if (Isps1xdCom)
            {
                base.Close();
                return;
            }
            closeport();
            destoryComm();
        }

        public override bool SetWeight()
        {
            return Peelskin();
        }
        /// <summary>
        /// On the native path GetWeight must contain "KG": "1,250KG" becomes "1.250" and parses to
        /// 1.250. decValue is zeroed first, so any failure here leaves it at 0.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            if (Isps1xdCom)
                return GetDataFromCom(ref decValue, ref retmsg);
            decValue = 0;
            retmsg = "";
            string s = "";
            DateTime old = DateTime.Now;
            s = GetWeight();

            if (s == null || s.IndexOf("KG") < 0)
            {
                retmsg = "未知取到重量！" + s;
                return false;
            }
            else if (s.Length > 2)
            {
                if (decimal.TryParse(s.Replace("KG", "").Replace(",", ".").Trim(), out decValue))
                {
                    return true;
                }
                else
                {
                    retmsg = "未知数据！" + s;
                    return false;
                }
            }
            else
            {
                // Only a reply that is exactly "KG" reaches this branch: it holds the unit but no
                // digits.
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
        /// <summary>
        /// Same parsing as PS1X.GetData, except the 100 ms wait happens only when Isps1xdTest is
        /// set; otherwise just what is already buffered is read.
        /// </summary>
        public bool GetDataFromCom(ref decimal decValue, ref string retmsg)
        {
            decimal old = decValue;
            retmsg = "";
            string s = "";

            _portCom.DtrEnable = true;
            if (Isps1xdTest) Thread.Sleep(100);
            s = _portCom.ReadExisting();

            if (s.Length >= 5)
            {
                if (s.IndexOf(',') >= 0)
                    s = s.Replace(',', '.');
                s = reg.Match(s).Value;
                if (decimal.TryParse(s, out decValue))
                {
                    return true;
                }
                else
                {
                    retmsg = "未知数据！" + s;
                    decValue = old;
                    return false;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
    }
}
