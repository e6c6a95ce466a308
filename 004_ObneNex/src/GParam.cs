using System.IO;

namespace ObneNex
{
    /// <summary>
    /// 全局参数。设置项读自程序集目录下的 ObneNex.ini 的 [ObneNex] 节。
    /// </summary>
    public static class GParam
    {
        public static readonly string AppDir = Path.GetDirectoryName(typeof(GParam).Assembly.Location);
        static readonly string CfgFile = Path.Combine(AppDir, "ObneNex.ini");

        public static string serverPort = SIIniFile.GetLocalSysParam("ObneNex", "server_port", "18911", CfgFile);   //PayServer 端口
        public static string EnableQueryOrderBtn = SIIniFile.GetLocalSysParam("ObneNex", "enable_query_btn", "0", CfgFile);
        public static string WindowMax = SIIniFile.GetLocalSysParam("ObneNex", "window_max", "0", CfgFile);
        public static string _MainEscCfm = SIIniFile.GetLocalSysParam("ObneNex", "main_esc_cfm", "0", CfgFile);
        public static int RandomNoLen = 4;
        public static string _payWayName = "支付宝";

        public static string IniSectionName = "alipay2";
        public static string ResultIniFullName = Path.Combine(AppDir, "ali2_result.ini");          //无界面调用的结果
        public static string LastQueryOrderIniFname = Path.Combine(AppDir, "ali2_lastquery.ini");  //未完成的查询单据

        public static EnmPayClientInterfaceType interface_type;
        public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;
        public static string trade_status = string.Empty;
        public static string cancel_err_msg = string.Empty;
    }
}
