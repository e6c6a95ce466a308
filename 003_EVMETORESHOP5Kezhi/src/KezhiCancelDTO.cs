/*
 * Carries cancel-settlement data: a balance the caller sets, which is not read from the main form,
 * plus an optional pay form stored by SetPay.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 取消结算
    /// </summary>
    public class KezhiCancelDTO : KezhiFrmMainDTO
    {
        public KezhiCancelDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }


        /// <summary>
        /// 余额
        /// </summary>
        public decimal BalancePayAmt { get; set; }

        protected IFrmPay frmPay { get; private set; }

        /// <summary>
        /// Calling it with no argument clears the stored pay form.
        /// </summary>
        public void SetPay(IFrmPay pay = null)
        {
            frmPay = pay;
        }
    }
}
