/*
 * Read-only view of the current sale: checks for sale, return and return by sheet, Kezhi member
 * and VIP details, flow number, sale and pay lines, and remaining balance.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
    #region IKezhiCurrDTO
    /// <summary>
    /// 刻之当前DTO的接口定义
    /// </summary>
    public interface IKezhiCurrDTO
    {
        bool GetIsReturn();
        bool GetIsSale();
        bool IsKzVipSale();
        MemberKeZhiDTO GetMemberKeZhi();
        bool GetIsReturnBySheet();
        It_rm_ret_info GetRetInfo();
        bool IsVipSale();
        It_rm_vip_info GetVipInfo();
        string GetFlowNo();
        List<It_rm_saleflow> GetListSaleFlow();
        decimal BalancePayAmt { get; }
        List<It_rm_payflow> GetPayList();
    }
    #endregion
}
