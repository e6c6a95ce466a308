using System.Windows.Forms;
using Newtonsoft.Json;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// POS支付状态
    /// </summary>
    public class PosOpState
    {
        /// <summary>
        /// 支付
        /// </summary>
        public static int PAY
        {
            // PAY is a property, not a const, so it cannot be used as a switch case label or an
            // attribute argument.
            get { return 1; }
        }
    }

    /// <summary>
    /// POS销售状态
    /// </summary>
    public class PosSaleWay
    {
        /// <summary>
        /// 销售'A'
        /// </summary>
        public static char Sale
        {
            // These are chars, matching IFrmMain.GetCurSaleWay. Being properties, they cannot
            // serve as case labels.
            get { return 'A'; }
        }

        /// <summary>
        /// 退货'B'
        /// </summary>
        public static char Return
        {
            get { return 'B'; }
        }
    }
}
