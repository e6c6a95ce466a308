/*
 * Defines download progress states and the POS data-layer contract for opening and closing the
 * database, reading sync break points and system or sale parameters, clearing item, grant and VIP
 * data, and importing data from a SQLite file given by path. Each import takes that path plus a
 * boolean flag; a few also take a timestamp or break-point string.
 */
using System;
using System.Collections.Generic;

namespace eShop5POS.Download
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// No member has value 2; End is 3 and Finish is 4, so convert by name or explicit value,
        /// never by position.
        /// </summary>
        None = 0,
        Start = 1,
        End = 3,
        Finish = 4
    }

    public interface IPosBll
    {
        bool CheckDB();
        void CleanItemInfo();
        void CleanOperGrant();
        void CleanVipInfo();
        void CleanVipInfoSpecMombaby();
        void CleanVipPlusInfo();
        void CleanVipPlusPrice();
        void ClearZipFile(string path, string branchNo, string posId, string tableName);
        /// <summary>
        /// Two break-point readers: one per branch and POS returning long values, one parameterless
        /// returning strings; GetDateBreakPoint narrows to one table and returns a DateTime.
        /// </summary>
        Dictionary<string, long> GetBreakPoint(string branchNo, string posId);
        Dictionary<string, string> GetBreakPoint_New();
        DateTime GetDateBreakPoint(string branchNo, string posId, string tableName);
        Dictionary<string, string> GetSaleParameters(string branchNo);
        Dictionary<string, string> GetSysParameters();
        string GetSysParm(string varId);
        /// <summary>
        /// The second overload adds a fallback string, defstr, alongside the variable id.
        /// </summary>
        string GetSystemVarValue(string sysVarId);
        string GetSystemVarValue(string sysVarId, string defstr);
        void ImportBaseCode(string sqliteFile, bool isAll);
        void ImportBranchInfo(string sqliteFile, bool isGetAll);
        void ImportBranchItemInfo(string sqliteFile, bool isGetAll);
        void ImportCashierInfo(string sqliteFile, bool isAll);
        void ImportCM_Data_New(string sqliteFile, bool isAll);
        void ImportItemBarcode(string sqliteFile, bool isGetAll);
        void ImportItemCls(string sqliteFile, bool isGetAll);
        void ImportItemComb(string sqliteFile, bool isGetAll);
        void ImportItemElement(string sqliteFile, bool isGetAll);
        /// <summary>
        /// ImportItemInfo and ImportVipInfo carry an extra string (maxTS, breakpoint) beyond the
        /// file and flag; their _New variants take only file and flag.
        /// </summary>
        void ImportItemInfo(string sqliteFile, bool isGetAll, string maxTS);
        void ImportItemInfo_New(string sqliteFile, bool isGetAll);
        void ImportItemKitchenPrint(string sqliteFile, bool isGetAll);
        void ImportItemScrap();
        void ImportOper_Data_Grant(string sqliteFile, bool isAll);
        void ImportPaymentInfo(string sqliteFile, bool isAll);
        void ImportPosInfo(string sqliteFile, bool isAll);
        void ImportPromotionRule(string sqliteFile, bool isAll);
        void ImportSysBranchCashierStyle(string sqliteFile, bool isGetAll);
        void ImportSysBranchFormatSupport(string sqliteFile, bool isGetAll);
        void ImportSysParm(string sqliteFile, bool isAll);
        void ImportVipBirthdayPlanInfo(string sqliteFile, bool isGetAll);
        void ImportVipInfo(string sqliteFile, bool isAll, string breakpoint);
        void ImportVipInfo_New(string sqliteFile, bool isAll);
        void ImportVipInfoSpecMombaby_New(string sqliteFile, bool isAll);
        void ImportVipPlusInfo(string sqliteFile, bool isAll);
        void ImportVipPlusPrice(string sqliteFile, bool isAll);
        void ImportVipSpecPrice(string sqliteFile, bool isGetAll);
        void ImportVipTypeInfo(string sqliteFile, bool isAll);
        void SetBranchFormatSupport();
        bool UpdateTrim(string path);
        void dbClose();
        bool dbOpen();
    }
}
