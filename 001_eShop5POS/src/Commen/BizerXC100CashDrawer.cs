/*
 * Opens the cash drawer through BizOposLib in a single call: it gets the instance, initialises it,
 * opens the drawer and disposes it. Any failure is only written to the error log.
 */
using System;

namespace eShop5POS.Commen
{
    using Bizerba.RIK.BizOposLib;

    /// <summary>
    /// 碧彩XC100钱箱打开类
    /// </summary>
    public class BizerXC100CashDrawer
    {
        public static void Open()
        {
            try
            {
                BizCashDrawer bzCash = BizCashDrawer.GetInstance();
                bzCash.Initialize();
                bzCash.OpenDrawer();
                bzCash.Dispose();
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("Open CashDrawer " + ex.Message);
            }
        }
    }
}
