/*
 * Self-delivery data object that holds a DeliveryGoodsAsMember field set by the caller and creates
 * pay-flow records through the main form rather than a pay form.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 自提
    /// </summary>
    public class KezhiPosSelfDeliveryDTO : KezhiFrmMainDTO
    {
        public DeliveryGoodsAsMember DeliveryGoodsAsMember;

        public KezhiPosSelfDeliveryDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        public It_rm_payflow CreatePayFlowHandler()
        {
            return frmMain.CreatePayFlow();
        }
    }
}
