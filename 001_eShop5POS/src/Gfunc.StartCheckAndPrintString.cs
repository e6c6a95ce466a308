/*
 * Loads the lock details at startup, builds the environment settings and then calls
 * CheckDSF.StartDSF. When connected to the server it asks for grant information. If a lock number
 * comes back, it copies the details into RetailGlobal and saves them as system variables,
 * encrypting all but the customer name; otherwise it reads those variables back and decrypts them.
 * The result feeds the window title and RetailGlobal.EnvSetting, after which a reflected method on
 * SIEnvironment.Instance and then StartDSF run. Any exception shows a warning and kills the
 * process, and the nested PrintString class holds one line of printable text, aligned by
 * PrintStrAlign, plus a big-font flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.Commen;

namespace eShop5POS
{
    public static partial class Gfunc
    {
        public static void InitStartCheckWG()
        {
            try
            {
                // Stays null when offline, and the fallback below treats that the same as a reply
                // with no Data.
                LockOperResult<LockGrantResultData> rs = null;
                if (RetailGlobal.IsConnectonServer)
                {
                    // A null reply throws at rs.Data and lands in the catch, which ends the
                    // process.
                    rs = RetailGlobal.ServerBll.GetGrantInfoSoftV2("1001", String.Empty, "1");
                    if (rs.Data != null && !String.IsNullOrEmpty(rs.Data.LockNo))
                    {
                        RetailGlobal.LockNo = rs.Data.LockNo;
                        RetailGlobal.SerialNo = rs.Data.SerialNo;
                        RetailGlobal.LockCustomer = rs.Data.Customer;
                        RetailGlobal.RegNum = rs.Data.ClientNumber + "";

                        //保存
                        RetailGlobal.Bll.SaveSystemVarValue("iLockNo", Encrypt(rs.Data.LockNo));
                        // The lock number, serial and client number pass through Encrypt before
                        // being saved, while the customer name is stored as is; the fallback below
                        // reads the same keys and applies Decrypt only to those three.
                        RetailGlobal.Bll.SaveSystemVarValue("iSerialNo", Encrypt(rs.Data.SerialNo));
                        RetailGlobal.Bll.SaveSystemVarValue("iLockCustomer", rs.Data.Customer);
                        RetailGlobal.Bll.SaveSystemVarValue("iRegNum", Encrypt((rs.Data.ClientNumber).ToString()));
                    }
                }

                // Runs when offline or when the reply has no Data. A reply with Data but an empty
                // LockNo skips both this block and the one above, so the RetailGlobal lock fields
                // keep their earlier values.
                if (rs == null || rs.Data == null)
                {
                    // The defaults mark a missing value, and the checks below return them without
                    // calling Decrypt, so eight zeros or an empty string is never decrypted.
                    string lockNo = RetailGlobal.Bll.GetSystemVarValue("iLockNo", "00000000");
                    string serialNo = RetailGlobal.Bll.GetSystemVarValue("iSerialNo", "");
                    string lockCustomer = RetailGlobal.Bll.GetSystemVarValue("iLockCustomer", "");
                    string regNum = RetailGlobal.Bll.GetSystemVarValue("iRegNum", "");
                    RetailGlobal.LockNo = lockNo == "" || lockNo == "00000000" ? "00000000" : Decrypt(lockNo);
                    RetailGlobal.SerialNo = serialNo == "" ? "" : Decrypt(serialNo);
                    RetailGlobal.LockCustomer = lockCustomer;
                    RetailGlobal.RegNum = regNum == "" ? "" : Decrypt(regNum);
                }

                // The lock number shown is trimmed, with eight zeros used when it is blank.
                RetailGlobal.AppTitle = "烘焙e家" + RetailGlobal.TradeName + "[DN:" +
                                        (String.IsNullOrEmpty(RetailGlobal.LockNo.Trim()) ? "00000000" : RetailGlobal.LockNo.Trim()) +
                                        "][" +
                                        GetVersion() + "]           ";

                RetailGlobal.SPay_shopno = RetailGlobal.Bll.GetSystemVarValue("sisspay_shopno", "");

                string msg = null;
                // The grant result is copied into EnvSetting.bIsGrant31 below; the message
                // returned by reference is not read here.
                bool bGrant = RetailGlobal.ServerBll.FunCheck31(ref msg);

                RetailGlobal.BranchName = RetailGlobal.Bll.GetBranchName(RetailGlobal.BranchNo);

                #region 环境参数

                RetailGlobal.EnvSetting.DongleNo = String.IsNullOrEmpty(RetailGlobal.LockNo) ? "00000000" : RetailGlobal.LockNo;
                RetailGlobal.EnvSetting.DongleSn = RetailGlobal.SerialNo;
                RetailGlobal.EnvSetting.ProductId = "64";
                RetailGlobal.EnvSetting.ProductName = "思迅烘焙e家_";
                RetailGlobal.EnvSetting.UserName = RetailGlobal.LockCustomer;
                RetailGlobal.EnvSetting.RegNum = RetailGlobal.RegNum;
                RetailGlobal.EnvSetting.PosNo = RetailGlobal.PosId;
                // Stored as the text true or false in lower case.
                RetailGlobal.EnvSetting.IsOnline = RetailGlobal.IsConnectonServer.ToString().ToLower();
                RetailGlobal.EnvSetting.ProxyServer = RetailGlobal.Http_wgc_proxy;
                RetailGlobal.EnvSetting.VerDate = GetVersion();
                RetailGlobal.EnvSetting.bIsGrant31 = bGrant;
                RetailGlobal.EnvSetting.intEnvFlag = 1;

                // Finds the non-public instance methods of SIEnvironment.Instance that carry an
                // attribute assignable to EvnInfoHelperAttribute, takes the first one returning
                // String and calls it with no arguments, after EnvSetting has been filled.
                var methodInfos = SIEnvironment.Instance.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var infs = methodInfos.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));
                var infsStr = infs.Where(m => m.ReturnType.Name.Equals("String")).FirstOrDefault();
                // When no such method exists, infsStr is null, so Invoke throws and the catch ends
                // the process.
                infsStr.Invoke(SIEnvironment.Instance, null);
                #endregion

                eShop5POS.Commen.CheckDSF.StartDSF();
            }
            catch (Exception ex)
            {
                // AppTitle holds the newly built title only if the failure came after it was set;
                // Kill stops the process at once, without normal shutdown.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Process.GetCurrentProcess().Kill();
            }
        }

        public static bool isInitDb = false;

        private static List<t_pos_printer_out> _listWinPrtStr = new List<t_pos_printer_out>();

        #region 内部类

        /// <summary>
        /// 打印字符串
        /// </summary>
        public class PrintString : EVMETOR.ESHOP5.Kezhi.IKezhiPrintString
        {
            /// <summary>
            /// 打印时需要的字符串
            /// </summary>
            private string _prtSrt = "";

            /// <summary>
            /// 是否采用大字体打印
            /// </summary>
            private bool _isBigSize;

            /// <summary>
            ///  按照要求长度排列
            /// </summary>
            /// <param name="strPrt"></param>
            /// <param name="intLen"></param>
            /// <param name="align"></param>
            public PrintString(string strPrt, int intLen, TextAlign align)
            {
                // The text is aligned to intLen first, and the big-font branch below replaces it
                // with a different target width.
                _prtSrt = PrintStrAlign(strPrt, intLen, align);

                #region 大字体
                if (RetailGlobal.PosPrinter != null && RetailGlobal.PrtBigFont && RetailGlobal.PosPrinter._isHzPrinter)
                {
                    // With big font on a printer flagged _isHzPrinter, the target becomes half the
                    // width plus the text length: intLen 32 and text "abc" give 16 + 3 = 19.
                    _prtSrt = PrintStrAlign(strPrt, intLen / 2 + strPrt.Length, align);
                }
                #endregion
            }

            public PrintString(string strPrt, int intLen, TextAlign align, bool isBigSize)
            {
                _prtSrt = PrintStrAlign(strPrt, intLen, align);
                _isBigSize = isBigSize;

                // Printers that are neither window printers nor flagged _isHzPrinter keep the
                // normal width even when isBigSize is set.
                if (_isBigSize && RetailGlobal.PosPrinter != null)
                {
                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        // The target shrinks and is truncated: intLen 32 gives (int)(32 / 1.23) =
                        // 26 here and (int)(32 / 1.8) = 17 in the branch below.
                        _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.23), align);
                    }
                    else if (RetailGlobal.PosPrinter._isHzPrinter)
                    {
                        _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.8), align);
                    }
                }
            }

            /// <summary>
            /// isAll: the whole text is kept when it is wider than intLen; shorter text is padded
            /// as usual.
            /// </summary>
            public PrintString(string strPrt, int intLen, TextAlign align, bool isBigSize = false, bool isAll = false)
            {
                // C# binds calls with three or four arguments to the constructors above because it
                // prefers an overload that needs no default values, so this one is reached only
                // when isAll is passed; it reuses those constructors to build the aligned text.
                PrintString aligned = isBigSize ? new PrintString(strPrt, intLen, align, true) : new PrintString(strPrt, intLen, align);
                // Width is measured in Encoding.Default bytes, and a null strPrt counts as zero
                // bytes, so the aligned text is used.
                _prtSrt = isAll && System.Text.Encoding.Default.GetByteCount(strPrt ?? "") > intLen ? strPrt : aligned._prtSrt;
                _isBigSize = isBigSize;
            }

            public PrintString(string strPrt, int intLen)
            {
                _prtSrt = PrintStrAlign(strPrt, intLen, TextAlign.Left);
            }

            public PrintString(string strPrt)
            {
                _prtSrt = strPrt;
            }

            public PrintString()
            {
            }


            public string PrtSrt
            {
                get
                {
                    return _prtSrt;
                }

                set
                {
                    _prtSrt = value;
                }
            }

            public bool IsBigSize
            {
                get
                {
                    return _isBigSize;
                }

                set
                {
                    _isBigSize = value;
                }
            }
        }
        #endregion

    }
}
