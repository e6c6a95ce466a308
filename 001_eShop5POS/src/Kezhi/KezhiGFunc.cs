/*
 * Forwards Kezhi calls to Gfunc for grant checks and flow or random numbers.
 */
using System;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS.Kezhi
{
    /// <summary>
    /// POS组件
    /// </summary>
    public class KezhiGFunc : IKezhiGfunc
    {
        public bool PosCheckGrant(ref string cashierNo, int KzUse, ref string msgString)
        {
            // KzUse is parsed from its decimal text, so the number maps to the PosGrant member
            // that has that value.
            var pos = (PosGrant)Enum.Parse(typeof(PosGrant), Convert.ToString(KzUse));
            return Gfunc.PosCheckGrant(ref cashierNo, pos, ref msgString);
        }


        public string GetFlowNo()
        {
            return Gfunc.GetFlowNo();
        }

        public string GetRandNo()
        {
            return Gfunc.GetRandNo();
        }


        public void SetFlowNo()
        {
            Gfunc.SetFlowNo();
        }
    }
}
