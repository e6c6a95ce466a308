/*
 * Base for the Kezhi data objects. It holds one main-form reference and reads sale state through
 * it, so each derived object sees the form's current values rather than a stored copy. The form is
 * attached by SetFrm or copied from another object by GetFrm. Until then, any member that reads
 * frmMain throws a NullReferenceException. The flow-number members call Gfunc instead and do not
 * need the form.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 仅含frmMain的数据类
    /// </summary>
    public class KezhiFrmMainDTO: KezhiBaseDTO
    {
        public KezhiFrmMainDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {
        }

        /// <summary>
        /// The private setter stops derived classes from assigning it directly; they must use
        /// SetFrm or GetFrm.
        /// </summary>
        protected IFrmMain frmMain { get; private set; }

        /// <summary>
        /// Json.NET skips this property, so a serialized DTO leaves out the form.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 主界面
        /// </summary>
        public IFrmMain FrmMain
        {
            get
            {
                return this.frmMain;
            }
        }

        public void SetFrm(IFrmMain frm)
        {
            frmMain = frm;
        }

        /// <summary>
        /// Copies the other object's form reference so both objects point to the same form; the
        /// form itself is not cloned.
        /// </summary>
        public void GetFrm(KezhiFrmMainDTO kz)
        {
            this.frmMain = kz.frmMain;
        }

        /// <summary>
        /// 当前销售流水号
        /// </summary>
        public string CurrentFlowNo
        {
            // Gives the same value as GetFlowNo, because both ask Gfunc on every call.
            get
            {
                return Gfunc.GetFlowNo();
            }
        }

        /// <summary>
        /// 创建销售流水
        /// </summary>
        /// <returns></returns>
        public It_rm_saleflow CreateSaleFlowHandler()
        {
            return frmMain.CreateSaleFlow();
        }

        public string GetFlowNo()
        {
            return Gfunc.GetFlowNo();
        }

        public MemberKeZhiDTO GetMemberKeZhi()
        {
            return frmMain.MemberKeZhi;
        }

        public decimal GetTotalPayedAmt()
        {
            return frmMain.GetTotalPayedAmt();
        }

        public It_rm_ret_info GetRetInfo()
        {
            return frmMain.RetInfo;
        }

        public char GetCurSaleWay()
        {
            return frmMain.GetCurSaleWay();
        }

        public bool GetIsReturnBySheet()
        {
            return frmMain.IsReturnBySheet;
        }

        public bool GetIsSale()
        {
            return frmMain.GetCurSaleWay() == PosSaleWay.Sale;
        }

        public bool GetIsReturn()
        {
            return frmMain.GetCurSaleWay() == PosSaleWay.Return;
        }

        public bool GetIsCHA()
        {
            // True only when the sale way is Sale and the return-by-sheet flag is also set. For
            // example, sale way Return gives false whatever the flag holds.
            return GetCurSaleWay() == PosSaleWay.Sale && GetIsReturnBySheet();
        }

        public int GetPosState()
        {
            return frmMain.GetPosState();
        }

        /// <summary>
        /// 获得销售流水集合
        /// </summary>
        /// <returns></returns>
        public List<It_rm_saleflow> GetListSaleFlow()
        {
            // Returns the list that the form's property gives; no copy is made here.
            return frmMain.ListSaleFlow;
        }

        public List<It_rm_payflow> GetPayList()
        {
            return frmMain.ListPayFlow;
        }

        public void SetNeedSpecial(bool bools)
        {
            // Writes straight to the form's NeedSpecial flag.
            frmMain.NeedSpecial = bools;
        }

        /// <summary>
        /// Virtual so that the pay and return objects can also show the message on their pay form.
        /// </summary>
        public virtual void ShowMessage(string message)
        {
            frmMain.ShowMessage(message);
        }

        public bool IsVipSale()
        {
            return frmMain.VipSaleState;
        }

        /// <summary>
        /// 是否客指会员销售
        /// </summary>
        /// <returns></returns>
        public bool IsKzVipSale()
        {
            // A Kezhi member sale only means the form holds a MemberKeZhi object. This differs
            // from IsVipSale, which reads the form's VipSaleState flag.
            return this.frmMain.MemberKeZhi != null;
        }

        public It_rm_vip_info GetVipInfo()
        {
            return frmMain.VipInfo;
        }
    }
}
