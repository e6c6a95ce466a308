/*
 * Data object for the begin-submit step that reads the balance from the main form on each access,
 * so SetFrm or GetFrm must run first.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    public class KezhiBeginSubmitDTO : KezhiFrmMainDTO, IKezhiCurrDTO
    {
        public KezhiBeginSubmitDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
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
