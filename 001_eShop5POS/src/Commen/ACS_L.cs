using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using SIS.Balance;

namespace eShop5POS.Commen
{
    public class ACS_L : BalanceBase, ICustomerDisplayBase
    {
        /// <summary>
        /// Replaced by every OpenSocket call and closed by CloseSocket; because it is static,
        /// overlapping commands from any instance would use the same field.
        /// </summary>
        private static Socket clientSocket;
        /// <summary>
        /// The flag is stored in _isPCBalance and read back through IsPCBalance.
        /// </summary>
        public ACS_L(bool isPCBalance)
        {
            _isPCBalance = isPCBalance;
        }
        public override String GetName()
        {
            return "太航ACS-L/易衡PC秤";
        }
        /// <summary>
        /// 使用电子称SDK获取重量
        /// </summary>
        /// <param name="order">10 = 读重量 11 = 去皮 12 = 去皮 14 = 归零  18 = 读状态</param>
        /// <param name="retstr"></param>
        /// <returns></returns>
        public static int GetDataInfo(string order, ref String retstr)
        {
            // An order that is not exactly two characters returns 241 before any connection is
            // attempted.
            if (order.Length != 2) { return 241; }
            if (!OpenSocket("取重")) { return 241; }
            byte[] getDataInfoBuf;
            switch (order)
            {
                case "11":
                    getDataInfoBuf = new byte[] { 2, 49, 49, 3, 13, 10 };
                    break;
                case "12":
                    getDataInfoBuf = new byte[] { 2, 49, 50, 3, 13, 10 };
                    break;
                case "14":
                    getDataInfoBuf = new byte[] { 2, 49, 52, 48, 46, 48, 48, 48, 3, 13, 10 };
                    break;
                case "18":
                    getDataInfoBuf = new byte[] { 2, 49, 56, 3, 13, 10 };
                    break;
                // Any other two-character code, including 10, sends the weight-read frame.
                default:
                    getDataInfoBuf = new byte[] { 2, 49, 48, 3, 13, 10 };
                    break;
            }
            byte[] getDataInfoRead = new byte[1024];
            int bufLen = 0;
            try
            {
                // A single Receive takes whatever the service returns in one read, up to 1024
                // bytes.
                clientSocket.Send(getDataInfoBuf);
                bufLen = clientSocket.Available;
                clientSocket.Receive(getDataInfoRead);
            }
            catch (Exception e)
            {
                ElectronicLog.WriteLog(string.Format("太航PC秤取重异常，方法：GetDataInfo，位置：clientSocket.Send，变量（order：{0}，bufLen：{1}），异常：{2}", order, bufLen, e.Message));
                return 241;
            }
            finally
            {
                // Runs on success and on exception alike, so every command ends with its
                // connection closed and the next call reconnects.
                CloseSocket();
            }

            if (getDataInfoRead.Length <= 2) { return 241; }
            try
            {
                // retstr is only written on this path; on a 241 return the caller's string is left
                // as it was passed in.
                retstr = Encoding.ASCII.GetString(getDataInfoRead);
            }
            catch (Exception e)
            {
                ElectronicLog.WriteLog(string.Format("太航PC秤取重异常，方法：GetDataInfo，位置：Encoding.ASCII.GetString，异常：{0}", e.Message));
            }
            return 240;
        }

