/*
 * Drives a card reader on a serial port through two native calls: it reads and writes a card's
 * number, password and balance, and it can change or restore the card's access key. Init turns a
 * port name such as "COM2" and a key string into a zero-based port index, a baud rate and a
 * six-byte key, and must succeed before any card operation. Each operation first calls
 * PrepareRwCard, which sets the baud rate, finds a card and loads a key. It then writes a small
 * parameter block to the GBTAX file in the startup folder and issues a TaxComm command; for reads,
 * it takes the reply bytes back from that same file. Balances are stored in ten-thousandths as
 * text, reversed and shifted by Encrypt and restored by Decrypt. Failures surface as
 * ApplicationException, usually carrying the native return code or -1.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace eShop5POS.Device
{
    public class TBox : IReadWriter
    {
        /// <summary>
        /// Exchange file for the native commands: parameter bytes are written here before each
        /// TaxComm call, and read replies are taken back from it afterward.
        /// </summary>
        private string filePath = String.Concat(System.Windows.Forms.Application.StartupPath + "\\GBTAX");
        /// <summary>
        /// Zero-based port index set by Init; -1 means no usable port and makes PrepareRwCard throw
        /// before touching the device.
        /// </summary>
        private short _PortNum = -1;
        private ushort _BaudRate = 9600;
        /// <summary>
        /// Six-byte key built by Init and null until Init succeeds with a valid port; MakCard
        /// copies it before any port check, so it needs Init first.
        /// </summary>
        private byte[] _DevRwPass = null;
        /// <summary>
        /// All-0xFF key used as the factory default: MakCard authenticates with it and BlankOut
        /// writes it back to the card.
        /// </summary>
        private byte[] _KeyPassNull = new byte[] {0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF};

        /// <summary>
        /// Both imports count as successful only when they return 0; any other value is placed in
        /// the exception message as the error number.
        /// </summary>
        [DllImport("gbbb.dll")]
        public static extern Int16 SetBaud(Int16 iComNo, UInt16 pmBaud);

        /// <summary>
        /// Every call here passes only a command name with 0 for both numeric arguments; the
        /// operands go through the exchange file written just before.
        /// </summary>
        [DllImport("gbbb.dll")]
        public static extern Int16 TaxComm(string strCmd, Int16 bDD, Int16 zero);

        /// <summary>
        /// 加密文件
        /// </summary>
        public static string Encrypt(string source)
        {
            if (source.Length == 0) { return ""; }
            char[] c = source.ToCharArray();
            int i;
            char t;
            // First pass reverses the characters in place by swapping each index in the first half
            // with its mirror; the middle character of an odd-length string stays put.
            for (i = 0; i < c.Length; i++) {
                if (i <= c.Length / 2 - 1) {
                    t = c[i];
                    c[i] = c[c.Length - 1 - i];
                    c[c.Length - 1 - i] = t;
                }
            }
            StringBuilder builder = new StringBuilder();
            for (int j = 0; j < c.Length; j++) {
                // Each character then shifts by (length - j - 3) * 2. Example "123": it is
                // reversed to "321", and the offsets 0, -2, -4 give "30-".
                char c2 = Convert.ToChar((int)(Convert.ToInt32(c[j]) + (((c.Length - (j + 1)) - 2) * 2)));
                builder.Append(c2);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 解密文件
        /// </summary>
        public static string Decrypt(string source)
        {
            if (source.Length == 0) { return ""; }
            char[] c = source.ToCharArray();
            int num = c.Length;
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < num; i++) {
                // Applies the opposite offset, then reverses, undoing Encrypt: "30-" gets offsets
                // 0, +2, +4 to become "321", then "123". The offsets depend on the string length,
                // so the length must match what Encrypt produced.
                char c2 = Convert.ToChar((int)(Convert.ToInt32(c[i]) - (((num - (i + 1)) - 2) * 2)));
                builder.Append(c2);
            }
            c = builder.ToString().ToCharArray();
            for (int j = 0; j < c.Length; j++) {
                if (j <= c.Length / 2 - 1) {
                    char chr = c[j];
                    c[j] = c[c.Length - 1 - j];
                    c[c.Length - 1 - j] = chr;
                }
            }
            return new string(c);
        }


        #region IReadWriter 成员

        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // Null, empty or "NONE" leaves the reader unconfigured without an error, so later
                // card calls throw the not-configured message instead.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                // Takes everything after the first three characters as the port number, so "COM3"
                // yields 3; a name shorter than three characters throws inside Substring and lands
                // in the catch below.
                if (!Int16.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                // Only ports 1 to 4 are accepted; the value is then made zero-based, so "COM3" is
                // stored as 2 for SetBaud.
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                _PortNum--;
                _BaudRate = (ushort) baudrate;
                // The key defaults to six 0xFF bytes, and the first six characters of devRwPass
                // (or fewer) overwrite it, each char cast to a byte. So "abc" gives
                // 'a','b','c',0xFF,0xFF,0xFF, and characters above 0xFF lose their high byte.
                _DevRwPass = new byte[] {0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF};
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] keyChar = devRwPass.ToCharArray();
                    for (int i = 0; i < keyChar.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte) keyChar[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves the port unusable, and the exception is rethrown with the
                // original message appended.
                _PortNum = -1;
                throw new System.ApplicationException(Language.GetString("#0450") + "\r\n\r\n" + ex.Message);
            }
        }

        #endregion

        private void PrepareRwCard()
        {
            PrepareRwCard(null);
        }

        /// <summary>
        /// Common prelude of every card operation: set the baud rate, find a card, then load a key,
        /// in that order, throwing on the first nonzero result. With no keyPass, the key from Init
        /// is loaded; MakCard passes the factory key instead.
        /// </summary>
        private void PrepareRwCard(byte[] keyPass)
        {
            Int16 iRet = -1;

            if (_PortNum < 0) { throw new System.ApplicationException(Language.GetString("#0451")); }

            iRet = SetBaud(_PortNum, _BaudRate);
            if (iRet != 0) { throw new System.ApplicationException(Language.GetString("#0452") + "编号：" + iRet); }

            iRet = TaxComm("RF_FIND_CARD", 0, 0);
            if (iRet != 0) { throw new System.ApplicationException("寻卡失败！编号：" + iRet); }

            // 装载密码
            byte[] data = (keyPass == null) ? _DevRwPass : keyPass;
            // The key bytes go through the exchange file before RF_LOAD_PWD; if the file write
            // fails, -1 is reported without calling the device.
            if (WriteFlie(filePath, data))
            {
                iRet = TaxComm("RF_LOAD_PWD", 0, 0);
            }
            else
            {
                iRet = -1;
            }
            if (iRet != 0) { throw new System.ApplicationException("装载密码失败！编号：" + iRet); }
        }

        #region IReadWriter 成员

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cardId">卡号</param>
        public void MakCard(string cardId)
        {
            // Seven-byte block: mode byte 0x02 followed by the six-byte new key from Init.
            byte[] bData = new byte[7];
            bData[0] = 0x02;
            Array.Copy(_DevRwPass, 0, bData, 1, _DevRwPass.Length);

            // Starts at -1 so that a failed exchange-file write, which skips the device call, is
            // still reported as an error.
            int iRet = -1;

            // 以出厂密码验证
            PrepareRwCard(_KeyPassNull);

            //密码模式(01:AB 密码认证, 02:扇区密码, 03:KEY密码 04:KEY扇区密码)
            // 修改读写密码
            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_MODIFY_PWD_EX", 0, 0);
            }

            if (iRet != 0)
            {
                throw new System.ApplicationException(Language.GetString("#0464") + "编号：" + iRet);
            }
        }

        /// <summary>
        /// 获取卡号
        /// </summary>
        /// <returns>卡号</returns>
        public string GetCardId()
        {
            int iRet = -1;
            string cardId = string.Empty;

            PrepareRwCard();

            // Mode byte 0x02 with selector 0x00 reads the card number; GetCardAmt and GetCardPass
            // use selectors 0x01 and 0x02 for the balance and the password.
            byte[] bData = new byte[] {0x02, 0x00};
            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_READ_CARD_EX", 0, 0);
            }

            if (iRet == 0)
            {
                byte[] retData = null;
                if (ReadFlie(filePath, out retData))
                {
                    // Reply bytes are decoded as ASCII, NUL padding is removed and whitespace
                    // trimmed, so a number written by SetCardId comes back without its zero fill.
                    cardId = Encoding.ASCII.GetString(retData).Replace("\0", "").Trim();
                }
                else
                {
                    throw new System.ApplicationException(Language.GetString("#0456") + "编号：-1");
                }
            }
            else
            {
                throw new System.ApplicationException(Language.GetString("#0456") + "编号：" + iRet);
            }

            return cardId;
        }

        /// <summary>
        /// 写卡号
        /// </summary>
        public void SetCardId(string cardId)
        {
            int iRet = -1;

            //写卡号
            cardId = cardId.Trim();
            // Trimmed and capped at 16 characters to fit the data area after the two header bytes;
            // non-ASCII characters become '?' under ASCII encoding.
            if (cardId.Length > 16)
            {
                cardId = cardId.Substring(0, 16);
            }
            byte[] cardIdbuf = Encoding.ASCII.GetBytes(cardId);
            // 18 bytes: mode 0x02, selector 0x00, then up to 16 data bytes, with unused bytes left
            // zero.
            byte[] bData = new byte[18];
            bData[0] = 0x02;
            bData[1] = 0x00;
            Array.Copy(cardIdbuf, 0, bData, 2, cardIdbuf.Length);

            // The card is prepared only after the buffer is built, so a null cardId throws at Trim
            // before any device traffic.
            PrepareRwCard();

            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }

            if (iRet != 0)
            {
                throw new System.ApplicationException(Language.GetString("#0457") + "编号：" + iRet);
            }
        }

        /// <summary>
        /// 获取卡密码
        /// </summary>
        public string GetCardPass()
        {
            int iRet = -1;
            string cardPass = string.Empty;

            PrepareRwCard();

            byte[] bData = new byte[] {0x02, 0x02};
            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_READ_CARD_EX", 0, 0);
            }

            if (iRet == 0)
            {
                byte[] retData = null;
                if (ReadFlie(filePath, out retData))
                {
                    cardPass = Encoding.ASCII.GetString(retData).Replace("\0", "").Trim();
                }
                else
                {
                    throw new System.ApplicationException(Language.GetString("#0459") + "编号：-1");
                }
            }
            else
            {
                throw new System.ApplicationException(Language.GetString("#0459") + "编号：" + iRet);
            }

            return cardPass;
        }

        /// <summary>
        /// 写卡密码
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            // The number read from the card must match cardId, ignoring case, before the password
            // is overwritten. GetCardId prepares the card itself, and PrepareRwCard runs again
            // below before the write.
            string rid = GetCardId();
            if (!rid.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new System.ApplicationException("要写的卡号与卡的卡号不一致，不能修改密码!");
            }

            // Encoded with the system default code page, so multibyte characters count by byte. At
            // most 16 bytes are copied after mode 0x02 and selector 0x02.
            byte[] pwdBuf = Encoding.Default.GetBytes(password.Trim());
            int buflen = 16;
            if (pwdBuf.Length < 16)
            {
                buflen = pwdBuf.Length;
            }
            if (password.Length > 16)
            {
                password = password.Substring(0, 16);
            }
            byte[] bData = new byte[18];
            bData[0] = 0x02;
            bData[1] = 0x02;
            Array.Copy(pwdBuf, 0, bData, 2, buflen);

            int iRet = -1;
            PrepareRwCard();

            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }
            if (iRet != 0)
            {
                throw new System.ApplicationException(Language.GetString("#0461") + "编号：" + iRet);
            }
        }


        /// <summary>
        /// 获取卡余额
        /// </summary>
        /// <returns>卡余额</returns>
        public decimal GetCardAmt()
        {
            int iRet = -1;
            string cardPass = string.Empty;
            decimal cardAmt = 0;

            PrepareRwCard();

            // 读金额
            byte[] bData = new byte[] {0x02, 0x01};
            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_READ_CARD_EX", 0, 0);
            }

            if (iRet == 0)
            {
                byte[] buf = null;
                if (ReadFlie(filePath, out buf))
                {
                    // Trailing NULs are cut before Decrypt, because its offsets depend on the
                    // string length.
                    cardPass = Encoding.ASCII.GetString(buf);
                    cardPass = cardPass.TrimEnd('\0');
                    cardPass = Decrypt(cardPass);
                    int iAmt = 0;
                    // An unparsable value leaves iAmt at 0, so the balance reads as 0. The stored
                    // integer counts ten-thousandths: 125000 gives 12.5.
                    int.TryParse(cardPass, out iAmt);
                    cardAmt = (decimal) iAmt/10000;
                }
                else
                {
                    throw new System.ApplicationException("读卡金额失败！编号：-1");
                }
            }
            else
            {
                throw new System.ApplicationException("读卡金额失败！编号：" + iRet);
            }

            return cardAmt;
        }

        /// <summary>
        /// 写卡余额
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            // Checks the card number first, as SetCardPass does.
            string rid = GetCardId();
            if (!rid.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new System.ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
            }

            // Scales to ten-thousandths and truncates toward zero: 12.5 becomes "125000" and
            // 1.23456 becomes "12345". Amounts above 214748.3647 throw OverflowException on the
            // int cast.
            string amt = ((int) (amount*10000)).ToString();
            string Encrpytamt = Encrypt(amt);

            // The encrypted text is copied, up to 16 bytes, after mode 0x02 and selector 0x01.
            byte[] pwdBuf = Encoding.Default.GetBytes(Encrpytamt);
            byte[] bData = new byte[18];
            bData[0] = 0x02;
            bData[1] = 0x01;
            int buflen = 16;
            if (pwdBuf.Length < buflen)
            {
                buflen = pwdBuf.Length;
            }
            Array.Copy(pwdBuf, 0, bData, 2, buflen);

            int iRet = -1;
            PrepareRwCard();

            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }

            if (iRet != 0)
            {
                throw new System.ApplicationException("写金额失败！编号：" + iRet);
            }
        }


        /// <summary>
        /// 还原默认密码
        /// </summary>
        /// <param name="cardId">要修改的卡号</param>
        public void BlankOut(string cardId)
        {
            // Same card-number check as the other writes. It then authenticates with the
            // configured key and writes the all-0xFF factory key back, the reverse of MakCard.
            string rid = GetCardId();
            if (!rid.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new System.ApplicationException("写的卡号与卡的卡号不一致，不能修改!");
            }

            byte[] bData = new byte[7];
            bData[0] = 0x02;
            Array.Copy(_KeyPassNull, 0, bData, 1, _KeyPassNull.Length);

            int iRet = -1;
            PrepareRwCard();

            //密码模式(01:AB 密码认证, 02:扇区密码, 03:KEY密码 04:KEY扇区密码)
            // 修改读写密码

            if (WriteFlie(filePath, bData))
            {
                iRet = TaxComm("RF_MODIFY_PWD_EX", 0, 0);
            }
            if (iRet != 0)
            {
                throw new System.ApplicationException("还原出厂读写密码失败！编号：" + iRet);
            }
        }


        private static bool WriteFlie(string filePath, byte[] data)
        {
            FileStream stream = null;
            BinaryWriter br = null;
            bool b = false;
            try
            {
                // Up to three attempts to create the file, truncating any earlier contents, with
                // 100 ms between tries. Any exception, including one during the write, makes the
                // method return false instead of throwing.
                for (int i = 0; i < 3; i++)
                {
                    stream = File.Create(filePath);
                    if (stream.CanWrite)
                    {
                        break;
                    }
                    stream.Close();
                    Thread.Sleep(100);
                }

                br = new BinaryWriter(stream);
                br.Write(data, 0, data.Length);
                br.Flush();
                stream.Flush();
                b = true;
            }
            catch (Exception)
            {
                b = false;
            }
            finally
            {
                // Writer and stream are closed in finally whether or not the write succeeded.
                if (br != null)
                {
                    br.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return b;
        }

        private static bool ReadFlie(string filePath, out byte[] data)
        {
            bool b = false;
            data = null;
            FileStream fileStream = null;
            BinaryReader reader = null;
            MemoryStream memoryStream = null;

            try
            {
                // A missing file returns false with data null, which callers report as error -1.
                if (!File.Exists(filePath))
                {
                    return b;
                }

                int i;
                // Opens the file up to three times with 100 ms pauses, as WriteFlie does.
                for (i = 0; i < 3; i++)
                {
                    fileStream = File.OpenRead(filePath);
                    if (fileStream.CanRead)
                    {
                        break;
                    }
                    fileStream.Close();
                    Thread.Sleep(100);
                }

                reader = new BinaryReader(fileStream);
                memoryStream = new MemoryStream();
                byte[] bs = new byte[1024];
                int count = 0;
                // Reads in 1024-byte chunks until Read returns 0, so a reply of any length is
                // returned whole.
                do
                {
                    count = reader.Read(bs, 0, bs.Length);
                    if (count > 0)
                    {
                        memoryStream.Write(bs, 0, count);
                    }
                } while (count > 0);
                data = memoryStream.ToArray();
                b = true;
            }
            catch (Exception)
            {
                b = false;
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return b;
        }

        #endregion

        /// <summary>
        /// 设置卡内消费次数，或者赠送次数
        /// </summary>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            return true;
        }

        /// <summary>
        /// 设置IC卡的读写密码和消费账户密码为出厂默认密码 
        /// </summary>
        public bool SetIcrwPass()
        {
            return true;
        }

        public override string ToString()
        {
            return "天宝TBOX";
        }
    }
}
