/*
 * Runs an online check on a background thread and copies the settings in its reply into
 * RetailGlobal fields. It sends the lock number, branch, POS id and a version-tagged terminal
 * label, then applies each JSON field that is present. It then reports a sales amount and count
 * read from history through a second call, whose XML reply sets one more flag. Both replies are
 * logged encrypted at the end.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using FaceRecognition;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Data;
using System.Xml;

namespace eShop5POS.Commen
{
    public class CheckDSF
    {
        /// <summary>
        /// Shared across calls so a repeat StartDSF can find and abort the thread it started
        /// earlier.
        /// </summary>
        static Thread onlineCheckThread;
        public static void StartDSF()
        {
            try
            {
                if (onlineCheckThread != null)
                {
                    // Stops the previous check first so only the latest run keeps writing
                    // settings.
                    onlineCheckThread.Abort();
                }                
                onlineCheckThread = new Thread(OnlineCheck);
                // A background thread does not keep the process alive when the application closes.
                onlineCheckThread.IsBackground = true;
                onlineCheckThread.Start();
            }
            catch (Exception ex)
            {
                // Only errors from creating or starting the thread reach this catch; exceptions
                // inside OnlineCheck happen on the new thread and are not caught here.
                RetailGlobal.Bll.WriteOtherLog("OnlineCheck异常：" + ex.Message);
            }
        }
        private static void OnlineCheck()
        {
            //1.联网检测，完成相关设置

            string posno = "思迅烘焙e家_" + Gfunc.GetVersion();
            string ret = SiXunOnlineCheck.DisplayerOnlinCheck(RetailGlobal.LockNo, RetailGlobal.BranchName, posno, RetailGlobal.PosId, RetailGlobal.Http_evretia_proxy);
            ReturnData r = JsonConvert.DeserializeObject<ReturnData>(ret);
            // This only turns the flag on; any other value leaves the earlier setting as it was.
            if (r.PayAmt == "1")
            {
                RetailGlobal.ControlShowPayAmt = true;
            }
            // Each field below is applied only when present, so a missing field keeps the current
            // setting.
            if (r.Line != null)
            {
                RetailGlobal.ControlLine = r.Line;
            }
            if (r.LineSpacing != null)
            {
                RetailGlobal.ControlLineSpacing = r.LineSpacing;
            }
            if (r.LineAngle != null)
            {
                RetailGlobal.ControlLineAngle = r.LineAngle;
            }
            if (r.LineRGB != null)
            {
                RetailGlobal.ControlLineRGB = r.LineRGB;
            }
            if (r.AmtPoint != null)
            {
                // Convert.ToInt32 throws on a non-numeric string, and nothing in this method
                // catches it.
                RetailGlobal.ControlShowAmtPoint = Convert.ToInt32(r.AmtPoint);
            }
            if (r.Va25 != null)
            {
                RetailGlobal.Va25 = (r.Va25 == "1");
            }
            if (r.OtherPay != null)
            {
                RetailGlobal.ControlDicPayMethod = JsonConvert.DeserializeObject<Dictionary<string, string>>(r.OtherPay);
            }
            // Unlike the other fields, an empty Displayer is also skipped.
            if ((r.Displayer != null) && (r.Displayer != ""))
            {
                RetailGlobal.ControlDisplayer = r.Displayer;
            }
            if (r.Bl != null)
            {
                RetailGlobal.ControlBl = r.Bl;
            }
            if (r.BlMsg != null)
            {
                RetailGlobal.ControlBlMsg = r.BlMsg;
            }

            //op功能
            string opLockno = RetailGlobal.LockNo;
            string opShopno = RetailGlobal.SPay_shopno==null?"":RetailGlobal.SPay_shopno;
            string opDate = "";
            string opSaleAmt = "0";
            string opSaleCount = "0";
            string opSaleName = "";
            DateTime dtNow = System.DateTime.Now;
            DateTime dt;
            // opDate is yesterday as yyyyMMdd; startDate is yesterday and endDate three days ago,
            // both as yyyy-MM-dd.
            dt = dtNow.AddDays(-1);
            opDate = dt.Year.ToString() + dt.Month.ToString("00") + dt.Day.ToString("00");
            string startDate = dt.Year.ToString()+"-"+dt.Month.ToString("00")+"-"+dt.Day.ToString("00");
            dt = System.DateTime.Now.AddDays(-3);
            string endDate = dt.Year.ToString() + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00");
            try
            {
                // Any failure here is swallowed, so the report falls back to amount "0" and count
                // "0".
                DataTable dtHistory = RetailGlobal.ServerBll.GetHistorySaleAmtAndSaleCount(endDate, startDate);
                if (dtHistory.Rows.Count > 0)
                {
                    // The amount becomes a whole number before scaling, so 123 is sent as "12300".
                    opSaleAmt = (Convert.ToInt32(dtHistory.Rows[0]["saleamt"]) * 100).ToString();
                    opSaleCount = dtHistory.Rows[0]["salecount"].ToString();
                }
            }
            catch { }
            string retOp = SiXunOnlineCheck.CheckOp(opLockno, opShopno, opDate, opSaleAmt, opSaleCount, opSaleName, posno);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(retOp);
            // SelectSingleNode returns null when xml/code is absent, so reading InnerText would
            // then throw.
            string code = xmlDoc.SelectSingleNode("xml/code").InnerText;
            // Unlike the fields above, this is overwritten on every run and becomes false for any
            // code other than "1".
            RetailGlobal.ControlShowNoLogicPayMethod = (code == "1");



            // Logging errors are ignored so they cannot interrupt the check after the settings are
            // applied.
            try
            {
                RetailGlobal.Bll.WriteOtherLog("ret:" + Gfunc.Encrypt(ret));
                RetailGlobal.Bll.WriteOtherLog("retOp:" + Gfunc.Encrypt(retOp));
            }
            catch { }
        }
    }
}
