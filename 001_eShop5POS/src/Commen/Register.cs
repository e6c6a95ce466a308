using System;
using System.Threading;
using eShop5POS.BLL;
using Newtonsoft.Json;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 在线许可：向许可证服务登记本机、定时刷新，断网时登出、复网后重新登记
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// 在线刷新线程(ONLINE)是否继续
        /// </summary>
        public static bool IsRunning { get; set; }

        /// <summary>
        /// 与许可证服务失去联系(已登出或刷新失败)
        /// </summary>
        public static bool IsLockLostConnect { get; private set; }

        private static Thread _netCheck;
        private static volatile bool _stopNetCheck;

        public static bool IsNetChecking { get { return _netCheck != null && _netCheck.IsAlive; } }

        /// <summary>
        /// 许可证服务版本；取不到为空
        /// </summary>
        public static string LICENSEV()
        {
            return Call<object>("version").Version ?? "";
        }

        internal static LockOperResult<LockLoginResultData> LockLogin()
        {
            return Call<LockLoginResultData>("login");
        }

        /// <summary>
        /// 断网时向许可证服务登出本机
        /// </summary>
        public static bool LockOffline()
        {
            bool ok = Call<object>("offline").Code == LockOperResultCode.Success;
            if (ok) IsLockLostConnect = true;
            return ok;
        }

        /// <summary>
        /// 复网后重新登记
        /// </summary>
        public static bool LockReOnline()
        {
            LockOperResult<LockLoginResultData> rs = Call<LockLoginResultData>("login");
            bool ok = rs.Code == LockOperResultCode.Success && rs.Data != null && rs.Data.State != LockState.Stopped;
            if (ok) IsLockLostConnect = false;
            else WriteLcokLog("重新登记许可失败：" + rs.Message);
            return ok;
        }

        /// <summary>
        /// 在线刷新线程：每分钟刷新一次许可，失败即视为与许可证服务失去联系
        /// </summary>
        public static void ONLINE()
        {
            while (IsRunning)
            {
                LockOperResult<LockRefreshResultData> rs = Call<LockRefreshResultData>("refresh");
                bool ok = rs.Code == LockOperResultCode.Success && rs.Data != null && rs.Data.IsOnline;
                if (!ok && !IsLockLostConnect) WriteLcokLog("许可刷新失败：" + rs.Message);
                IsLockLostConnect = !ok;
                for (int i = 0; i < 60 && IsRunning; i++) Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 断网后每30秒检查一次网络，通了即重新登记
        /// </summary>
        public static void StartNetCheck()
        {
            if (IsNetChecking) return;
            _stopNetCheck = false;
            _netCheck = new Thread(() =>
            {
                while (!_stopNetCheck)
                {
                    for (int i = 0; i < 30 && !_stopNetCheck; i++) Thread.Sleep(1000);
                    if (_stopNetCheck) break;
                    try
                    {
                        if (RetailGlobal.ServerBll.TestConnectionBD() && LockReOnline()) break;
                    }
                    catch (Exception ex)
                    {
                        WriteLcokLog("网络检查出错：" + ex.Message);
                    }
                }
            });
            _netCheck.IsBackground = true;
            _netCheck.Start();
        }

        public static void StopNetCheck()
        {
            _stopNetCheck = true;
        }

        public static void WriteLcokLog(string msg)
        {
            PosBll.AppendLog(PosBll.DayLogFile("Lock"), PosBll.Stamp(msg));
        }

        private static LockOperResult<T> Call<T>(string method)
        {
            try
            {
                string request = JsonConvert.SerializeObject(new
                {
                    ProductCode = RetailGlobal.ProductCode,
                    LockNo = RetailGlobal.LockNo,
                    BranchNo = RetailGlobal.BranchNo,
                    PosId = RetailGlobal.PosId,
                    Mac = RetailGlobal.LocalMac,
                    Version = Gfunc.GetVersion()
                });
                return JsonConvert.DeserializeObject<LockOperResult<T>>(Licence.LicenceService.Call(method, request))
                    ?? new LockOperResult<T> { Code = LockOperResultCode.Failed };
            }
            catch (Exception ex)
            {
                return new LockOperResult<T> { Code = LockOperResultCode.Exception, Message = ex.Message };
            }
        }
    }
}
