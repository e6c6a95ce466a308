/*
 * Static wrapper around BizOposLib's BizPrinter for the XC100. Init must run first; every other
 * method checks for a null printer and does nothing, or reports success, when none has been
 * assigned. Init, SetTicketMode and Dispos catch and log exceptions and return false, while the
 * print and buffer methods let exceptions reach the caller.
 */
using System;
using Bizerba.RIK.BizOposLib;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 碧彩XC100打印类
    /// </summary>
    public class BizerXC100Printer
    {
        #region 打印模块

        /// <summary>
        /// 打印机
        /// </summary>
        private static BizPrinter bzPrt;

        /// <summary>
        /// 是否初始化
        /// </summary>
        private static bool _isInit = false;

        /// <summary>
        /// 是否初始化
        /// </summary>
        public static bool IsInit
        {
            get
            {
                return _isInit;
            }
        }

        /// <summary>
        /// The printer is assigned before Initialize runs. If Initialize throws, bzPrt stays
        /// non-null while _isInit stays false, so later calls still reach that instance.
        /// </summary>
        public static bool Init()
        {
            try
            {
                bzPrt = BizPrinter.GetInstance();
                bzPrt.Initialize();
                _isInit = true;

                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("bz prt init " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns true even when Init never ran, because a null printer just skips the call.
        /// </summary>
        public static bool SetTicketMode()
        {
            try
            {
                if (bzPrt != null)
                {
                    bzPrt.SelectPaper(BizPrinter.Paper.Ticket);
                }

                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("bz prt SetTicketMode " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Closes the printer but neither clears bzPrt nor resets _isInit, so IsInit still reports
        /// true afterwards.
        /// </summary>
        public static bool Dispos()
        {
            try
            {
                if (bzPrt != null)
                {
                    bzPrt.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("bz prt Dispos " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 打印文字
        /// </summary>
        /// <param name="str">打印的文字</param>
        /// <param name="FontSize">字体大小，0正常 1倍宽 2倍高 3倍大小</param>
        public static void PrintText(string str, int FontSize)
        {
            // This method and the ones below do not catch exceptions, so printer errors go
            // straight to the caller.
            if (bzPrt != null)
            {
                bzPrt.PrintText(str, FontSize);
            }
        }
        /// <summary>
        /// 打印文字-先打印到缓存中
        /// </summary>
        public static void PrePrintText(string str, int FontSize)
        {
            if (bzPrt != null)
            {
                bzPrt.PrePrintText(str, FontSize);
            }
        }

        /// <summary>
        /// 开始打印
        /// </summary>
        public static void BeginPrint()
        {
            if (bzPrt != null)
            {
                bzPrt.BeginPrint();
            }
        }

        /// <summary>
        /// 开始打印
        /// </summary>
        ///<param name="printType">打印机发送类型,0-返回时 ; 1-新的凭条打印开始时 ; 2-执行打印时 </param>
        public static void BeginPrint(int printType)
        {
            if (bzPrt != null)
            {
                bzPrt.BeginPrint(printType);
            }
        }

        /// <summary>
        /// 清空离线打印缓冲区
        /// </summary>
        ///<remarks>执行 <c>PrePrintText</c> 方法时打印机不会实际打印，字符成串暂时存放在离线缓冲区内。</remarks>

        public static void ClearPrePrintBuffer()
        {
            if (bzPrt != null)
            {
                bzPrt.ClearPrePrintBuffer();
            }
        }
        #endregion

    }
}
