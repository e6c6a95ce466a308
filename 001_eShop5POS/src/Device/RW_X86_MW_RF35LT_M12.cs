/*
 * Drives a contactless card reader through the native mwrf32.dll functions to keep a card number,
 * a card password and an encrypted balance in 16-byte blocks 0x31, 0x30 and 0x32. Init must run
 * first: it stores a zero-based COM port index, the baud rate and a 6-byte sector key, and without
 * a valid port PrepareRwCard throws. Each card operation opens its own device session and calls
 * PrepareRwCard to load a key, find a card and authenticate sector 12. It then reads or writes its
 * blocks, checking each write against the card serial. It beeps with 10 on success and 50 on
 * failure, and in its finally block resets and closes the device and sets the shared _hDev back to
 * -1. MakCard and BlankOut use rf_changeb3 to swap the sector's key A and key B between the
 * configured key and the all-0xFF key.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace eShop5POS.Device
{
    public class RW_X86_MW_RF35LT_M12 : IReadWriter
    {
        /// <summary>
        /// Every native call here returns an Int16 status that the code treats as success only when
        /// it is 0, except rf_init, whose non-negative result is kept in _hDev as the device handle
        /// for all later calls.
        /// </summary>
        [DllImport("mwrf32.dll", EntryPoint = "rf_init")]
        static extern Int16 rf_init(Int16 port, Int32 baud);

        [DllImport("mwrf32.dll", EntryPoint = "rf_exit")]
        static extern Int16 rf_exit(Int16 icdev);

        [DllImport("mwrf32.dll",EntryPoint="rf_load_key")]
        static extern Int16 rf_load_key(Int16 icdev, byte mode,byte sec,byte[] nKey);
        [DllImport("mwrf32.dll", EntryPoint = "rf_card")]
        static extern Int16 rf_card(Int16 icdev, byte mode, ref UInt32 Snr);
        [DllImport("mwrf32.dll", EntryPoint = "rf_authentication")]
        static extern Int16 rf_authentication(Int16 icdev, byte mode, byte sec);
        [DllImport("mwrf32.dll", EntryPoint = "rf_read")]
        static extern Int16 rf_read(Int16 icdev, byte adr, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data);
        [DllImport("mwrf32.dll", EntryPoint = "rf_write")]
        static extern Int16 rf_write(Int16 icdev, byte adr, byte[] data);
        [DllImport("mwrf32.dll", EntryPoint = "rf_check_write")]
        static extern Int16 rf_check_write(Int16 icdev, UInt32 Snr, byte mode, byte adr, byte[] data);
        [DllImport("mwrf32.dll", EntryPoint = "rf_changeb3")]
        static extern Int16 rf_changeb3(Int16 icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);
        [DllImport("mwrf32.dll", EntryPoint = "rf_halt")]
        static extern Int16 rf_halt(Int16 icdev);

        [DllImport("mwrf32.dll", EntryPoint = "rf_beep")]
        static extern Int16 rf_beep(Int16 icdev, UInt16 p_time);
        [DllImport("mwrf32.dll", EntryPoint = "rf_reset")]
        static extern Int16 rf_reset(Int16 icdev, UInt16 p_time);

        /// <summary>
        /// Handle of the open device session, or -1 when none is open; the finally block of every
        /// session method puts it back to -1, so it never stays valid between public calls.
        /// </summary>
        private Int16 _hDev = -1;
        /// <summary>
        /// Zero-based serial port index passed to rf_init, or -1 when Init rejected the port or has
        /// not run, which makes PrepareRwCard and CheckNewM1Pass throw.
        /// </summary>
        private Int16 _PortNum = -1;
        private int _BaudRate = 9600;        
        /// <summary>
        /// Six 0xFF bytes used as the "null" key: key B when MakCard sets up a card, key A when
        /// BlankOut clears one.
        /// </summary>
        private readonly Byte[] _KeyPassNull = new Byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        /// <summary>
        /// Key mode passed to rf_load_key, rf_authentication and rf_check_write; it is not assigned
        /// anywhere in this class, so every call uses byte's default of 0.
        /// </summary>
        private readonly byte _LoadMode;
        /// <summary>
        /// Key loaded first by PrepareRwCard and CheckNewM1Pass and written to the card by MakCard;
        /// Init fills it from devRwPass.
        /// </summary>
        private byte[] _DevRwPass;

        /// <summary>
        /// Fallback key, always six 0xFF bytes after Init, that PrepareRwCard loads when
        /// authentication with _DevRwPass fails.
        /// </summary>
        private byte[] _OldDevRwPass;
        /// <summary>
        /// 是否要写密码
        /// </summary>
        private bool _bWritePass;

        /// <summary>
        /// 连接读写器 "COM3";9600
        /// </summary>
        /// <param name="port"></param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // An empty port or "NONE" (any case) leaves the reader unconfigured without an
                // error; the keys then keep whatever values they had before.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {                    
                    _PortNum = -1;
                    return;
                }
                // Takes everything after the first three characters as the number, e.g. "COM3"
                // gives "3" and 3; "COM" gives an empty string that fails to parse, and a string
                // shorter than three characters makes Substring throw, which the catch turns into
                // an ApplicationException.
                if (!Int16.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                // Only ports 1 to 4 are accepted; "COM5" or "COM0" quietly leaves the reader
                // unconfigured.
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                // rf_init expects a zero-based index, so "COM3" is stored as 2.
                _PortNum -= 1;
                _BaudRate = baudrate;

                // Both keys are rebuilt on every successful Init, so a shorter password never
                // keeps bytes from an earlier call.
                _DevRwPass = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

                _OldDevRwPass = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] chs = devRwPass.ToCharArray();
                    // Each character is cast to its low 8 bits and at most six are used; "1234"
                    // gives the bytes of '1','2','3','4' followed by 0xFF, 0xFF, and characters
                    // after the sixth are ignored.
                    for (int i = 0; i < chs.Length && i < 6; i++)
                        _DevRwPass[i] = (byte)chs[i];
                }

            }
            catch (Exception ex)
            {
                // The port is marked unconfigured before the error goes to the caller, so later
                // card calls fail with the "not initialised" message and not with a half-set
                // state.
                _PortNum = -1;
                throw new ApplicationException(Language.GetString("#0450") + "\r\n\r\n" + ex.Message);//@"初始化读写器失败"        
            }
        }

        private uint PrepareRwCard()
        {
            return PrepareRwCard(null);
        }

        /// <summary>
        /// Opens the device and leaves the handle in _hDev for the caller, who must close it;
        /// returns the card serial, which SetCardId, SetCardPass and SetCardAmt pass to
        /// rf_check_write.
        /// </summary>
        private uint PrepareRwCard(byte[] keyPass)
        {
            Int16 status = -1;
            UInt32 snr = 0;
            if (_PortNum < 0)
            {
                throw new ApplicationException(Language.GetString("#0451"));//@"读写器参数未初始!"
            }

            _hDev = rf_init(_PortNum, _BaudRate);
            if (_hDev < 0)
            {
                throw new ApplicationException(Language.GetString("#0452"));//@"初始读写器失败!"
            }
            // A non-null keyPass replaces _DevRwPass for the first load; the fallback key is the
            // same in both cases.
            if (keyPass != null)
                status = rf_load_key(_hDev, _LoadMode, 12, keyPass);
            else
                status = rf_load_key(_hDev, _LoadMode, 12, _DevRwPass);
            if (status != 0)
            {
                throw new ApplicationException(Language.GetString("#0453"));//@"载入密码失败!"
            }

            bool bok = false;
            // rf_card is polled up to 100 times with no delay, and the loop stops at the first 0
            // status; if all 100 fail, the last status code goes into the error message.
            for (int i = 0; i < 100; i++)//20131215  修改刷卡失败的问题,扩大刷100 次.
            {
                status = rf_card(_hDev, 0, ref snr);
                if (status == 0)
                {
                    bok = true;
                    break;
                }
            }
            if (!bok)
            {
                throw new ApplicationException(string.Format(Language.GetString("#0454"), status));//@"寻卡失败，请将卡放置到刷卡区域{0}"
            }
              
            //20131212 配置密码小部分设计
            status = rf_authentication(_hDev, _LoadMode, 12);
            // A card that rejects _DevRwPass is retried with the all-0xFF key, so a new card whose
            // trailer was never changed by MakCard can still be read; the card is selected again
            // before authenticating a second time.
            if (status != 0)
            {
                status = rf_load_key(_hDev, _LoadMode, 12, _OldDevRwPass);
                if (status != 0)
                {
                    throw new ApplicationException(@"验证卡密码失败!");
                }

                //再寻一次卡,此时也需要100次
                bok = false;
                // The same 100-try search as above; failure here reports the last status in a
                // fixed Chinese message, not a localised one.
                for (int i = 0; i < 100; i++)//20131215  修改刷卡失败的问题,扩大刷100 次.
                {
                    status = rf_card(_hDev, 0, ref snr);
                    if (status == 0)
                    {
                        bok = true;
                        break;
                    }
                }
                if (!bok)
                {
                    throw new ApplicationException(string.Format(@"寻卡失败，请将卡放置到刷卡区域{0}", status));
                }

                //重新验证密码
                status = rf_authentication(_hDev, _LoadMode, 12);
                if (status != 0)
                {
                    throw new ApplicationException(@"验证卡密码失败!");
                }
            }

            // On return the device is still open and authenticated, and the caller's block reads
            // and writes rely on that.
            return snr;
        }

        /// <summary>
        /// 改配置块
        /// </summary>
        /// <param name="cardId"></param>        
        public void MakCard(string cardId)
        {
            try
            {
                int status = -1;

                _bWritePass = true;//打印前总是重置密码的.

                //从后台重新读取读卡密码
                RetailGlobal.ServerBll.GetSysCardPwd();                

                // CheckNewM1Pass opens and closes its own session first, and PrepareRwCard then
                // opens a new one; a card is needed for both, so it must stay on the reader
                // throughout.
                CheckNewM1Pass();
                PrepareRwCard(null);
                // Writes _DevRwPass as key A and the all-0xFF key as key B into sector 12's
                // trailer; authentication can have used either key, because PrepareRwCard falls
                // back to 0xFF.
                status = rf_changeb3(_hDev, 12, _DevRwPass, 0, 0, 0, 1, 0, _KeyPassNull);

                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0464"));//@"写入卡数据失败!"
                }

                // Short beep only after the trailer write returned 0.
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                // The long beep is attempted only when rf_init produced a handle; errors raised
                // before the device opened have nothing to beep.
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                // Reset and exit run whether the operation succeeded or threw, so the next call
                // starts from a closed device.
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// 新产卡若没属性则使用老密码会失败,则使用新密码
        /// </summary>
        public void CheckNewM1Pass()
        {
            if (_OldDevRwPass.Equals(_DevRwPass))
            {
                _bWritePass = false;
            }
            Int16 status = -1;
            UInt32 snr = 0;
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            try
            {
                // Unlike PrepareRwCard, this session loads only _DevRwPass and has no fallback
                // key, so a failed authentication is recorded in _bWritePass and not thrown.
                _hDev = rf_init(_PortNum, _BaudRate);
                if (_hDev < 0)
                {
                    throw new ApplicationException("初始读写器失败!");
                }
                status = rf_load_key(_hDev, _LoadMode, 12, _DevRwPass);
                if (status != 0)
                {
                    throw new ApplicationException("载入密码失败!");
                }

                bool bok = false;
                for (int i = 0; i < 100; i++)//20131215  修改刷卡失败的问题,扩大刷100 次.
                {
                    status = rf_card(_hDev, 0, ref snr);
                    if (status == 0)
                    {
                        bok = true;
                        break;
                    }
                }
                if (!bok)
                {
                    throw new ApplicationException("寻卡失败，请将卡放置到刷卡区域");
                }
                // Status 0 means the card already accepts _DevRwPass; any other value sets
                // _bWritePass to true.
                status = rf_authentication(_hDev, _LoadMode, 12);

                if (status != 0)
                {
                    _bWritePass = true;
                }
                else
                {
                    _bWritePass = false;
                }
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }


        /// <summary>
        /// 读卡号
        /// </summary>
        /// <returns>卡号</returns>
        public string GetCardId()
        {
            try
            {
                Int16 status = -1;
                PrepareRwCard();
                byte[] cardIdBuf = new byte[16];
                // Block 0x31 holds the card number as text padded with zero bytes.
                status = rf_read(_hDev, 0X31, cardIdBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));//@"读取卡数据失败!"
                }
                rf_beep(_hDev, 10);
                // Encoding.Default is the machine's ANSI code page, so the same bytes can decode
                // differently on machines with another system locale.
                string cardId = Encoding.Default.GetString(cardIdBuf);
                int idx = cardId.IndexOf('\0');
                // "A123" followed by 12 zero bytes has its first NUL at index 4 and gives "A123";
                // when the block starts with a zero byte, idx is 0, the cut is skipped and only
                // trailing NULs are removed, so an all-zero block gives "".
                if (idx > 0)
                {
                    cardId = cardId.Substring(0, idx);                                        
                }
                return cardId.TrimEnd(new char[]{'\0'});
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// 写卡号
        /// </summary>
        /// <param name="cardId"></param>
        public void SetCardId(string cardId)
        {
            try
            {
                Int16 status = -1;
                UInt32 snr = PrepareRwCard();
                byte[] cardIdBuf = new byte[16];
                // A null cardId throws here, inside the try, so the caller gets that exception
                // after the failure beep; surrounding spaces are dropped before encoding.
                byte[] buf = Encoding.Default.GetBytes(cardId.Trim());
                // The block is always 16 bytes: longer IDs are cut to their first 16 bytes,
                // shorter ones are padded with zeros.
                if (buf.Length > 16)
                {
                    Array.Copy(buf, cardIdBuf, 16);
                }
                else
                {
                    Array.Copy(buf, cardIdBuf, buf.Length);
                }
                status = rf_write(_hDev, 0X31, cardIdBuf);

                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0457"));//@"写入卡数据失败!"
                }
                // Checks the written block against the card identified by the serial that
                // PrepareRwCard returned.
                status = rf_check_write(_hDev, snr, _LoadMode, 0X31, cardIdBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0458"));//@"卡数据校验不对!"
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// 读卡密码
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            try
            {
                Int16 status = -1;
                PrepareRwCard();
                byte[] cardPassBuf = new byte[16];
                // Block 0x30 holds the card password, padded with NUL bytes. Block 0x33 is the
                // sector trailer with the keys and access bits.
                status = rf_read(_hDev, 0X30, cardPassBuf);

                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0459"));//@"读取卡数据失败!"
                }
                rf_beep(_hDev, 10);
                // Only trailing zero bytes are removed, so a zero byte inside the password stays
                // in the returned string.
                string cardPass = Encoding.Default.GetString(cardPassBuf);
                return cardPass.TrimEnd(new char[] { '\0' });
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 写读卡密码
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="password"></param>
        public void SetCardPass(string cardId, string password)
        {
            try
            {
                Int16 status = -1;
                byte[] cardPassBuf = new byte[16];
                UInt32 snr = PrepareRwCard();
                string cardTemp = null;
                // The number in block 0x31 is read first so the password is only written to the
                // card the caller named.
                status = rf_read(_hDev, 0X31, cardPassBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));//@"读取卡数据失败!"
                }
                cardTemp = Encoding.Default.GetString(cardPassBuf);
                cardTemp = cardTemp.TrimEnd(new char[] { '\0' });
                // The stored number must equal the trimmed cardId ignoring case, e.g. "ab12"
                // matches a card holding "AB12"; otherwise nothing is written.
                if (!cardTemp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException(Language.GetString("#0460"));//@"卡不对!"
                }

                cardPassBuf = new byte[16];
                // The password is trimmed, encoded with the ANSI code page and cut or zero-padded
                // to 16 bytes like the card number.
                byte[] buff = Encoding.Default.GetBytes(password.Trim());
                if (buff.Length > 16)
                {
                    Array.Copy(buff, cardPassBuf, 16);
                }
                else
                {
                    Array.Copy(buff, cardPassBuf, buff.Length);
                }
                // The new password block is written and then checked with rf_check_write; either
                // failure throws before the success beep.
                status = rf_write(_hDev, 0X30, cardPassBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0461"));//@"写入卡数据失败!"
                }
                status = rf_check_write(_hDev, snr, _LoadMode, 0X30, cardPassBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0458"));//@"卡数据校验不对!"
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 读卡号的金额
        /// </summary>
        /// <returns></returns>
        public decimal GetCardAmt()
        {
            try
            {
                Int16 status = -1;
                PrepareRwCard();
                byte[] cardAmtBuf = new byte[16];
                status = rf_read(_hDev, 0X32, cardAmtBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0462"));//@"读取卡数据失败!"
                }
                rf_beep(_hDev, 10);
                // Block 0x32 holds the Gfunc-encrypted text of the balance in ten-thousandths, cut
                // at the first zero byte like the card number.
                string cardAmt = Encoding.Default.GetString(cardAmtBuf);
                int idx = cardAmt.IndexOf('\0');
                if (idx > 0)
                {
                    cardAmt = cardAmt.Substring(0, idx);
                }
                cardAmt = cardAmt.TrimEnd(new char[] { '\0' });
                cardAmt = Gfunc.Decrypt(cardAmt);
                int amt = 0;
                // When the decrypted text is not a valid Int32, amt stays 0 and the method returns
                // a zero balance, not an error.
                Int32.TryParse(cardAmt, out amt);
                // The stored integer is divided by 10000, so "1234500" gives 123.45.
                return (decimal)amt / 10000M;
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// 写卡余额
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="amount"></param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                Int16 status = -1;
                string cardTemp = null;
                byte[] cardAmtBuf = new byte[16];
                UInt32 snr = PrepareRwCard();
                status = rf_read(_hDev, 0X31, cardAmtBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));//@"读取卡数据失败!"
                }
                cardTemp = Encoding.Default.GetString(cardAmtBuf);
                int idx = cardTemp.IndexOf('\0');
                if (idx > 0)
                {
                    cardTemp = cardTemp.Substring(0, idx);
                }
                cardTemp = cardTemp.TrimEnd(new char[] { '\0' });
                // The same number-in-block-0x31 check as SetCardPass, here with the cut at the
                // first zero byte, guards the balance write.
                if (!cardTemp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException(Language.GetString("#0460"));//@"卡不对!"
                }

                // The amount is scaled to ten-thousandths and any further digits are dropped
                // toward zero: 12.34567 becomes 123456; amounts above 214748.3647 overflow Int32,
                // and the decimal conversion throws OverflowException.
                int amt = (int)(amount * 10000M);

                // The integer is stored as its decimal text encrypted by Gfunc.Encrypt, which
                // GetCardAmt reverses with Gfunc.Decrypt.
                cardTemp = Gfunc.Encrypt(amt.ToString());

                cardAmtBuf = new byte[16];
                byte[] buf = Encoding.Default.GetBytes(cardTemp);
                // Only the first 16 bytes of the encrypted text fit in the block; shorter text is
                // zero-padded.
                if (buf.Length > 16)
                {
                    Array.Copy(buf, cardAmtBuf, 16);
                }
                else
                {
                    Array.Copy(buf, cardAmtBuf, buf.Length);
                }
                status = rf_write(_hDev, 0X32, cardAmtBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0463"));//@"写入卡数据失败!"
                }
                // The balance counts as stored only after the block matches on the card with this
                // serial.
                status = rf_check_write(_hDev, snr, _LoadMode, 0X32, cardAmtBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0458"));//@"卡数据校验不对!"
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }

        /// <summary>
        /// 清卡
        /// </summary>
        /// <param name="cardId"></param>
        public void BlankOut(string cardId)
        {
            try
            {
                Int16 status = -1;
                byte[] cardAmtBuf = new byte[16];
                string cardTemp = null;

                // The card number is checked against cardId before anything is changed, in the
                // same way SetCardPass checks it.
                PrepareRwCard();
                status = rf_read(_hDev, 0X31, cardAmtBuf);
                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0456"));//@"读取卡数据失败!"
                }
                cardTemp = Encoding.Default.GetString(cardAmtBuf);
                cardTemp = cardTemp.TrimEnd(new char[] { '\0' });
                if (!cardTemp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException(Language.GetString("#0460"));//@"卡不对!"
                }

                // The reverse of MakCard: all-0xFF becomes key A and _DevRwPass becomes key B, so
                // a later PrepareRwCard on this card authenticates through its fallback key.
                status = rf_changeb3(_hDev, 12, _KeyPassNull, 0, 0, 0, 1, 0, _DevRwPass);

                if (status != 0)
                {
                    throw new ApplicationException(Language.GetString("#0465"));//@"写入卡数据失败!"
                }

                // Blocks 0x31, 0x32 and 0x30 (number, balance and password) are overwritten with
                // zeros.
                cardAmtBuf = new byte[16];
                status = rf_write(_hDev, 0X31, cardAmtBuf);
                status = rf_write(_hDev, 0X32, cardAmtBuf);
                status = rf_write(_hDev, 0X30, cardAmtBuf);
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    rf_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 设置卡的限制消费次数,未作记录,需要考虑返回值是否要错误信息,如果是则应该记录结果,即成功或失败原因
        /// 返回值告诉调用者成功或失败
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="cardNum"></param>
        /// <returns></returns>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            // Returns true without touching the reader or the card.
            return true;
        }
        /// <summary>
        /// 设置读卡密码,记成功与否及原因
        /// 返回值告诉调用者成功或失败
        /// </summary>
        /// <returns></returns>
        public bool SetIcrwPass()
        {
            // Returns true without touching the reader or any key.
            return true;
        }
        /// <summary>
        /// 设备名称
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Display name of the reader model.
            return "明华RF-35LT";
        }
    }
}
