/*
 * Reads a weight from a serial-port scale into a decimal, with one BalanceBase subclass per scale
 * named by GetName, each using the base class's _portCom port. XK3190 reads whatever bytes are
 * already buffered, takes eight characters after the first, reverses them and parses the result.
 * TCS_15 reuses that reading and changes only the name. TCS200 writes a request byte, waits
 * BalanceFatory.Sleep_Time, and then either reads the reply at once or, when
 * BalanceFatory.IsTCS200 is false, waits for its DataReceived handler to parse the reply into
 * fields it shares with GetData.
 */
using System;
using System.IO.Ports;
using EVMETOR.Common;

namespace eShop5POS.Commen
{
    //维肯称
    /// <summary>
    /// 维肯XK3190-A15
    /// </summary>
    public class XK3190 : BalanceBase
    {
        public override string GetName()
        {
            return "维肯XK3190-A15";
        }
        /// <summary>
        /// Sends no request, so the result depends on what the scale has pushed into the buffer
        /// since the last read. It returns true only when a number was parsed. With fewer than nine
        /// characters buffered it returns false, leaving decValue unchanged and retmsg empty. Any
        /// exception also gives false.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Kept because TryParse writes 0 into decValue when it fails, so the caller's previous
            // value is put back in that case.
            decimal defValue = decValue;
            retmsg = "";
            string sRECEIVED_DATA = "";
            _portCom.DtrEnable = true;
            try
            {
                int intBufferBytes = _portCom.BytesToRead;
                byte[] byteRecieved_Data = new byte[intBufferBytes];
                _portCom.Read(byteRecieved_Data, 0, intBufferBytes);
                sRECEIVED_DATA = System.Text.Encoding.Default.GetString(byteRecieved_Data, 0, intBufferBytes);
                if (sRECEIVED_DATA.Length >= 9)
                {
                    // Character 0 is skipped and the next eight are reversed before parsing. For
                    // example, if those eight are "0052.100", the reversed text "001.2500" parses
                    // to 1.25. Anything after the ninth character is ignored.
                    sRECEIVED_DATA = Reverse(sRECEIVED_DATA.Substring(1, 8));
                    if (!decimal.TryParse(sRECEIVED_DATA, out decValue))
                    {
                        retmsg = "未知数据！" + sRECEIVED_DATA;
                        decValue = defValue;
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public string Reverse(string text)
        {
            char[] arr = text.ToCharArray();
            string reverse = string.Empty;
            for (int i = arr.Length - 1; i > -1; i--)
            {
                reverse += arr[i];
            }
            return reverse;
        }
    }
    /// <summary>
    /// 建宇TCS-15系列
    /// </summary>
    public class TCS_15 : XK3190
    {
        public override string GetName()
        {
            return "建宇TCS-15系列";
        }
    }
    /// <summary>
    /// TCS-200
    /// </summary>
    public class TCS200 : BalanceBase
    {
        /// <summary>
        /// Last parsed weight, written by the synchronous path or by the DataReceived handler, and
        /// copied to decValue once isgetdate is set.
        /// </summary>
        private decimal decValues = 0;
        private bool isgetdate = false;
        private string retmsgs = "";
        private bool isbusy = false;

        public override string GetName()
        {
            return "TCS-200 大华计价秤";
        }
        /// <summary>
        /// Always sends the request byte 0x50 and sleeps before reading. decValue is set to 0
        /// first, so a failed read leaves 0 rather than the caller's value. Both branches accept
        /// either a reply containing "KG" or a bare number as the first line-feed/carriage-return
        /// separated piece.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            string sRECEIVED_DATAs = "";
            byte[] suby = new byte[1] { 0x50 };
            _portCom.Write(suby, 0, 1);
            System.Threading.Thread.Sleep(BalanceFatory.Sleep_Time);

            if (BalanceFatory.IsTCS200)
            {
                try
                {
                    sRECEIVED_DATAs = _portCom.ReadExisting();
                    string[] sStrlist = sRECEIVED_DATAs.Split(new string[] { "" + '\n' + '\r' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sRECEIVED_DATAs.Length >= 11 && sRECEIVED_DATAs.IndexOf("KG") >= 0)
                    {
                        // Replies of at least eleven characters containing "KG" carry a
                        // three-character prefix. For example, "abc12.345KG" has "KG" at index 9,
                        // so Substring(3, 6) gives "12.345". A "KG" before index 3 makes Substring
                        // throw, which the catch turns into false.
                        sRECEIVED_DATAs = sRECEIVED_DATAs.Substring(3, sRECEIVED_DATAs.IndexOf("KG") - 3);
                        if (!decimal.TryParse(sRECEIVED_DATAs, out decValues))
                        {
                            retmsg = "未知数据！" + sRECEIVED_DATAs;
                            return false;
                        }
                        else
                        {
                            decValue = decValues;
                            // When BalanceFatory.IsTCSDigit is false the value is multiplied by
                            // ten, so 12.345 becomes 123.45. The event-driven branch applies no
                            // such scaling.
                            if (!BalanceFatory.IsTCSDigit)
                            {
                                decValue = decValues * 10;
                            }
                        }

                    }
                    else if (sStrlist.Length > 0 && sStrlist[0] != "")
                    {
                        if (!decimal.TryParse(sStrlist[0], out decValues))
                        {
                            retmsg = "未知数据！" + sStrlist[0];
                            return false;
                        }
                        string str = "0";
                        if (sStrlist[0].Length >= 4)
                        {
                            // A bare number is read as grams with three implied decimals. For
                            // example, "1250" becomes 1.250 and "75" becomes 0.075.
                            str = sStrlist[0].Substring(0, sStrlist[0].Length - 3) + "." + sStrlist[0].Substring(sStrlist[0].Length - 3);
                        }
                        else
                        {
                            // Pieces of one to three characters are left-padded to three digits,
                            // so "5" becomes "0.005".
                            str = "0." + sStrlist[0].PadLeft(3, '0');
                        }
                        if (!decimal.TryParse(str, out decValues))
                        {
                            retmsg = "未知数据！" + str;
                            return false;
                        }
                        else
                        {
                            decValue = decValues;
                        }
                    }
                    else
                    {
                        retmsg = "超时,未取到数据！";
                        return false;
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                isgetdate = false;
                isbusy = false;
                // The handler is attached only for the length of this call, and the finally block
                // detaches it. Removing a new delegate instance works because delegates to the
                // same method and target compare equal.
                _portCom.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
                try
                {
                    // Bytes already buffered are handed to the handler directly instead of waiting
                    // for another DataReceived event. The handler never reads its event-args
                    // argument, so null is passed.
                    if (_portCom.BytesToRead > 0)
                        _portCom_DataReceived(_portCom, null);
                    DateTime last_DateTime = RetailGlobal.DefDateTime;
                    // Spins without sleeping until isgetdate is set or RetailGlobal.DefDateTime is
                    // five seconds past the value captured above.
                    while ((RetailGlobal.DefDateTime - last_DateTime).TotalSeconds < 5)
                    {
                        if (isgetdate)
                        {
                            decValue = decValues;
                            return true;
                        }
                    }
                    // retmsgs is not reset at the start of a call. It holds the most recent
                    // message the handler set, from this read or an earlier one, or an empty
                    // string if none was ever set.
                    retmsg = retmsgs;
                    return false;
                }
                finally
                {
                    _portCom.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
                }
            }
        }
        /// <summary>
        /// Runs on the serial port's event thread, or on the caller's thread when GetData calls it
        /// directly. It parses the same two reply formats as the synchronous branch. Success is
        /// signalled through decValues and isgetdate, and failures set retmsgs while the wait in
        /// GetData keeps running.
        /// </summary>
        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // After one empty read sets isbusy, later events are ignored until the next GetData
            // call clears it.
            if (isbusy)
            {
                return;
            }
            string sRECEIVED_DATAs = _portCom.ReadExisting();
            string[] sStrlist = sRECEIVED_DATAs.Split(new string[] { "" + '\n' + '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (sRECEIVED_DATAs.Length >= 11 && sRECEIVED_DATAs.IndexOf("KG") >= 0)
            {
                sRECEIVED_DATAs = sRECEIVED_DATAs.Substring(3, sRECEIVED_DATAs.IndexOf("KG") - 3);
                if (!decimal.TryParse(sRECEIVED_DATAs, out decValues))
                {
                    retmsgs = "未知数据！" + sRECEIVED_DATAs;
                    isgetdate = false;
                    return;
                }
                else
                {
                    isgetdate = true;
                }

            }
            else if (sStrlist.Length > 0 && sStrlist[0] != "")
            {
                if (!decimal.TryParse(sStrlist[0], out decValues))
                {
                    retmsgs = "未知数据！" + sStrlist[0];
                    return;
                }
                string str = "0";
                if (sStrlist[0].Length >= 4)
                {
                    str = sStrlist[0].Substring(0, sStrlist[0].Length - 3) + "." + sStrlist[0].Substring(sStrlist[0].Length - 3);
                }
                else
                {
                    str = "0." + sStrlist[0].PadLeft(3, '0');
                }
                if (!decimal.TryParse(str, out decValues))
                {
                    retmsgs = "未知数据！" + str;
                    return;
                }
                else
                {
                    isgetdate = true;
                }
            }
            else
            {
                // After an empty read no later event can set isgetdate, so the wait in GetData
                // runs to its limit.
                isbusy = true;
                retmsgs = "超时,未取到数据！";
                return;
            }
        }
        /// <summary>
        /// Appends a timestamped, tab-separated line in UTF-8 to a per-day text file under the
        /// application's log folder. Messages over 1000 characters are replaced by a fixed message.
        /// Any failure, such as a missing log folder, is ignored.
        /// </summary>
        public void WriteLog(string message)
        {
            try
            {
                if (SIString.TryStr(message).Length > 1000)
                {
                    message = "网络连接不上！";
                }
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "log\\\\ACSAa5a" + DateTime.Now.ToString("yyyyMMdd") + ".txt", true, System.Text.Encoding.UTF8))
                {
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    writer.Close();
                }
            }
            catch
            {
            }
        }
    }
}
