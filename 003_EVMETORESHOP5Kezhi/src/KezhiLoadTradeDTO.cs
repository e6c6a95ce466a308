/*
 * Trade-loading data object whose balance is read from the main form on each access. In the cancel
 * object, by contrast, the caller sets the balance.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 调单
    /// </summary>
    public class KezhiLoadTradeDTO : KezhiFrmMainDTO, IKezhiCurrDTO
    {
        public KezhiLoadTradeDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal BalancePayAmt
        {
            get
            {
                return frmMain.BalancePayAmt;
            }
        }
    }
}
