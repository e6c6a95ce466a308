
/*
 * IKezhiGfunc supplies cashier grant checks and flow and random numbers. IKezhiGlobalDTO bundles
 * it with the retail settings, promotion helper, common methods, value converters, logging, member
 * level and settlement callback.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    #region IKezhiGtFunc
    /// <summary>
    /// 通用全局函数
    /// </summary>
    public interface IKezhiGfunc
    {
        /// <summary>
        /// cashierNo and msgString are passed by ref, so the implementation can replace the cashier
        /// number and write a message back for the caller.
        /// </summary>
        bool PosCheckGrant(ref string cashierNo, int KzUse, ref string msgString);
        string GetFlowNo();
        string GetRandNo();
        void SetFlowNo();
    }
    #endregion

    #region IKezhiGlobalDTO
    /// <summary>
    /// 刻之全局方法的接口
    /// </summary>
    public interface IKezhiGlobalDTO
    {
        bool IsInitMandatory { get; }
        SysVersions Version { get; }
        IKezhiGfunc KezhiGFunc { get; }
        IKezhiRetailGlobal KezhiGlobal { get; }
        IKezhiPromotionHelper KezhiPromHelper { get; }
        IKezhiCommonMethod KezhiCommon { get; }
        IKezhiSIString KezhiSIStr { get; }
        WriteLogHandler WriteLog { get; }
        KzMemberLevel Lv { get; }
        KezhiSettHandler KezhiSettCallback { get; }
    }
    #endregion
}
