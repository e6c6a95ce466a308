/*
 * Drives a DCRF32 Mifare One card reader through P/Invoke: it keeps a card number in block 8 and a
 * scrambled balance in block 9, and rewrites sector 2's keys when a card is made. Init checks the
 * port string, stores the port number, baud rate and a six-byte key, then opens and closes the
 * reader once as a probe. Each card operation then calls PrepareRwCard, which opens the reader
 * into the shared _hDev field, polls for a card and authenticates sector 2. The operation reads or
 * writes its block, beeps 10 on success or 50 on failure, and in finally resets and closes the
 * reader and sets _hDev back to -1. Balances are stored as whole ten-thousandths, passed through
 * Encrypt on write and Decrypt on read. Init must have set a valid port before any card call, or
 * PrepareRwCard throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;

namespace eShop5POS.Device
{
    /// <summary>
    /// M1 卡读写器
    /// </summary>
    public class D3_M1 : IReadWriter, IUserInfo
    {

        #region D3 member attribute
        //  DLL function

        /// <summary>
        /// 初始化设备 【DCRF32.DLL】
        /// 调用其它函数前必须先调用此函数
        /// </summary>
        /// <param name="port">
        /// 通信端口（详见附录16系通信端口表)、
        /// USB口通讯 取值100	
        /// </param>
        /// <param name="baud">
        /// 串口波特率（详见附录串口波特率表
        /// 调用其它函数前必须先调用此函数。
        /// USB口通讯            板卡自整定 取值0
        /// </param>
        /// <returns>成功返回设备标识符，失败返回负数（错误代码）。</returns>
        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_init(Int16 port, Int32 baud);

        /// <summary>
        /// Closes a handle returned by dc_init; the card operations below call it in their finally
        /// blocks after dc_reset.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_exit(Int32 icdev);

        /// <summary>
        /// Mifare_One卡寻卡下的卡号读取函数 【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="model">寻卡方式 取值0：只对空闲窗口上的卡有效 1；返回所有本窗口上的卡有哪些卡送入有效</param>
        /// <param name="snr">输出参数  卡号信息(有返回数据)
        /// 卡号记录格式：
        /// 经由卡中心统一排序的有效卡号，故卡类型的顺序可能不定。
        /// // 当卡无类型为',Tr:00000000,Cr:00000000,Mf:00000000'
        /// // 当A卡为' A:%.8x= '，否则为' % .8x,'
        /// // 当Tr卡' Tr:%.8x= '，否则为'Tr:%.8x,'
        /// // 当Cr卡' Cr:%.8x= '，否则为'Cr:%.8x,' 
        /// // 当Mf卡' Mf:%.8x= '，否则为'Mf:%.8x,' 
        /// </param>
        /// <returns>成功返回设备标识符，失败返回负数（错误代码）。</returns>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_card_double(Int32 icdev, byte model, [Out]StringBuilder snr);


        /// <summary>
        /// 装载密码 【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="mode">密码模式 0x00 = A密码 0x04 = B密码</param>
        /// <param name="secnr">扇区号</param>
        /// <param name="nkey">密码</param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_load_key(Int32 icdev, Int32 mode, Int32 secnr, byte[] nkey);


        /// <summary>
        /// 密码验证 【DCRF32.DLL】
        ///  密码验证时使用已装载在读卡器中的密码
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="_Mode">密码模式 0x00 = A密码 0x04 = B密码</param>
        /// <param name="_SecNr">扇区号 </param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_authentication(Int32 icdev, Int32 _Mode, Int32 _SecNr);


        /// <summary>
        ///  卡上指定块（4字节块）的数据读取函数 【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="adr">块地址 </param>
        /// <param name="sdata">输出参数 读取的数据返回值(当卡型号不同时，返回数据不同) </param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_read(Int32 icdev, Int32 adr, [Out]StringBuilder sdata);


        /// <summary>
        ///  卡上指定块（4字节块）的数据写入函数 【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="adr">块地址</param>
        /// <param name="sdata">需写入的数据（长度：16块数据 64字节[ASCII]）</param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_write(Int32 icdev, Int32 adr, [In]StringBuilder sdata);


        /// <summary>
        ///  装载密码  64字节密码（ASCII码形式） 【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="mode">密码模式 0x00 = A密码 0x04 = B密码</param>
        /// <param name="secnr">扇区号	</param>
        /// <param name="nkey">密码 </param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_load_key_hex(Int32 icdev, Int32 mode, Int32 secnr, StringBuilder nkey);


        /// <summary>
        /// 密码验证 【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="_Mode">密码模式 0x00 = A密码 0x04 = B密码 </param>
        /// <param name="_SecNr">扇区号  </param>
        /// <param name="nkey">密码</param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_authentication_pass_hex(Int32 icdev, Int32 _Mode, Int32 _SecNr, StringBuilder nkey);


        /// <summary>
        /// 修改指定扇区3中的密码和存取控制 【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="secnr">扇区号 </param>
        /// <param name="keyA">扇区密码A</param>
        /// <param name="b0">块0控制方式	取值0~7</param>
        /// <param name="b1">块1控制方式	取值0~7</param>
        /// <param name="b2">块2控制方式	取值0~7</param>
        /// <param name="b3">块3控制方式	取值1</param>
        /// <param name="bk">块3控制方式	取值0</param>
        /// <param name="keyb">扇区密码B</param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int32 dc_changeb3(Int32 icdev, Int32 secnr, [In]byte[] keyA, Int32 b0, Int32 b1, Int32 b2, Int32 b3, Int32 bk, [In]byte[] keyb);


        /// <summary>
        /// 控制读卡器发出蜂鸣声【DCRF32.DLL】
        /// </summary>
        /// <param name="icdev">设备标识符] </param>
        /// <param name="_Msec">65535为长鸣； 0～65534 为读写器发声</param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_beep(Int32 icdev, UInt32 _Msec);

        /// <summary>
        ///  复位接口 【DCRF32.DLL】
        ///  此配套函数修改复位功能
        /// </summary>
        /// <param name="icdev">设备标识符]] </param>
        /// <param name="sec">时间 取值>=9</param>
        /// <returns></returns>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_reset(Int32 icdev, UInt32 sec);


        #endregion

        #region D3 member function

        /// <summary>
        /// Holds whatever SetUserInfos last received; nothing else in this class reads it.
        /// </summary>
        private SetUserInfo mCurrentInfo;
        /// <summary>
        /// Six-byte sector key built by Init from devRwPass; PrepareRwCard uses it when no key is
        /// passed and _isNullPass is false, and MakCard writes it as key A.
        /// </summary>
        private byte[] _DevRwPass;

        /// <summary>
        /// Only stores the reference; it is not checked or copied.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            mCurrentInfo = CurrentInfo;
        }

        /// <summary>
        /// 加密 
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Encrypt(string source)
        {
            // Empty input returns an empty string at once; a null source throws on .Length.
            if (source.Length == 0) return "";

            char[] C = source.ToCharArray();
            for (int i = 0; i < C.Length; i++)
            {
                // Only the first Length/2 positions swap with their mirror, so the array is
                // reversed in place; for odd lengths the middle char stays where it is.
                if (i <= C.Length / 2 - 1)
                {
                    char K = C[i];
                    C[i] = C[C.Length - 1 - i];
                    C[C.Length - 1 - i] = K;
                }
            }
            StringBuilder vBuilder = new StringBuilder();

            for (int i = 0; i < C.Length; i++)
            {
                // Shifts each char by (Length - i - 3) * 2, so the offset drops by 2 per position
                // and turns negative near the end. For "12345": reversed to "54321", offsets 4, 2,
                // 0, -2, -4, giving "9630-". A code point pushed below zero makes Convert.ToChar
                // throw.
                char Q = Convert.ToChar(Convert.ToInt32(C[i]) + (C.Length - (i + 1) - 2) * 2);
                vBuilder.Append(Q);
            }
            return vBuilder.ToString();
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Decrypt(string source)
        {
            if (source.Length == 0) return "";

            char[] C = source.ToCharArray();
            int I = C.Length;
            StringBuilder vBuilder = new StringBuilder();
            for (int i = 0; i < I; i++)
            {
                // Takes off the same offsets Encrypt added, computed from the unchanged length I,
                // before undoing the reversal: "9630-" minus 4, 2, 0, -2, -4 gives "54321".
                char Q = Convert.ToChar(Convert.ToInt32(C[i]) - (I - (i + 1) - 2) * 2);
                vBuilder.Append(Q);
            }
            C = vBuilder.ToString().ToCharArray();

            // Same half-swap as in Encrypt; it restores the original order ("54321" becomes
            // "12345").
            for (int i = 0; i < C.Length; i++)
            {
                if (i <= C.Length / 2 - 1)
                {
                    char K = C[i];
                    C[i] = C[C.Length - 1 - i];
                    C[C.Length - 1 - i] = K;
                }
            }
            return new String(C);
        }


        /// <summary>
        /// 初始化读卡器
        /// </summary>
        /// <param name="port">COM1/COM2/COM3/COM4,USB,NONE</param>
        /// <param name="baudrate">9600/19200/38400/57600/115200</param>
        /// <param name="devRwPass">写卡密码6位</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            // Local probe handle only; it is closed before Init returns and never stored in _hDev.
            int hDev = -1;

            #region init port 2 device local parameter

            try
            {
                // Missing or "NONE" port shows a message and returns, leaving _PortNum, _BaudRate
                // and the key as they were.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    System.Windows.Forms.MessageBox.Show("请先设置读卡器的接口数据!", RetailGlobal.AppTitle);
                    return;
                }
                else if (port != "USB")
                {
                    // Takes the digits after the first three chars, so "COM3" gives 3. A port
                    // shorter than three chars makes Substring throw; the catch below turns that
                    // into an ApplicationException.
                    if (!Int16.TryParse(port.Substring(3), out _PortNum))
                    {
                        _PortNum = -1;
                        return;
                    }

                    // Only ports 1 to 4 are accepted; -1 makes every later PrepareRwCard throw
                    // until Init succeeds.
                    if (_PortNum < 1 || _PortNum > 4)
                    {
                        _PortNum = -1;
                        return;
                    }
                }
                else
                {
                    // 100 is the USB value named in dc_init's parameter doc.
                    _PortNum = 100;
                }

                _BaudRate = baudrate;

                // Reset to six 0xff bytes on every Init. For devRwPass "1234" the key becomes
                // 0x31, 0x32, 0x33, 0x34, 0xff, 0xff; each char keeps only its low byte, and chars
                // past the sixth are ignored.
                _DevRwPass = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };

                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] vDevRwPass = devRwPass.ToCharArray();
                    for (int i = 0; i < vDevRwPass.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)vDevRwPass[i];
                    }

                    // Only a non-empty devRwPass changes this flag; an empty one leaves it at its
                    // previous value.
                    _isNullPass = false;
                }

                // Opens the reader only to confirm it answers, then closes it at once; each card
                // operation opens its own handle.
                hDev = dc_init(_PortNum, _BaudRate);
                if (hDev < 0)
                {
                    // Port and baud are already stored at this point, so later card calls still
                    // try this reader.
                    MessageBox.Show("初始化读卡器接口失败!", RetailGlobal.AppTitle);
                    return;
                }

                dc_exit(hDev);
            }
            catch (Exception ex)
            {
                // Marks the reader as unconfigured before rethrowing, so card calls fail fast.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败\r\n\r\n" + ex.Message);
            }
            #endregion

        }

        /// <summary>
        /// Open handle, valid only from PrepareRwCard until the calling operation's finally; -1
        /// means no handle is open.
        /// </summary>
        private Int32 _hDev = -1;
        private Int16 _PortNum = -1;
        private Int32 _BaudRate = 9600;
        /// <summary>
        /// Six 0xff bytes; MakCard authenticates with this and writes it as key B.
        /// </summary>
        private readonly byte[] _KeyPassNull = new byte[]{0xff,0xff, 0xff, 0xff, 0xff, 0xff};

        /// <summary>
        /// True selects the hex-string key path in PrepareRwCard; Init clears it when a key is
        /// given.
        /// </summary>
        public bool _isNullPass = true;


        /// <summary>
        /// Passing null makes the keyed path fall back to _DevRwPass.
        /// </summary>
        private UInt32 PrepareRwCard()
        {
            return PrepareRwCard(null);
        }

        /// <summary>
        /// 准备进行读写卡业务处理
        /// </summary>
        /// <returns></returns>
        private UInt32 PrepareRwCard(byte[] keyPass)
        {
            int status = -1;
            UInt32 vRet = 0;

            // A negative port means Init never parsed a valid port.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            // Stored in the field, not a local, so the caller's catch and finally can beep, reset
            // and close it.
            _hDev = dc_init(_PortNum, _BaudRate); //开始初始化控制器
            if (_hDev < 0)
            {
                throw new ApplicationException("初始读写器失败!");
            }

            //test card status
            bool isCardedFlag = false;
            StringBuilder cardNo = new StringBuilder();

            // Polls up to 100 times with no pause and stops at the first 0 status. If none
            // succeeds, the last status code goes into the error message.
            for (int n = 0; n < 100; n++)
            {
                status = dc_card_double(_hDev, 0, cardNo);
                if (status == 0)
                {
                    isCardedFlag = true;
                    break;
                }
            }

            if (!isCardedFlag)
            {
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", status));
            }

            // With no configured key, loads the hex key in mode 0 (key A) for sector 1, then
            // authenticates sector 2 through the call that takes the key text itself. Any keyPass
            // argument is ignored on this path.
            if (_isNullPass)
            {
                int ret1 = dc_load_key_hex(_hDev, 0, 1, new StringBuilder("ffffffffffff"));
                if (ret1 != 0)
                {
                    throw new ApplicationException("载入密码失败");
                }

                int ret2 = dc_authentication_pass_hex(_hDev, 0, 2, new StringBuilder("ffffffffffff"));
                if (ret2 != 0)
                {
                    throw new ApplicationException("卡验证密码失败");
                }
            }
            else
            {
                //Load the write password
                int ret = dc_load_key(_hDev, 0, 2, keyPass ?? _DevRwPass);
                // Uses the caller's key if given, else the Init key, as key A of sector 2.
                if (ret != 0)
                {
                    throw new ApplicationException("载入密码失败");
                }

                //Verify the password
                ret = dc_authentication(_hDev, 0, 2);
                // Authenticates sector 2 with the key just loaded; blocks 8 and 9 read and written
                // by the callers lie in that sector.
                if (ret != 0)
                {
                    throw new ApplicationException("卡验证密码失败");
                }
            }

            // Always 0; callers ignore it.
            return vRet;
        }

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cardId"></param>
        public void MakCard(string cardId)
        {
            try
            {
                int status = -1;

                // Authenticates with the all-0xff key rather than the configured one, so a card
                // whose sector 2 still has that key can be accepted.
                PrepareRwCard(_KeyPassNull);
                
                // Rewrites sector 2's trailer: key A becomes _DevRwPass, access bits 0, 0, 0 for
                // blocks 0 to 2, 1 for the trailer and 0 for bk, and key B becomes _KeyPassNull.
                // Later keyed operations then authenticate with _DevRwPass. The cardId argument is
                // not used.
                status = dc_changeb3(_hDev, 2, _DevRwPass, 0, 0, 0, 1, 0, _KeyPassNull);
                if (status != 0)
                {
                    throw new ApplicationException("制卡更改读写密码失败!");
                }

                // 10 is the success beep used by every operation here; failures beep 50.
                dc_beep(_hDev, 10);

            }
            catch (Exception ex)
            {
                dc_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so the reader is reset and closed and _hDev
                // marked closed before the next call.
                dc_reset(_hDev, 10);
                dc_exit(_hDev);
                _hDev = -1;
            }
        }

        /// <summary>
        /// 读取卡号（第8块）
        /// </summary>
        /// <returns>卡上第8块的内容</returns>
        public string GetCardId()
        {
            try
            {
                int status = -1;

                PrepareRwCard();

                string vCardId = string.Empty;

                StringBuilder sbCardId = new StringBuilder(64);

                // Reads block 8 into a 64-char buffer and returns the text as read, untrimmed;
                // SetCardAmt trims it before comparing.
                status = dc_read(_hDev, 8, sbCardId);

                if (status != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                dc_beep(_hDev, 10);

                string vCardId1 = sbCardId.ToString();

                return vCardId1;
            }
            catch (Exception ex)
            {
                // PrepareRwCard may throw before a valid handle exists, so the beep is skipped
                // while _hDev is negative.
                if (_hDev >= 0)
                {
                    dc_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                // Resets and closes only an open handle, then marks it closed so the next
                // PrepareRwCard opens a fresh one.
                if (_hDev >= 0)
                {
                    dc_reset(_hDev, 10);
                    dc_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// 写卡号 第8块存卡号
        /// </summary>
        public void SetCardId(string cardId)
        {
            try
            {
                int status = -1;

                PrepareRwCard();

                // Writes cardId to block 8 as given, with no length check or encoding step.
                status = dc_write(_hDev, 8, new StringBuilder(cardId));
                if (status != 0)
                {
                    throw new ApplicationException("写卡号失败!");
                }

                if (status != 0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }

                dc_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dc_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    dc_reset(_hDev, 10);
                    dc_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        public string GetCardPass()
        {
            try
            {
                // The card keeps no password (SetCardPass writes none), so once PrepareRwCard has
                // found and authenticated the card the read succeeds with an empty password.
                int status = 0;

                // Only finds and authenticates the card; no block is read.
                PrepareRwCard();

                string vCardPass = string.Empty;

                if (status != 0)
                {
                    throw new ApplicationException("读卡密码失败!");
                }

                dc_beep(_hDev, 10);
                // Success returns an empty string; any failure surfaces as an exception from
                // PrepareRwCard.
                return vCardPass;
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dc_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    dc_reset(_hDev, 10);
                    dc_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// Has no body, so nothing is written to the card.
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {

        }

        public decimal GetCardAmt()
        {
            try
            {
                int status = -1;

                PrepareRwCard();

                string vCardAmt = string.Empty;

                StringBuilder sbCardAmt = new StringBuilder(64);
                // Block 9 holds the Encrypt output written by SetCardAmt.
                status = dc_read(_hDev, 9, sbCardAmt);
                vCardAmt = sbCardAmt.ToString();

                if (status != 0)
                {
                    throw new ApplicationException("读卡金额失败!");
                }

                dc_beep(_hDev, 10);

                // Reverses SetCardAmt's scrambling to get the integer text back.
                vCardAmt = Decrypt(vCardAmt);

                int curVal = 0;
                // If parsing fails, curVal stays 0, so unreadable card data reads as a zero
                // balance rather than an error.
                Int32.TryParse(vCardAmt, out curVal);

                // Converts ten-thousandths back to currency: a stored 1234500 gives 123.45.
                return (Decimal)curVal / (Decimal)10000;
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dc_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    dc_reset(_hDev, 10);
                    dc_exit(_hDev);
                }
                _hDev = -1;
            }
        }


        /// <summary>
        /// 卡修改金额  第9块 存储卡余额 内容加密
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">卡余额</param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                int status = -1;
                string _Data1 = null;


                PrepareRwCard();

                string vCardId = string.Empty;

                StringBuilder sbCardId = new StringBuilder(64);
                // Reads the card number first so the balance is written only to the card the
                // caller named.
                status = dc_read(_hDev, 8, sbCardId);
                vCardId = sbCardId.ToString().Trim();

                if (status != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                // Both sides are trimmed and compared ignoring case; a mismatch stops the method
                // before block 9 is touched.
                if (!vCardId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }

                //===================写卡金额处理===============
                _Data1 = Encrypt(((int)(amount * (Decimal)10000)).ToString());


                // The amount was scaled by 10000 and cast to int: 123.45 becomes 1234500. The cast
                // truncates below one ten-thousandth and throws OverflowException above
                // int.MaxValue, about 214748.36. The scrambled text is written to block 9.
                status = dc_write(_hDev, 9, new StringBuilder(_Data1));
                if (status != 0)
                {
                    throw new ApplicationException("写卡金额失败!");
                }

                //===================写卡金额处理===============

                if (status != 0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }

                // The beep follows a successful write; any failure above skips it and beeps 50 in
                // the catch.
                dc_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dc_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    dc_reset(_hDev, 10);
                    dc_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// 写补贴
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="cardNum">补贴余额</param>
        /// <returns></returns>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            // Always returns true without touching the card.
            return true;
        }


        public bool SetIcrwPass() 
        { 
            // Always returns true; no key is changed.
            return true; 
        }

        /// <summary>
        /// Has no body; the card is left as it is.
        /// </summary>
        public void BlankOut(string cardId)
        { }
        #endregion
    }
}
