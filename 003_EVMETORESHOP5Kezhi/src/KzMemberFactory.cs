/*
 * Routes point-of-sale payments, returns, promotions, member lookups and receipt printing to one
 * IKzMember implementation held in a private static field. InitGlobal must run first: it picks the
 * implementation for the configured level through InitFactory and hands it the host's helpers, log
 * handler and callbacks. Until then the Instace accessor throws NotSupportedException, while
 * EnableNewPayKeZhi returns false and KzPayWays returns a fixed default list. Most public entry
 * points check EnableNewPayKeZhi, build a request DTO from Gfunc and RetailGlobal, attach the main
 * form and sometimes the payment form, call the matching implementation method, and log the
 * request with its result through WriteLogByResult. Errors are either logged and rethrown through
 * ThrowExError, or logged and shown in a message box, depending on the method.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.ESHOP5.Kezhi
{
    public static class KzMemberFactory
    {
        /// <summary>
        /// Log sink captured by InitGlobal. While it is null, WriteLog throws an Exception carrying
        /// the log text instead of writing it anywhere.
        /// </summary>
        private static WriteLogHandler WriteLogEvent;

        /// <summary>
        /// The one shared implementation. It stays null until InitFactory builds one for a level
        /// other than None, and InitGlobal replaces it whenever it reinitializes.
        /// </summary>
        private static IKzMember _instace = null;

        /// <summary>
        /// Guarded accessor used for every call into the implementation. Members that must work
        /// before initialization read _instace directly instead, as EnableNewPayKeZhi, KzPayWays
        /// and SetFrm do.
        /// </summary>
        private static IKzMember Instace
        {
            get
            {
                if (_instace == null)
                {
                    throw new NotSupportedException("请调用InitFactory初始化IKzMember");
                }
                return _instace;
            }
        }

        /// <summary>
        /// Maps the level to an implementation. Only NewKzMember creates a KzMember with the given
        /// version. None and any unknown value yield null, which overwrites a previous instance and
        /// so turns the feature off.
        /// </summary>
        internal static void InitFactory(KzMemberLevel lv, SysVersions version)
        {
            IKzMember context = null;
            switch (lv)
            {
                case KzMemberLevel.NewKzMember: context = new KzMember(version); break;
                case KzMemberLevel.None:
                default:
                    {
                        break;
                    }
            }
            _instace = context;
        }

        /// <summary>
        /// 静态变量初始化，只调用一次
        /// 程序入口( startastart(string TokenStr) )调用执行一次 ，其他地方不能调用执行第二次
        /// </summary>
        /// <param name="global"></param>
        /// <returns></returns>
        public static bool InitGlobal(IKezhiGlobalDTO global)
        {
            // temBool starts true, so a call that skips setup or finds the level set to None
            // reports success. Otherwise it becomes the implementation's own InitGlobal result.
            var temBool = true;
            try
            {
                // The handler is stored before anything else, so WriteLog and the ThrowExError
                // call in the catch block can log even if setup fails part way.
                WriteLogEvent = global.WriteLog;
                // Setup runs on the first call, or on any call whose DTO sets IsInitMandatory.
                // Other calls keep the existing implementation and reach only the upgrade step
                // below.
                if (_instace == null || global.IsInitMandatory)
                {
                    // If the level is None, _instace stays null and initialization ends here with
                    // the feature switched off.
                    InitFactory(global.Lv, global.Version);
                    if (_instace == null)
                    {
                        return temBool;
                    }
                    // All host helpers and the log handler are handed over before
                    // Instace.InitGlobal is called.
                    Instace.SetGFunc(global.KezhiGFunc);
                    Instace.SetRetailGlobal(global.KezhiGlobal);
                    Instace.SetPromotionHelper(global.KezhiPromHelper);
                    Instace.SetCommonMethod(global.KezhiCommon);
                    Instace.SetSIString(global.KezhiSIStr);
                    Instace.SetWriteLogEvent(global.WriteLog);
                    // The main-form getter is passed only when the DTO also implements
                    // IKezhiGetFrm. Otherwise it must come later through SetFrm.
                    if (global is IKezhiGetFrm)
                    {
                        Instace.SetGetFrmMain(((IKezhiGetFrm)global).GetFrmMain);
                    }
                    Instace.KezhiSettCallback = global.KezhiSettCallback;
                    temBool = Instace.InitGlobal();
                    // EnableNewPayKeZhi reads the new implementation's KezhiVar, so file versions
                    // are logged only when that setting turns the feature on.
                    if (EnableNewPayKeZhi == true)
                    {
                        VersionLog();
                    }
                }

                // UpgradeCount is never reset, so KezhiUpgrade runs at most three times per process
                // over all InitGlobal calls. Example: the fourth call to InitGlobal skips it.
                if (EnableNewPayKeZhi == true && UpgradeCount < 3)
                {
                    UpgradeCount++;
                    WriteLog<string>(string.Format("第{0}次升级", UpgradeCount), "调用升级");
                    Instace.KezhiUpgrade();
                }
                return temBool;
            }
            catch (System.Exception ex)
            {
                // ThrowExError logs and then rethrows, so the caller receives the exception rather
                // than false.
                EVMETOR.ESHOP5.Kezhi.KzMemberFactory.ThrowExError(ex, "InitGlobal");
                return false;
            }
        }

        /// <summary>
        /// 每次开银都会调用，如果未实现通用接口IKzMember，这里会报错
        /// </summary>
        /// <param name="init"></param>
        public static void Init(IInitDTO init)
        {
            // Exceptions are logged and shown in a message box, not rethrown, so a failure here
            // does not abort the caller.
            try
            {
                if (EnableNewPayKeZhi == true)
                {
                    Instace.Init(init);
                }
            }
            catch (System.Exception ex)
            {
                WriteLog<System.Exception>(ex, "Init");
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Replaces the main-form getter inside the implementation. It is ignored while the feature
        /// is disabled or before initialization, so it never reaches the throwing accessor.
        /// </summary>
        public static void SetFrm(GetFrmMain getFrm)
        {
            if (EnableNewPayKeZhi == true && _instace != null)
            {
                Instace.SetGetFrmMain(getFrm);
            }
        }

        /// <summary>
        /// These four pass-throughs go through Instace, so they throw NotSupportedException before
        /// initialization. Every DTO built below receives Gfunc and RetailGlobal from here.
        /// </summary>
        internal static IKezhiRetailGlobal RetailGlobal
        {
            get { return Instace.RetailGlobal; }
        }

        internal static IKezhiGfunc Gfunc
        {
            get { return Instace.Gfunc; }
        }

        internal static IKezhiCommonMethod CommonMethod
        {
            get { return Instace.CommonMethod; }
        }

        internal static IKezhiSIString SIString
        {
            get { return Instace.SIString; }
        }

        /// <summary>
        /// 系统参数里开启客至会员
        /// </summary>
        public static bool EnableNewPayKeZhi
        {
            get
            {
                // Returning false when no implementation exists lets every other method use this
                // as its first guard without tripping the Instace exception.
                if (_instace == null)
                {
                    return false;
                }
                return Instace.KezhiVar.EnableNewPayKeZhi;
            }
        }

        public static List<PayMentDTO> KzPayWays
        {
            get
            {
                if (_instace == null)
                {
                    // Before initialization, each read builds a fresh list of ten pay-way codes,
                    // with "KZ" last as the default entry. After initialization, the
                    // implementation's own list is returned instead.
                    return (new List<PayMentDTO>() { new PayMentDTO() { PayTypeCode = "KSA", PayName = "储值支付" },
                                                     new PayMentDTO() { PayTypeCode = "KBP", PayName = "业务套餐支付" },
                                                     new PayMentDTO() { PayTypeCode = "KPT", PayName = "积分支付" },
                                                     new PayMentDTO() { PayTypeCode = "KCC", PayName = "代金券" },
                                                     new PayMentDTO() { PayTypeCode = "KDC", PayName = "折扣券" },
                                                     new PayMentDTO() { PayTypeCode = "KPC", PayName = "套餐券支付" },
                                                     new PayMentDTO() { PayTypeCode = "KMP", PayName = "商城支付" },
                                                     new PayMentDTO() { PayTypeCode = "KCO", PayName = "卡券支付" },
                                                     new PayMentDTO() { PayTypeCode = "KRE", PayName = "红包支付" },
                                                     new PayMentDTO() { PayTypeCode = "KZ", PayName = "客至支付(缺省方式)" }, });
                }
                return Instace.KezhiVar.KzPayWays;
            }
        }
        /// <summary>
        /// Unlike EnableNewPayKeZhi, this property and UpdateKzFlag have no null guard and throw
        /// NotSupportedException before initialization.
        /// </summary>
        public static bool KZValidateCheck
        {
            get
            {
                return Instace.KZValidateCheck();
            }
        }

        public static Dictionary<string, UpdateKzFlagDTO> UpdateKzFlag
        {
            get
            {
                return Instace.KezhiVar.UpdateKzFlagList;
            }
        }

        public static bool IsKezhiPay(string payWay)
        {
            // False when disabled. When enabled, every answer is logged together with the pay way,
            // and exceptions go through ThrowExError to the caller.
            if (EnableNewPayKeZhi == true)
            {
                try
                {
                    var isKezhiPay = Instace.IsKezhiPay(payWay);
                    Instace.WriteLogByResult(payWay, isKezhiPay, "IsKezhiPay");
                    return isKezhiPay;
                }
                catch (System.Exception ex)
                {
                    ThrowExError(ex, "IsKezhiPay");
                    return false;
                }
                
            }
            else
            {
                return false;
            }
        }

        // 程序入口
        public static bool InitKezhiPaying()
        {
            try
            {
                // Returns true when the feature is disabled, so the host can proceed. Otherwise
                // the implementation's answer is used, and an exception is logged, rethrown, and
                // never turned into false.
                if (EnableNewPayKeZhi)
                {
                    return Instace.InitKezhiPaying();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                ThrowExError(ex, "InitKezhiPaying");
                return false;
            }

        }

        public static bool IsKezhiReturning()
        {
            // 退货时
            if (EnableNewPayKeZhi)
            {
                // ReturnBySheet only proceeds while this reports false.
                return Instace.IsKezhiReturning();
            }
            return false;
        }


        public static bool IsKezhiReturn(IFrmMain _main, IFrmPay _pay)
        {
            if (EnableNewPayKeZhi == true)
            {
                // PayAmt is the main form's balance minus the main form's paid total. Example:
                // balance 100 with 30 paid gives PayAmt 70. The DTO's TotalPayedAmt, by contrast,
                // comes from the payment form. This is the same DTO the "客至付款" branch of KezhiFunc
                // builds.
                var totalPayedAmt = _main.GetTotalPayedAmt();
                var paidAmt = _main.BalancePayAmt - totalPayedAmt;
                var payAmt = paidAmt;
                var payMemo = string.Empty;

                var dto = new KezhiPayDTO(Gfunc, RetailGlobal);
                dto.SetFrm(_main);
                dto.SetPay(_pay);
                dto.TotalPayedAmt = _pay.GetTotalPayedAmt();
                dto.TotalAmt = _pay.GetTotalAmt();
                dto.BalancePayAmt = _main.BalancePayAmt;
                dto.PayAmt = payAmt;
                var isKezhi = Instace.IsKezhiReturn(dto);
                Instace.WriteLogByResult(dto, isKezhi, "IsKezhiReturn");

                return isKezhi;
            }
            return false;
        }

        public static bool ReturnBySheet(IFrmMain _main, IFrmPay _pay)
        {
            // Returns true when the return was dealt with here, either carried out by the
            // implementation or blocked with a message. In KezhiFunc a true result ends the
            // payment branch, while false lets it go on to KezhiPay.
            bool isKezhiExec = false;
            GetFrmMain temFrm = null;
            // && short-circuits left to right, so IsKezhiReturn, which builds a DTO and logs, runs
            // only when the feature is on and KZValidateCheck passes.
            if (KzMemberFactory.EnableNewPayKeZhi && KZValidateCheck && KzMemberFactory.IsKezhiReturn(_main, _pay) && !IsKezhiReturning())
            {
                bool isKezhi = false;
                var retInfo = _main.RetInfo;
                if (retInfo != null)
                {
                    // isKezhi records whether any pay line of the original sheet used a pay way
                    // that the implementation claims as its own.
                    if (retInfo.PayWayDt.Exists(r => Instace.IsKezhiPay(r.pay_way)))
                    {
                        isKezhi = true;
                    }
                }
                // temFrm is null at this point, so a getter returning _main is built and handed
                // over before the trade is loaded and the return runs.
                if (temFrm == null)
                {
                    temFrm = new GetFrmMain(() => { return _main; });
                }
                SetFrm(temFrm);
                // The load result does not gate the return; KezhiReturn runs whether or not the
                // trade information loaded.
                LoadTradeInfo(_main);

                isKezhiExec = KzMemberFactory.KezhiReturn(_main, _pay);

                // If the implementation did not carry out the return but the original sheet was
                // paid partly through one of its pay ways, the user is told to refund through that
                // pay way. isKezhiExec is then forced to true, so the caller treats the return as
                // handled.
                if (isKezhiExec == false)
                {
                    if (isKezhi == true)
                    {
                        string s = "当前原单存在客至付款，必须使用客至按单退货进行退款！\r\n请选择客至付款方式进行退款。";
                        Instace.WriteLog<string>(s, "KezhiReturn isKezhi");
                        _main.NeedSpecial = false;
                        MessageBox.Show(s, RetailGlobal.AppTitle);
                        isKezhiExec = true;
                    }
                }
            }
            return isKezhiExec;
        }

        #region dll调用客至功能
        public static void KezhiFunc(IFrmMain _main, string funcName)
        {
            // Dispatcher for functions that need no payment form. After testing the server
            // connection and pointing the implementation at _main, it runs the implementation
            // method that matches funcName, and unknown names do nothing. Results are only logged;
            // exceptions go through ThrowExError.
            GetFrmMain temFrm = null;
            try
            {
                if (EnableNewPayKeZhi == true)
                {
                    RetailGlobal.ServerBll.TestConnection();
                    Instace.WriteLog<string>(funcName, "KezhiFunc");
                    if (temFrm == null)
                    {
                        temFrm = new GetFrmMain(() => { return _main; });
                    }
                    SetFrm(temFrm);
                    switch (funcName)
                    {
                        case "客至功能":
                            var dtoChangeConfig = new KezhiChangeConfigDTO(Gfunc, RetailGlobal);
                            dtoChangeConfig.SetFrm(_main);
                            var resultChangeConfig = Instace.ChangeConfig(dtoChangeConfig);
                            Instace.WriteLogByResult(dtoChangeConfig, resultChangeConfig, "ChangeConfig");
                            break;
                        case "客至会员":
                            var dtoKezhiVipInfo = new KezhiVipInfoDTO(Gfunc, RetailGlobal);
                            dtoKezhiVipInfo.SetFrm(_main);
                            var resultKezhiVipInfo = Instace.KezhiVipInfo(dtoKezhiVipInfo);
                            Instace.WriteLogByResult(dtoKezhiVipInfo, resultKezhiVipInfo, "KezhiVipInfo");
                            break;
                        case "客至寄存":
                            var dtoKZGetStorageGoods = new KezhiGetStorageGoodsDTO(Gfunc, RetailGlobal);
                            // Both storage cases call KZGetStorageGoods and differ only in Type:
                            // "2" in this case and "3" in the next.
                            dtoKZGetStorageGoods.Type = "2";
                            dtoKZGetStorageGoods.SetFrm(_main);
                            var resultKZGetStorageGoods = Instace.KZGetStorageGoods(dtoKZGetStorageGoods);
                            Instace.WriteLogByResult(dtoKZGetStorageGoods, resultKZGetStorageGoods, "KZGetStorageGoods");
                            break;
                        case "客至取货":
                            var dtoKZGetStorageGoods2 = new KezhiGetStorageGoodsDTO(Gfunc, RetailGlobal);
                            dtoKZGetStorageGoods2.Type = "3";
                            dtoKZGetStorageGoods2.SetFrm(_main);
                            var resultKZGetStorageGoods2 = Instace.KZGetStorageGoods(dtoKZGetStorageGoods2);
                            Instace.WriteLogByResult(dtoKZGetStorageGoods2, resultKZGetStorageGoods2, "KZGetStorageGoods");
                            break;
                        case "客至订单自提":
                            var dtoPosSelfDelivery = new KezhiPosSelfDeliveryDTO(Gfunc, RetailGlobal);
                            dtoPosSelfDelivery.SetFrm(_main);
                            // The self-delivery DTOs carry DeliveryGoodsAsMember as a callback.
                            // Through it the implementation can load a member by card id and
                            // switch the main form into member-sale state.
                            dtoPosSelfDelivery.DeliveryGoodsAsMember = new DeliveryGoodsAsMember(DeliveryGoodsAsMember);
                            var resultPosSelfDelivery = Instace.KZPosSelfDelivery(dtoPosSelfDelivery);
                            Instace.WriteLogByResult(dtoPosSelfDelivery, resultPosSelfDelivery, "KZPosSelfDelivery");
                            break;
                        case "客至自提退货":
                            var dtoPosSelfDeliveryReturn = new KezhiPosSelfDeliveryDTO(Gfunc, RetailGlobal);
                            dtoPosSelfDeliveryReturn.SetFrm(_main);
                            dtoPosSelfDeliveryReturn.DeliveryGoodsAsMember = new DeliveryGoodsAsMember(DeliveryGoodsAsMember);
                            var resultPosSelfDeliveryReturn = Instace.KZPosSelfDeliveryReturn(dtoPosSelfDeliveryReturn);
                            Instace.WriteLogByResult(dtoPosSelfDeliveryReturn, resultPosSelfDeliveryReturn, "KZPosSelfDeliveryReturn");
                            break;
                        case "客至测试":
                            {
                                var test = new KezhiTestDTO(Gfunc, RetailGlobal);
                                test.SetFrm(_main);
                                var result = Instace.KzTest(test);
                                Instace.WriteLogByResult(test, result, "KzTest");
                            }
                            break;
                        default:
                            break;

                    }
                }
            }
            catch (System.Exception ex)
            {
                ThrowExError(ex, "KezhiFunc");
            }
        }

        public static bool KezhiFunc(IFrmMain _main, IFrmPay _pay,string funcName)
        {
            // Dispatcher for functions that run from the payment form. It returns true for unknown
            // names and when the feature is disabled, and false when a step reports failure or
            // throws.
            GetFrmMain temFrm = null;
            try
            {
                if (EnableNewPayKeZhi == true)
                {
                    RetailGlobal.ServerBll.TestConnection();
                    Instace.WriteLog<string>(funcName, "KezhiFunc");
                    if (temFrm == null)
                    {
                        temFrm = new GetFrmMain(() => { return _main; });
                    }
                    SetFrm(temFrm);
                    switch (funcName)
                    {
                        case "客至付款":
                            // For a return by original sheet, ReturnBySheet runs first. If it
                            // handles the return, no payment is taken and true is returned at
                            // once.
                            if (_main.IsReturnBySheet && _main.GetCurSaleWay() == PosSaleWay.Return && ReturnBySheet(_main, _pay))
                            {
                                return true;
                            }
                            var totalPayedAmt = _main.GetTotalPayedAmt();
                            var paidAmt = _main.BalancePayAmt - totalPayedAmt;
                            var payAmt = paidAmt;
                            var payMemo = string.Empty;
                            if (!EnableNewPayKeZhi)
                            {
                                _main.ShowMessage("未启用客至功能");
                                return false;
                            }
                            // Payment needs the server. When offline, the user is told and false
                            // is returned before any DTO is built.
                            if (!RetailGlobal.IsConnectonServer)
                            {
                                _main.ShowMessage("断网状态下，不能使用客至!");
                                return false;
                            }

                            
                            var dtodtoKezhiPay = new KezhiPayDTO(Gfunc, RetailGlobal);
                            dtodtoKezhiPay.SetFrm(_main);
                            dtodtoKezhiPay.SetPay(_pay);
                            dtodtoKezhiPay.TotalPayedAmt = _pay.GetTotalPayedAmt();
                            dtodtoKezhiPay.TotalAmt =_pay.GetTotalAmt();
                            dtodtoKezhiPay.BalancePayAmt = _main.BalancePayAmt;
                            dtodtoKezhiPay.PayAmt = payAmt;
                            var dtoKezhiPayResult = Instace.KezhiPay(dtodtoKezhiPay);
                            Instace.WriteLogByResult(dtodtoKezhiPay, dtoKezhiPayResult, "KezhiPay");
                            payAmt = dtoKezhiPayResult.PayAmt;  // KzPay返回值是要减去的值。
                            payMemo = dtoKezhiPayResult.PayMemo;
                            // RetType from the result is copied to the payment form whether or not
                            // the call succeeded.
                            _pay.RetType = dtoKezhiPayResult.RetType;
                                     
                            // A failure whose message is empty still returns true. Only a failure
                            // that carries a message is shown and reported as false.
                            if (!dtoKezhiPayResult.success)
                            {
                                if (!string.IsNullOrEmpty(dtoKezhiPayResult.message))
                                {
                                    MessageBox.Show(dtoKezhiPayResult.message, RetailGlobal.AppTitle);
                                    return false;
                                }
                            }
                            return true;
                        case "客至取消":
                            // The current balance is passed to the cancel call, and the result's
                            // success flag becomes the return value.
                            var balancePayAmt = _main.BalancePayAmt;

                            var dtoKezhiCancel = new KezhiCancelDTO(Gfunc, RetailGlobal);
                            dtoKezhiCancel.SetFrm(_main);
                            dtoKezhiCancel.SetPay(_pay);
                            dtoKezhiCancel.BalancePayAmt = balancePayAmt;
                            var resultKezhiCancel = Instace.KezhiCancel(dtoKezhiCancel);
                            Instace.WriteLogByResult(dtoKezhiCancel, resultKezhiCancel, "KezhiCancel");
                            if (resultKezhiCancel.success)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        case "确认上传":
                            // Once the implementation reports that BeginSubmit has run, later
                            // "确认上传" calls only log and return true, without submitting again.
                            if (Instace.IsBeginSubmit())
                            {
                                Instace.WriteLog<string>("已经调用了 BeginSubmit", "BeginSubmit");
                                return true;
                            }
                            var dtodBeginSubmit = new KezhiBeginSubmitDTO(Gfunc, RetailGlobal);
                            dtodBeginSubmit.SetFrm(_main);
                            var r = Instace.BeginSubmit(dtodBeginSubmit);
                            Instace.WriteLogByResult(dtodBeginSubmit, r, "BeginSubmit");
                            if (!r.success)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        default:
                            return true;
                    }
                    
                }
                return true;
            }
            catch (System.Exception ex)
            {
                ThrowExError(ex, "KezhiFunc");
                return false;
            }
        }

        internal static bool KezhiReturn(IFrmMain _main, IFrmPay _pay)
        {
            // Returns true when the implementation completed the return or the user cancelled it,
            // and false when it failed for another reason. When the feature is disabled it returns
            // false without calling anything.
            var execKz = false;
            if (EnableNewPayKeZhi)
            {
               RetailGlobal.ServerBll.TestConnection();
               execKz = true;
               var dtoKezhiReturn = new KezhiReturnDTO(Gfunc, RetailGlobal);
               dtoKezhiReturn.SetFrm(_main);
               dtoKezhiReturn.SetPay(_pay);
               var resultKezhiReturn= Instace.KezhiReturn(dtoKezhiReturn);
               Instace.WriteLogByResult(dtoKezhiReturn, resultKezhiReturn, "KezhiReturn");
               if (!resultKezhiReturn.success)
               {
                   // On a failure that has a message, the message is sent to the form, NeedSpecial
                   // is cleared, and a message box is shown. A failure without a message is
                   // silent.
                   if (!string.IsNullOrEmpty(resultKezhiReturn.message))
                   {
                       dtoKezhiReturn.ShowMessage(resultKezhiReturn.message);
                       dtoKezhiReturn.SetNeedSpecial(false);
                       MessageBox.Show(resultKezhiReturn.message, RetailGlobal.AppTitle);
                   }
                    execKz = false;
                    // A cancelled return counts as handled, so ReturnBySheet does not add its own
                    // refund warning.
                    if (resultKezhiReturn.IsCancel)
                    {
                        execKz = true;  // 用户已经取消支付
                    }
                }
            }
            return execKz;
        }

        /// <summary>
        /// 客至-经典赠买调用
        /// </summary>
        /// <param name="_main"></param>
        /// <param name="lstMaster"></param>
        /// <returns></returns>
        public static bool KezhiGetPromotionsExtend(IFrmMain _main, KezhiListDTO<It_rm_plan_master_extend> lstMaster)
        {
            // The list is copied out through Get, handed to the implementation inside the DTO, and
            // written back with Set only on success. When the feature is disabled, the list is
            // untouched and true is returned.
            if (EnableNewPayKeZhi)
            {
                var dtoKezhiPromotionsExtend = new KezhiPromotionsExtendDTO(Gfunc, RetailGlobal);
                dtoKezhiPromotionsExtend.SetFrm(_main);
                dtoKezhiPromotionsExtend.saleProjectList = lstMaster.Get<It_rm_plan_master_extend>();

                var resultKezhiPromotionsExtend = Instace.KezhiGetPromotionsExtend(dtoKezhiPromotionsExtend);
                Instace.WriteLogByResult(dtoKezhiPromotionsExtend, resultKezhiPromotionsExtend, "KezhiGetPromotionsExtend");
                if (resultKezhiPromotionsExtend.success == true)
                {
                    lstMaster.Set<It_rm_plan_master_extend>(dtoKezhiPromotionsExtend.saleProjectList);
                }
                return resultKezhiPromotionsExtend.success;
            }
            return true;
        }

        /// <summary>
        /// 客至-非可赠品买赠调用
        /// </summary>
        /// <param name="_main"></param>
        /// <param name="ltMaster"></param>
        /// <returns></returns>
        public static bool KezhiGetPromotions(IFrmMain _main, KezhiListDTO<It_rm_plan_master> ltMaster)
        {
            if (EnableNewPayKeZhi == true)
            {
                // The request starts with an empty list. Only result entries with plu_flag "0" and
                // rule_no "MS" are merged into ltMaster.
                var lstDiscMaster = new List<It_rm_plan_master>();

                var dtoKezhiPromotions = new KezhiPromotionsDTO(Gfunc, RetailGlobal);
                dtoKezhiPromotions.SetFrm(_main);
                dtoKezhiPromotions.saleProjectList = lstDiscMaster;
                var resultKezhiPromotions = Instace.KezhiGetPromotions(dtoKezhiPromotions);
                Instace.WriteLogByResult(dtoKezhiPromotions, resultKezhiPromotions, "KezhiGetPromotions");

                lstDiscMaster = resultKezhiPromotions.saleProjectList;
                lstDiscMaster = lstDiscMaster.FindAll(p => p.plu_flag == "0" && p.rule_no == "MS");
                if (lstDiscMaster != null)
                {
                    foreach (var item in lstDiscMaster)
                    {
                        // Entries whose plan_no already exists are skipped, so repeated calls add
                        // no duplicates. Example: if the results hold plans A and B and ltMaster
                        // already holds A, only B is added. The method returns true in every path.
                        if (!ltMaster.Exists(m => m.plan_no == item.plan_no))
                        {
                            ltMaster.Add(item);
                        }
                    }
                }
            }
            return true;
        }

        public static void KezhiInitMenu(List<string> listFunc)
        {
            // Lets the implementation adjust the host's function list; nothing changes while the
            // feature is disabled.
            if (EnableNewPayKeZhi)
            {
                Instace.KezhiInitMenu(listFunc);
            }
        }

        /// <summary>
        /// 设置原单的只客至号
        /// </summary>
        /// <param name="_main"></param>
        /// <returns></returns>
        public static bool SetRetInfoAsKzNo(IFrmMain _main)
        {
            // 设置原单的只客至号
            if (EnableNewPayKeZhi == true)
            {
                // The implementation's boolean is returned as it is. When the feature is disabled,
                // true is returned.
                RetailGlobal.ServerBll.TestConnection();
                var dtoSetRetInfoAsKzNo = new KezhiRetInfoDTO(Gfunc, RetailGlobal);
                dtoSetRetInfoAsKzNo.SetFrm(_main);
                var retSetRetInfoAsKzNo = Instace.SetRetInfoAsKzNo(dtoSetRetInfoAsKzNo);
                Instace.WriteLogByResult(dtoSetRetInfoAsKzNo, retSetRetInfoAsKzNo, "SetRetInfoAsKzNo");
                return retSetRetInfoAsKzNo;
            }
            return true;
        }

        public static bool KezhiValidateCancel(IFrmMain _main, string tag = "整单取消")
        {
            // tag picks the check. "整单取消", the default, calls the whole-sheet check, and "明细取消"
            // calls the pay-line check. Any other tag leaves result false, so the call is logged
            // and returns false.
            if (EnableNewPayKeZhi)
            {
                RetailGlobal.ServerBll.TestConnection();
                var dtoKezhiValidateCancel = new KezhiValidateCancelDTO(Gfunc, RetailGlobal);
                dtoKezhiValidateCancel.SetFrm(_main);
                dtoKezhiValidateCancel.Tag = tag;
                bool result = false;
                if (tag == "整单取消")
                {
                    result = Instace.KezhiValidateCancelAllCan(dtoKezhiValidateCancel);
                }
                else if (tag == "明细取消")
                {
                    result = Instace.KezhiValidateCancelPayCan(dtoKezhiValidateCancel);
                }
                Instace.WriteLogByResult(dtoKezhiValidateCancel, result, "KezhiValidateCancel");
                if (!result)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 关于会员用消费金额等抵现金消费时的结算，如使用消费金额（原来的会员充值余额）、补贴余额（客至扩展的标志）、积分、积分储值、储值卡、积分抵现积分、优惠券等抵实际消费金额，这种情况必须得将消费金额、补贴余额、积分、积分储值、储值卡等条目账流增加到小票上
        /// </summary>
        /// <param name="_main"></param>
        /// <returns></returns>
        public static bool KezhiFlowComplement(IFrmMain _main)
        {
            // result starts true, so a disabled feature reports success without contacting the
            // server.
            bool result = true;
            if (EnableNewPayKeZhi)
            {
                RetailGlobal.ServerBll.TestConnection();
                var dtoKezhiFlowComplement = new KezhiFlowComplementDTO(Gfunc, RetailGlobal);
                dtoKezhiFlowComplement.SetFrm(_main);
                result = Instace.KezhiFlowComplement(dtoKezhiFlowComplement);
                Instace.WriteLogByResult(dtoKezhiFlowComplement, result, "KezhiFlowComplement");
            }
            return result;
        }

        public static bool KezhiFlowComplementByBefore(IFrmMain _main)
        {
            // Same shape as KezhiFlowComplement, but it uses the ByBefore DTO and implementation
            // method.
            bool result = true;
            if (EnableNewPayKeZhi)
            {
                RetailGlobal.ServerBll.TestConnection();
                var dtoKezhiFlowComplement = new KezhiFlowComplementByBeforeDTO(Gfunc, RetailGlobal);
                dtoKezhiFlowComplement.SetFrm(_main);
                result = Instace.KezhiFlowComplementByBefore(dtoKezhiFlowComplement);
                Instace.WriteLogByResult(dtoKezhiFlowComplement, result, "KezhiFlowComplementByBefore");
            }
            return result;
        }

        public static MemberKeZhiDTO KezhiGetMemberInfo(IFrmMain _main, string card_id)
        {
            // Starts with an empty MemberKeZhiDTO, which is returned when the feature is disabled,
            // when the result is null, or when the lookup fails. Only a successful result replaces
            // it with the returned member.
            var memberKeZhi = new MemberKeZhiDTO();
            if (EnableNewPayKeZhi)
            {
                RetailGlobal.ServerBll.TestConnection();
                var dtoGetMemberInfo = new KezhiGetMemberInfoDTO(Gfunc, RetailGlobal);
                dtoGetMemberInfo.SetFrm(_main);
                dtoGetMemberInfo.card_id = card_id;
                var resultGetMemberInfo = Instace.GetMemberInfo(dtoGetMemberInfo);
                Instace.WriteLogByResult(dtoGetMemberInfo, resultGetMemberInfo, "KezhiGetMemberInfo");
                if (resultGetMemberInfo != null)
                {
                    if (resultGetMemberInfo.success)
                    {
                        memberKeZhi = resultGetMemberInfo.MemberKezhi;
                    }
                    else
                    {
                        // On failure, NeedSpecial is cleared and the error text is shown on the
                        // form with the implementation's message appended.
                        dtoGetMemberInfo.SetNeedSpecial(false);
                        dtoGetMemberInfo.ShowMessage(string.Format("查询会员信息错误。{0}", resultGetMemberInfo.message));
                        return memberKeZhi;
                    }
                }
            }
            return memberKeZhi;
        }

        public static bool KezhiClearMemberInfo(IFrmMain _main)
        {
            // The implementation is asked to clear only when a member is attached to the main
            // form; otherwise the method returns true.
            if (EnableNewPayKeZhi && _main.MemberKeZhi != null)
            {
                var dtoKezhiClearMemberInfo = new KezhiClearMemberInfoDTO(Gfunc, RetailGlobal);
                dtoKezhiClearMemberInfo.SetFrm(_main);
                var resultKezhiClearMemberInfo = Instace.ClearMemberInfo(dtoKezhiClearMemberInfo);
                Instace.WriteLogByResult(dtoKezhiClearMemberInfo, resultKezhiClearMemberInfo, "KezhiClearMemberInfo");
                return resultKezhiClearMemberInfo;
            }
            return true;
        }

        public static bool KezhiMemberComplement(IFrmMain _main)
        {
            bool result = true;
            // Runs only for an attached member with a non-empty memberId. It reloads class
            // discounts and copies price type, sale way and level discount from the local VIP-type
            // row for the member's levelCode.
            if (EnableNewPayKeZhi && _main.MemberKeZhi != null && !string.IsNullOrEmpty(_main.MemberKeZhi.memberId))
            {
                try
                {
                    RetailGlobal.ServerBll.TestConnection();
                    var memberKeZhi = _main.MemberKeZhi;
                    // The row is fetched before the empty-levelCode check. A missing row ends the
                    // method only after the discount tables have already been reloaded.
                    var row = RetailGlobal.Bll.GetVipType(memberKeZhi.levelCode);

                    if (!string.IsNullOrEmpty(memberKeZhi.levelCode))
                    {
                        var dtVipClsDiscount = CommonMethod.GetVipTypeClsDiscount(memberKeZhi.levelCode);
                        if (dtVipClsDiscount != null)
                        {
                            _main.ClearVipTypeClsDiscount();
                            _main.AddVipTypeClsDiscount(dtVipClsDiscount);
                        }
                    }

                    // 检查生日折扣
                    if (RetailGlobal.Vipday_discount.Split('/')[0].ToString() == "1")
                    {
                        // Only the part of Vipday_discount before the first '/' is compared. "1"
                        // reloads the day discount table, and any other value clears it.
                        var dtVipClsDiscount2 = RetailGlobal.Bll.GetVipDayClsDiscount();
                        if (dtVipClsDiscount2 != null)
                        {
                            _main.ClearVipDayClsDiscount();
                            _main.AddVipDayClsDiscount(dtVipClsDiscount2);
                        }
                    }
                    else
                    {
                        _main.ClearVipDayClsDiscount();
                    }


                    // The one path that returns false: the level is unknown locally, so
                    // NeedSpecial is cleared and the user sees member id, level and phone.
                    if (row == null)
                    {
                        _main.NeedSpecial = false;
                        var sb = new StringBuilder();
                        sb.AppendFormat("示例零售不存在客至会员等级[{0}]，请检查会员等级档案！", memberKeZhi.levelCode);
                        sb.AppendLine();
                        sb.AppendFormat("当前客至会员：{0}", memberKeZhi.memberId);
                        sb.AppendLine();
                        sb.AppendFormat("客至会员等级：{0}-{1}", memberKeZhi.levelCode, memberKeZhi.level);
                        sb.AppendLine();
                        sb.AppendFormat("会员手机：{0}", memberKeZhi.mobileNo);
                        MessageBox.Show(sb.ToString(), RetailGlobal.AppTitle);
                        return false;
                    }
                    // TryInt falls back to 0 for price_type. Exceptions anywhere in the try block
                    // are only logged, so the method still returns true.
                    memberKeZhi.price_type = SIString.TryInt(row["price_type"], 0);
                    memberKeZhi.sale_way = row["sale_way"].ToString();
                    memberKeZhi.PriceDiscount = SIString.TryDec(row["discount"]); // 会员等级折扣
                    WriteLog<MemberKeZhiDTO>(_main.MemberKeZhi, "KezhiMemberComplement");
                }
                catch (System.Exception ex)
                {
                    WriteLog<System.Exception>(ex, "KezhiMemberComplement");
                }

            }
            return result;
        }

        public static bool KezhiPrintComplement(IFrmMain _main, KezhiListDTO<IKezhiPrintString> listPrtStr)
        {
            if (EnableNewPayKeZhi)
            {
                RetailGlobal.ServerBll.TestConnection();
                var memberkzinfo= new MemberKeZhiDTO();
                // On a first print with an attached member, the trade's member is fetched from the
                // implementation. On a reprint, or with no member attached, a card id from the
                // sale flow is looked up instead.
                if (_main.MemberKeZhi != null && !string.IsNullOrWhiteSpace(_main.MemberKeZhi.memberId) && _main.BIsPrintAgaint == false)
                {
                    
                    memberkzinfo = KezhiGetTradeMemberInfo(_main);
                }
                else
                {
                    var card_id = string.Empty;
                    if (_main.ListSaleFlow != null)
                    {
                        // ForEach overwrites card_id for every row, so the last row wins. Example:
                        // rows with card ids "A", "" and "B" give "B", while a last row with ""
                        // leaves it empty and skips the lookup.
                        _main.ListSaleFlow.ForEach(r => { card_id = r.card_id; });
                        
                    }
                    if (!string.IsNullOrEmpty(card_id))
                    {
                        memberkzinfo = KezhiGetMemberInfo(_main, card_id);
                    }
                }
                if (memberkzinfo != null && string.IsNullOrEmpty(memberkzinfo.memberId) == false)
                {
                    var prtStrTmp1 = _main.CreatePrintStringHandler("会员编号:" + memberkzinfo.memberId);
                    var prtStrTmp2 = _main.CreatePrintStringHandler("会员姓名:" + memberkzinfo.name);
                    var prtStrTmp3 = _main.CreatePrintStringHandler("手机号:" + memberkzinfo.Mobile2);

                    
                    // Each of the three header lines is added only when its print switch in
                    // KezhiVar is on.
                    if (Instace.KezhiVar.PrtVipNo)
                    {
                        listPrtStr.Add(prtStrTmp1);
                    }

                    if (Instace.KezhiVar.PrtVipName)
                    {
                        listPrtStr.Add(prtStrTmp2);
                    }

                    if (Instace.KezhiVar.PrtVipTel)
                    {
                        listPrtStr.Add(prtStrTmp3);
                    }
                    
                    // The extra content lines print only on a first print and when isPrint allows
                    // it, with blank contents skipped. The method returns true in every path.
                    if (_main.BIsPrintAgaint == false && memberkzinfo.isPrint())
                    {
                        if (!string.IsNullOrWhiteSpace(memberkzinfo.PrintInfo.Content1))
                        {
                            listPrtStr.Add(_main.CreatePrintStringHandler(memberkzinfo.PrintInfo.Content1));
                        }
                        if (!string.IsNullOrWhiteSpace(memberkzinfo.PrintInfo.Content2))
                        {
                            listPrtStr.Add(_main.CreatePrintStringHandler(memberkzinfo.PrintInfo.Content2));
                        }
                        if (!string.IsNullOrWhiteSpace(memberkzinfo.PrintInfo.Content3))
                        {
                            listPrtStr.Add(_main.CreatePrintStringHandler(memberkzinfo.PrintInfo.Content3));
                        }
                    }
                   
                }
                WriteLog<KezhiListDTO<IKezhiPrintString>>(listPrtStr, "KezhiPrintComplement");
            }
            return true;
        }

        internal static MemberKeZhiDTO KezhiGetTradeMemberInfo(IFrmMain _main)
        {
            // Returns null when the feature is disabled or the lookup fails. Success also requires
            // a TradeMember with a non-empty memberId; otherwise the message is shown with
            // NeedSpecial cleared. Exceptions are logged and rethrown.
            MemberKeZhiDTO memberKeZhi = null;
            if (EnableNewPayKeZhi)
            {
                try
                {
                    RetailGlobal.ServerBll.TestConnection();
                    var dtoGetTradeMemberInfo = new KezhiGetTradeMemberInfoDTO(Gfunc, RetailGlobal);
                    dtoGetTradeMemberInfo.SetFrm(_main);
                    var resultGetTradeMemberInfo = Instace.KezhiGetTradeMemberInfo(dtoGetTradeMemberInfo);
                    Instace.WriteLogByResult(dtoGetTradeMemberInfo, resultGetTradeMemberInfo, "KezhiGetTradeMemberInfo");
                    if (resultGetTradeMemberInfo != null)
                    {
                        if (resultGetTradeMemberInfo.success && resultGetTradeMemberInfo.TradeMember != null && !string.IsNullOrEmpty(resultGetTradeMemberInfo.TradeMember.memberId))
                        {
                            memberKeZhi = new MemberKeZhiDTO();
                            memberKeZhi = resultGetTradeMemberInfo.TradeMember;
                        }
                        else
                        {
                            dtoGetTradeMemberInfo.SetNeedSpecial(false);
                            dtoGetTradeMemberInfo.ShowMessage(resultGetTradeMemberInfo.message);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    WriteLog<System.Exception>(ex, "KezhiGetTradeMemberInfo");
                    throw ex;
                }


            }
            return memberKeZhi;
        }

        public static bool LoadTradeInfo(IFrmMain _main)
        {
            // Returns true when the feature is disabled. When enabled, it returns the load's
            // success flag, or false without loading when GetIsCHA reports true. Exceptions go
            // through ThrowExError.
            GetFrmMain temFrm = null;
            if (EnableNewPayKeZhi)
            {
                RetailGlobal.ServerBll.TestConnection();
                try
                {
                    if (temFrm == null)
                    {
                        temFrm = new GetFrmMain(() => { return _main; });
                    }
                    SetFrm(temFrm);
                    var tradeLoadDTO = new KezhiLoadTradeDTO(Gfunc, RetailGlobal);
                    tradeLoadDTO.SetFrm(_main);
                    var result = false;
                    if (!tradeLoadDTO.GetIsCHA())
                    {
                        var loadResult = Instace.LoadTradeInfo(tradeLoadDTO);
                        Instace.WriteLogByResult(tradeLoadDTO, loadResult, "LoadTradeInfo");
                        result = loadResult.success;
                    }
                    return result;
                }
                catch (System.Exception ex)
                {
                    ThrowExError(ex, "LoadTradeInfo");
                }
            }
            return true;
        }

        public static MemberKeZhiDTO DeliveryGoodsAsMember(KezhiPosSelfDeliveryDTO kz, string card_id)
        {
            // Callback given to self-delivery DTOs. It loads the member for card_id, sets the main
            // form's member sale state and screen, and returns that member. When the feature is
            // disabled it returns null.
            if (EnableNewPayKeZhi)
            {
                try
                {
                    var memberKezhi = KezhiGetMemberInfo(kz.FrmMain, card_id);

                    kz.FrmMain.SetKeZhiMemberSaleState(memberKezhi);
                    kz.FrmMain.SetScreenForKeZhiMember();
                    return memberKezhi;
                }
                catch (System.Exception ex)
                {
                    ThrowExError(ex, "DeliveryGoodsAsMember");
                }
            }
            return null;
        }
        #endregion

        public static void ThrowExError(System.Exception ex, string method_name)
        {
            // Always throws after logging. TypeLoadException, MissingMethodException and
            // MethodAccessException arise when a loaded assembly does not match the types or
            // members this code binds to, so they are wrapped in a message asking for an interface
            // upgrade. Other exceptions are rethrown as they are.
            WriteLog<System.Exception>(ex, method_name);
            if (ex is TypeLoadException || ex is MissingMethodException || ex is MethodAccessException)
            {
                throw new Exception(string.Format("请联系客至升级接口程序！\r\n\r\n{0}", ex.Message));
            }
            throw ex;
        }

        public static void WriteLog<T>(object obj, string method_name)
        {
            // T sets both the cast and the type name in the header, so obj must be castable to T.
            // A failed cast is caught below and logged as a serialization error.
            var parentClass = string.Empty;
            var parentMethod = string.Empty;
            var retType = string.Empty;


            try
            {
                // Frame 1 is the direct caller of WriteLog. If the frame lookup fails, the class
                // and method names stay empty rather than failing the log.
                var st = new StackTrace();
                var s = st.GetFrame(1).GetMethod().DeclaringType;
                parentClass = s.Name;
                parentMethod = st.GetFrame(1).GetMethod().ToString();
                retType = (typeof(T)).FullName;
            }
            catch (Exception)
            {
            }

            var strBuild = new StringBuilder();
            strBuild.AppendLine("Logger：");
            // The placeholders are swapped: method_name fills {1} after "Method=>", and the type
            // name from T fills {0} after "Class=>".
            strBuild.AppendLine(string.Format("调用方法：Method=> {1} 返回对象： Class=> {0}", retType, method_name));
            strBuild.AppendFormat("调用者： Class=> {0} , Method=> {1}", parentClass, parentMethod);
            strBuild.Append("\r\n[");
            var str = "";
            try
            {
                // Dates serialize in the Microsoft "\/Date(ms)\/" form. Any serializer error is
                // caught and replaces the JSON text, so logging itself never fails here.
                str = JsonConvert.SerializeObject((T)obj, new JsonSerializerSettings()
                {
                    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
                });
            }
            catch (System.Exception ex)
            {
                str = string.Format("序列化出错 {0}", ex.Message);
            }
            strBuild.Append(str);
            strBuild.Append("]");
            if (WriteLogEvent != null)
            {
                WriteLogEvent(strBuild, method_name);
            }
            else
            {
                throw new Exception(strBuild.ToString());

            }
        }

        /// <summary>
        /// Process-wide counter read and incremented only by InitGlobal.
        /// </summary>
        internal static int UpgradeCount = 0;

        internal static void VersionLog()
        {
            try
            {

                // Each entry is written as name=>full path|status, where the status is the file's
                // version text, a could-not-read note, an error message, or "不存在" when the file is
                // missing.
                var str1 = "{0}=>{1}|{2}";
                var dicPath = new Dictionary<string, string>();
                dicPath.Add("SIXUN.KeZhi.dll", "SIXUN.KeZhi.dll");
                dicPath.Add("EVMETOR.ESHOP5.Kezhi.dll", "EVMETOR.ESHOP5.Kezhi.dll");
                dicPath.Add("Newtonsoft.Json.dll", "Newtonsoft.Json.dll");
                var p1 = Application.ExecutablePath;
                var file = new FileInfo(p1);
                var dirPath = file.Directory.FullName;
                var selfpath = file.Name;
                // The executable's own name is added next to the three fixed names. If it equals
                // one of them, Dictionary.Add throws, and the outer catch logs that exception
                // instead of the list.
                dicPath.Add(selfpath, selfpath);
                var sb = new StringBuilder();

                foreach (var ki in dicPath.Keys)
                {

                    // The newline is added before every entry, so the logged text begins with a
                    // line break.
                    sb.AppendLine();
                    var name = dicPath[ki];
                    var path = System.IO.Path.Combine(dirPath, name);
                    if (System.IO.File.Exists(path))
                    {
                        try
                        {
                            var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                            if (versionInfo != null)
                            {
                                sb.AppendFormat(str1, ki, path, string.Format("版本信息:{0}", versionInfo.ToString()));
                            }
                            else
                            {
                                sb.AppendFormat(str1, ki, path, "不能获取到版本信息");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            sb.AppendFormat(str1, ki, path, string.Format("错误信息:{0}", ex.Message));
                        }

                    }
                    else
                    {
                        sb.AppendFormat(str1, ki, path, "不存在");
                    }
                }
                WriteLog<StringBuilder>(sb, "VersionLog");
            }
            catch (System.Exception ex)
            {
                WriteLog<System.Exception>(ex, "VersionLog");
            }
        }
    }
}
