/*
 * Serial driver that polls on request. It sends one command byte, waits 300 ms, reads everything
 * buffered, takes the last 20-character line and parses its first six characters as thousandths.
 * Every failure, including an exception from the port, returns false with a message rather than
 * throwing.
 */
using System;
using System.Threading;

namespace eShop5POS.Commen
{
    public class CAS_PR_PLUS : BalanceBase
    {
        public override string GetName()
        {
            return "凯士(PR_PLUS)";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0; retmsg = "";
            string wgt = string.Empty;
            try
            {
                _portCom.Write(outbyte, 0, 1);
                System.Threading.Thread.Sleep(300);
                wgt = _portCom.ReadExisting();
                // Rejects replies shorter than 22 characters or lacking a "\n\r" pair before any
                // splitting.
                if (wgt.Length < 22 || wgt.IndexOf("\n\r") < 0)
                {
                    retmsg = "未取到数据！请重试！";
                    return false;
                }
                string[] wgts = wgt.Split(flag);//拆分
                wgt = string.Empty;
                // Scanning from the end picks the newest complete 20-character frame when several
                // have piled up during the wait.
                for (int i = wgts.Length - 1; i > -1; i--)//取最后一个有效值
                {
                    if (wgts[i].Length == 20)
                    {
                        wgt = wgts[i].Substring(0, 6).Trim();
                        break;
                    }
                }
                if (string.IsNullOrEmpty(wgt))
                {
                    retmsg = "未取到数据！请重试！";
                    return false;
                }
                if (!decimal.TryParse(wgt, out decValue))
                {
                    retmsg = "未知数据！" + wgt;
                    return false;
                }
                // Example: a frame starting " 1234 " trims to "1234", which parses to 1234 and
                // becomes 1.234.
                decValue = decValue / 1000;//需要除1000
                return true;
            }
            catch (Exception)
            {
                retmsg = "PR_PLUS  读取重量失败！";
                return false;
            }
        }

        /// <summary>
        /// Splitting on both characters leaves empty entries between them; the length-20 test skips
        /// those.
        /// </summary>
        private char[] flag = new char[] { '\n', '\r' };

        private static byte[] outbyte = new byte[] { 97 };
    }
}
