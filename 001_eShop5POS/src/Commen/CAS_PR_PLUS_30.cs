/*
 * Serial driver that sends the same one-byte request, waits 310 ms and parses the first eight
 * characters of the second '\n'-separated line as the weight, with no scaling. The write is
 * outside the try, so a port error there reaches the caller. A read error is only logged, and the
 * empty text then fails parsing.
 */
using System;
using System.Threading;

namespace eShop5POS.Commen
{
    public class CAS_PR_PLUS_30 : BalanceBase
    {
        public override string GetName()
        {
            return "凯士(PR_PLUS)(30kg)";
        }
        decimal decValues=0;
        private bool isgetdate = false;
        private bool isbusy = false;
        private string retmsgs = "";

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0; retmsg = "";
            string wgt = "";

            byte[] order = new byte[] { 97 };
            _portCom.Write(order, 0, 1);
            System.Threading.Thread.Sleep(310);
            try
            {
                wgt = _portCom.ReadExisting();
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("PR_PLUS  读取重量错误" + ex.Message);
            }

            string[] wgts = wgt.Split(new char[] { '\n' });

            // If there is no second line, or it has fewer than 8 characters, wgt still holds the
            // whole raw reply, and TryParse on that text normally fails with "未知数据！".
            if (wgts.Length > 1 && wgts[1].Length >= 8)
            {
                wgt = wgts[1].Substring(0, 8).Trim();
            }

            if (!decimal.TryParse(wgt, out decValue))
            {
                retmsg = "未知数据！" + wgt;
                return false;
            }

            return true;
        }
    }
}
