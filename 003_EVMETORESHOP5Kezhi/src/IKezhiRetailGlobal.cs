/*
 * Contracts through which this module reaches the host's data and configuration. IKezhiPosBll
 * covers local work: system parameters, saving a settled bill, looking up return sources and
 * return pays, promotion masters, sales staff rates and names, VIP discounts and Kezhi flags.
 * IKezhiRetailGlobal exposes it alongside IKezhiServerBll and the store, counter, cashier, shift
 * and mode settings. Only EnableNewPayKeZhi and KzVipOffline are writable.
 */
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.ESHOP5.Kezhi
{
    #region IKezhiPosBll
    /// <summary>
    /// 刻之数据处理类
    /// </summary>
    public interface IKezhiPosBll
    {
        string GetSysParm(string sys_var_id);


        /// <summary>
        /// 保存结算信息
        /// </summary>
        void SavePosBill(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operid, It_rm_vip_info vip, List<It_rm_saleflow> listSaleflow, List<It_rm_payflow> listPayflow);

        DataTable GetListJcItemData(List<string> itemNoList);

        string GetReturnSrcFlowNoByKezhiCode(string returnSrcFlowNo);

        /// <summary>
        /// returnSrcFlowNoNew is passed by ref, so the implementation can hand back a replacement
        /// source flow number along with the pay lines.
        /// </summary>
        List<It_rm_payflow> GetReturnPay(string branchNo, string returnSrcFlowNo, ref string returnSrcFlowNoNew);
        List<It_rm_plan_master> GetPromoteMasterByPlanNo(List<string> lstPlans);
        decimal GetSalerSaleRate(string saleman);

        List<It_rm_vipday_itemcls> GetVipDayClsDiscount();

        DataRow GetVipType(string levelCode);

        void UpdateKzFlag(string flowNo, string kzNo, string flag);
        /// <summary>
        /// 获取导购员姓名
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        string GetSalerName(string saleMan);
    }


    #endregion

    #region IKezhiRetailGlobal
    /// <summary>
    /// 单据中台配置
    /// </summary>
    public interface IKezhiRetailGlobal
    {
        IKezhiPosBll Bll { get; }
        IKezhiServerBll ServerBll { get; }
        string CashierNo { get; }
        int KzUse { get; }
        string AppTitle { get; }
        bool IsConnectonServer { get; }
        string StoreNo { get; }
        string CounterNo { get; }
        string BranchNo { get; }
        string PosId { get; }
        string SaleMan { get; }
        string ShiftNumber { get; }
        string CashierName { get; }
        string Vipday_discount { get; }
        /// <summary>
        /// This setter is what KezhiSysVarDTO's EnableNewPayKeZhi setter forwards to, and
        /// KzVipOffline works the same way.
        /// </summary>
        bool EnableNewPayKeZhi { get; set; }
        bool KzVipOffline { get; set; }
    }
    #endregion
}
