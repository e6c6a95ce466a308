/*
 * Drives a card reader over a serial port to read a card's number and balance and to deduct an
 * amount from it. The constructor loads the port settings from the local config file and opens the
 * port through Init. Each command is framed as '@', a four-digit length, the body and a
 * two-hex-digit checksum. SendCmd writes the frame and then polls DataBuf, which the port's
 * DataReceived event fills on another thread. ReadCardInfo and DeductMoney strip the frame, turn a
 * non-zero status into an exception and hand the body to the public methods, which slice fields at
 * fixed offsets.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using EVMETOR.MODEL;

namespace eShop5POS.Device
{
    /// <summary>
    /// 钻石卡写卡器
    /// </summary>
    public class RW_ZID : IReadWriter, IUserInfo, IDisposable
    {
        private int baud_Rate;                  //波特
        private int data_Bit;                   //数据位
        private StopBits stop_Bit;              //停止位
        private Parity parity;                  //校验位
        private string portName;                //串口名称
        /// <summary>
        /// Timeout in milliseconds that bounds SendCmd's polling loop; if the setting does not
        /// parse, TryParse leaves it at 0.
        /// </summary>
        private int globalTimeOut;              //执行超时
        /// <summary>
        /// Milliseconds DataReceived sleeps before buffering each chunk, giving the rest of a reply
        /// time to arrive.
        /// </summary>
        private int receiveTime;              //命令接收间隔时间

        private SerialPort serialPort { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public RW_ZID()
        {
            int.TryParse(Gfunc.GetLocalSysParam("vip", "vip_paycard_baud", "19200", RetailGlobal.InitFile), out baud_Rate);
            int.TryParse(Gfunc.GetLocalSysParam("vip", "vip_paycard_data_bit", "8", RetailGlobal.InitFile), out data_Bit);
            // Enum.Parse accepts a name or a numeric string, ignoring case, so the default "1"
            // maps to StopBits.One; a value it cannot parse throws out of the constructor.
            stop_Bit = (StopBits)Enum.Parse(typeof(StopBits), Gfunc.GetLocalSysParam("vip", "vip_paycard_stop_bit", "1", RetailGlobal.InitFile), true);
            parity = (Parity)Enum.Parse(typeof(Parity), Gfunc.GetLocalSysParam("vip", "vip_paycard_parity_check", "0", RetailGlobal.InitFile), true);
            portName = Gfunc.GetLocalSysParam("vip", "vip_paycard_portname", "COM1", RetailGlobal.InitFile).ToUpper();
            int.TryParse(Gfunc.GetLocalSysParam("vip", "vip_paycard_timeout", "2000", RetailGlobal.InitFile), out globalTimeOut);
            int.TryParse(Gfunc.GetLocalSysParam("vip", "vip_paycard_receiveTime", "250", RetailGlobal.InitFile), out receiveTime);

            serialPort = new SerialPort();
            // Opening here means a missing or busy port makes the constructor itself throw.
            Init(portName, 0, null);
        }

        /// <summary>
        /// Sent in the status position of every outgoing command body.
        /// </summary>
        string STATE_CODE = "00";
        /// <summary>
        /// 串口返回数据的缓存
        /// </summary>
        StringBuilder DataBuf = new StringBuilder();
        decimal? CardAmt = null;
        string CardUID = string.Empty;

        /// <summary>
        /// 发送命令体
        /// </summary>
        /// <param name="cmdBody"></param>
        /// <returns></returns>
        string SendCmd(string cmdBody)
        {
            string ret = "";
            ret = PrepareCmd(cmdBody);
            // Cleared before the reply is expected so that IsFrameComplete cannot match bytes left
            // over from an earlier command.
            DataBuf = new StringBuilder();
            try
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Write(ret);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // 使用线程控制接收命令
            int i = 0;
            // Polls in 700 ms steps and returns as soon as a whole reply frame has arrived. With the default
            // 2000 ms timeout the wait is at most 2100 ms. If the port is closed nothing is sent
            // and this ends in the timeout exception.
            string reply = DataBuf.ToString();
            for (; i < globalTimeOut && !IsFrameComplete(reply); i += 700)
            {
                System.Threading.Thread.Sleep(700);
                reply = DataBuf.ToString();
            }
            if (!IsFrameComplete(reply))
            {
                throw new Exception("操作超时，请重试！");
            }
            return reply;
        }

        private static bool IsFrameComplete(string frame)
        {
            int len;
            return frame.Length >= 5 && frame[0] == '@'
                && int.TryParse(frame.Substring(1, 4), out len)
                && frame.Length >= 5 + len;
        }

        /// <summary>
        /// 校验和按照协议
        ///　１　在校验和之前加上＂＠＂、命令长度
        ///　２　取命令串的ＡＳＣＩＩ码逐个累加到变量Ｓ，将Ｓ清零
        ///　３　将相加后的结果I低８位
        ///　５　将字节X和Y写到校验和地址
        /// </summary>
        /// <param name="cmdBody"></param>
        /// <returns></returns>
        string PrepareCmd(string cmdBody)
        {
            string ret;

            //１　在校验和之前加上＂＠＂、命令长度

            //２　取命令串的ＡＳＣＩＩ码逐个累加到变量Ｓ，将Ｓ清零
            string chkSum = CalcCheckSum(cmdBody);

            //３　将相加后的结果I低８位
            //５　将字节X和Y写到校验和地址
            ret = cmdBody + chkSum;

            // Example: body "010000" gets checksum "DE", so ret is "010000DE" with length 8 and
            // the frame is "@0008010000DE".
            return string.Format("@{0:d4}{1}", ret.Length, ret);
        }

        bool ValidateCheckSum(string cmdBody)
        {
            // The last two characters of a stripped body are its checksum, compared against one
            // freshly computed over everything before them.
            var chkSumStr = cmdBody.Substring(cmdBody.Length - 2, 2);
            var dataBody = cmdBody.Substring(0, cmdBody.Length - 2);
            return chkSumStr == CalcCheckSum(dataBody);
        }

        string CalcCheckSum(string cmdBody)
        {
            int checksum = 0;
            foreach (byte bit in ASCIIEncoding.ASCII.GetBytes(cmdBody))
            {
                checksum += bit;
            }
            // Sums the ASCII bytes and keeps the low 8 bits, then subtracts them from 0xFF. For
            // "010000" the bytes sum to 289, whose low byte is 0x21, and 0xFF - 0x21 = 0xDE,
            // giving "DE".
            return string.Format("{0:X2}", (0xff - ((byte)checksum & 0xff)));
        }

        /// <summary>
        /// 获取命令体
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        string FetchCmdBody(string cmd)
        {
            var body = string.Empty;
            if (string.IsNullOrEmpty(cmd))
            {
                return body;
            }
            // Eight characters is the smallest input with a header, at least one body character
            // and the checksum; anything shorter yields an empty body.
            if (cmd.Length >= 8)
            {
                // Drops the five-character "@dddd" header and the two checksum characters, so
                // "@0008010000DE" becomes "010000".
                body = cmd.Substring(5, cmd.Length - 7);
            }
            return body;
        }

        /// <summary>
        /// 检查状态码
        /// </summary>
        /// <param name="stateCode"></param>
        string CheckStateCode(string stateCode)
        {
            // 00=OK 01=未找到卡 02=校验和错 03=金额不足 04=无效卡
            var msg = string.Empty;
            // Codes not listed here also return an empty message, so callers treat them the same
            // as "00".
            switch (stateCode)
            {
                case "00": break; // OK,不用管
                case "01": msg = "未找到卡，请重试！"; break;
                case "02": msg = "校验和错误，请重试！"; break;
                case "03": msg = "卡内余额不足！"; break;
                case "04": msg = "此卡无效，请重试！"; break;
            }
            return msg;
        }

        /// <summary>
        /// 读取卡基本参数
        /// </summary>
        string ReadCardInfo()
        {
            // The request body is command code "0100" followed by the status field. In the reply
            // body, characters 0-3 are the command code and 4-5 the status.
            var cmd = string.Format("{0}{1}", "0100", STATE_CODE);

            var ret = SendCmd(cmd);
            var body = FetchCmdBody(ret);
            var msg = CheckStateCode(body.Substring(4, 2));
            if (!string.IsNullOrEmpty(msg))
            {
                throw new Exception(msg);
            }

            return body;
        }

        /// <summary>
        /// 消费
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        string DeductMoney(string cardId, decimal amount)
        {
            // The amount is sent in hundredths, truncated by the int cast and zero-padded to 18
            // digits. For example, 12.34 becomes "000000000000001234", and 12.345 also becomes
            // 1234. The card id is inserted as given, with no padding.
            var cmd = string.Format("{0}{1}{2}{3:d18}", new object[]{"0101",
                STATE_CODE, cardId, (int)(amount * 100) });

            var ret = SendCmd(cmd);
            var cmdBody = FetchCmdBody(ret);
            var msg = CheckStateCode(cmdBody.Substring(4, 2));
            if (!string.IsNullOrEmpty(msg))
            {
                throw new Exception(msg);
            }
            return cmdBody;
        }

        void DataReceived(string data)
        {
            // Runs on the SerialPort event thread, concurrently with SendCmd's polling.
            System.Threading.Thread.Sleep(receiveTime);
            var isNewCmd = data.Contains("@");
            // A chunk containing '@' starts a new frame. Anything buffered earlier and any text
            // before the '@' are discarded, while chunks without '@' are appended as
            // continuations.
            if (isNewCmd)
            {
                DataBuf = new StringBuilder();
            }
            var cmd = isNewCmd ? data.Substring(data.IndexOf('@')) : data;
            DataBuf.Append(cmd);
        }


        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var sp = (SerialPort)sender;
            // ReadExisting returns whatever has arrived so far, which may be only part of a frame.
            // NUL characters are removed before buffering.
            string strRcv = sp.ReadExisting().Replace("\0", string.Empty);

            DataReceived(strRcv);
        }

        #region IReadWriter 成员

        /// <summary>
        /// 初始化读写器
        /// </summary>
        /// <param name="port">端口号：COM1</param>
        /// <param name="baudrate">0</param>
        /// <param name="devRwPass">null</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            // Applies the settings the constructor read, together with the port name passed in,
            // and then subscribes the receive handler before opening.
            serialPort.BaudRate = baud_Rate;
            serialPort.DataBits = data_Bit;
            serialPort.StopBits = stop_Bit;
            serialPort.Parity = parity;
            serialPort.PortName = port;

            serialPort.DataReceived += serialPort_DataReceived;

            serialPort.Open();
        }

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cardId"></param>
        public void MakCard(string cardId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取卡号
        /// </summary>
        /// <returns></returns>
        public string GetCardId()
        {
            var ret = "";
            var cardInfo = ReadCardInfo();
            // The card number occupies characters 6-13 of the reply body. A shorter body returns
            // an empty string instead of throwing.
            if (cardInfo.Length >= 14)
            {
                ret = cardInfo.Substring(6, 8);
            }
            return ret;
        }

        /// <summary>
        /// 设置卡号
        /// </summary>
        /// <param name="cardId"></param>
        public void SetCardId(string cardId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取卡密码
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 设置卡密码
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="password"></param>
        public void SetCardPass(string cardId, string password)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取卡内金额
        /// </summary>
        /// <returns></returns>
        public Decimal GetCardAmt()
        {
            decimal cardAmt = 0;
            var cardInfo = ReadCardInfo();
            // Characters 14-31 hold the balance in hundredths, so "000000000000012345" yields
            // 123.45. A short body or unparsable digits give 0.
            if (cardInfo.Length >= 32)
                decimal.TryParse(cardInfo.Substring(14, 18), out cardAmt);
            return cardAmt / 100;
        }

        /// <summary>
        /// 设置卡内金额
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="amount"></param>
        /// <param name="amountRemain"></param>
        public void SetCardAmt(string cardId, decimal amount, out decimal amountRemain)
        {
            amountRemain = 0;
            // Any failure status from the reader is raised as an exception by DeductMoney before
            // amountRemain is set from the reply.
            var cardInfo = DeductMoney(cardId, amount);
            if (cardInfo.Length >= 32)
                decimal.TryParse(cardInfo.Substring(14, 18), out amountRemain);
            amountRemain = amountRemain / 100;
        }
        /// <summary>
        /// 设置卡内金额
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="amount"></param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 空白卡
        /// </summary>
        /// <param name="cardId"></param>
        public void BlankOut(string cardId)
        {
            throw new NotImplementedException();
        }

        public bool SetCardNumber(string cardId, int cardNum)
        {
            throw new NotImplementedException();
        }

        public bool SetIcrwPass()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IUserInfo 成员

        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IDisposable 成员
        /// <summary>
        /// Guards against closing the port twice when Dispose is called more than once or the
        /// finalizer runs afterwards.
        /// </summary>
        private bool m_disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_disposed)
            {
                // The port is closed only on an explicit Dispose, because during finalization the
                // SerialPort object may already have been finalized.
                if (disposing)
                {
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                }
                this.m_disposed = true;
            }
        }

        ~RW_ZID()
        {
            Dispose(false);
        }
        #endregion
    }
}
