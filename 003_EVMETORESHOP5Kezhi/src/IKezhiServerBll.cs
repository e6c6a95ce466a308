/*
 * Server-side calls: function check, barcode lookup, saving stock from a sale table, and
 * connection test.
 */
using System.Data;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 依赖服务器的访问
    /// </summary>
    public interface IKezhiServerBll
    {
        bool KZFunCheck();
        DataTable GetItemBarCodeInfo(string itemNo, string itemBarCode, string branchNo, bool blEmpty);
        bool SavePosJcItemStock(DataTable dtSale, bool isJC);
        bool TestConnection();
    }
}
