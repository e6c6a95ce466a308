/*
 * Scale driver for the XC100, backed by BizOposLib's BizScale rather than the serial port. The
 * scale object is static and shared by every instance, so the static Init must succeed before
 * GetData returns anything. Tare is kept locally in thousandths of the scale's weight unit and
 * also written to the device.
 */
using System;

namespace eShop5POS.Commen
{
    using Bizerba.RIK.BizOposLib;
    using System.Windows.Forms;

    /// <summary>
    /// 碧彩XC100
    /// </summary>
    public class BizerXC100Scale : BalanceBase
    {
        /// <summary>
        /// 计价秤
        /// </summary>
        private static BizScale scal;

        private static decimal Tare = 0;

        public static bool IsInit
        {
            get { return (scal != null && scal.IsInit); }
        }

        /// <summary>
        /// GetBll, GetListName and GetEnums use this text to list and look up the driver.
        /// </summary>
        public override string GetName()
        {
            return "碧彩XC100";
        }

        /// <summary>
        /// 取重量
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // When Init has not succeeded, this returns false and leaves retmsg untouched, so
            // DoWork reports whatever message it last passed in.
            if (scal != null && scal.IsInit)
            {
                decValue = scal.GetCurrentWeight();
                return true;
            }

            return false;
        }

        /// <summary>
        /// On failure it logs the error and also shows a modal message box on the calling thread.
        /// If Initilize throws after the instance is assigned, IsInit then depends on the
        /// instance's own IsInit.
        /// </summary>
        public static bool Init()
        {
            try
            {
                scal = BizScale.GetInstance();
                scal.Initilize();

                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("bz sca init " + ex.Message);
                MessageBox.Show("初始化碧彩XC100计价秤失败！请确定这台电脑已安装RIK和OPOS_CCOs软件。", RetailGlobal.AppTitle);
            }
            return false;
        }

        /// <summary>
        /// Disposes the scale but keeps the static reference; IsInit then reflects the disposed
        /// object's own flag.
        /// </summary>
        public static bool Dispos()
        {
            try
            {
                if (scal != null)
                {
                    scal.Dispose();
                }

                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("bz sca Dispos " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 去皮
        /// </summary>
        public static void SetTare()
        {
            // Example: a reading of 1.2 stores Tare 1200 and sends 1200 to the device.
            // Convert.ToInt32 rounds halves to even, so 0.2345 gives 234.5, which becomes 234.
            if (IsInit)
            {
                Tare = scal.GetCurrentWeight() * 1000;
                scal.Tare = Convert.ToInt32(Tare);
            }
        }

        /// <summary>
        /// 清除 去皮
        /// </summary>
        public static void ClearTare()
        {
            if (IsInit)
            {
                Tare = (decimal)0.00;
                scal.Tare = 0;
                // After clearing tare, it zeros the scale only if the current reading is low
                // enough for ClearScale.
                ClearScale();
            }
        }

        /// <summary>
        /// 计价秤置零
        /// </summary>
        public static void ClearScale()
        {
            if (IsInit)
            {
                decimal ret = scal.GetCurrentWeight();
                // Zeroing happens only below 0.15. For example, 0.10 is zeroed, while 0.15 or more
                // leaves the zero point unchanged.
                if (ret < 0.15m)
                {
                    scal.ZeroScale();
                }
            }
        }

        /// <summary>
        /// 0:NORMAL IPTASC the Scale has no problem
        /// 1:OVERLOAD IPTOPS the weight on the scale is too heavy
        /// 2:FIRST_MEASUREMENT IPTFMSRS a first measurement is in process
        /// 3:NEGATIVE IPTNSTS the weight on the scale is minus
        /// 4:ZERO_REQUEST IPTZRQS the zero point
        /// </summary>
        public static int GetState()
        {
            if (IsInit)
            {
                return scal.GetCurrentScaleState();
            }
            // Returning 0 when not initialised is indistinguishable from the NORMAL state.
            return 0;
        }

        /// <summary>
        /// 皮重
        /// </summary>
        public static decimal GetTare()
        {
            if (IsInit)
            {
                // Converts the stored thousandths back, so 1200 returns 1.2.
                return Tare / 1000;
            }
            return 0;
        }

        /// <summary>
        /// 净重
        /// </summary>
        public static decimal GetWeight()
        {
            if (IsInit)
            {
                return scal.GetCurrentWeight();
            }
            return 0;
        }
    }
}
