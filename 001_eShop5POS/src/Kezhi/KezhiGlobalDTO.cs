/*
 * Supplies the Kezhi component with the POS's current context. InitDTO reads the branch, cashier
 * and POS id from RetailGlobal each time a property is read. KezhiGlobalDTO creates one instance
 * of each adapter, a log handler and a settlement callback in its constructor and keeps them
 * unchanged afterwards.
 */
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System;

namespace eShop5POS.Kezhi
{
    /** 组件对象 */
    public class InitDTO : IInitDTO
    {
        /// <summary>
        /// These are expression-bodied, so a later change of cashier in RetailGlobal shows up on
        /// the next read.
        /// </summary>
        public string branchNo => RetailGlobal.BranchNo;

        public string operId => RetailGlobal.CashierNo;

        public string posId => RetailGlobal.PosId;
    }

    /** 组件对象 
     * 全局
     * */
    public class KezhiGlobalDTO : IKezhiGlobalDTO
    {
        public IKezhiGfunc KezhiGFunc { get; private set; }

        public IKezhiRetailGlobal KezhiGlobal { get; private set; }

        public IKezhiPromotionHelper KezhiPromHelper { get; private set; }

        public IKezhiCommonMethod KezhiCommon { get; private set; }

        public IKezhiSIString KezhiSIStr { get; private set; }

        public WriteLogHandler WriteLog { get; private set; }

        /** 是否初始化 SetMandatory */
        public bool IsInitMandatory { get; private set; } = false;

        /// <summary>
        /// All members are set here, and the private setters keep them fixed afterwards.
        /// </summary>
        public KezhiGlobalDTO(bool isInitMandatory)
        {
            KezhiGFunc = new KezhiGFunc();
            KezhiGlobal = new KezhiRetailGlobal();
            KezhiCommon = new KezhiCommonMethod();
            KezhiPromHelper = new KezhiPromotionHelper();
            KezhiSIStr = new KezhiSIString();
            WriteLog = new WriteLogHandler(WriteLogHandler);
            KezhiSettCallback = new KezhiSettHandler(KezhiCallBackByInit);
            this.IsInitMandatory = isInitMandatory;
        }

        /// <summary>
        /// A string or StringBuilder is logged as it is; anything else is serialized to JSON, with
        /// dates in the "\/Date(ms)\/" form. If serialization throws, the error message is logged
        /// instead, and everything goes to the "SxKezhiLog" pay log.
        /// </summary>
        public static void WriteLogHandler(object obj, string method_name)
        {
            string str = "";
            try
            {
                if (obj is string || obj is System.Text.StringBuilder)
                {
                    str = obj.ToString();
                }
                else
                {
                    str = Newtonsoft.Json.JsonConvert.SerializeObject(obj, new Newtonsoft.Json.JsonSerializerSettings
                    {
                        DateFormatHandling = Newtonsoft.Json.DateFormatHandling.MicrosoftDateFormat
                    });
                }
            }
            catch (Exception ex)
            {
                str = $"序列化出错 {ex.Message}";
            }
            RetailGlobal.Bll.WriteEvmetorPayLog(str, "SxKezhiLog");
        }

        public KzMemberLevel Lv => KzMemberLevel.NewKzMember;

        public SysVersions Version => SysVersions.eShop5;


        /** ==== start 会员 ==== */
        public KezhiSettHandler KezhiSettCallback { get; private set; }

        /// <summary>
        /// 依据配置项
        /// </summary>
        private static KezhiCallbackResultDTO KezhiCallBackByInit()
        {
            KezhiCallbackResultDTO result = new KezhiCallbackResultDTO();
            result.success = false;
            // A missing IsNewPayKezhi setting is written back as TRUE, so it defaults to on;
            // any value other than exactly "TRUE", "true" included, reports failure.
            string flag = Gfunc.GetLocalSysParam("pos", "IsNewPayKezhi", "", RetailGlobal.InitFile);
            if (flag == "")
            {
                flag = "TRUE";
                Gfunc.SetLocalSysParam("pos", "IsNewPayKezhi", "TRUE", RetailGlobal.InitFile);
            }
            if (flag == "TRUE")
            {
                result.success = true;
                return result;
            }

            return result;
        }

    }
}
