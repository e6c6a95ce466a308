using System;
using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    public partial class PosService
    {
        [SoapDocumentMethod(Ns + "GetConnection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetConnection()
        {
            return (string)this.Invoke("GetConnection", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetDBSystemValue", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDBSystemValue(string systemId, string strSystemValue)
        {
            return (string)this.Invoke("GetDBSystemValue", new object[] { systemId, strSystemValue })[0];
        }

        [SoapDocumentMethod(Ns + "GetDYSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public t_pm_sheet_master GetDYSheet(string SheetNO, ref DataTable DetailList)
        {
            object[] results = this.Invoke("GetDYSheet", new object[] { SheetNO, DetailList });
            DetailList = (DataTable)results[1];
            return (t_pm_sheet_master)results[0];
        }

        [SoapDocumentMethod(Ns + "GetDepositQuery", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetDepositQuery(string branch_no, string flow_no, string state)
        {
            return (DataTable)this.Invoke("GetDepositQuery", new object[] { branch_no, flow_no, state })[0];
        }

        [SoapDocumentMethod(Ns + "GetDicSerTime", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetDicSerTime()
        {
            return (DataTable)this.Invoke("GetDicSerTime", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetDrawInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetDrawInfo()
        {
            return (DataSet)this.Invoke("GetDrawInfo", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetDriverList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetDriverList(string keyword, string branchNo, string operId)
        {
            return (DataTable)this.Invoke("GetDriverList", new object[] { keyword, branchNo, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetEshop5VipBillFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetEshop5VipBillFlow(string cardID, bool isVipManageByArea, string branchNo, string startDate, string endDate, string itemNo, string cbxConsumeType)
        {
            return (DataTable)this.Invoke("GetEshop5VipBillFlow", new object[] { cardID, isVipManageByArea, branchNo, startDate, endDate, itemNo, cbxConsumeType })[0];
        }

        [SoapDocumentMethod(Ns + "GetEshop5VipBillFlows", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetEshop5VipBillFlows(string cardID, string vipLikeRange, bool isVipManageByArea, string branchNo, string startDate, string endDate, string itemNo, string cbxConsumeType)
        {
            return (DataTable)this.Invoke("GetEshop5VipBillFlows", new object[] { cardID, vipLikeRange, isVipManageByArea, branchNo, startDate, endDate, itemNo, cbxConsumeType })[0];
        }

        [SoapDocumentMethod(Ns + "GetFlowBranchNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetFlowBranchNo(string voucher_no)
        {
            return (string)this.Invoke("GetFlowBranchNo", new object[] { voucher_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetFlowNo(string rdmNo, bool bf)
        {
            return (string)this.Invoke("GetFlowNo", new object[] { rdmNo, bf })[0];
        }

        [SoapDocumentMethod(Ns + "GetFlowNoByMax", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetFlowNoByMax(string branch_no, string pos_id)
        {
            return (int)this.Invoke("GetFlowNoByMax", new object[] { branch_no, pos_id })[0];
        }

        [SoapDocumentMethod(Ns + "GetGZCustomer", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGZCustomer(string strgzcustomer)
        {
            return (DataTable)this.Invoke("GetGZCustomer", new object[] { strgzcustomer })[0];
        }

        [SoapDocumentMethod(Ns + "GetGZCustomerFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGZCustomerFlow(string strgzcustomer)
        {
            return (DataTable)this.Invoke("GetGZCustomerFlow", new object[] { strgzcustomer })[0];
        }

        [SoapDocumentMethod(Ns + "GetGZCustomerNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetGZCustomerNo(string strBranchNo)
        {
            return (string)this.Invoke("GetGZCustomerNo", new object[] { strBranchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetGZHCustomer", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGZHCustomer(string strWhere)
        {
            return (DataTable)this.Invoke("GetGZHCustomer", new object[] { strWhere })[0];
        }

        [SoapDocumentMethod(Ns + "GetGZNotPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetGZNotPay(string card_no, string branch_no)
        {
            return (decimal)this.Invoke("GetGZNotPay", new object[] { card_no, branch_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetGZSaleFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGZSaleFlow(string flowNos)
        {
            return (DataTable)this.Invoke("GetGZSaleFlow", new object[] { flowNos })[0];
        }

        [SoapDocumentMethod(Ns + "GetGZVipAllAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetGZVipAllAmt(string cardID)
        {
            return (decimal)this.Invoke("GetGZVipAllAmt", new object[] { cardID })[0];
        }

        [SoapDocumentMethod(Ns + "GetGiftCertInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGiftCertInfo(string strGiftCertNo)
        {
            return (DataTable)this.Invoke("GetGiftCertInfo", new object[] { strGiftCertNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetGiftCertInfoBySaleFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGiftCertInfoBySaleFlowNo(string saleFlowNo)
        {
            return (DataTable)this.Invoke("GetGiftCertInfoBySaleFlowNo", new object[] { saleFlowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetGiftCertInfoList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGiftCertInfoList(string flowNo, string cardId)
        {
            return (DataTable)this.Invoke("GetGiftCertInfoList", new object[] { flowNo, cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetGiftInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public t_rm_gift_certificate GetGiftInfo(string giftNo)
        {
            return (t_rm_gift_certificate)this.Invoke("GetGiftInfo", new object[] { giftNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetGiftInfoDataSet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetGiftInfoDataSet(string giftNo)
        {
            return (DataSet)this.Invoke("GetGiftInfoDataSet", new object[] { giftNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetGiftNewOther", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGiftNewOther(string card_id)
        {
            return (DataTable)this.Invoke("GetGiftNewOther", new object[] { card_id })[0];
        }

        [SoapDocumentMethod(Ns + "GetGoodsByVip", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGoodsByVip(string branchNo, decimal vipNum)
        {
            return (DataTable)this.Invoke("GetGoodsByVip", new object[] { branchNo, vipNum })[0];
        }

        [SoapDocumentMethod(Ns + "GetGuideClsList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGuideClsList(string keyword, string operId)
        {
            return (DataTable)this.Invoke("GetGuideClsList", new object[] { keyword, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetGuideInfoByNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGuideInfoByNo(string guide_no)
        {
            return (DataTable)this.Invoke("GetGuideInfoByNo", new object[] { guide_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetGuideList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetGuideList(string keyword, string branchNo, string operId)
        {
            return (DataTable)this.Invoke("GetGuideList", new object[] { keyword, branchNo, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetHistoryFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetHistoryFlowNo(bool bMaxOrMin, string branchNo, string posId, string flowNo)
        {
            return (string)this.Invoke("GetHistoryFlowNo", new object[] { bMaxOrMin, branchNo, posId, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetHistorySaleAmtAndSaleCount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetHistorySaleAmtAndSaleCount(string startDate, string endDate)
        {
            return (DataTable)this.Invoke("GetHistorySaleAmtAndSaleCount", new object[] { startDate, endDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemBarCodeInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetItemBarCodeInfo(string itemNo, string itemBarCode, string branchNo, bool blEmpty)
        {
            return (DataTable)this.Invoke("GetItemBarCodeInfo", new object[] { itemNo, itemBarCode, branchNo, blEmpty })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemBarCodeInfoValidDate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetItemBarCodeInfoValidDate(string itemNo, string itemBarCode, string branchNo, bool blEmpty)
        {
            return (DataTable)this.Invoke("GetItemBarCodeInfoValidDate", new object[] { itemNo, itemBarCode, branchNo, blEmpty })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemBarcodeStockQty", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetItemBarcodeStockQty(string branchNo, string itemNo, string barcode)
        {
            return (decimal)this.Invoke("GetItemBarcodeStockQty", new object[] { branchNo, itemNo, barcode })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemBrandNames", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetItemBrandNames(string items)
        {
            return (string)this.Invoke("GetItemBrandNames", new object[] { items })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemClassNames", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetItemClassNames(string items)
        {
            return (string)this.Invoke("GetItemClassNames", new object[] { items })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemDaysum", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetItemDaysum(string branchNo, string itemNo)
        {
            return (decimal)this.Invoke("GetItemDaysum", new object[] { branchNo, itemNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemNames", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetItemNames(string items)
        {
            return (string)this.Invoke("GetItemNames", new object[] { items })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemStockQty", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetItemStockQty(string branchNo, string itemNo)
        {
            return (decimal)this.Invoke("GetItemStockQty", new object[] { branchNo, itemNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemStockQueryByKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetItemStockQueryByKey(string stockNo, string keyQuery, string cashierNo)
        {
            return (DataTable)this.Invoke("GetItemStockQueryByKey", new object[] { stockNo, keyQuery, cashierNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetItemSupSaleWay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetItemSupSaleWay(string branchNo, string itemNo)
        {
            return (string)this.Invoke("GetItemSupSaleWay", new object[] { branchNo, itemNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetJCData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJCData(string flowNo)
        {
            return (DataTable)this.Invoke("GetJCData", new object[] { flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetJKSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJKSheet(string sheet_no, string approve_flag, string sell_sdate, string sell_edate, decimal lowest_amt, string oper_sdate, string oper_edate, string branch_no, string oper_id)
        {
            return (DataTable)this.Invoke("GetJKSheet", new object[] { sheet_no, approve_flag, sell_sdate, sell_edate, lowest_amt, oper_sdate, oper_edate, branch_no, oper_id })[0];
        }

        [SoapDocumentMethod(Ns + "GetJKSheetDetail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public eShop5POS.t_rm_payin_master GetJKSheetDetail(string sheet_no, ref DataTable detail)
        {
            object[] results = this.Invoke("GetJKSheetDetail", new object[] { sheet_no, detail });
            detail = (DataTable)results[1];
            return (eShop5POS.t_rm_payin_master)results[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiPlanInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public t_rm_vip_storedinfo GetJiCiPlanInfo(string server_no)
        {
            return (t_rm_vip_storedinfo)this.Invoke("GetJiCiPlanInfo", new object[] { server_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiPlanInfoDt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiCiPlanInfoDt(string server_no)
        {
            return (DataTable)this.Invoke("GetJiCiPlanInfoDt", new object[] { server_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiPlanList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiCiPlanList(string serverId, string branchNo)
        {
            return (DataTable)this.Invoke("GetJiCiPlanList", new object[] { serverId, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiSheetInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public t_rm_vip_stored GetJiCiSheetInfo(string sheet_no)
        {
            return (t_rm_vip_stored)this.Invoke("GetJiCiSheetInfo", new object[] { sheet_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiSheetList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiCiSheetList(string sheetNo, string telNo, string custNo, int approveFlag, DateTime startDate, DateTime endDate)
        {
            return (DataTable)this.Invoke("GetJiCiSheetList", new object[] { sheetNo, telNo, custNo, approveFlag, startDate, endDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiSheetListByBranchNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiCiSheetListByBranchNo(string branchno, string sheetNo, string telNo, string custNo, int approveFlag, DateTime startDate, DateTime endDate)
        {
            return (DataTable)this.Invoke("GetJiCiSheetListByBranchNo", new object[] { branchno, sheetNo, telNo, custNo, approveFlag, startDate, endDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiType", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiCiType()
        {
            return (DataTable)this.Invoke("GetJiCiType", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetJiCiYearDaySum", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiCiYearDaySum(string custno)
        {
            return (DataTable)this.Invoke("GetJiCiYearDaySum", new object[] { custno })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiciSheetList2JiCiConsume", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiciSheetList2JiCiConsume(string qTxt, bool zero, string branchNo)
        {
            return (DataTable)this.Invoke("GetJiciSheetList2JiCiConsume", new object[] { qTxt, zero, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetJiciSheetQuickJiCiConsume", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetJiciSheetQuickJiCiConsume(string qTxt, bool zero, string jcNo)
        {
            return (DataTable)this.Invoke("GetJiciSheetQuickJiCiConsume", new object[] { qTxt, zero, jcNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetLastVipPrice", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetLastVipPrice(string item_no, string vip_no)
        {
            return (decimal)this.Invoke("GetLastVipPrice", new object[] { item_no, vip_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetLicenseV", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetLicenseV()
        {
            return (string)this.Invoke("GetLicenseV", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetListJCSaleFlowNoNLimitBranchNoRdmNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListJCSaleFlowNoNLimitBranchNoRdmNo(string flowNo, bool isrdmNo)
        {
            return (DataTable)this.Invoke("GetListJCSaleFlowNoNLimitBranchNoRdmNo", new object[] { flowNo, isrdmNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetListJCSaleFlowRdmNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListJCSaleFlowRdmNo(string storeNo, string flowNo, bool isrdmNo)
        {
            return (DataTable)this.Invoke("GetListJCSaleFlowRdmNo", new object[] { storeNo, flowNo, isrdmNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetListPayFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListPayFlow(string storeNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetListPayFlow", new object[] { storeNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetListRetSaleFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListRetSaleFlow(string storeNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetListRetSaleFlow", new object[] { storeNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetListSaleFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListSaleFlow(string storeNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetListSaleFlow", new object[] { storeNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetListVipCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListVipCard(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo, bool isVipLike, string vipLikeRange, bool isAll)
        {
            return (DataTable)this.Invoke("GetListVipCard", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo, isVipLike, vipLikeRange, isAll })[0];
        }

        [SoapDocumentMethod(Ns + "GetListVipCardAlone", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListVipCardAlone(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo, bool isVipLike, string vipLikeRange, bool isAll)
        {
            return (DataTable)this.Invoke("GetListVipCardAlone", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo, isVipLike, vipLikeRange, isAll })[0];
        }

        [SoapDocumentMethod(Ns + "GetListVipCardForBranch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetListVipCardForBranch(string cardId)
        {
            return (string)this.Invoke("GetListVipCardForBranch", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetListVipCardNotStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListVipCardNotStatus(string cardNo, int vipFlag, string vipAccDctType, string branchNo, bool isVipLike, string vipLikeRange)
        {
            return (DataTable)this.Invoke("GetListVipCardNotStatus", new object[] { cardNo, vipFlag, vipAccDctType, branchNo, isVipLike, vipLikeRange })[0];
        }

        [SoapDocumentMethod(Ns + "GetListVipHealthInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetListVipHealthInfo(string card_id)
        {
            return (DataTable)this.Invoke("GetListVipHealthInfo", new object[] { card_id })[0];
        }

        [SoapDocumentMethod(Ns + "GetMacAddr", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetMacAddr(string branchNo, string posId, string macAddr)
        {
            return (DataTable)this.Invoke("GetMacAddr", new object[] { branchNo, posId, macAddr })[0];
        }

        [SoapDocumentMethod(Ns + "GetMailMsgInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetMailMsgInfo(string branchNo, string msgOper)
        {
            return (DataTable)this.Invoke("GetMailMsgInfo", new object[] { branchNo, msgOper })[0];
        }

        [SoapDocumentMethod(Ns + "GetMaxSaleflow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetMaxSaleflow(string branchNO, string PosID)
        {
            return (string)this.Invoke("GetMaxSaleflow", new object[] { branchNO, PosID })[0];
        }

        [SoapDocumentMethod(Ns + "GetMemberGotCertNums", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetMemberGotCertNums(string card_id, string certCode)
        {
            return (int)this.Invoke("GetMemberGotCertNums", new object[] { card_id, certCode })[0];
        }

        [SoapDocumentMethod(Ns + "GetMemberGotCertNumsForAll", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetMemberGotCertNumsForAll(string card_id, string certCode)
        {
            return (int)this.Invoke("GetMemberGotCertNumsForAll", new object[] { card_id, certCode })[0];
        }

        [SoapDocumentMethod(Ns + "GetMemberUsedCertNums", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetMemberUsedCertNums(string card_id, string certCode)
        {
            return (int)this.Invoke("GetMemberUsedCertNums", new object[] { card_id, certCode })[0];
        }

        [SoapDocumentMethod(Ns + "GetMemberUsedNumFromGift", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetMemberUsedNumFromGift(string certCode, string gNos)
        {
            return (int)this.Invoke("GetMemberUsedNumFromGift", new object[] { certCode, gNos })[0];
        }

        [SoapDocumentMethod(Ns + "GetMombabySpecInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public t_rm_vip_info_spec_mombaby GetMombabySpecInfo(string vipCardId)
        {
            return (t_rm_vip_info_spec_mombaby)this.Invoke("GetMombabySpecInfo", new object[] { vipCardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetNarratorList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetNarratorList(string keyword, string branchNo, string operId)
        {
            return (DataTable)this.Invoke("GetNarratorList", new object[] { keyword, branchNo, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetNewCardSendCouponInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetNewCardSendCouponInfo(string cardId)
        {
            return (DataTable)this.Invoke("GetNewCardSendCouponInfo", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetOldSaleFlowNew", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetOldSaleFlowNew(string vipType, string card_id)
        {
            return (DataTable)this.Invoke("GetOldSaleFlowNew", new object[] { vipType, card_id })[0];
        }

        [SoapDocumentMethod(Ns + "GetOneVipComflag", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetOneVipComflag(string cardId)
        {
            return (string)this.Invoke("GetOneVipComflag", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetOrderCust", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetOrderCust(string filter, string branchno, string custtype, bool isMult)
        {
            return (DataTable)this.Invoke("GetOrderCust", new object[] { filter, branchno, custtype, isMult })[0];
        }

        [SoapDocumentMethod(Ns + "GetOtherPosMac", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetOtherPosMac(string posId, string posMac)
        {
            return (string)this.Invoke("GetOtherPosMac", new object[] { posId, posMac })[0];
        }

        [SoapDocumentMethod(Ns + "GetPayCash", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetPayCash(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            return (DataSet)this.Invoke("GetPayCash", new object[] { branchNo, cashierId, dtFrom, dtTo })[0];
        }

        [SoapDocumentMethod(Ns + "GetPayFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPayFlow(string flowNO)
        {
            return (DataTable)this.Invoke("GetPayFlow", new object[] { flowNO })[0];
        }

        [SoapDocumentMethod(Ns + "GetPayFlowDetails", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPayFlowDetails(string branchNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetPayFlowDetails", new object[] { branchNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetPayMethodValidity", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetPayMethodValidity()
        {
            return (string)this.Invoke("GetPayMethodValidity", new object[0])[0];
        }
    }
}
