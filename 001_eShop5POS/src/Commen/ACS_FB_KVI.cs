/*
 * Polls a serial scale with a two-byte request, waits a fixed 120 ms and takes the newest
 * fifteen-character frame from the reply, yielding either a weight or an error message.
 */
using System;
using System.Threading;
using System.Text.RegularExpressions;

namespace eShop5POS.Commen
{
    public class ACS_FB_KVI : BalanceBase
    {
        /// <summary>
        /// A frame is char 1, char 2, any eleven characters, then char 3 and char 4.
        /// </summary>
        Regex reg3Value = new Regex(@"" + (char)1 + "" + (char)2 + ".{11}" + (char)3 + "" + (char)4);
        private byte[] outbyte = new byte[2] { 5, 0x11 };
        public override String GetName() { return "顶豪-DH15B通讯秤"; }

        public override bool GetData(ref decimal decValue, ref String retmsg)
        {
            decValue = 0;
            retmsg = "";
            _portCom.Write(outbyte, 0, outbyte.Length);
            Thread.Sleep(120);
            string strTmp = _portCom.ReadExisting();
            MatchCollection matches = reg3Value.Matches(strTmp);
            if (matches.Count > 0)
            {
                // When several frames arrived during the wait, only the last one is used.
                string strValue = matches[matches.Count - 1].Value;
                //判断数据主动上传信号
                if (strValue[3] == '-')
                {
                    retmsg = "欠载";
                    return false;
                }
                else if (strValue[2] == 'S')
                {
                    retmsg = "重量稳定";
                }
                else if (strValue[2] == 'F')
                {
                    retmsg = "过载";
                    return false;
                }

                // The six characters after the sign are the number parsed into decValue.
                strValue = strValue.Substring(4, 6);
                if (!Decimal.TryParse(strValue, out decValue))
                {
                    retmsg = "未取到数据";
                    return false;
                }
                return true;
            }
            else
            {
                retmsg = "未取到数据";
                return false;
            }
        }
    }
}
