using System;
using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    public partial class PosService
    {
        [SoapDocumentMethod(Ns + "AddAPSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddAPSheet(t_im_sheet_master model)
        {
            return (string)this.Invoke("AddAPSheet", new object[] { model })[0];
        }

        [SoapDocumentMethod(Ns + "AddCRSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddCRSheet(eShop5POS.Logic.t_im_check_master master)
        {
            return (string)this.Invoke("AddCRSheet", new object[] { master })[0];
        }

        [SoapDocumentMethod(Ns + "AddDYSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddDYSheet(t_pm_sheet_master model)
        {
            return (string)this.Invoke("AddDYSheet", new object[] { model })[0];
        }

        [SoapDocumentMethod(Ns + "AddJiCiPlan", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddJiCiPlan(t_rm_vip_storedinfo storedinfo)
        {
            return (int)this.Invoke("AddJiCiPlan", new object[] { storedinfo })[0];
        }

        [SoapDocumentMethod(Ns + "AddJiCiSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddJiCiSheet(t_rm_vip_stored model)
        {
            return (string)this.Invoke("AddJiCiSheet", new object[] { model })[0];
        }

        [SoapDocumentMethod(Ns + "AddScore", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddScore(t_rm_vip_info model, decimal addScore)
        {
            return (int)this.Invoke("AddScore", new object[] { model, addScore })[0];
        }

        [SoapDocumentMethod(Ns + "AddSendJiCiSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddSendJiCiSheet(t_rm_vip_stored model)
        {
            return (string)this.Invoke("AddSendJiCiSheet", new object[] { model })[0];
        }

        [SoapDocumentMethod(Ns + "AgentName", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AgentName(string json)
        {
            return (string)this.Invoke("AgentName", new object[] { json })[0];
        }

        [SoapDocumentMethod(Ns + "AppTendSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AppTendSheet(string SheetNO, string confirm_man)
        {
            return (bool)this.Invoke("AppTendSheet", new object[] { SheetNO, confirm_man })[0];
        }

        [SoapDocumentMethod(Ns + "ApproveJKSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ApproveJKSheet(string sheet_no, string oper_id)
        {
            return (bool)this.Invoke("ApproveJKSheet", new object[] { sheet_no, oper_id })[0];
        }

        [SoapDocumentMethod(Ns + "ApproveJiCiSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ApproveJiCiSheet(string sheetNo, string operId, string flow_no, string pay_card, string other1, string other)
        {
            return (int)this.Invoke("ApproveJiCiSheet", new object[] { sheetNo, operId, flow_no, pay_card, other1, other })[0];
        }

        [SoapDocumentMethod(Ns + "ApproveJiCiSheetWithPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ApproveJiCiSheetWithPay(string sheetNo, string operId, string flow_no, string pay_card, string other1, string other, string payway)
        {
            return (int)this.Invoke("ApproveJiCiSheetWithPay", new object[] { sheetNo, operId, flow_no, pay_card, other1, other, payway })[0];
        }

        [SoapDocumentMethod(Ns + "ApproveSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ApproveSheet(string TransNO, string SheetNO, string OperID)
        {
            return (int)this.Invoke("ApproveSheet", new object[] { TransNO, SheetNO, OperID })[0];
        }

        [SoapDocumentMethod(Ns + "BindFaceId", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool BindFaceId(string cardId, string faceId, string mobile, bool isBind, bool iswx)
        {
            return (bool)this.Invoke("BindFaceId", new object[] { cardId, faceId, mobile, isBind, iswx })[0];
        }

        [SoapDocumentMethod(Ns + "BranchPriceValidate_Verify", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable BranchPriceValidate_Verify(string branchNo, string posId, DataTable dtItems)
        {
            return (DataTable)this.Invoke("BranchPriceValidate_Verify", new object[] { branchNo, posId, dtItems })[0];
        }

        [SoapDocumentMethod(Ns + "BuyVipPlus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool BuyVipPlus(string cardId, string plusNo, string flowNo, string branchNo, string casherNo, string saleId, DataTable dtPayFlow)
        {
            return (bool)this.Invoke("BuyVipPlus", new object[] { cardId, plusNo, flowNo, branchNo, casherNo, saleId, dtPayFlow })[0];
        }

        [SoapDocumentMethod(Ns + "CanalGiftTempNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CanalGiftTempNo(string flowNo)
        {
            return (bool)this.Invoke("CanalGiftTempNo", new object[] { flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "CertbagFlowValidator", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CertbagFlowValidator(string card_id, string[] certbags_ids, DataTable certDetail, ref string message)
        {
            object[] results = this.Invoke("CertbagFlowValidator", new object[] { card_id, certbags_ids, certDetail, message });
            message = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "ChangeCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ChangeCard(string oldCard, string newCard, string operId, string branchNo)
        {
            return (int)this.Invoke("ChangeCard", new object[] { oldCard, newCard, operId, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckDelTendVip", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int CheckDelTendVip(string cardId, string itemNo)
        {
            return (int)this.Invoke("CheckDelTendVip", new object[] { cardId, itemNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckNewChOrderNew", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckNewChOrderNew(string branchNo)
        {
            return (string)this.Invoke("CheckNewChOrderNew", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckNewMailMsg", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckNewMailMsg(string branchNo, string msgOper)
        {
            return (bool)this.Invoke("CheckNewMailMsg", new object[] { branchNo, msgOper })[0];
        }

        [SoapDocumentMethod(Ns + "CheckNewWOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int CheckNewWOrder(string branchNo)
        {
            return (int)this.Invoke("CheckNewWOrder", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckNewWOrderNew", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckNewWOrderNew(string branchNo)
        {
            return (string)this.Invoke("CheckNewWOrderNew", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckOrderCustExistByNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckOrderCustExistByNo(string custno, string custtype)
        {
            return (bool)this.Invoke("CheckOrderCustExistByNo", new object[] { custno, custtype })[0];
        }

        [SoapDocumentMethod(Ns + "CheckPlusTipsByFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckPlusTipsByFlow(string cardId)
        {
            return (bool)this.Invoke("CheckPlusTipsByFlow", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "CheckPosInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long CheckPosInfo(string branchNo, string posId, string posMac, ref string retMsg)
        {
            object[] results = this.Invoke("CheckPosInfo", new object[] { branchNo, posId, posMac, retMsg });
            retMsg = (string)results[1];
            return (long)results[0];
        }

        [SoapDocumentMethod(Ns + "CheckPosInfoByEvmetorWeb", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long CheckPosInfoByEvmetorWeb(string branchNo, string posId, string posMac, ref string retMsg)
        {
            object[] results = this.Invoke("CheckPosInfoByEvmetorWeb", new object[] { branchNo, posId, posMac, retMsg });
            retMsg = (string)results[1];
            return (long)results[0];
        }

        [SoapDocumentMethod(Ns + "CheckPrice", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckPrice(string tableName, DateTime date, string branchNo)
        {
            return (bool)this.Invoke("CheckPrice", new object[] { tableName, date, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckPromotionProject", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckPromotionProject(string tableName, DateTime date, string branchNo)
        {
            return (bool)this.Invoke("CheckPromotionProject", new object[] { tableName, date, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckReceptionNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckReceptionNo(string reception_no)
        {
            return (bool)this.Invoke("CheckReceptionNo", new object[] { reception_no })[0];
        }

        [SoapDocumentMethod(Ns + "CheckSaleManIsValid", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckSaleManIsValid(string saleId, string branchNo)
        {
            return (bool)this.Invoke("CheckSaleManIsValid", new object[] { saleId, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckSavPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckSavPay(string flowNo, string saveCard, decimal savePayAmt)
        {
            return (bool)this.Invoke("CheckSavPay", new object[] { flowNo, saveCard, savePayAmt })[0];
        }

        [SoapDocumentMethod(Ns + "CheckVipCardId", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckVipCardId(string cardId)
        {
            return (bool)this.Invoke("CheckVipCardId", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "CheckVipExistByCardNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int CheckVipExistByCardNo(string cardNo, bool isSav)
        {
            return (int)this.Invoke("CheckVipExistByCardNo", new object[] { cardNo, isSav })[0];
        }

        [SoapDocumentMethod(Ns + "CheckVipExistByOther", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int CheckVipExistByOther(string strInput, bool isSav)
        {
            return (int)this.Invoke("CheckVipExistByOther", new object[] { strInput, isSav })[0];
        }

        [SoapDocumentMethod(Ns + "CheckVipTypeIsValid", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckVipTypeIsValid(string typeId, bool isVipManageByArea, string branchNo)
        {
            return (bool)this.Invoke("CheckVipTypeIsValid", new object[] { typeId, isVipManageByArea, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckVipTypeIsValidByCardId", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckVipTypeIsValidByCardId(string cardId, bool isVipManageByArea, string branchNo)
        {
            return (bool)this.Invoke("CheckVipTypeIsValidByCardId", new object[] { cardId, isVipManageByArea, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckVipTypeIsValidByCards", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable CheckVipTypeIsValidByCards(DataTable dtCards, bool isVipManageByArea, string branchNo)
        {
            return (DataTable)this.Invoke("CheckVipTypeIsValidByCards", new object[] { dtCards, isVipManageByArea, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "CheckWOrderAllowPrinted", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckWOrderAllowPrinted(string sheet_no)
        {
            return (bool)this.Invoke("CheckWOrderAllowPrinted", new object[] { sheet_no })[0];
        }

        [SoapDocumentMethod(Ns + "CusSend_Update", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CusSend_Update(eShop5POS.MODEL.t_rm_salecust_send model)
        {
            return (bool)this.Invoke("CusSend_Update", new object[] { model })[0];
        }

        [SoapDocumentMethod(Ns + "DadaOrderSend", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DadaOrderSend(DadaOrderSendDTO orderSend)
        {
            return (bool)this.Invoke("DadaOrderSend", new object[] { orderSend })[0];
        }

        [SoapDocumentMethod(Ns + "DealCHOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DealCHOrder(string sheet_no, string orderState, string backReason)
        {
            this.Invoke("DealCHOrder", new object[] { sheet_no, orderState, backReason });
        }

        [SoapDocumentMethod(Ns + "DealSOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DealSOrder(string orderNo, string cashierNo, bool isDemo)
        {
            this.Invoke("DealSOrder", new object[] { orderNo, cashierNo, isDemo });
        }

        [SoapDocumentMethod(Ns + "DealWOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DealWOrder(string sheet_no)
        {
            this.Invoke("DealWOrder", new object[] { sheet_no });
        }

        [SoapDocumentMethod(Ns + "DelJiCiSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelJiCiSheet(string sheetNo)
        {
            return (int)this.Invoke("DelJiCiSheet", new object[] { sheetNo })[0];
        }

        [SoapDocumentMethod(Ns + "DelPdjSaleflow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelPdjSaleflow(string[] voucherNoList)
        {
            return (int)this.Invoke("DelPdjSaleflow", new object[] { voucherNoList })[0];
        }

        [SoapDocumentMethod(Ns + "DelSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelSheet(string TransNO, string SheetNO)
        {
            return (int)this.Invoke("DelSheet", new object[] { TransNO, SheetNO })[0];
        }

        [SoapDocumentMethod(Ns + "DeleteGiftCertNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DeleteGiftCertNo(string strDel)
        {
            return (int)this.Invoke("DeleteGiftCertNo", new object[] { strDel })[0];
        }

        [SoapDocumentMethod(Ns + "DeleteJKSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DeleteJKSheet(string sheet_no)
        {
            return (bool)this.Invoke("DeleteJKSheet", new object[] { sheet_no })[0];
        }

        [SoapDocumentMethod(Ns + "DeleteRecordGuide", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DeleteRecordGuide(string record_no, string guide_no)
        {
            return (bool)this.Invoke("DeleteRecordGuide", new object[] { record_no, guide_no })[0];
        }

        [SoapDocumentMethod(Ns + "ExistPayFlowGoods", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable ExistPayFlowGoods(string flow_no)
        {
            return (DataTable)this.Invoke("ExistPayFlowGoods", new object[] { flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "ExistPayFlowno", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ExistPayFlowno(string flow_no, string pay_way)
        {
            return (bool)this.Invoke("ExistPayFlowno", new object[] { flow_no, pay_way })[0];
        }

        [SoapDocumentMethod(Ns + "ExsitAgency", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ExsitAgency(string agency_no)
        {
            return (bool)this.Invoke("ExsitAgency", new object[] { agency_no })[0];
        }

        [SoapDocumentMethod(Ns + "ExsitGuide", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ExsitGuide(string guide_no)
        {
            return (bool)this.Invoke("ExsitGuide", new object[] { guide_no })[0];
        }

        [SoapDocumentMethod(Ns + "FaceCardId", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string FaceCardId(string Faceid)
        {
            return (string)this.Invoke("FaceCardId", new object[] { Faceid })[0];
        }

        [SoapDocumentMethod(Ns + "FaceCardId_ex", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string FaceCardId_ex(string faceId, string cardId)
        {
            return (string)this.Invoke("FaceCardId_ex", new object[] { faceId, cardId })[0];
        }

        [SoapDocumentMethod(Ns + "FindByFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RptTaxTicketMasterDTO[] FindByFlowNo(string flow_no)
        {
            return (RptTaxTicketMasterDTO[])this.Invoke("FindByFlowNo", new object[] { flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "FindDestroyByKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RptTaxTicketMasterDTO[] FindDestroyByKey(string key)
        {
            return (RptTaxTicketMasterDTO[])this.Invoke("FindDestroyByKey", new object[] { key })[0];
        }

        [SoapDocumentMethod(Ns + "FindSaleFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable FindSaleFlow(string flow_no)
        {
            return (DataTable)this.Invoke("FindSaleFlow", new object[] { flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "FindTicketDetail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable FindTicketDetail(string ticket_no)
        {
            return (DataTable)this.Invoke("FindTicketDetail", new object[] { ticket_no })[0];
        }

        [SoapDocumentMethod(Ns + "FindUnDestroyByKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RptTaxTicketMasterDTO[] FindUnDestroyByKey(string key)
        {
            return (RptTaxTicketMasterDTO[])this.Invoke("FindUnDestroyByKey", new object[] { key })[0];
        }

        [SoapDocumentMethod(Ns + "FunCheck18", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool FunCheck18(string branchNo, string operID, ref string message)
        {
            object[] results = this.Invoke("FunCheck18", new object[] { branchNo, operID, message });
            message = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "FunCheck23", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool FunCheck23(string branchNo, string operID, ref string message)
        {
            object[] results = this.Invoke("FunCheck23", new object[] { branchNo, operID, message });
            message = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "FunCheck31", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool FunCheck31(string supBranchNo, string supOperId, ref string message)
        {
            object[] results = this.Invoke("FunCheck31", new object[] { supBranchNo, supOperId, message });
            message = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "GetAPSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public t_im_sheet_master GetAPSheet(string SheetNO, ref DataTable DetailList)
        {
            object[] results = this.Invoke("GetAPSheet", new object[] { SheetNO, DetailList });
            DetailList = (DataTable)results[1];
            return (t_im_sheet_master)results[0];
        }

        [SoapDocumentMethod(Ns + "GetAgencyClsList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetAgencyClsList(string keyword, string operId)
        {
            return (DataTable)this.Invoke("GetAgencyClsList", new object[] { keyword, operId })[0];
        }

        [SoapDocumentMethod(Ns + "GetAgencyList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetAgencyList(string keyword, string operId, bool oneLevel)
        {
            return (DataTable)this.Invoke("GetAgencyList", new object[] { keyword, operId, oneLevel })[0];
        }

        [SoapDocumentMethod(Ns + "GetAllTendItemInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetAllTendItemInfo(string flowNo)
        {
            return (DataTable)this.Invoke("GetAllTendItemInfo", new object[] { flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetAllTendVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetAllTendVipInfo(string cardId)
        {
            return (DataTable)this.Invoke("GetAllTendVipInfo", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetAutoConvertMainItems", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetAutoConvertMainItems(string[] lstItemNo)
        {
            return (DataTable)this.Invoke("GetAutoConvertMainItems", new object[] { lstItemNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetBillSaleAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetBillSaleAmt(string branchNo, string flowNo)
        {
            return (decimal)this.Invoke("GetBillSaleAmt", new object[] { branchNo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetBranchList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetBranchList()
        {
            return (DataTable)this.Invoke("GetBranchList", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetBsetSmallReserve", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBsetSmallReserve(decimal payAmt, string card_id, string vip_type, string branch_no, bool isSavePlan, ref decimal save_amt, ref decimal send_amt)
        {
            object[] results = this.Invoke("GetBsetSmallReserve", new object[] { payAmt, card_id, vip_type, branch_no, isSavePlan, save_amt, send_amt });
            save_amt = (decimal)results[1];
            send_amt = (decimal)results[2];
            return (string)results[0];
        }

        [SoapDocumentMethod(Ns + "GetCHOrderNewByWhere", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCHOrderNewByWhere(string pos_branchNo, string branchNo, string strwhere)
        {
            return (DataTable)this.Invoke("GetCHOrderNewByWhere", new object[] { pos_branchNo, branchNo, strwhere })[0];
        }

        [SoapDocumentMethod(Ns + "GetCHOrderNewDetail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCHOrderNewDetail(string sheet_no)
        {
            return (DataTable)this.Invoke("GetCHOrderNewDetail", new object[] { sheet_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetCSOrderNewDetail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCSOrderNewDetail(string branch_no, string pay_flag, string flow_no)
        {
            return (DataTable)this.Invoke("GetCSOrderNewDetail", new object[] { branch_no, pay_flag, flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetCXItem", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCXItem(string branchNo, int days, int topN)
        {
            return (DataTable)this.Invoke("GetCXItem", new object[] { branchNo, days, topN })[0];
        }

        [SoapDocumentMethod(Ns + "GetCardIdByJsfID", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCardIdByJsfID(string jsf_id, bool iswx)
        {
            return (string)this.Invoke("GetCardIdByJsfID", new object[] { jsf_id, iswx })[0];
        }

        [SoapDocumentMethod(Ns + "GetCertBaseInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCertBaseInfo(string cert_code)
        {
            return (DataTable)this.Invoke("GetCertBaseInfo", new object[] { cert_code })[0];
        }

        [SoapDocumentMethod(Ns + "GetCertBaseInfoLst", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCertBaseInfoLst(string[] certs, string branchNo)
        {
            return (DataTable)this.Invoke("GetCertBaseInfoLst", new object[] { certs, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetCertLimitGoods", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCertLimitGoods(string cert_code)
        {
            return (DataTable)this.Invoke("GetCertLimitGoods", new object[] { cert_code })[0];
        }

        [SoapDocumentMethod(Ns + "GetCertUseBranch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCertUseBranch(string cert_code)
        {
            return (DataTable)this.Invoke("GetCertUseBranch", new object[] { cert_code })[0];
        }

        [SoapDocumentMethod(Ns + "GetCertbagsInfoList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetCertbagsInfoList(string certb_id, string branchNo)
        {
            return (DataTable)this.Invoke("GetCertbagsInfoList", new object[] { certb_id, branchNo })[0];
        }
    }
}
