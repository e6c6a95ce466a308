/*
 * Builds electronic price-scale drivers and reads weight from them. GetBll turns a BalanceType
 * into a new driver object. GetData and SetWieght each open one driver, do one action and close
 * it. DoWork is a blocking loop that reads the scale in Balance every Fresh_Time milliseconds and
 * raises OnWgtChange or OnError. All of these read the shared port settings (PrinterPort,
 * BaudRate, Cparity, ByteSize, StopBits), so those must be set first. IsExit stops the loop and
 * IsFinish reports that it has ended; when RetailGlobal.IsUseScaleAPI is on, DoWork reads through
 * GetPCScaleAPI instead, which also refreshes the static flag and net-weight fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Windows.Forms;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 电子秤
    /// </summary>
    public static class BalanceFatory
    {
        /// <summary>
        /// Static field that only the ACSSY branch of DoWork assigns. The other branch keeps its
        /// driver in a local, so readers of this field see only the ACSSY driver.
        /// </summary>
        public static BalanceBase ScaleDriver;

        /// <summary>
        /// Stop request for DoWork's loops, which check it at the top of each pass. It is written
        /// through the IsExit setter, and cleared again only when DoWork starts.
        /// </summary>
        private static bool _isExit = false;

        /// <summary>
        /// Becomes true when a DoWork loop ends through IsExit or its outer catch. DoWork resets it
        /// to false on entry, so it describes only the most recent run.
        /// </summary>
        private static bool _isFinish = false;

        /// <summary>
        /// Delay between reads in DoWork, in milliseconds. DoWork raises any value below 100 to 300
        /// when it starts, and it writes that change to the field, so it persists.
        /// </summary>
        private static int _fresh_time = 300;
        private static int _sleep_time = 80;

        /// <summary>
        /// 秤是否已打开
        /// </summary>
        public static bool IsOpen
        {
            get;
            set;
        }

        /// <summary>
        /// 当前秤
        /// </summary>
        public static BalanceType Balance
        {
            get;
            set;
        }

        /// <summary>
        /// 端口
        /// </summary>
        public static string PrinterPort
        {
            get;
            set;
        }
        /// <summary>
        /// 波特率
        /// </summary>
        public static int BaudRate
        {
            get;
            set;
        }
        /// <summary>
        /// 奇偶校验
        /// </summary>
        public static char Cparity
        {
            get;
            set;
        }
        /// <summary>
        /// 发送和接收的数据位
        /// </summary>
        public static byte ByteSize
        {
            get;
            set;
        }
        /// <summary>
        /// 停止位
        /// </summary>
        public static byte StopBits
        {
            get;
            set;
        }

        /// <summary>
        /// 显示重量
        /// </summary>
        public static bool IsDisplayWgt
        {
            get;
            set;
        }
        /// <summary>
        /// VIVA8217计价秤
        /// </summary>
        public static bool IsVIVA8217
        {
            get;
            set;
        }

        /// <summary>
        /// A5A计价秤
        /// </summary>
        public static bool IsACSAa5a
        {
            get;
            set;
        }

        /// <summary>
        /// TCS200
        /// </summary>
        public static bool IsTCS200
        {
            get;
            set;
        }

        /// <summary>
        /// EVMETOR35数码秤
        /// </summary>
        public static bool IsTCSDigit
        {
            get;
            set;
        }

        /// <summary>
        /// 退出
        /// </summary>
        public static bool IsExit
        {
            get
            {
                return _isExit;
            }
            // The setter ignores value and always stores true, so assigning false does not clear
            // the stop request. Only DoWork's start resets _isExit.
            set
            {
                _isExit = true;
            }
        }
        /// <summary>
        /// 是否完成
        /// </summary>
        public static bool IsFinish
        {
            get
            {
                return _isFinish;
            }
        }

        /// <summary>
        /// 刷新时间,时间低于100毫秒就会变着300毫秒,不低于100毫秒的就是自定义毫秒
        /// </summary>
        public static int Fresh_Time
        {
            get
            {
                return _fresh_time;
            }
            // Stores any value as given; the 100 ms floor is applied only when DoWork starts. For
            // example, setting 50 makes the next DoWork run use 300, while 150 stays 150.
            set
            {
                _fresh_time = value;
            }
        }
        /// <summary>
        /// 休闲时间
        /// </summary>
        public static int Sleep_Time
        {
            get
            {
                return _sleep_time;
            }
            set
            {
                _sleep_time = value;
            }
        }   

        /// <summary>
        /// When true, every successful read raises OnWgtChange even if the weight is unchanged.
        /// When false, DoWork raises it only when the weight differs from the last reported value
        /// or when the previous pass was not a weight reading.
        /// </summary>
        private static bool _isFixedCycle = false;

        /// <summary>
        /// 默认是进入读写侦听模式 ，下一次不等于那一次就会输出，
        /// 手动进入固定时间段刷新，每过固定时间会刷一次
        /// 固定时间使用:<see cref="Fresh_Time"/>属性进行设置
        /// </summary>
        public static bool IsFixedCycle
        {
            get
            {
                return _isFixedCycle;
            }
            set
            {
                _isFixedCycle = value;
            }
        }

        /// <summary>
        /// 输出重量
        /// </summary>
        /// <param name="wgt">计价秤重量</param>
        public delegate void dlgWgtChange(decimal wgt);
        /// <summary>
        /// 出错
        /// </summary>
        /// <param name="msg">错误信息</param>
        public delegate void dlgError(string msg);

        /// <summary>
        /// Invoked synchronously from inside DoWork's loop, so a slow handler delays the next read
        /// by its own running time.
        /// </summary>
        public static event dlgWgtChange OnWgtChange;

        /// <summary>
        /// DoWork raises this only when the message or the kind of failure differs from the last
        /// one reported. A steady run of identical errors therefore produces one event, except
        /// COMException, which is reported on every pass.
        /// </summary>
        public static event dlgError OnError;

        /// <summary>
        /// 一次获取电子秤重量
        /// </summary>
        public static bool GetData(BalanceType item, ref decimal decwgt, ref string retMsg)
        {
            // One-shot read. It builds a fresh driver and opens it unless it is a PC balance or
            // ACS_40D_XB/ACS_L. It reads once, and the finally block closes it. It returns false
            // when item has no driver, when Open fails or when the driver's read fails; retMsg
            // holds the driver's message only in that last case.
            retMsg = string.Empty;
            BalanceBase bll = GetBll(item);
            if (bll == null)
                return false;

            try
            {
                // Drivers flagged _isPCBalance skip opening entirely and go straight to GetData.
                if (!bll._isPCBalance)
                {
                    if (item == BalanceType.ACSSY)
                    {
                        // ACSSY opens without the port-fixing step. ACS_40D_XB and ACS_L (read
                        // over TCP) are never opened here.
                        if (!bll.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits))
                        {
                            return false;
                        }
                    }
                    else if (item == BalanceType.ACS_40D_XB || item == BalanceType.ACS_L)
                    {
                    }
                    else
                    {
                        // 修正 端口
                        SerialPortFixer.Execute(PrinterPort);

                        if (!bll.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits))
                        {
                            return false;
                        }
                    }
                }

                // 计价秤获取重量信息
                if (!bll.GetData(ref decwgt, ref retMsg))
                {
                    return false;
                }
            }
            catch (TimeoutException tex)
            {
                throw tex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Close runs on every path out of the try, including when Open returned false,
                // when the device type was never opened and when an exception is rethrown.
                bll.Close();
            }
            return true;
        }


        /// <summary>
        /// Returns a new driver instance on every call and never caches it. It returns null for any
        /// value not listed, such as NONE, and for TCS200 when RetailGlobal.IsAcsTcs200 is false,
        /// so every caller null-checks the result. Some values share or rename a class: DIBALCS1100
        /// and DIBALCS1100N both build DIBALCS1100N, ACS15 builds ASC15A and XK3190_A15 builds
        /// XK3190.
        /// </summary>
        public static BalanceBase GetBll(BalanceType item)
        {
            BalanceBase bll = null;
            switch (item)
            {
                case BalanceType.DS788DIGI:
                    bll = new DS788DIGI();
                    break;
                case BalanceType.DS781DIGI:
                    bll = new DS781DIGI();
                    break;

                case BalanceType.ACSAa5a:
                    bll = new ACSAa5a();
                    break;
                case BalanceType.ACSAb5a:
                    bll = new ACSAb5a();
                    break;
                case BalanceType.ACSSY:
                    bll = new ACSSY();
                    break;
                case BalanceType.DIBALG100:
                    bll = new DIBALG100();
                    break;
                case BalanceType.DIBALCS1100N:
                    bll = new DIBALCS1100N();
                    break;
                case BalanceType.DIGI5800:
                    bll = new DIGI5800(true);
                    break;
                case BalanceType.OS2CX:
                    bll = new OS2CX();
                    break;
                case BalanceType.PS1XD:
                    bll = new PS1XD();
                    break;
                case BalanceType.PS1X:
                    bll = new PS1X();
                    break;
                case BalanceType.ACS15:
                    bll = new ASC15A();
                    break;
                case BalanceType.ACS_L:
                    bll = new ACS_L(false);
                    break;
                case BalanceType.TLDISMART:
                    bll = new TLDISMART(true);
                    break;
                case BalanceType.TLDFreshWay:
                    bll = new TLDFreshWay(true);
                    break;
                case BalanceType.TT_L10PC:
                    bll = new TT_L10PC();
                    break;
                case BalanceType.XK3190_A15:
                    bll = new XK3190();
                    break;
                case BalanceType.TCS_15:
                    bll = new TCS_15();
                    break;
                case BalanceType.ACS_318:
                    bll = new ACS_318();
                    break;
                case BalanceType.JSCAHW15D:
                    bll = new JSCAHW15D();
                    break;
                case BalanceType.L10PC:
                    bll = new L10PC();
                    break;
                case BalanceType.ACS_40D_XB:
                    bll = new ACS_40D_XB();
                    break;
                case BalanceType.CAS_PR_PLUS:
                    bll = new CAS_PR_PLUS();
                    break;
                case BalanceType.CAS_PR_PLUS_30:
                    bll = new CAS_PR_PLUS_30();
                    break;
                case BalanceType.ACS30AB:
                    bll = new ACS30AB();
                    break;
                case BalanceType.TCS200:
                    // With the global switch off, TCS200 yields null, so GetData and SetWieght
                    // return false and DoWork ends as if no scale existed.
                    if (RetailGlobal.IsAcsTcs200)
                        bll = new TCS200();
                    break;
                case BalanceType.BizerXC100: bll = new BizerXC100Scale(); break;
                case BalanceType.BizerKH800: bll = new BizerKH800Scale(); break;
                case BalanceType.DIBALCS1100: bll = new DIBALCS1100N(); break;
                case BalanceType.ZKYT: bll = new ZKYT(); break;
                case BalanceType.ZKYT_ACS_S313: bll = new ZKYT_ACS_S313(); break;
                case BalanceType.PBX: bll = new PBX(); break;
                case BalanceType.CAS_T_76_80: bll = new CAS_T_76_80(); break;
                case BalanceType.OS2X: bll = new OS2X(); break;
                case BalanceType.PBXOS2X: bll = new PBXOS2X(); break;
            }
            return bll;
        }

        /// <summary>
        /// 获取计价秤类名称列表
        /// </summary>
        public static List<string> GetListName()
        {
            // Creates one throwaway driver per enum value only to read its display name. It skips
            // values with no driver or an empty name, does not remove duplicates, so the two
            // values that both map to DIBALCS1100N add that name twice, and sorts with the default
            // string comparison.
            List<string> item = new List<string>();
            foreach (BalanceType entity in Enum.GetValues(typeof(BalanceType)))
            {
                BalanceBase bll = GetBll(entity);
                if (bll != null && !string.IsNullOrEmpty(bll.GetName()))
                {
                    item.Add(bll.GetName());
                }
            }
            item.Sort();
            return item;
        }

        /// <summary>
        /// 获取计价秤枚举名称
        /// </summary>
        public static BalanceType GetEnums(string name)
        {
            // Matches with Contains, not equality, and returns the first hit in enum declaration
            // order, or NONE if nothing matches. For example, "凯士(PR_PLUS)" is contained in both
            // "凯士(PR_PLUS)" and "凯士(PR_PLUS)(30kg)", so whichever of those two values is declared
            // first wins.
            foreach (BalanceType entity in Enum.GetValues(typeof(BalanceType)))
            {
                BalanceBase bll = GetBll(entity);
                if (bll != null && bll.GetName().Contains(name))
                {
                    return entity;
                }
            }
            return BalanceType.NONE;
        }


        /// <summary>
        /// For serial drivers this only opens and then closes the port; SetWeight is called only
        /// for drivers flagged _isPCBalance. It returns false when no driver exists or when either
        /// step returns false, and the finally block always closes the driver.
        /// </summary>
        public static bool SetWieght(BalanceType item)
        {
            string retMsg = string.Empty;
            BalanceBase bll = GetBll(item);
            if (bll == null)
                return false;

            try
            {
                if (!bll._isPCBalance)
                {
                    if (!bll.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!bll.SetWeight())
                    {
                        return false;
                    }
                }
            }
            catch (TimeoutException tex)
            {
                throw tex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                bll.Close();
            }
            return true;
        }

        /// <summary>
        /// 电子秤
        /// </summary>
        public static void DoWork()
        {
            // Runs until IsExit is set, blocking the calling thread. The two branches are the same
            // loop, except that the ACSSY branch keeps its driver in the static ScaleDriver field,
            // and the other branch also leaves PBXOS2X unopened. A setup failure, such as no
            // driver or a parse error in API mode, ends the run through the outer catch with
            // _isFinish set and no OnError event.
            if (Balance != BalanceType.ACSSY)
            {
                _isFinish = false;
                _isExit = false;
                bool isopen = true;
                string errorStr = string.Empty;
                decimal lastWgt = 0;
                string lasterror = string.Empty;
                string isnow = string.Empty;
                // Enforces the refresh floor once per run. For example, Fresh_Time 80 becomes 300,
                // and Fresh_Time 100 is kept.
                if (Fresh_Time < 100)
                {
                    _fresh_time = 300;
                }

                try
                {
                    // API mode reports the net weight on every pass, with no change filtering and
                    // no error events. When IsExit stops this loop, control falls through to the
                    // driver loop below, which sees IsExit still set and finishes at once, or
                    // GetBll returns null and the outer catch finishes the run.
                    if (RetailGlobal.IsUseScaleAPI)
                    {
                        while (true)
                        {
                            if (IsExit)
                            {
                                break;
                            }

                            object wgts = 0;
                            GetPCScaleAPI(out wgts);

                            // The value is the "##0.000" string built by GetPCScaleAPI. If parsing
                            // throws, the exception leaves through the outer catch and ends
                            // DoWork.
                            lastWgt = decimal.Parse(wgts.ToString());

                            if (OnWgtChange != null)
                            {
                                OnWgtChange(lastWgt);
                            }

                            System.Threading.Thread.Sleep(Fresh_Time);
                        }
                    }

                    // This local, not the static ScaleDriver field, holds the driver here.
                    BalanceBase scaleDriver = GetBll(Balance);

                    // This message is never shown; the outer catch only sets _isFinish.
                    if (scaleDriver == null)
                    {
                        errorStr = "没有对应的称!";
                        throw new Exception(errorStr);
                    }

                    while (true)
                    {
                        // The exit check runs once per pass, so a stop request takes effect after
                        // the current read and its Fresh_Time sleep.
                        if (IsExit)
                        {
                            if (scaleDriver != null)
                                scaleDriver.Close();

                            _isFinish = true;
                            break;
                        }

                        bool isfirst = false;
                        decimal decwgt = 0;
                        string strStr = string.Empty;

                        try
                        {
                            //首次进来端口打开
                            if (isopen)
                            {
                                // The port is opened on the first pass and again after any caught
                                // exception, because both catch blocks set isopen back to true.
                                // Open's return value is ignored here, so a failed open shows up
                                // only as a failing or throwing GetData on the same pass.
                                if (!scaleDriver._isPCBalance)
                                {
                                    if (Balance == BalanceType.ACSSY)
                                    {
                                        scaleDriver.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                                    }
                                    else if (Balance == BalanceType.ACS_40D_XB || Balance == BalanceType.PBXOS2X || Balance == BalanceType.ACS_L)
                                    {
                                    }
                                    else
                                    {
                                        // 修正 端口
                                        SerialPortFixer.Execute(PrinterPort);

                                        scaleDriver.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                                    }
                                }
                            }

                            // 计价秤获取重量信息
                            if (!scaleDriver.GetData(ref decwgt, ref strStr))
                            {
                                // Error de-duplication. Two failures in a row with the same
                                // message raise OnError once. If a good reading comes between
                                // them, isnow becomes "wgt", so the second failure is reported
                                // again.
                                isfirst = !lasterror.Equals(strStr);

                                if (isfirst || !isnow.Equals("err"))
                                {
                                    isnow = "err";
                                    lasterror = strStr;

                                    if (OnError != null)
                                    {
                                        OnError(lasterror);
                                    }
                                }
                            }
                            else
                            {
                                // Example: readings 1.250, 1.250, 1.300 raise events for the first
                                // and third. The first differs from the starting lastWgt of 0, or
                                // isnow is still empty; the second matches and isnow is already
                                // "wgt". With _isFixedCycle on, all three are raised.
                                isfirst = !(lastWgt == decwgt);

                                if (isfirst || !isnow.Equals("wgt") || _isFixedCycle)
                                {
                                    isnow = "wgt";
                                    lastWgt = decwgt;

                                    if (OnWgtChange != null)
                                    {
                                        OnWgtChange(lastWgt);
                                    }
                                }
                            }

                            System.Threading.Thread.Sleep(Fresh_Time);
                            // isopen is cleared only after a pass completes without an exception,
                            // so a pass that throws leaves the port to be reopened on the next
                            // pass.
                            isopen = false;
                        }
                        catch (COMException)
                        {
                            // Reported on every occurrence, with no comparison against lasterror,
                            // and the next pass reopens the port.
                            if (OnError != null)
                            {
                                OnError("电子秤端口打开失败！");
                            }
                            System.Threading.Thread.Sleep(Fresh_Time);
                            isopen = true;
                        }
                        catch (Exception ex)
                        {
                            string currentMsg = string.Empty;

                            // The operating system's message for a missing device file is replaced
                            // by a hint to check that the scale is connected and switched on. Any
                            // other exception text is passed on unchanged.
                            if (ex.Message.Contains("系统找不到指定的文件"))
                            {
                                currentMsg = "请检查计价秤是否连接或开启";
                            }
                            else
                            {
                                currentMsg = ex.Message;
                            }

                            // Same suppression rule as the read-failure path, with "ex" as the
                            // state marker. A new message, or a switch from another state, raises
                            // OnError.
                            if (!currentMsg.Equals(lasterror) || !isnow.Equals("ex"))
                            {
                                isnow = "ex";
                                lasterror = currentMsg;

                                if (OnError != null)
                                {
                                    OnError(lasterror);
                                }
                            }

                            System.Threading.Thread.Sleep(Fresh_Time);
                            isopen = true;
                        }
                    }
                }
                catch (Exception)
                {
                    _isFinish = true;
                }
            }
            else
            {
                _isFinish = false;
                _isExit = false;
                bool isopen = true;
                string errorStr = string.Empty;
                decimal lastWgt = 0;
                string lasterror = string.Empty;
                string isnow = string.Empty;
                if (Fresh_Time < 100)
                {
                    _fresh_time = 300;
                }

                try
                {
                    if (RetailGlobal.IsUseScaleAPI)
                    {
                        while (true)
                        {
                            if (IsExit)
                            {
                                break;
                            }

                            object wgts = 0;
                            GetPCScaleAPI(out wgts);

                            lastWgt = decimal.Parse(wgts.ToString());

                            if (OnWgtChange != null)
                            {
                                OnWgtChange(lastWgt);
                            }

                            System.Threading.Thread.Sleep(Fresh_Time);
                        }
                    }

                    // Each run replaces the static driver with a new instance, so code holding the
                    // previous ScaleDriver reference keeps an object this loop no longer uses.
                    ScaleDriver = GetBll(Balance);

                    if (ScaleDriver == null)
                    {
                        errorStr = "没有对应的称!";
                        throw new Exception(errorStr);
                    }

                    //奥豪士 电子秤
                    while (true)
                    {
                        if (IsExit)
                        {
                            // Closes the static driver shared with GetBll's callers through
                            // ScaleDriver.
                            if (ScaleDriver != null)
                                ScaleDriver.Close();

                            _isFinish = true;
                            break;
                        }

                        bool isfirst = false;
                        decimal decwgt = 0;
                        string strStr = string.Empty;

                        try
                        {
                            //首次进来端口打开
                            if (isopen && !ScaleDriver._isPCBalance)
                            {
                                // The combined condition skips opening for PC balances. Because
                                // Balance is always ACSSY in this branch, only the first arm runs.
                                if (Balance == BalanceType.ACSSY)
                                {
                                    ScaleDriver.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);//开启端口
                                }
                                else if (Balance == BalanceType.ACS_40D_XB || Balance == BalanceType.ACS_L)
                                {
                                }
                                else
                                {
                                    // 修正 端口
                                    SerialPortFixer.Execute(PrinterPort);

                                    ScaleDriver.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);//开启端口
                                }
                            }

                            // 计价秤获取重量信息
                            if (!ScaleDriver.GetData(ref decwgt, ref strStr))
                            {
                                // Same change-only error reporting as the other branch.
                                isfirst = !lasterror.Equals(strStr);

                                if (isfirst || !isnow.Equals("err"))
                                {
                                    isnow = "err";
                                    lasterror = strStr;

                                    if (OnError != null)
                                    {
                                        OnError(lasterror);
                                    }
                                }
                            }
                            else
                            {
                                // Same change-or-fixed-cycle rule for weight events as the other
                                // branch.
                                isfirst = !(lastWgt == decwgt);
                                if (isfirst || !isnow.Equals("wgt") || _isFixedCycle)
                                {
                                    isnow = "wgt";
                                    lastWgt = decwgt;

                                    if (OnWgtChange != null)
                                    {
                                        OnWgtChange(lastWgt);
                                    }
                                }
                            }

                            System.Threading.Thread.Sleep(Fresh_Time);
                            isopen = false;
                        }
                        catch (COMException)
                        {
                            if (OnError != null)
                            {
                                OnError("电子秤端口打开失败！");
                            }
                            System.Threading.Thread.Sleep(Fresh_Time);
                            // Marks the port for reopening on the next pass.
                            isopen = true;
                        }
                        catch (Exception ex)
                        {
                            string currentMsg = string.Empty;

                            if (ex.Message.Contains("系统找不到指定的文件"))
                            {
                                currentMsg = "请检查计价秤是否连接或开启";
                            }
                            else
                            {
                                currentMsg = ex.Message;
                            }

                            if (!currentMsg.Equals(lasterror) || !isnow.Equals("ex"))
                            {
                                isnow = "ex";
                                lasterror = currentMsg;

                                if (OnError != null)
                                {
                                    OnError(lasterror);
                                }
                            }

                            System.Threading.Thread.Sleep(Fresh_Time);
                            isopen = true;
                        }
                    }
                }
                catch (Exception)
                {
                    // Swallows setup errors, such as a missing driver or a parse failure in API
                    // mode, and records only that the run has ended.
                    _isFinish = true;
                }
            }
        }

        /// <summary>
        /// Flags from the last Evmetor reading, each "1" or "0". They are reset to "0" whenever a
        /// read fails or returns nothing.
        /// </summary>
        public static string _WD = "0";
        public static string _LW = "0";
        public static string _PZ = "0";
        private static string tare = "0.000";
        /// <summary>
        /// Net weight text handed back by GetPCScaleAPI. The "##0.000" format always gives at least
        /// one integer digit and three decimals: 1.5 becomes "1.500", and 0 becomes "0.000".
        /// </summary>
        private static string net = "0.000";


        /// <summary>
        /// Reads one sample from RetailGlobal.EvmetorBalanceFactory. If GetWeight throws, it calls
        /// Init on the factory and uses the freshly constructed data object for this pass. A null
        /// result, or one whose _isSuecess is false, resets the flags to "0" and the weights to
        /// "0.000". The out value is always the net string, never a number.
        /// </summary>
        private static void GetPCScaleAPI(out object e)
        {
            EVMETOR.Balance.EVMETORWeightData data = new EVMETOR.Balance.EVMETORWeightData();
            try
            {
                data = RetailGlobal.EvmetorBalanceFactory.GetWeight();
            }
            catch
            {
                RetailGlobal.EvmetorBalanceFactory.Init();
            }

            if (data != null)
            {
                if (data._isSuecess)
                {
                    _WD = data._isWD ? "1" : "0";
                    _LW = data._isLW ? "1" : "0";
                    _PZ = data._isPZ ? "1" : "0";
                    net = data._net.ToString("##0.000");
                    tare = data._trae.ToString("##0.000");
                }
                else
                {
                    _WD = "0";
                    _LW = "0";
                    _PZ = "0";
                    net = "0.000";
                    tare = "0.000";
                }
            }
            else
            {
                _WD = "0";
                _LW = "0";
                _PZ = "0";
                net = "0.000";
                tare = "0.000";
            }

            e = net;
            bool isContinue = RetailGlobal.IsContinue;
        }
    }
}
