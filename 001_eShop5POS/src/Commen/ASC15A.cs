/*
 * Reads weights from a serial-port scale through BalanceBase's shared _portCom. SetWeight sends a
 * fixed five-byte command and always returns true. GetData sends a one-byte request, waits
 * BalanceFatory.Sleep_Time, and parses six characters of the reply into decValue. Each failure is
 * logged through RetailGlobal.Bll and described in retmsg.
 */
using System;
using System.IO.Ports;
namespace eShop5POS.Commen
{
    /// <summary>
    /// ACS-15A电子秤
    /// </summary>
    public class ASC15A : BalanceBase
    {
        public override string GetName()
        {
            return "太航ACS-15A-JJ";
        }
        public override bool SetWeight()
        {
            byte[] Command = new byte[] { 0x3C, 0x54, 0x4B, 0x3E, 0x09 };
            _portCom.Write(Command, 0, Command.Length);
            return true;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Both outputs are reset first, so a failed read returns zero and a message rather
            // than stale values.
            decValue = 0;
            retmsg = "";
            String strget = "";
            byte[] b = new byte[1] { 0x61 };
            _portCom.Write(b, 0, b.Length);
            _portCom.DtrEnable = true;
            // ReadExisting returns only what has arrived during this wait, so a reply slower than
            // Sleep_Time falls into the timeout branch.
            System.Threading.Thread.Sleep(BalanceFatory.Sleep_Time);
            strget = _portCom.ReadExisting();
            // A reply of 14 characters or fewer counts as a timeout. Longer replies keep the six
            // characters starting at index 2; a leading "F" among them is reported as overflow,
            // and anything that does not parse as a decimal is reported as unknown data.
            if (strget.Length > 14)
            {
                strget = strget.Substring(2, 6);
                if (strget.Substring(0, 1) == "F")
                {
                    retmsg = "重量溢出！" + strget;
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "称重称ASC15错误：重量溢出！" + strget, "称重称ASC15错误：重量溢出！" + strget, 1);
                    return false;
                }
                else if (!decimal.TryParse(strget, out decValue))
                {
                    retmsg = "未知数据！" + strget;
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "称重称ASC15错误：未知数据！" + strget, "称重称ASC15错误：未知数据！" + strget, 1);
                    return false;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "称重称ASC15错误：超时,未取到数据！", "称重称ASC15错误：超时,未取到数据！", 1);
                return false;
            }
            return true;
        }
    }
}
