/*
 * Implements IKezhiServerBll by delegating each call to RetailGlobal.ServerBll. Every result
 * therefore comes from whatever server business object RetailGlobal holds at the moment of the
 * call, not from one captured when this object was created.
 */
using System.Data;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS.Kezhi
{
    public class KezhiServerBll : IKezhiServerBll
    {
        public bool KZFunCheck()
        {
           return RetailGlobal.ServerBll.KZFunCheck();
        }

        public DataTable GetItemBarCodeInfo(string itemNo, string itemBarCode, string branchNo, bool blEmpty)
        {
            return RetailGlobal.ServerBll.GetItemBarCodeInfo(itemNo, itemBarCode, branchNo, blEmpty);
        }

        public bool SavePosJcItemStock(DataTable dtSale, bool isJC)
        {
            return RetailGlobal.ServerBll.SavePosJcItemStock(dtSale, isJC);
        }

        public bool TestConnection()
        {
            return RetailGlobal.ServerBll.TestConnection();
        }
    }
}
