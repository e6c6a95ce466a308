using EVMETOR.ESHOP5.Garnonix;
using EVMETOR.MODEL;
using System;

namespace eShop5POS.Garnonix
{
    /** 组件对象 */
    public class InitDTO : IInitDTO
    {
        /// <summary>
        /// Each read returns the current RetailGlobal value, so a cashier change is seen without
        /// building a new object.
        /// </summary>
        public string branchNo => RetailGlobal.BranchNo;

        public string operId => RetailGlobal.CashierNo;

        public string posId => RetailGlobal.PosId;
    }

    /** 组件对象 
     * 全局
     * */
    public class GarnonixGlobalDTO : IGarnonixGlobalDTO
    {
        public IGarnonixGfunc GarnonixGFunc { get; private set; }

        public IGarnonixRetailGlobal GarnonixGlobal { get; private set; }

        public IGarnonixPromotionHelper GarnonixPromHelper { get; private set; }

        public IGarnonixCommonMethod GarnonixCommon { get; private set; }

        public IGarnonixSIString GarnonixSIStr { get; private set; }

        public WriteLogHandler WriteLog { get; private set; }

        /** 是否初始化 SetMandatory */
        public bool IsInitMandatory { get; private set; } = false;

        /// <summary>
        /// Builds all adapters the membership component calls into; isInitMandatory is only stored
        /// here.
        /// </summary>
        public GarnonixGlobalDTO(bool isInitMandatory)
        {
            GarnonixGFunc = new GarnonixGFunc();
            GarnonixGlobal = new GarnonixRetailGlobal();
            GarnonixCommon = new GarnonixCommonMethod();
            GarnonixPromHelper = new GarnonixPromotionHelper();
            GarnonixSIStr = new GarnonixSIString();
            WriteLog = new WriteLogHandler(WriteLogHandler);
            GarnonixSettCallback = new GarnonixSettHandler(GarnonixCallBackByInit);
            this.IsInitMandatory = isInitMandatory;
        }

        /// <summary>
        /// Strings and StringBuilders are logged as they are; other objects go to JSON with
        /// Microsoft-style dates. A failed serialization logs its error text instead of throwing.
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
            RetailGlobal.Bll.WriteEvmetorPayLog(str, "SxGarnonixLog");
        }

        public KzMemberLevel Lv => KzMemberLevel.kzmlvPlus;

        public SysVersions Version => SysVersions.stdVersion;


        /** ==== start 会员 ==== */
        public GarnonixSettHandler GarnonixSettCallback { get; private set; }

        /// <summary>
        /// 依据配置项
        /// </summary>
        private static GarnonixCallbackResultDTO GarnonixCallBackByInit()
        {
            GarnonixCallbackResultDTO result = new GarnonixCallbackResultDTO();
            result.success = false;
            // A missing IsNewPayGarnonix setting is written back as TRUE, so it defaults to on;
            // any value other than exactly "TRUE", "true" included, reports failure.
            string flag = Gfunc.GetLocalSysParam("pos", "IsNewPayGarnonix", "", RetailGlobal.InitFile);
            if (flag == "")
            {
                flag = "TRUE";
                Gfunc.SetLocalSysParam("pos", "IsNewPayGarnonix", "TRUE", RetailGlobal.InitFile);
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