        public override bool GetData(ref decimal decValue, ref String retmsg)
        {
            int i = 0;
            string strRetmsg = string.Empty;
            // Sends the read command; the weight is taken from the reply text before its first
            // comma, after skipping three leading characters.
            i = GetDataInfo("10", ref strRetmsg);
            if (i == 240)
            {
                decValue = SIString.TryDec(strRetmsg.Split(',')[0].Substring(3));
                return true;
            }
            else
            {
                // On failure decValue is zeroed; on success retmsg is left untouched.
                retmsg = "读取数据失败！";
                decValue = 0;
                return false;
            }
        }
        /// <summary>
        /// Builds a fixed 33-byte frame with a 5-byte header, tare in 4 bytes, weight in 5, price
        /// in 6, total in 7, then bytes of 2 and 1 and a 3-byte end, placed at offsets 0, 5, 9, 14,
        /// 20, 27, 29 and 30.
        /// </summary>
        public static int DisplayText(decimal tare, decimal weight, decimal price, decimal sumAmt, ref String retstr)
        {
            if (!OpenSocket("客显")) { return 241; }
            byte[] displayTextBuf = new byte[] { 2, 49, 55, 130, 53 };
            byte[] tareByte = new byte[4];
            byte[] weightByte = new byte[5];
            byte[] priceByte = new byte[6];
            byte[] sumAmtByte = new byte[7];
            byte[] beforeTareByte = new byte[2] { 128, 128 };
            byte[] backTotalTareByte = new byte[1] { 205 };
            byte[] endByte = new byte[3] { 3, 13, 10 };
            try
            {
                // Each value is formatted, its decimal separator removed and the result
                // left-padded with spaces to the field width: tare 0.5 gives "0.500", then "0500";
                // price 12.5 gives "12.50", then "1250", padded to "  1250".
                tareByte = Encoding.ASCII.GetBytes(tare.ToString("##0.000").Remove(tare.ToString("##0.000").Length - 4, 1).PadLeft(4, ' '));
                priceByte = Encoding.ASCII.GetBytes(price.ToString("##0.00").Remove(price.ToString("##0.00").Length - 3, 1).PadLeft(6, ' '));
                if (weight >= 0)
                {
                    // For example, a weight of 1.234 becomes "1234", padded to " 1234".
                    weightByte = Encoding.ASCII.GetBytes(weight.ToString("##0.000").Remove(weight.ToString("##0.000").Length - 4, 1).PadLeft(5, ' '));
                }
                else
                {
                    // A negative weight of magnitude 10 or more would need six characters (-10.000
                    // becomes -10000), so it is rejected with 241.
                    if (Math.Abs(weight) >= 10) { return 241; }
                    weightByte = Encoding.ASCII.GetBytes(weight.ToString("##0.000").Remove(weight.ToString("##0.000").Length - 4, 1).PadLeft(5, ' '));
                }
                if (sumAmt >= 0)
                {
                    sumAmtByte = Encoding.ASCII.GetBytes(sumAmt.ToString("##0.00").Remove(sumAmt.ToString("##0.00").Length - 3, 1).PadLeft(7, ' '));
                }
                else
                {
                    // Likewise, -9999.99 fits as -999999 in seven bytes, while -10000 would need
                    // eight.
                    if (Math.Abs(sumAmt) >= 10000) { return 241; }
                    sumAmtByte = Encoding.ASCII.GetBytes(sumAmt.ToString("##0.00").Remove(sumAmt.ToString("##0.00").Length - 3, 1).PadLeft(7, ' '));
                }
            }
            catch (Exception e)
            {
                ElectronicLog.WriteLog(string.Format("太航PC秤客显异常，方法：DisplayText，位置：Encoding.ASCII.GetBytes，变量（tare：{0}，weight：{1}，price：{2}，sumAmt：{3}），异常：{4}", tare, weight, price, sumAmt, e.Message));
            }

            byte[] writeBuf = new byte[33];
            try
            {
                displayTextBuf.CopyTo(writeBuf, 0);
                tareByte.CopyTo(writeBuf, 5);
                weightByte.CopyTo(writeBuf, 9);
                priceByte.CopyTo(writeBuf, 14);
                sumAmtByte.CopyTo(writeBuf, 20);
                beforeTareByte.CopyTo(writeBuf, 27);
                backTotalTareByte.CopyTo(writeBuf, 29);
                endByte.CopyTo(writeBuf, 30);
            }
            catch (Exception e)
            {
                ElectronicLog.WriteLog(string.Format("太航PC秤客显异常，方法：DisplayText，位置：CopyTo，变量（tare：{0}，weight：{1}，price：{2}，sumAmt：{3}），异常：{4}", tare, weight, price, sumAmt, e.Message));
            }
            byte[] getDataInfoRead = new byte[1024];
            int bufLen = 0;
            try
            {
                // Send, receive and close follow the same single-exchange pattern as GetDataInfo.
                clientSocket.Send(writeBuf);
                bufLen = clientSocket.Available;
                clientSocket.Receive(getDataInfoRead);
            }
            catch (Exception e)
            {
                ElectronicLog.WriteLog(string.Format("太航PC秤客显异常，方法：DisplayText，位置：clientSocket.Send，变量（tare：{0}，weight：{1}，price：{2}，sumAmt：{3}），异常：{4}", tare, weight, price, sumAmt, e.Message));
                return 241;
            }
            finally
            {
                CloseSocket();
            }

            if (getDataInfoRead.Length <= 2) { return 241; }

            try
            {
                retstr = Encoding.ASCII.GetString(getDataInfoRead);
            }
            catch (Exception e)
            {
                ElectronicLog.WriteLog(string.Format("太航PC秤客显异常，方法：DisplayText，位置：Encoding.ASCII.GetString，异常：{0}", e.Message));
            }
            return 240;
        }
        public void ShowDisplayText(int x_pos, int y_pos, int font_size, string Text)
        {
            return;
        }
        public void ClearDisplayText()
        {
            return;
        }

        /// <summary>
        /// 社会设备共用，每次重新连接
        /// </summary>
        private static bool OpenSocket(string command)
        {
            bool isSuccess = false;
            try
            {
                // Each call creates a new socket in the shared static field; a failed connect is
                // logged with the command label and returns false.
                IPEndPoint iep = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 1688);

                //新建一个套接口，重新连接
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.Connect(iep);
                isSuccess = true;
            }
            catch (Exception e)
            {
                ElectronicLog.WriteLog(string.Format("太航PC秤{0}异常，方法：OpenSocket，异常：{1}", command, e.Message));
                isSuccess = false;
            }
            return isSuccess;
        }
        private static void CloseSocket()
        {
            if (clientSocket != null)
            {
                clientSocket.Close();
            }
        }

        public bool IsPCBalance
        {
            get { return _isPCBalance; }
        }
        /// <summary>
        /// Sends code 11 and returns GetDataInfo's 240 or 241 unchanged, discarding the reply text.
        /// </summary>
        public int SetTare()
        {
            int i = 0;
            string strRetmsg = "";
            i = GetDataInfo("11", ref strRetmsg);
            return i;
        }
        /// <summary>
        /// Same as SetTare, but with code 14.
        /// </summary>
        public int ClearTare()
        {
            int i = 0;
            string strRetmsg = "";
            i = GetDataInfo("14", ref strRetmsg);
            return i;
        }
    }
}
