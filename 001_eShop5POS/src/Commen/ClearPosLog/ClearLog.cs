using System;
using System.IO;
using System.Windows.Forms;

namespace eShop5POS.Commen.ClearPosLog
{
    /// <summary>
    /// 清除日志：sxebakPOS.ini [sys] ClearPosLogDay 为清除间隔天数，ClearPosPersisDay 为保留天数，任一为0时不清除。
    /// 清除程序目录下名称以 log 结尾的目录(log、WxLog、alipaylog…)里早于保留天数的文件；
    /// 上次清除日期记在 [sys] ClearPosLogDate。
    /// </summary>
    public static class ClearLog
    {
        private static volatile bool _isClearIng;

        /// <summary>
        /// 是否正在清除日志
        /// </summary>
        public static bool IsClearIng
        {
            get { return _isClearIng; }
        }

        /// <summary>
        /// 清除日志线程方法
        /// </summary>
        public static void ClearPosLogThread()
        {
            try
            {
                string ini = Path.Combine(Application.StartupPath, "sxebakPOS.ini");
                int interval = SIString.TryInt(SIIniFile.GetLocalSysParam("sys", "ClearPosLogDay", "0", ini));
                int persist = SIString.TryInt(SIIniFile.GetLocalSysParam("sys", "ClearPosPersisDay", "0", ini));
                if (interval <= 0 || persist <= 0)
                {
                    return;
                }
                DateTime last;
                if (DateTime.TryParse(SIIniFile.GetLocalSysParam("sys", "ClearPosLogDate", "", ini), out last)
                    && (DateTime.Today - last.Date).TotalDays < interval)
                {
                    return;
                }
                _isClearIng = true;
                DateTime keepFrom = DateTime.Today.AddDays(-persist);
                foreach (string dir in Directory.GetDirectories(Application.StartupPath))
                {
                    if (!Path.GetFileName(dir).EndsWith("log", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    {
                        try
                        {
                            if (File.GetLastWriteTime(file) < keepFrom)
                            {
                                File.Delete(file);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                SIIniFile.SetLocalSysParam("sys", "ClearPosLogDate", DateTime.Today.ToString("yyyy-MM-dd"), ini);
            }
            catch (Exception)
            {
            }
            finally
            {
                _isClearIng = false;
            }
        }
    }
}
