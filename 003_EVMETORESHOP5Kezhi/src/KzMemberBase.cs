/*
 * Abstract base for a member and payment integration. It holds host services injected through the
 * Set methods, and InitGlobal reads system parameters into the shared KezhiVar settings.
 * KezhiValidate runs the grant, connection and server-permission checks that gate an operation,
 * and log entries are formatted here and handed to a host-supplied handler. RetailGlobal,
 * SIString, Gfunc and a log handler must be injected before InitGlobal or KezhiValidate run,
 * because those methods dereference them and every logging path throws when no handler is set. The
 * error helpers log first and then either rethrow or show a message box, and the operations
 * themselves are abstract and supplied by derived classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using System.IO;
using System.Diagnostics;
using Newtonsoft.Json;

namespace EVMETOR.ESHOP5.Kezhi
{
    public abstract class KzMemberBase : IKzMember
    {

        /// <summary>
        /// Created once in the constructor and never replaced; every InitGlobal result is written
        /// into this instance through the virtual KezhiVar getter.
        /// </summary>
        KezhiSysVarDTO _kezhiVar;
        public virtual KezhiSysVarDTO KezhiVar
        {
            get
            {
                return _kezhiVar;
            }
        }
        /// <summary>
        /// 获取我的版本号
        /// </summary>
        public SysVersions SysVersion { get; private set; }
        /// <summary>
        /// 零售全局类
        /// </summary>
        public IKezhiRetailGlobal RetailGlobal { get; private set; }

        /// <summary>
        /// 零售GFUNC类
        /// </summary>
        public IKezhiGfunc Gfunc { get; private set; }

        public IKezhiPromotionHelper PromotionHelper { get; private set; }

        public IKezhiCommonMethod CommonMethod { get; private set; }

        public IKezhiSIString SIString { get; private set; }

        /// <summary>
        /// Set only by SetWriteLogEvent. While it is null, WriteLog and WriteLogByResult throw
        /// NotImplementedException, which turns every error helper into that exception.
        /// </summary>
        private WriteLogHandler LogHandler;

        public KzMemberBase(SysVersions version)
        {
            _kezhiVar = new KezhiSysVarDTO();
            SysVersion = version;
        }

        #region 需要实现的方法
        //初始化参数
        public virtual void SetRetailGlobal(IKezhiRetailGlobal global)
        {
            RetailGlobal = global;
            // Also hands the global to the settings object. RetailGlobal must be set before
            // InitGlobal, which reads every parameter through RetailGlobal.Bll.
            KezhiVar.SetRetailGlobal(global);
        }

        public virtual void SetGFunc(IKezhiGfunc gfunc)
        {
            this.Gfunc = gfunc;
        }
        public void SetCommonMethod(IKezhiCommonMethod common)
        {
            this.CommonMethod = common;

        }
        public virtual void SetPromotionHelper(IKezhiPromotionHelper helper)
        {
            this.PromotionHelper = helper;
        }
        public void SetSIString(IKezhiSIString sistring)
        {
            SIString = sistring;
        }

        /// <summary>
        /// 初始化全局变量
        /// </summary>
        /// <returns></returns>
        public virtual bool InitGlobal()
        {
            try
            {
                // Flags are reset to false first so a repeated call starts from defaults; only
                // parameters found set below turn them on.
                KezhiVar.EnableNewPayKeZhi = false;
                KezhiVar.KzVipOffline = false;
                KezhiVar.Version = SysVersion;
                //新零售中参数new_pay_kezhi是控制是否要启用「客至」支付参数。是否开启储值支付功能。
                //当值为1的时候是 true.
                string newPayKeZhi = RetailGlobal.Bll.GetSysParm("new_pay_kezhi");
                if (!string.IsNullOrEmpty(newPayKeZhi))
                {
                    // Either the exact trimmed text "1" or any value SIString.TryBool accepts as
                    // true enables the flag; an empty or missing value leaves it false.
                    if (newPayKeZhi.Trim() == "1" || SIString.TryBool(newPayKeZhi))
                    {
                        KezhiVar.EnableNewPayKeZhi = true;
                    }
                }
                //kz_vip_offline 变形会员
                //1、变形会员上线前，休眠判断不允许储值【y默认上线前】
                //2、变形会员上线后，休眠判断允许储值【开启变相会员的客户】
                string kz_vip_offline = RetailGlobal.Bll.GetSysParm("kz_vip_offline");
                if (!string.IsNullOrEmpty(kz_vip_offline) && kz_vip_offline.Trim() == "1")
                {
                    KezhiVar.KzVipOffline = true;
                }
                //<!--电子支付方式配置-->
                KezhiVar.KzPayWays = new List<PayMentDTO>();
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KSA", PayName = "储值支付" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KBP", PayName = "业务套餐支付" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KPT", PayName = "积分支付" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KCC", PayName = "代金券" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KDC", PayName = "折扣券" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KPC", PayName = "套餐券支付" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KMP", PayName = "商城支付" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KCO", PayName = "卡券支付" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KRE", PayName = "红包支付" });
                KezhiVar.KzPayWays.Add(new PayMentDTO { PayTypeCode = "KZ", PayName = "客至支付(缺省方式)" });
                //vafunc_17 选中是退款方式不做积分，未选中才做
                KezhiVar.KzVaFunc17 = !string.IsNullOrEmpty(RetailGlobal.Bll.GetSysParm("vafunc_17"));
                //kz_vip_st_hid 储值退款隐藏开关 
                KezhiVar.KzStorageHidden = SIString.TryStr(RetailGlobal.Bll.GetSysParm("kz_vip_st_hid")) == "1";
                ////客至打印会员卡配置开启，pos不做上线打印 【输入会员卡号】
                KezhiVar.PrtVipNo = SIString.TryStr(RetailGlobal.Bll.GetSysParm("pos_vipno_print")) == "1";
                ////客至打印会员姓名 【输入姓名】
                KezhiVar.PrtVipName = SIString.TryStr(RetailGlobal.Bll.GetSysParm("pos_vipname_print")) == "1";
                ////客至打印会员电话 【输入手机】
                KezhiVar.PrtVipTel = SIString.TryStr(RetailGlobal.Bll.GetSysParm("pos_vip_tel")) == "1";


                // The test is inverted: IsStoreNo is true unless kz_is_branch_no is exactly "1",
                // so a missing parameter yields true.
                KezhiVar.IsStoreNo = SIString.TryStr(RetailGlobal.Bll.GetSysParm("kz_is_branch_no")) != "1";

                //kz_is_platpos  (0 标配版) 1 平台版    默认值  0
                //参数说明： 在线版存量店的pos不用控制，因为不能操作
                //代销存量pos需要控制
                //零售平台版不需要控制
                KezhiVar.IsKzPlatformPos = SIString.TryStr(RetailGlobal.Bll.GetSysParm("kz_is_platpos")) == "1";
            }
            catch (Exception ex)
            {
                // ThrowExError always throws after logging, so a failure here reaches the caller
                // as an exception rather than as a false return.
                ThrowExError(ex);
                return false;
            }
            return true;

        }

        //KzVaFunc17 vafunc_17  的值返回
        private bool KzVaFunc17()
        {
            return this.KezhiVar.KzVaFunc17;
        }
        private bool KZFunCheck()
        {
            bool defaultFunc = false;
            try
            {
                // The server is asked only when RetailGlobal reports a connection; when offline,
                // or when the call throws, the check is false.
                if (this.RetailGlobal.IsConnectonServer)
                {
                    defaultFunc = this.RetailGlobal.ServerBll.KZFunCheck();
                }
            }
            catch (Exception e)
            {
                this.WriteLog(e, "KZFunCheck");
                defaultFunc = false;
            }
            return defaultFunc;
        }
        //客至服务器权限验证
        public virtual bool KZValidateCheck(object param = null)
        {
            //服务器版本判断「2.5」以上接口是否能调用
            var dt = RetailGlobal.ServerBll.TestConnection();
            // Short-circuits: the server check runs first, and the vafunc_17 flag is consulted
            // only when it fails, so either one alone lets the caller pass.
            return KZFunCheck() || KzVaFunc17();      
        }

        //校验
        public virtual R KezhiValidate<T,R>(T kz,string funcName="") where T :KezhiFrmMainDTO
            where R:KezhiBaseResultDTO,new()
        {
            // The result starts as success and is set to false only by the first failing check;
            // any later checks are skipped.
            R kezhiRt = new R();
            kezhiRt.success = true;
            string strMsg = string.Empty;

            //检查授权
            string cashierNo = RetailGlobal.CashierNo;
            string msg = string.Empty;
            // cashierNo is a local copy passed by ref, so any change PosCheckGrant makes to it
            // stays inside this method.
            if (!Gfunc.PosCheckGrant(ref cashierNo, RetailGlobal.KzUse, ref msg))
            {
                //隐藏特批设置
                kz.SetNeedSpecial(false);
                // As in the other failing branches, once the special-approval option is hidden,
                // the text is shown in the form and then in a modal box titled with AppTitle
                // before returning.
                kz.ShowMessage(msg);
                System.Windows.Forms.MessageBox.Show(msg, RetailGlobal.AppTitle);
                kezhiRt.success = false;
                return kezhiRt;
            }

            //服务器是否连接
            if (!RetailGlobal.IsConnectonServer)
            {
                string kzFuncTip = "客至";
                if (!string.IsNullOrEmpty(funcName))
                {
                    // With funcName "X" the message names 【X】功能; with no funcName it falls back to
                    // the generic tip.
                    kzFuncTip = string.Format("【{0}】功能", funcName);
                }
                strMsg = string.Format("断网状态下不能使用{0}！", kzFuncTip);
                //隐藏特批设置
                kz.SetNeedSpecial(false);
                kz.ShowMessage(strMsg);
                System.Windows.Forms.MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                kezhiRt.success = false;
                return kezhiRt;
            }

            //客至功能判断
            if (!KZValidateCheck())
            {
                // Reached only while connected, so a false here means both the server check and
                // the vafunc_17 flag failed.
                strMsg = "您的客至未注册用户或申请点数已被占满，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！";
                //隐藏特批设置
                kz.SetNeedSpecial(false);
                kz.ShowMessage(strMsg);
                System.Windows.Forms.MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                kezhiRt.success = false;
                return kezhiRt;

            }
            return kezhiRt;
        }

        //是否是储值支付
        public virtual bool IsKezhiPay(string payWay)
        {
            // A case-insensitive, current-culture match against the codes InitGlobal loaded, so
            // "ksa" matches KSA; a null payWay matches nothing.
            return this.KezhiVar.KzPayWays.Exists(r => r.PayTypeCode.Equals(payWay, StringComparison.CurrentCultureIgnoreCase));
        }
        #endregion

        #region 错误处理方法
        public void ThrowExError(Exception ex)
        {
            // Logs first, using the exception type name as the method label, so the entry is
            // written even though this method never returns normally.
            this.WriteLog(ex, ex.GetType().Name);
            // Type-load and missing-member failures are rewrapped with an upgrade prompt plus the
            // original message; every other exception is rethrown as it is.
            if (ex is TypeLoadException || ex is MissingMethodException || ex is MethodAccessException)
            {
                throw new Exception(string.Format("请联系客至升级接口程序！\r\n\r\n{0}", ex.Message));
            }
            throw ex;
        }

        public void KezhiThrowEx(KeZhiErrorDTO ex)
        {
            // A missing MethodName is rejected before anything is logged.
            if (string.IsNullOrEmpty(ex.MethodName)) { throw new ArgumentNullException(); }
            this.WriteLog(ex, ex.MethodName);
            Exception error = ex.Error;
            // Errors marked KeZhiErrorType.Kezhi are only shown to the user and execution
            // continues; any other type is thrown to the caller.
            if (ex.ErrorType == KeZhiErrorType.Kezhi)
            {
                string strMsg = string.Format("客至接口错误,请尽快联系客至技术人员处理！\r\n错误信息:{0}", error.Message);
                System.Windows.Forms.MessageBox.Show(strMsg, RetailGlobal.AppTitle);
            }
            else
            {
                throw error;
            }
        }
        #endregion

        #region 写日志
        public void WriteLog<T>(T obj, String method_name)
        {
            string callClassName = string.Empty;
            string callMethodName = string.Empty;
            string returnClassName = string.Empty;
            try
            {
                // Frame 1 is the method that called WriteLog. Any failure reading it is swallowed
                // and leaves the caller names empty.
                StackTrace trace = new StackTrace();
                Type dt = trace.GetFrame(1).GetMethod().DeclaringType;
                callClassName = dt.Name;
                callMethodName = trace.GetFrame(1).GetMethod().ToString();
                returnClassName = typeof(T).FullName;
            }
            catch (Exception)
            { }

            StringBuilder strInfo = new StringBuilder();

            strInfo.AppendLine("Logger：");
            strInfo.AppendLine(string.Format("调用方法：Method=> {1} 返回对象： Class=> {0}", returnClassName, method_name));
            strInfo.AppendFormat("调用者： Class=> {0} , Method=> {1}", callClassName, callMethodName);
            strInfo.Append("\r\n[");
            string info = "";
            try
            {
                // Serializes the object with Json.NET using the Microsoft date format. If
                // serialization throws, the error text is logged in place of the JSON, so the log
                // entry is still written.
                info = Newtonsoft.Json.JsonConvert.SerializeObject(obj, new
                        Newtonsoft.Json.JsonSerializerSettings
                        {
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.MicrosoftDateFormat,
                        });
            }
            catch (System.Exception ex)
            {
                info = string.Format("序列化出错 {0}", ex.Message);
            }
            strInfo.Append(info);
            strInfo.Append("]");
            // The built text goes to the host handler; without one the call throws
            // NotImplementedException instead of writing.
            if (this.LogHandler != null)
            {
                this.LogHandler(strInfo, method_name);
            }
            else
            {
                throw new NotImplementedException("没有实现日志输出");
            }
            // Old-file cleanup runs after every successful write.
            this.ClearLogFile();
        }

        /// <summary>
        /// Same flow as WriteLog, but records both the input and the result inside braces, keyed by
        /// type name and with ISO dates. For example, param "abc" and result 5 give
        /// {"System.String":"abc",↵"System.Int32":5}.
        /// </summary>
        public void WriteLogByResult<T, R>(T param, R result, string method_name)
        {
            string callClassName = string.Empty;
            string callMethodName = string.Empty;
            string paramClassName = string.Empty;
            string returnClassName = string.Empty;
            try
            {
                StackTrace trace = new StackTrace();
                Type dt = trace.GetFrame(1).GetMethod().DeclaringType;
                callClassName = dt.Name;
                callMethodName = trace.GetFrame(1).GetMethod().ToString();
                paramClassName = typeof(T).FullName;
                returnClassName = typeof(R).FullName;
            }
            catch (Exception)
            { }

            StringBuilder strInfo = new StringBuilder();

            strInfo.AppendLine("Logger：");
            strInfo.AppendLine(string.Format("调用方法：Method=> {0} 传入对象： Class=> {1} 返回对象： Class=> {2}", method_name, paramClassName, returnClassName));
            strInfo.AppendFormat("调用者： Class=> {0} , Method=> {1}", callClassName, callMethodName);
            strInfo.Append("\r\n{");
            StringBuilder total = new StringBuilder();
            string info = "";
            try
            {
                info = Newtonsoft.Json.JsonConvert.SerializeObject(param, new
                        Newtonsoft.Json.JsonSerializerSettings
                        {
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat
                        });
                // typeof(T) formats as the full type name and serves as the key; a serialization
                // error still yields that key, with the error text as its value.
                total.AppendFormat("\"{0}\":{1}", typeof(T), info);
            }
            catch (Exception ex)
            {
                info = string.Format("序列化出错 {0}", ex.Message);
                total.AppendFormat("\"{0}\":{1}", typeof(T), info);
            }
            total.AppendLine(",");
            try
            {
                info = Newtonsoft.Json.JsonConvert.SerializeObject(result, new
                        Newtonsoft.Json.JsonSerializerSettings
                        {
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat
                        });
                total.AppendFormat("\"{0}\":{1}", typeof(R), info);
            }
            catch (Exception ex)
            {
                info = string.Format("序列化出错 {0}", ex.Message);
                total.AppendFormat("\"{0}\":{1}", typeof(R), info);
            }
            strInfo.Append(total);
            strInfo.Append("}");
            if (this.LogHandler != null)
            {
                this.LogHandler(strInfo, method_name);
            }
            else
            {
                throw new NotImplementedException("没有实现日志输出");
            }
            this.ClearLogFile();
        }


        public void ClearLogFile()
        {
            // Any IO error, such as a locked file, ends the cleanup silently; only files directly
            // in the folder are checked.
            try
            {
                // Looks in a Log folder directly under the application base; a missing folder
                // means there is nothing to clean.
                string logfolder = string.Format("{0}Log", AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                DirectoryInfo info = new DirectoryInfo(logfolder);
                if (!info.Exists) { return; }
                FileInfo[] files = info.GetFiles();
                foreach (FileInfo file in files)
                {
                    // The cutoff is midnight 30 days before today. A file created 31 days ago is
                    // deleted, while one created later on the day 30 days back is kept.
                    if (file.CreationTime < DateTime.Today.AddDays(-30))
                    {
                        file.Delete();
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Must be called before any logging or error helper is used.
        /// </summary>
        public void SetWriteLogEvent(WriteLogHandler writeLogHandler)
        {
            this.LogHandler = writeLogHandler;
        }


        #endregion


        public KezhiSettHandler KezhiSettCallback { get; set; }

        #region  获取frmmain的方法
        private GetFrmMain getFrmMain;
        /// <summary>
        /// Stores the host's delegate for fetching the main form; GetFrmMain calls it on demand.
        /// </summary>
        public virtual void SetGetFrmMain(GetFrmMain getFrmMain)
        {
            this.getFrmMain = getFrmMain;
        }

        /// <summary>
        /// Runs onAction only when a delegate is set and it returns a form; otherwise the skip is
        /// logged. Exceptions from the delegate or from onAction are logged and not rethrown, but
        /// the logging itself throws when no log handler is set.
        /// </summary>
        public virtual void GetFrmMain(Action<IFrmMain> onAction)
        {
            try
            {

                if (this.getFrmMain != null)
                {
                    IFrmMain frmMain = this.getFrmMain();
                    if (frmMain != null)
                    {
                        onAction(frmMain);
                    }
                    else
                    {
                        this.WriteLog("没有获取到对应的IFrmMain,不执行onAction", "GetFrmMain.onAction");
                    }
                }
                else
                {
                    this.WriteLog("没有实现GetFrmMain,不能获取IFrmMain", "GetFrmMain");
                }
            }
            catch (Exception ex)
            {
                this.WriteLog(ex, "GetFrmMain");
            }
        }

        #endregion

        /// <summary>
        /// Derived classes supply these operations; the base class provides only the shared
        /// services, settings, checks and logging they can use.
        /// </summary>
        public abstract void Init(IInitDTO init);


        public abstract KezhiGetStorageGoodsResultDTO KZGetStorageGoods(KezhiGetStorageGoodsDTO kz);

        public abstract KezhiChangeConfigResultDTO ChangeConfig(KezhiChangeConfigDTO config);


        public abstract KezhiPosSelfDeliveryResultDTO KZPosSelfDelivery(KezhiPosSelfDeliveryDTO kz);
        //客至自提退货
        public abstract KezhiPosSelfDeliveryResultDTO KZPosSelfDeliveryReturn(KezhiPosSelfDeliveryDTO kz);
        //客至会员信息查询
        public abstract KezhiVipInfoResultDTO KezhiVipInfo(KezhiVipInfoDTO kz);

        //客至会员信息
        public abstract KezhiGetMemberInfoResultDTO GetMemberInfo(KezhiGetMemberInfoDTO kz);

        //清除会员信息
        public abstract bool ClearMemberInfo(KezhiClearMemberInfoDTO kz);


        //初始化客至会员信息
        public abstract bool InitKezhiPaying();

        //是否是客至退货
        public abstract bool IsKezhiReturn(KezhiPayDTO kz);

        //是否在退货中
        public abstract bool IsKezhiReturning();

        //获取一个标识  
        public abstract bool IsBeginSubmit();


        //客至支付
        public abstract KezhiPayResultDTO KezhiPay(KezhiPayDTO kz);

        //客至退货
        public abstract KezhiReturnResultDTO KezhiReturn(KezhiReturnDTO kz);

        //顶单
        //作废
        public abstract KezhiCancelResultDTO KezhiCancel(KezhiCancelDTO kz);


        //作废  小票退货
        public abstract KezhiLoadTradeResultDTO LoadTradeInfo(KezhiLoadTradeDTO kz);

        //结算
        public abstract KezhiBeginSubmitResultDTO BeginSubmit(KezhiBeginSubmitDTO kz);

        //设置退货单客至信息
        public abstract bool SetRetInfoAsKzNo(KezhiRetInfoDTO kz);

        //获取优惠方案的方法
        public abstract KezhiPromotionsResultDTO KezhiGetPromotions(KezhiPromotionsDTO kz);
        //获取优惠方案的方法(新) 有如果客至支持多个营销方式同时享受的话，就调用此方法
        public abstract KezhiPromotionsExtendResultDTO KezhiGetPromotionsExtend(KezhiPromotionsExtendDTO kz);


        //菜单初始化
        public abstract void KezhiInitMenu(List<string> listFunc);

        //作废校验
        public abstract bool KezhiValidateCancelAllCan(KezhiValidateCancelDTO kz);


        //支付作废
        public abstract bool KezhiValidateCancelPayCan(KezhiValidateCancelDTO kz);

        public abstract bool KezhiFlowComplement(KezhiFlowComplementDTO kz);

        //补充零售的小票数据
        public abstract bool KezhiFlowComplementByBefore(KezhiFlowComplementByBeforeDTO kz);



        public abstract KezhiGetTradeMemberInfoResultDTO KezhiGetTradeMemberInfo(KezhiGetTradeMemberInfoDTO kz);

        public abstract KezhiTestResultDTO KzTest(KezhiTestDTO kz);

        public abstract void KezhiUpgrade();
    }
}
