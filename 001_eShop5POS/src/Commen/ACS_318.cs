/*
 * Reads one weight from a serial scale: sends a one-byte request, raises DTR, waits
 * BalanceFatory.Sleep_Time, then parses whatever text has arrived as a decimal and reports any
 * failure through retmsg.
 */
using System;
using System.IO.Ports;
using SIS.Balance;

namespace eShop5POS.Commen
{
    public class ACS_318 : BalanceBase
    {
        public override String GetName() { return "楚江红ACS-318"; }

        public override bool GetData(ref decimal decValue, ref String retmsg)
        {
            decValue = 0;
            retmsg = "";
            string strTmp = "";
            byte[] buff = new byte[] { 80 }; //发送读取电子秤数据命令
            _portCom.Write(buff, 0, 1);
            _portCom.DtrEnable = true;
            // If nothing has arrived by the end of this wait, the empty read is reported as a
            // timeout.
            System.Threading.Thread.Sleep(BalanceFatory.Sleep_Time);
            strTmp = _portCom.ReadExisting();
            if (!string.IsNullOrEmpty(strTmp))
            {
                //垃圾数据过滤，并舍去RS
                strTmp = strTmp.Replace("\r\n", string.Empty).Trim();
                // Cuts the final character; Math.Max keeps Substring valid when trimming left an
                // empty string, which then fails TryParse.
                strTmp = strTmp.Substring(0, Math.Max(strTmp.Length - 1, 0));
                if (!Decimal.TryParse(strTmp, out decValue))
                {
                    retmsg = "未知数据！" + strTmp;
                    return false;
                }
                return true;
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
    }
}
