/*
 * Reads and writes a card number on a 4442 memory card through a reader driven by native
 * dcic32.dll calls. Init, GetCardId and SetCardId each open the reader with IC_InitComm(100) and
 * keep the handle in icdev, so no connection survives between calls. GetCardId and SetCardId close
 * that handle with IC_ExitComm before they return or throw. Both use one card layout: an optional
 * legacy number of 7 bytes at offset 21, used when RetailGlobal.ReadOldCard is set, a 7-byte
 * marker at offset 128, and a 32-byte card number at offset 32 that goes through Gfunc.Encrypt and
 * Gfunc.Decrypt. The password, amount and blank-out members return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;

namespace eShop5POS.Device
{
    public class D6_SLE4442 : IReadWriter, IUserInfo
    {
        private SetUserInfo mCurrentInfo;

        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            mCurrentInfo = CurrentInfo;
        }

        #region member attribute

        private nint _hDev = INVALID_HANDLE_VALUE;
        private static readonly nint INVALID_HANDLE_VALUE = new System.IntPtr(-1);

        private Int16 _PortNum = -1;
        private Int32 _BaudRate = 9600;
        /// <summary>
        /// Reader handle from IC_InitComm, where a negative value means the open failed; it is
        /// reassigned at the start of each card operation, so it is only meaningful within one
        /// call.
        /// </summary>
        private Int32 icdev = -1;
        /// <summary>
        /// Status of the last native call; throughout this class 0 is treated as success and any
        /// other value as failure.
        /// </summary>
        Int16 st = -1;
        
        private readonly byte[] _KeyPassNull = new byte[]{0xff,0xff, 0xff, 0xff, 0xff, 0xff};
        private readonly byte _LoadMode;
        private byte[] _DevRwPass;

        #endregion


        #region member desc

        /// <summary>
        /// Native entry points. IC_InitComm returns a device handle, and the other calls return a
        /// status code that the methods below compare with 0.
        /// </summary>
        [DllImport("dcic32.dll")]
        public static extern Int32 IC_InitComm(Int32 Port);

        [DllImport("dcic32.dll")]
        public static extern Int16 IC_ExitComm(Int32 icdev);    

        [DllImport("dcic32.dll")]
        public static extern Int16 IC_Down(Int32 icdev);

        [DllImport("dcic32.dll")]
        public static extern Int16 IC_InitType(Int32 icdev, System.Int32 cardType);

        /// <summary>
        /// 检测是否有卡插入
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        [DllImport("dcic32.dll")]
        public static extern Int16 IC_Status(Int32 icdev);

        /// <summary>
        /// 效验4442密码
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="Password">密码(6位)</param>
        /// <returns></returns>
        [DllImport("dcic32.dll")]
        public static extern Int16 IC_CheckPass_4442hex(Int32 icdev, string Password);
        
        /// <summary>
        /// 更改4442密码
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="Password">密码(6位)</param>
        /// <returns></returns>
        [DllImport("dcic32.dll")]
        public static extern Int16 IC_ChangePass_4442hex(Int32 icdev, string Password);

        /// <summary>
        /// 4442卡写扇区
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="offset"></param>
        /// <param name="Length"></param>
        /// <param name="Databuffer"></param>
        /// <returns></returns>
        [DllImport("dcic32.dll")]
        public static extern Int16 IC_Write(Int32 icdev, Int32 offset, Int32 Length, string Databuffer);

        /// <summary>
        /// 4442卡读扇区
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="offset"></param>
        /// <param name="l"></param>
        /// <param name="data1"></param>
        /// <returns></returns>
        [DllImport("dcic32.dll")]
        public static extern Int16 IC_Read(Int32 icdev, Int32 offset, Int32 l,System.Text.StringBuilder data1);

        [DllImport("dcic32.dll")]
        public static extern Int16 IC_DevBeep(Int32 icdev, int intime);

        #endregion

        #region member function

        /// <summary>
        /// 初始化读卡器
        /// </summary>
        /// <param name="port">COM1/COM2/COM3/COM4,USB,NONE</param>
        /// <param name="baudrate">9600/19200/38400/57600/115200</param>
        /// <param name="devRwPass">写卡密码</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            // Only checks that the reader answers: port, baudrate and devRwPass are not used, the
            // fixed argument 100 is opened, and the reader beeps once and is closed again. An open
            // failure shows a message and returns normally; an exception from the native calls,
            // such as a missing dcic32.dll, is rethrown as ApplicationException with _PortNum set
            // to -1.
            try
            {
                icdev = IC_InitComm(100);
                if (icdev < 0)
                {
                    System.Windows.Forms.MessageBox.Show("打开端口失败", RetailGlobal.AppTitle);
                    return;
                }
                st = IC_DevBeep(icdev, 10);

                IC_ExitComm(icdev);
            }
            catch (Exception ex)
            {
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cardId"></param>
        public void MakCard(string cardId)
        {
        }

        public string GetCardId()
        {
            string value = "";

            // Selects card type 16 before reading; the checks below only report through a message
            // box, and execution goes on to the reads either way.
            icdev = IC_InitComm(100);
            st = IC_InitType(icdev, 16);
            if (st != 0)
            {
                MessageBox.Show("IC_InitType Error", RetailGlobal.AppTitle);
            }
            // IC_Status gives 0 when a card is present and 1 when none is; with no card both the
            // "NO card" box and the "IC_Status Error" box appear, since 1 also fails the != 0
            // test.
            st = IC_Status(icdev);
            if (st == 1)
            {
                MessageBox.Show("NO card", RetailGlobal.AppTitle); 
            }
            if (st != 0)
            {
                MessageBox.Show("IC_Status Error", RetailGlobal.AppTitle);
            }

            // A legacy card keeps a numeric id at offset 21; if that text parses as Int32 it is
            // returned in integer form (a read of "000123" returns "123") and the encrypted area
            // is never read. Non-numeric text falls through to the normal read.
            if (RetailGlobal.ReadOldCard)
            {
                System.Text.StringBuilder dataOld = new System.Text.StringBuilder(256);
                st = IC_Read(icdev, 21, 7, dataOld);
                if (st != 0)
                {
                    MessageBox.Show("读卡失败", RetailGlobal.AppTitle);
                }
                else
                {                   
                    int value2 = 0;
                    bool czOk = Int32.TryParse(dataOld.ToString(),out value2);
                    if (czOk)
                    {
                        IC_ExitComm(icdev);
                        return value2.ToString();
                    }
                }
            }

            //读取卡号
            StringBuilder data = new StringBuilder(64);
            // Reads the 32-byte encrypted card number; on failure the reader beeps and is closed,
            // and the exception message starts with whatever the buffer holds.
            if (IC_Read(icdev, 32, 32, data) != 0) //32字节
            {
                IC_DevBeep(icdev, 20);              
                string errMsg = data.ToString() + ",读卡号失败!不能写卡!";
                IC_ExitComm(icdev);
                throw new ApplicationException(errMsg);
            }
            

            value = data.ToString().Replace("\uF8F5", "");
            int ix = value.IndexOf('\0');
            if (ix > 0)
            {
                value = value.Substring(0, ix);
            }
            value = value.TrimEnd(new char[] { '\0' });
            if (value.Length > 32)
            {
                value = value.Substring(0, 32);
            }

            //卡信息解密
            value = Gfunc.Decrypt(value).Trim();
            // SetCardId stores the id padded to 31 characters plus a trailing '/', so the last
            // character is dropped here. Example, when Decrypt returns the encrypted text: "A123"
            // plus 27 spaces and "/" becomes "A123" plus 27 spaces, is padded to 32, cut to 32 and
            // trimmed back to "A123".
            if (value.Length > 0) value = value.Remove(value.Length - 1);
            value = value.PadLeft(32).Substring(0, 32).Trim();
            IC_ExitComm(icdev);
            return value;
        }

        /// <summary>
        /// 写卡号
        /// </summary>
        /// <param name="cardId"></param>
        public void SetCardId(string cardId)
        {
            icdev = IC_InitComm(100);
            System.Text.StringBuilder data = new System.Text.StringBuilder();

            // On a legacy card a 6-character numeric cardId is written back to offset 21 after the
            // legacy password check, and the method returns. The id is written in its parsed form,
            // so "001234" is stored as "1234". Other ids go on to the encrypted path.
            if (RetailGlobal.ReadOldCard)
            {
                System.Text.StringBuilder dataOld = new System.Text.StringBuilder(256);
                st = IC_Read(icdev, 21, 7, dataOld);
                if (st != 0)
                {
                    MessageBox.Show("读卡失败", RetailGlobal.AppTitle);
                }
                else
                {
                    int value2 = 0;
                    bool czOk = Int32.TryParse(dataOld.ToString(), out value2);
                    if (czOk)
                    {
                        st = IC_CheckPass_4442hex(icdev, "OLD_CARD_PASSWORD");
                        if (st != 0)
                        {
                            IC_ExitComm(icdev);
                            throw new ApplicationException("核对密码失败");
                        }
                        if (cardId.Length == 6)
                        {
                            value2 = 0;
                            if (Int32.TryParse(cardId, out value2))
                            {
                                st = IC_Write(icdev, 21, 7, value2.ToString());
                                if (st != 0)
                                {
                                    st = IC_DevBeep(icdev, 10);
                                    string errMsg1 = st.ToString() + ",";
                                    IC_ExitComm(icdev);
                                    throw new ApplicationException(errMsg1);
                                }
                                IC_ExitComm(icdev);
                                return;
                            }
                        }
                    }
                }
            }


            // The 7-byte marker at offset 128 shows whether this card's password has already been
            // changed from the factory value.
            if (IC_Read(icdev, 128, 7, data) != 0)
            {
                IC_DevBeep(icdev, 20);
                IC_ExitComm(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }

            string strData = data.ToString();

            if (strData.Length > 7)
                strData = strData.Substring(0, 0 + 7);

            // On first use the card must still accept "FFFFFF". That password is then replaced and
            // the marker written, so later calls skip this block. Because the password changes
            // before the marker is written, a failed marker write leaves a card that no longer
            // accepts the default password and has no marker.
            if (strData != "CYDEVO")
            {
                //卡验证默认密码
                if (IC_CheckPass_4442hex(icdev, "FFFFFF") != 0)
                {
                    IC_ExitComm(icdev);
                    throw new ApplicationException("密码校检失败，密码不为初始密码!");
                }

                //卡重设置密码
                if (IC_ChangePass_4442hex(icdev, "CARD_PASSWORD") != 0)
                {
                    IC_ExitComm(icdev);
                    throw new ApplicationException("密码更改失败");
                }

                // Reuses the read buffer to hold the marker text.
                data.Remove(0, data.Length);
                data.Append("CYDEVO");
                
                //卡写入已修改密码的标识
                if (IC_Write(icdev, 128, 7, data.ToString()) != 0)
                {
                    IC_ExitComm(icdev);
                    throw new ApplicationException("写卡标志失败!");
                }
            }

            //核对自设的写卡密码
            st = IC_CheckPass_4442hex(icdev, "CARD_PASSWORD");
            // New cards and already-marked cards must both pass the custom password before
            // anything is written to the card-number area.
            if (st != 0)
            {
                IC_ExitComm(icdev);
                throw new ApplicationException("核对密码失败");
            }



            // Pads the id to 31 characters and appends '/', giving 32 characters for a short id;
            // an id longer than 31 characters is not cut before encryption.
            string _Data1 = cardId.PadRight(31) + "/";            

            //卡信息加密
            _Data1 = Gfunc.Encrypt(_Data1);

            //写入信息加密后数据
            st = IC_Write(icdev, 32, 32, _Data1);
            // On a failed write, the exception message is the status of the beep call followed by
            // a comma.
            if (st != 0)
            {
                st = IC_DevBeep(icdev, 10);
                string errMsg = st.ToString() + ",";
                IC_ExitComm(icdev);
                throw new ApplicationException(errMsg);
            }

            IC_ExitComm(icdev);
        }

        public string GetCardPass()
        {
            return "";
        }

        public void SetCardPass(string cardId, string password)
        {
        }

        public decimal GetCardAmt()
        {
            return 0;
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
        }


        public void BlankOut(string cardId)
        {
        }

        private bool of_convert_icrw_pass(int icdev)
        {
            return true;
        }

        public bool SetIcrwPass()
        {
            try
            {
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }  
              

        public bool SetCardNumber(string cardId, int cardNum)
        {
            return true;
        }

        public override string ToString()
        {
            return "SLE4442";
        }

        #endregion
    }
}
