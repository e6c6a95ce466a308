using System;
using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    public partial class PosService
    {
        [SoapDocumentMethod(Ns + "GetPayWay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPayWay(string keyword)
        {
            return (DataTable)this.Invoke("GetPayWay", new object[] { keyword })[0];
        }

        [SoapDocumentMethod(Ns + "GetPayWayByWhere", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPayWayByWhere(string where)
        {
            return (DataTable)this.Invoke("GetPayWayByWhere", new object[] { where })[0];
        }

        [SoapDocumentMethod(Ns + "GetPdjSaleflow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPdjSaleflow(string branch_no, string number, DateTime beginDate, DateTime endDate)
        {
            return (DataTable)this.Invoke("GetPdjSaleflow", new object[] { branch_no, number, beginDate, endDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetPlusCurrentMonthAmount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetPlusCurrentMonthAmount(string cardId)
        {
            return (decimal)this.Invoke("GetPlusCurrentMonthAmount", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosCertficateDataTable", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosCertficateDataTable(string certCode, string certNum, string branchNo, out string errMsg)
        {
            object[] results = this.Invoke("GetPosCertficateDataTable", new object[] { certCode, certNum, branchNo });
            errMsg = (string)results[1];
            return (DataTable)results[0];
        }

        [SoapDocumentMethod(Ns + "GetPosCusOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosCusOrder(string flow_no, string branchNo)
        {
            return (DataTable)this.Invoke("GetPosCusOrder", new object[] { flow_no, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosFuncKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosFuncKey()
        {
            return (DataTable)this.Invoke("GetPosFuncKey", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetPosFuncKeys", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosFuncKeys(string branchNo)
        {
            return (DataTable)this.Invoke("GetPosFuncKeys", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosInfoList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosInfoList(string posId, string strWhere)
        {
            return (DataTable)this.Invoke("GetPosInfoList", new object[] { posId, strWhere })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosList()
        {
            return (DataTable)this.Invoke("GetPosList", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetPosLuggageJTHByFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosLuggageJTHByFlowNo(string flow_no)
        {
            return (DataTable)this.Invoke("GetPosLuggageJTHByFlowNo", new object[] { flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosPluKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosPluKey()
        {
            return (DataTable)this.Invoke("GetPosPluKey", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetPosPluKeys", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosPluKeys(string BranchNo)
        {
            return (DataTable)this.Invoke("GetPosPluKeys", new object[] { BranchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosSetting", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetPosSetting(int setType)
        {
            return (byte[])this.Invoke("GetPosSetting", new object[] { setType })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetPosSettings(string branchNo, string posId)
        {
            return (byte[])this.Invoke("GetPosSettings", new object[] { branchNo, posId })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosVersionByFramework", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetPosVersionByFramework(string fileName, bool blFrame4Dot)
        {
            return (string)this.Invoke("GetPosVersionByFramework", new object[] { fileName, blFrame4Dot })[0];
        }

        [SoapDocumentMethod(Ns + "GetPosWOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPosWOrder(string sheet_no, string branchNo)
        {
            return (DataTable)this.Invoke("GetPosWOrder", new object[] { sheet_no, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetPrintJC", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPrintJC(string storeNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetPrintJC", new object[] { storeNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetPromotionPlanQuery", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetPromotionPlanQuery(DateTime beginDate, DateTime endDate, string plan_no, string item_no, string branch_no)
        {
            return (DataTable)this.Invoke("GetPromotionPlanQuery", new object[] { beginDate, endDate, plan_no, item_no, branch_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetProvinceList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetProvinceList(string keyword)
        {
            return (DataTable)this.Invoke("GetProvinceList", new object[] { keyword })[0];
        }

        [SoapDocumentMethod(Ns + "GetReceptionList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetReceptionList(string recepNo, string branchNo, string operId)
        {
            return (DataTable)this.Invoke("GetReceptionList", new object[] { recepNo, branchNo, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetReceptionListByNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetReceptionListByNo(string recepNo, string branchNo, string operId)
        {
            return (DataTable)this.Invoke("GetReceptionListByNo", new object[] { recepNo, branchNo, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetRechargeCertBag", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EVMETOR.Common.t_rm_vip_saveset GetRechargeCertBag(decimal RechareAmt, decimal SendAmt, string branchNo, string vip_type, [XmlElement(IsNullable = true)] decimal? flowId)
        {
            return (EVMETOR.Common.t_rm_vip_saveset)this.Invoke("GetRechargeCertBag", new object[] { RechareAmt, SendAmt, branchNo, vip_type, flowId })[0];
        }

        [SoapDocumentMethod(Ns + "GetRechargeSent", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetRechargeSent(decimal rechareAmt, decimal sendmoney, string cardType, string branchNo, decimal realAmt)
        {
            return (DataSet)this.Invoke("GetRechargeSent", new object[] { rechareAmt, sendmoney, cardType, branchNo, realAmt })[0];
        }

        [SoapDocumentMethod(Ns + "GetRechargeSentAcc", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetRechargeSentAcc(decimal RechareAmt, decimal SendAcc, string branchNo, string vip_type, decimal flowId)
        {
            return (decimal)this.Invoke("GetRechargeSentAcc", new object[] { RechareAmt, SendAcc, branchNo, vip_type, flowId })[0];
        }

        [SoapDocumentMethod(Ns + "GetRechargeSentAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetRechargeSentAmt(decimal RechareAmt, string branchNo, string vip_type)
        {
            return (decimal)this.Invoke("GetRechargeSentAmt", new object[] { RechareAmt, branchNo, vip_type })[0];
        }

        [SoapDocumentMethod(Ns + "GetRechargeSentCnt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetRechargeSentCnt(decimal RechareAmt, decimal SendAcc, string branchNo, string vip_type, decimal flowId)
        {
            return (decimal)this.Invoke("GetRechargeSentCnt", new object[] { RechareAmt, SendAcc, branchNo, vip_type, flowId })[0];
        }

        [SoapDocumentMethod(Ns + "GetRechargeSet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EVMETOR.Common.t_rm_vip_saveset GetRechargeSet(decimal RechareAmt, decimal SendAmt, string branchNo, string vip_type, decimal flowId)
        {
            return (EVMETOR.Common.t_rm_vip_saveset)this.Invoke("GetRechargeSet", new object[] { RechareAmt, SendAmt, branchNo, vip_type, flowId })[0];
        }

        [SoapDocumentMethod(Ns + "GetRecordGuideByNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetRecordGuideByNo(string record_no)
        {
            return (DataTable)this.Invoke("GetRecordGuideByNo", new object[] { record_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetRecordListWithGuide", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetRecordListWithGuide(string keyword, string branchNo, string operId, string operDate)
        {
            return (DataTable)this.Invoke("GetRecordListWithGuide", new object[] { keyword, branchNo, operId, operDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetRecordNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetRecordNo(string branchNo)
        {
            return (string)this.Invoke("GetRecordNo", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetRecordSheetList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetRecordSheetList(string keyword, string branchNo, string operId, string operDate)
        {
            return (DataTable)this.Invoke("GetRecordSheetList", new object[] { keyword, branchNo, operId, operDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetRentProject", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetRentProject(string branchNo)
        {
            return (DataTable)this.Invoke("GetRentProject", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetRentProjectByFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetRentProjectByFlowNo(string flowNo, string card_no)
        {
            return (DataTable)this.Invoke("GetRentProjectByFlowNo", new object[] { flowNo, card_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetReturnPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetReturnPay(string branchNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetReturnPay", new object[] { branchNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetReturnSaleFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetReturnSaleFlow(string branchNo, string flowNo, string itemNo)
        {
            return (DataTable)this.Invoke("GetReturnSaleFlow", new object[] { branchNo, flowNo, itemNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetReversibleSavList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetReversibleSavList(string cardId)
        {
            return (DataTable)this.Invoke("GetReversibleSavList", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetSOrderByWhere", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetSOrderByWhere(string branchNo, string strwhere, bool isLoadAll)
        {
            return (DataSet)this.Invoke("GetSOrderByWhere", new object[] { branchNo, strwhere, isLoadAll })[0];
        }

        [SoapDocumentMethod(Ns + "GetSOrderByWhereNew", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetSOrderByWhereNew(string branchNo, string strwhere, bool isLoadAll)
        {
            return (DataSet)this.Invoke("GetSOrderByWhereNew", new object[] { branchNo, strwhere, isLoadAll })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleFlowByAmount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetSaleFlowByAmount(string flowNo)
        {
            return (decimal)this.Invoke("GetSaleFlowByAmount", new object[] { flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleFlowByFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleFlowByFlow(string flow_no)
        {
            return (DataTable)this.Invoke("GetSaleFlowByFlow", new object[] { flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleFlowByKZVips", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleFlowByKZVips(string branch_no, string mobile, string startDate, string endDate)
        {
            return (DataTable)this.Invoke("GetSaleFlowByKZVips", new object[] { branch_no, mobile, startDate, endDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleFlowByVips", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleFlowByVips(string branch_no, string card_id, string startDate, string endDate)
        {
            return (DataTable)this.Invoke("GetSaleFlowByVips", new object[] { branch_no, card_id, startDate, endDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleFlowGatherWeb", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleFlowGatherWeb(string branchNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetSaleFlowGatherWeb", new object[] { branchNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleFlowInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleFlowInfo(string branchNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetSaleFlowInfo", new object[] { branchNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleReturnList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleReturnList(string storeNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetSaleReturnList", new object[] { storeNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleReturnedList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleReturnedList(string storeNo, string flowNo)
        {
            return (DataTable)this.Invoke("GetSaleReturnedList", new object[] { storeNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSaleTendItem", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSaleTendItem(string card_id)
        {
            return (DataTable)this.Invoke("GetSaleTendItem", new object[] { card_id })[0];
        }

        [SoapDocumentMethod(Ns + "GetSavAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSavAmt(string branchNo, DateTime BeginDate, DateTime EndDate)
        {
            return (DataTable)this.Invoke("GetSavAmt", new object[] { branchNo, BeginDate, EndDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetSavFlowQuery", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSavFlowQuery(DateTime beginDate, DateTime endDate, string card_id, string flow_no, string branch_no)
        {
            return (DataTable)this.Invoke("GetSavFlowQuery", new object[] { beginDate, endDate, card_id, flow_no, branch_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetSavingGrant", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSavingGrant(string branchNo)
        {
            return (DataTable)this.Invoke("GetSavingGrant", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSealFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSealFlow(string flowNO)
        {
            return (DataTable)this.Invoke("GetSealFlow", new object[] { flowNO })[0];
        }

        [SoapDocumentMethod(Ns + "GetSendedGiftNum", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetSendedGiftNum(string certCode)
        {
            return (int)this.Invoke("GetSendedGiftNum", new object[] { certCode })[0];
        }

        [SoapDocumentMethod(Ns + "GetServerTime", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DateTime GetServerTime()
        {
            return (DateTime)this.Invoke("GetServerTime", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetSheetList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSheetList(string TransNO, string BranchNO, string SheetNO, int Status, DateTime StartDate, DateTime EndDate)
        {
            return (DataTable)this.Invoke("GetSheetList", new object[] { TransNO, BranchNO, SheetNO, Status, StartDate, EndDate })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleAllVipCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSingleAllVipCard(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo)
        {
            return (DataTable)this.Invoke("GetSingleAllVipCard", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleAllVipCardOnlyFaceId", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSingleAllVipCardOnlyFaceId(string faceId, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo, bool iswx)
        {
            return (DataTable)this.Invoke("GetSingleAllVipCardOnlyFaceId", new object[] { faceId, isVipManageByArea, vipFlag, vipAccDctType, branchNo, iswx })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleAllVipCardOther", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSingleAllVipCardOther(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo, bool cardN)
        {
            return (DataTable)this.Invoke("GetSingleAllVipCardOther", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo, cardN })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleVipAndGiftAndOldSaleFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetSingleVipAndGiftAndOldSaleFlow(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo, bool isNoticeGiftInfo)
        {
            return (DataSet)this.Invoke("GetSingleVipAndGiftAndOldSaleFlow", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo, isNoticeGiftInfo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleVipById", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSingleVipById(string cardNo)
        {
            return (DataTable)this.Invoke("GetSingleVipById", new object[] { cardNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleVipCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSingleVipCard(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo)
        {
            return (DataTable)this.Invoke("GetSingleVipCard", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleVipCardOther", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSingleVipCardOther(string cardNo, bool isVipManageByArea, string vipAccDctType, string branchNo, bool cardN)
        {
            return (DataTable)this.Invoke("GetSingleVipCardOther", new object[] { cardNo, isVipManageByArea, vipAccDctType, branchNo, cardN })[0];
        }

        [SoapDocumentMethod(Ns + "GetSingleVipCardOtherAlone", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSingleVipCardOtherAlone(string cardNo, bool isVipManageByArea, string vipAccDctType, string branchNo, bool cardN)
        {
            return (DataTable)this.Invoke("GetSingleVipCardOtherAlone", new object[] { cardNo, isVipManageByArea, vipAccDctType, branchNo, cardN })[0];
        }

        [SoapDocumentMethod(Ns + "GetSpecSav", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSpecSav(decimal flowId)
        {
            return (DataTable)this.Invoke("GetSpecSav", new object[] { flowId })[0];
        }

        [SoapDocumentMethod(Ns + "GetSpecSavByFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSpecSavByFlowNo(string specSavFlowIds)
        {
            return (DataTable)this.Invoke("GetSpecSavByFlowNo", new object[] { specSavFlowIds })[0];
        }

        [SoapDocumentMethod(Ns + "GetSpecSavList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSpecSavList(string card_id, bool isPay, string _specItemNo)
        {
            return (DataTable)this.Invoke("GetSpecSavList", new object[] { card_id, isPay, _specItemNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSpecSavPayFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSpecSavPayFlow(string flowNo)
        {
            return (DataTable)this.Invoke("GetSpecSavPayFlow", new object[] { flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetStockQuery", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetStockQuery(string itemNo, string subNo, string branchNO, string clsNo, string ppNo)
        {
            return (DataTable)this.Invoke("GetStockQuery", new object[] { itemNo, subNo, branchNO, clsNo, ppNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetStockQueryByKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetStockQueryByKey(string branchNO, string keyQuery, string cashierNo, string loginBranchNo, string loginTradeType)
        {
            return (DataTable)this.Invoke("GetStockQueryByKey", new object[] { branchNO, keyQuery, cashierNo, loginBranchNo, loginTradeType })[0];
        }

        [SoapDocumentMethod(Ns + "GetStoredNames", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetStoredNames(string items, string branchNo)
        {
            return (string)this.Invoke("GetStoredNames", new object[] { items, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetSysCardPwd", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSysCardPwd()
        {
            return (string)this.Invoke("GetSysCardPwd", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetSystemValue", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSystemValue(string systemId)
        {
            return (string)this.Invoke("GetSystemValue", new object[] { systemId })[0];
        }

        [SoapDocumentMethod(Ns + "GetTaxTicketSet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TaxTicketSetDTO GetTaxTicketSet()
        {
            return (TaxTicketSetDTO)this.Invoke("GetTaxTicketSet", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetToRetCHOrderByWhere", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetToRetCHOrderByWhere(string pos_branchNo, string branchNo, string strwhere)
        {
            return (DataTable)this.Invoke("GetToRetCHOrderByWhere", new object[] { pos_branchNo, branchNo, strwhere })[0];
        }

        [SoapDocumentMethod(Ns + "GetUsedRechargeType", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetUsedRechargeType(decimal RechareAmt, string branchNo, string vip_type)
        {
            return (DataTable)this.Invoke("GetUsedRechargeType", new object[] { RechareAmt, branchNo, vip_type })[0];
        }

        [SoapDocumentMethod(Ns + "GetVASProject", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVASProject(string payWay, string branchNo, string operId)
        {
            return (DataTable)this.Invoke("GetVASProject", new object[] { payWay, branchNo, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetValueTendByVipNoIsExpired", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetValueTendByVipNoIsExpired(string cardID, bool isExpired)
        {
            return (DataTable)this.Invoke("GetValueTendByVipNoIsExpired", new object[] { cardID, isExpired })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipCertificate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipCertificate(string cardId)
        {
            return (DataTable)this.Invoke("GetVipCertificate", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipCumalativeFullGiftGoodsDic", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetVipCumalativeFullGiftGoodsDic(string cardId, string cardType, string branchNo)
        {
            return (string)this.Invoke("GetVipCumalativeFullGiftGoodsDic", new object[] { cardId, cardType, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipCumalativeFullGiftGoodsInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipCumalativeFullGiftGoodsInfo(string sheets)
        {
            return (DataTable)this.Invoke("GetVipCumalativeFullGiftGoodsInfo", new object[] { sheets })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipCurConsumeAcc", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetVipCurConsumeAcc(DataSet dataset, bool isStore)
        {
            return (decimal)this.Invoke("GetVipCurConsumeAcc", new object[] { dataset, isStore })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipGiftCertInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipGiftCertInfo(string cardId)
        {
            return (DataTable)this.Invoke("GetVipGiftCertInfo", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipGiftCertInfoNew", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipGiftCertInfoNew(string cardId)
        {
            return (DataTable)this.Invoke("GetVipGiftCertInfoNew", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipGiftGoodsInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipGiftGoodsInfo(string cardId, string branchNo)
        {
            return (DataTable)this.Invoke("GetVipGiftGoodsInfo", new object[] { cardId, branchNo })[0];
        }
    }
}
