/*
 * Serial driver that sends a one-byte request, waits 400 ms and takes the five characters that
 * follow the first LF-CR pair as the weight. The divisor comes from the scale_acs setting in
 * sxebakPOS.ini in the startup folder: 100 when it is "1", otherwise 1000.
 */
using System;
using System.Threading;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;

namespace eShop5POS.Commen
{
    public class CAS_T_76_80 : BalanceBase
    {
        public override string GetName()
        {
            return "凯士T_76_80";
        }

        decimal decValues = 0;
        private bool isgetdate = false;
        private bool isbusy = false;
        private string retmsgs = "";

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0; retmsg = "";
            string wgt = "";

            byte[] order = new byte[] { 80 };//'P'命令
            _portCom.Write(order, 0, 1);
            System.Threading.Thread.Sleep(400);
            wgt = _portCom.ReadExisting();
            string newline = Encoding.ASCII.GetString(new byte[] { 10, 13 });
            // The position check guarantees the pair plus five characters fit. For example, a
            // 9-character reply with the pair at index 2 passes, because 2 ≤ 9 − 7, and index 4
            // plus five characters ends exactly at 9.
            if (wgt.Length >= 7 && wgt.IndexOf(newline) >= 0 && wgt.IndexOf(newline) <= wgt.Length - 7)
            {
                wgt = wgt.Substring(wgt.IndexOf(newline) + 2, 5);
                if (!decimal.TryParse(wgt, out decValues))
                {
                    retmsgs = "未知数据！" + wgt;
                    isgetdate = false;
                    return false;
                }
                // The ini file is read on every successful sample. Example: "01250" gives 12.5
                // with the setting "1", and 1.25 otherwise.
                if (Gfunc.GetLocalSysParam("pos", "scale_acs", "0", Application.StartupPath + "\\sxebakPOS.ini") == "1")
                {
                    decValues = decValues / 100;
                }
                else
                {
                    decValues = decValues / 1000;
                }
                decValue = decValues;
                isgetdate = true;
                return true;
            }

            // Sets isbusy on a missing frame; neither method shown clears it.
            isbusy = true;
            retmsgs = "超时,未取到数据！";
            return false;
        }

        /// <summary>
        /// Parses a reply the same way as GetData, but stores the result in decValues, isgetdate
        /// and retmsgs instead of returning it. It does nothing once isbusy is true, and isbusy is
        /// set whenever either method fails to find a frame.
        /// </summary>
        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }
            //获取数据
            string wgt = _portCom.ReadExisting();
            string newline = Encoding.ASCII.GetString(new byte[] { 10, 13 });
            if (wgt.Length >= 7 && wgt.IndexOf(newline) >= 0 && wgt.IndexOf(newline) <= wgt.Length - 7)
            {
                wgt = wgt.Substring(wgt.IndexOf(newline) + 2, 5);
                if (!decimal.TryParse(wgt, out decValues))
                {
                    retmsgs = "未知数据！" + wgt;
                    isgetdate = false;
                    return;
                }
                if (Gfunc.GetLocalSysParam("pos", "scale_acs", "0", Application.StartupPath + "\\sxebakPOS.ini") == "1")
                {
                    decValues = decValues / 100;
                }
                else
                {
                    decValues = decValues / 1000;
                }
                isgetdate = true;
                return;
            }

            isbusy = true;
            retmsgs = "超时,未取到数据！";
        }
    }
}
