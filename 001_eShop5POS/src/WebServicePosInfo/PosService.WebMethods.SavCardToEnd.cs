using System;
using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    public partial class PosService
    {
        [SoapDocumentMethod(Ns + "SavCardPlusAmtBySpecial", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal SavCardPlusAmtBySpecial(EVMETOR.Common.SavCardPlusAmtBySpecialDTO dto, ref string mess)
        {
            object[] results = this.Invoke("SavCardPlusAmtBySpecial", new object[] { dto, mess });
            mess = (string)results[1];
            return (decimal)results[0];
        }

        [SoapDocumentMethod(Ns + "SavCardRerutnAddAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal SavCardRerutnAddAmt(string branchNo, bool isVipManageByArea, string cardId, string cardNo, decimal addAmt, string flowNO, string cashierN0, bool bIsStudy, string payCardNum, DataTable dtTendVipInfo, ref string mess)
        {
            object[] results = this.Invoke("SavCardRerutnAddAmt", new object[] { branchNo, isVipManageByArea, cardId, cardNo, addAmt, flowNO, cashierN0, bIsStudy, payCardNum, dtTendVipInfo, mess });
            mess = (string)results[1];
            return (decimal)results[0];
        }

        [SoapDocumentMethod(Ns + "SavCardRerutnAddAmtBySpecial", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal SavCardRerutnAddAmtBySpecial(eShop5POS.SavCardRerutnAddAmtBySpecialDTO Params, ref string mess)
        {
            object[] results = this.Invoke("SavCardRerutnAddAmtBySpecial", new object[] { Params, mess });
            mess = (string)results[1];
            return (decimal)results[0];
        }

        [SoapDocumentMethod(Ns + "SavCardUpdatePass", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavCardUpdatePass(string cardNo, string cardId, string oldPass, string newPass, ref string mess)
        {
            object[] results = this.Invoke("SavCardUpdatePass", new object[] { cardNo, cardId, oldPass, newPass, mess });
            mess = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "SaveDepositCollect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveDepositCollect(t_rm_salespe_info salespe, DataTable dt)
        {
            return (bool)this.Invoke("SaveDepositCollect", new object[] { salespe, dt })[0];
        }

        [SoapDocumentMethod(Ns + "SaveFJYBill", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveFJYBill(DataTable dt)
        {
            return (bool)this.Invoke("SaveFJYBill", new object[] { dt })[0];
        }

        [SoapDocumentMethod(Ns + "SaveGiftCertNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int SaveGiftCertNo(string strSave)
        {
            return (int)this.Invoke("SaveGiftCertNo", new object[] { strSave })[0];
        }

        [SoapDocumentMethod(Ns + "SaveJKSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SaveJKSheet(eShop5POS.t_rm_payin_master mst, eShop5POS.t_rm_payin_detail[] detail)
        {
            return (string)this.Invoke("SaveJKSheet", new object[] { mst, detail })[0];
        }

        [SoapDocumentMethod(Ns + "SavePosCusAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavePosCusAmt(DataSet ds)
        {
            return (bool)this.Invoke("SavePosCusAmt", new object[] { ds })[0];
        }

        [SoapDocumentMethod(Ns + "SavePosCusOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavePosCusOrder(DataSet ds)
        {
            return (bool)this.Invoke("SavePosCusOrder", new object[] { ds })[0];
        }

        [SoapDocumentMethod(Ns + "SavePosJcItemStock", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavePosJcItemStock(DataTable dtSale, bool isJC)
        {
            return (bool)this.Invoke("SavePosJcItemStock", new object[] { dtSale, isJC })[0];
        }

        [SoapDocumentMethod(Ns + "SavePosLuggageEShop5", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable SavePosLuggageEShop5(DataSet ds, bool isJC, string returnFlow, string saleMan)
        {
            return (DataTable)this.Invoke("SavePosLuggageEShop5", new object[] { ds, isJC, returnFlow, saleMan })[0];
        }

        [SoapDocumentMethod(Ns + "SaveRecordSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveRecordSheet(string record_no, string reception_no, string agency_no, int person_num, string narrator_no, string driver_no, string car_number, string car_type, string branch_no, string memo, string oper_id, decimal person_price, decimal extract_rate, int is_extract, decimal lostcard_price, decimal sale_discount)
        {
            return (bool)this.Invoke("SaveRecordSheet", new object[] { record_no, reception_no, agency_no, person_num, narrator_no, driver_no, car_number, car_type, branch_no, memo, oper_id, person_price, extract_rate, is_extract, lostcard_price, sale_discount })[0];
        }

        [SoapDocumentMethod(Ns + "SaveRentProjectFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveRentProjectFlow(string branchNo, string cashierNo, string cardId, string flowNo, string payAmt, string saleId, string memo, string payType, eShop5POS.t_is_lend_flow[] list)
        {
            return (bool)this.Invoke("SaveRentProjectFlow", new object[] { branchNo, cashierNo, cardId, flowNo, payAmt, saleId, memo, payType, list })[0];
        }

        [SoapDocumentMethod(Ns + "SaveVASProjectFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveVASProjectFlow(string branchNo, string cashierNo, string cardId, string flowNo, string payAmt, string saleId, string memo, string payType, eShop5POS.t_rm_payflow_is[] list)
        {
            return (bool)this.Invoke("SaveVASProjectFlow", new object[] { branchNo, cashierNo, cardId, flowNo, payAmt, saleId, memo, payType, list })[0];
        }

        [SoapDocumentMethod(Ns + "SaveVipCumalativeFullGiftGoods", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveVipCumalativeFullGiftGoods(string strFlowIds, string cashierNo, string branchNo, string saleMan)
        {
            this.Invoke("SaveVipCumalativeFullGiftGoods", new object[] { strFlowIds, cashierNo, branchNo, saleMan });
        }

        [SoapDocumentMethod(Ns + "ScanShopingBeforeRefundPart", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ScanShopingBeforeRefundPart(string orderNo)
        {
            return (string)this.Invoke("ScanShopingBeforeRefundPart", new object[] { orderNo })[0];
        }

        [SoapDocumentMethod(Ns + "ScanShopingNeedRefundFull", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ScanShopingNeedRefundFull(string orderNo)
        {
            return (string)this.Invoke("ScanShopingNeedRefundFull", new object[] { orderNo })[0];
        }

        [SoapDocumentMethod(Ns + "ScanShopingNeedRefundPart", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ScanShopingNeedRefundPart(string orderNo, string dto)
        {
            return (string)this.Invoke("ScanShopingNeedRefundPart", new object[] { orderNo, dto })[0];
        }

        [SoapDocumentMethod(Ns + "ScanShopingRefundOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ScanShopingRefundOrder(string branchNo, string strwhere)
        {
            return (DataSet)this.Invoke("ScanShopingRefundOrder", new object[] { branchNo, strwhere })[0];
        }

        [SoapDocumentMethod(Ns + "SendGiftGoodsVip", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SendGiftGoodsVip(string selCardID, string selItemNo, string startDate, string endDate, string num, string giftOperID, string giftBranchNo, string sendFlowNo)
        {
            this.Invoke("SendGiftGoodsVip", new object[] { selCardID, selItemNo, startDate, endDate, num, giftOperID, giftBranchNo, sendFlowNo });
        }

        [SoapDocumentMethod(Ns + "SendVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int SendVipInfo(t_rm_vip_info mod)
        {
            return (int)this.Invoke("SendVipInfo", new object[] { mod })[0];
        }

        [SoapDocumentMethod(Ns + "SetCHOrderPrint", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SetCHOrderPrint(string orderno)
        {
            return (bool)this.Invoke("SetCHOrderPrint", new object[] { orderno })[0];
        }

        [SoapDocumentMethod(Ns + "SetCashierPwd", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int SetCashierPwd(string cashierId, string nPwd)
        {
            return (int)this.Invoke("SetCashierPwd", new object[] { cashierId, nPwd })[0];
        }

        [SoapDocumentMethod(Ns + "SetWOrderPrint", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SetWOrderPrint(string orderno)
        {
            return (bool)this.Invoke("SetWOrderPrint", new object[] { orderno })[0];
        }

        [SoapDocumentMethod(Ns + "StopRecordSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool StopRecordSheet(string record_no, string branch_no, string oper_id)
        {
            return (bool)this.Invoke("StopRecordSheet", new object[] { record_no, branch_no, oper_id })[0];
        }

        [SoapDocumentMethod(Ns + "TaxTicketCountByFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int TaxTicketCountByFlowNo(string flow_no, ref string err)
        {
            object[] results = this.Invoke("TaxTicketCountByFlowNo", new object[] { flow_no, err });
            err = (string)results[1];
            return (int)results[0];
        }

        [SoapDocumentMethod(Ns + "TaxTicketCreate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool TaxTicketCreate(RptTaxTicketMasterDTO[] entity, ref string err)
        {
            object[] results = this.Invoke("TaxTicketCreate", new object[] { entity, err });
            err = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "TaxTicketDestroy", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool TaxTicketDestroy(string flow_no, ref string err)
        {
            object[] results = this.Invoke("TaxTicketDestroy", new object[] { flow_no, err });
            err = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "TaxTicketUpdatePrintTimes", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool TaxTicketUpdatePrintTimes(string ticket_code, string ticket_no, ref string err)
        {
            object[] results = this.Invoke("TaxTicketUpdatePrintTimes", new object[] { ticket_code, ticket_no, err });
            err = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "TestConnection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool TestConnection()
        {
            return (bool)this.Invoke("TestConnection", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "UpAPSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpAPSheet(t_im_sheet_master mod)
        {
            return (int)this.Invoke("UpAPSheet", new object[] { mod })[0];
        }

        [SoapDocumentMethod(Ns + "UpDYSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpDYSheet(t_pm_sheet_master mod)
        {
            return (int)this.Invoke("UpDYSheet", new object[] { mod })[0];
        }

        [SoapDocumentMethod(Ns + "UpFillTendInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpFillTendInfo(t_rm_tend_vip_conver_master mod, t_rm_tend_vip_conver_detail[] detailList)
        {
            return (bool)this.Invoke("UpFillTendInfo", new object[] { mod, detailList })[0];
        }

        [SoapDocumentMethod(Ns + "UpJiCiApprovedSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpJiCiApprovedSheet(string sheetNo, string validDate, string custNo)
        {
            return (int)this.Invoke("UpJiCiApprovedSheet", new object[] { sheetNo, validDate, custNo })[0];
        }

        [SoapDocumentMethod(Ns + "UpJiCiSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpJiCiSheet(t_rm_vip_stored model)
        {
            return (int)this.Invoke("UpJiCiSheet", new object[] { model })[0];
        }

        [SoapDocumentMethod(Ns + "UpTendVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpTendVipInfo(string card_id, t_rm_tend_vip_info[] mod)
        {
            return (int)this.Invoke("UpTendVipInfo", new object[] { card_id, mod })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateBranchPrice", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateBranchPrice()
        {
            this.Invoke("UpdateBranchPrice", new object[0]);
        }

        [SoapDocumentMethod(Ns + "UpdateCHOrderNewState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateCHOrderNewState(string strType, string sheet_no, string curFlowID, string modify_oper)
        {
            return (bool)this.Invoke("UpdateCHOrderNewState", new object[] { strType, sheet_no, curFlowID, modify_oper })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateCSFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateCSFlow(string pay_no)
        {
            this.Invoke("UpdateCSFlow", new object[] { pay_no });
        }

        [SoapDocumentMethod(Ns + "UpdateCXItem", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable UpdateCXItem()
        {
            return (DataTable)this.Invoke("UpdateCXItem", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "UpdateComFlag", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateComFlag(string cardId, string branchNo)
        {
            return (bool)this.Invoke("UpdateComFlag", new object[] { cardId, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateCusOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateCusOrder(string newFlowNo, string oldFlowNo, DateTime outDate)
        {
            return (bool)this.Invoke("UpdateCusOrder", new object[] { newFlowNo, oldFlowNo, outDate })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateCusOrderForCancel", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateCusOrderForCancel(string newFlowNo, string oldFlowNo, DateTime outDate)
        {
            return (bool)this.Invoke("UpdateCusOrderForCancel", new object[] { newFlowNo, oldFlowNo, outDate })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateDepositStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateDepositStatus(string sheetno, string payno, decimal payamount, string operid)
        {
            return (bool)this.Invoke("UpdateDepositStatus", new object[] { sheetno, payno, payamount, operid })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateGZFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateGZFlow(string pay_no, DataTable dtGzPay, string oper_id, string flows)
        {
            this.Invoke("UpdateGZFlow", new object[] { pay_no, dtGzPay, oper_id, flows });
        }

        [SoapDocumentMethod(Ns + "UpdateGiftCert", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateGiftCert(string branchNo, string flowNo, string payOper, string giftNos, string userID)
        {
            return (bool)this.Invoke("UpdateGiftCert", new object[] { branchNo, flowNo, payOper, giftNos, userID })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateGiftCertSendFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateGiftCertSendFlow(string strGiftCertNo, string sendFlowNo)
        {
            this.Invoke("UpdateGiftCertSendFlow", new object[] { strGiftCertNo, sendFlowNo });
        }

        [SoapDocumentMethod(Ns + "UpdateGiftCertStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateGiftCertStatus(string strGiftCerts, string status)
        {
            return (int)this.Invoke("UpdateGiftCertStatus", new object[] { strGiftCerts, status })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateGiftInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateGiftInfo(string branchNo, string flowNo, string payOper, string giftcertNo, bool isCertUse, string useCardID)
        {
            return (bool)this.Invoke("UpdateGiftInfo", new object[] { branchNo, flowNo, payOper, giftcertNo, isCertUse, useCardID })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateGiftInfoRoball", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateGiftInfoRoball(string flowNo, string giftcertNo)
        {
            return (bool)this.Invoke("UpdateGiftInfoRoball", new object[] { flowNo, giftcertNo })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateMombabySpecInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateMombabySpecInfo(t_rm_vip_info_spec_mombaby spec, ref string err)
        {
            object[] results = this.Invoke("UpdateMombabySpecInfo", new object[] { spec, err });
            err = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "UpdateOrderDeliver", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateOrderDeliver(UpdateOrderDeliverDTO orderDeliver)
        {
            return (bool)this.Invoke("UpdateOrderDeliver", new object[] { orderDeliver })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateOrderState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateOrderState(string orderState, string billno, string businessType, string backReason, string offline_branchNo, ref string errMsg, ref string errStatus, bool isDemo)
        {
            object[] results = this.Invoke("UpdateOrderState", new object[] { orderState, billno, businessType, backReason, offline_branchNo, errMsg, errStatus, isDemo });
            errMsg = (string)results[1];
            errStatus = (string)results[2];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "UpdatePdjSaleflowFlag", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdatePdjSaleflowFlag(string branch_no, string[] flowNoList)
        {
            return (bool)this.Invoke("UpdatePdjSaleflowFlag", new object[] { branch_no, flowNoList })[0];
        }

        [SoapDocumentMethod(Ns + "UpdatePosMac", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdatePosMac(string branchNo, string posId, string posMac)
        {
            return (bool)this.Invoke("UpdatePosMac", new object[] { branchNo, posId, posMac })[0];
        }

        [SoapDocumentMethod(Ns + "UpdatePosMacByEvmetorWeb", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdatePosMacByEvmetorWeb(string branchNo, string posId, string posMac)
        {
            return (bool)this.Invoke("UpdatePosMacByEvmetorWeb", new object[] { branchNo, posId, posMac })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateRecordSheet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateRecordSheet(string record_no, string reception_no, string agency_no, int person_num, string narrator_no, string driver_no, string car_number, string car_type, string memo, string oper_id, decimal person_price, decimal extract_rate, int is_extract, decimal lostcard_price, decimal sale_discount)
        {
            return (bool)this.Invoke("UpdateRecordSheet", new object[] { record_no, reception_no, agency_no, person_num, narrator_no, driver_no, car_number, car_type, memo, oper_id, person_price, extract_rate, is_extract, lostcard_price, sale_discount })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateRetApplyState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateRetApplyState(string orderno, string branchNo, string businessType, string orderState)
        {
            return (bool)this.Invoke("UpdateRetApplyState", new object[] { orderno, branchNo, businessType, orderState })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateSendVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateSendVipInfo(t_rm_vip_info mod)
        {
            return (int)this.Invoke("UpdateSendVipInfo", new object[] { mod })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateVipChangeAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateVipChangeAmt(string payWay, string cardId, decimal payAmt, ref double before_amt)
        {
            object[] results = this.Invoke("UpdateVipChangeAmt", new object[] { payWay, cardId, payAmt, before_amt });
            before_amt = (double)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "UpdateVipGiftGoodsStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateVipGiftGoodsStatus(string gift_flowids, string cashierNo, string branchNo)
        {
            this.Invoke("UpdateVipGiftGoodsStatus", new object[] { gift_flowids, cashierNo, branchNo });
        }

        [SoapDocumentMethod(Ns + "UpdateVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateVipInfo(string cardId, string cardNo, string cardType, decimal remainAcc, decimal decNum, string branchNo, string operId, string memo, string flowNo)
        {
            return (bool)this.Invoke("UpdateVipInfo", new object[] { cardId, cardNo, cardType, remainAcc, decNum, branchNo, operId, memo, flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateWOrderNewState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateWOrderNewState(string strType, string sheet_no, string curFlowID, string modify_oper)
        {
            return (bool)this.Invoke("UpdateWOrderNewState", new object[] { strType, sheet_no, curFlowID, modify_oper })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateWorderState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateWorderState(string sheet_no, string source_id, bool isWRD)
        {
            return (bool)this.Invoke("UpdateWorderState", new object[] { sheet_no, source_id, isWRD })[0];
        }

        [SoapDocumentMethod(Ns + "UploadPosFuncKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UploadPosFuncKey(DataTable dt)
        {
            return (bool)this.Invoke("UploadPosFuncKey", new object[] { dt })[0];
        }

        [SoapDocumentMethod(Ns + "UploadPosFuncKeys", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UploadPosFuncKeys(DataTable dt, string banchNo)
        {
            return (bool)this.Invoke("UploadPosFuncKeys", new object[] { dt, banchNo })[0];
        }

        [SoapDocumentMethod(Ns + "UploadPosPluKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UploadPosPluKey(DataTable dt)
        {
            return (bool)this.Invoke("UploadPosPluKey", new object[] { dt })[0];
        }

        [SoapDocumentMethod(Ns + "UploadPosPluKeys", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UploadPosPluKeys(DataTable dt, string branchNo)
        {
            return (bool)this.Invoke("UploadPosPluKeys", new object[] { dt, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "UploadPosSetting", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UploadPosSetting(string branchNO, string posID, byte[] bytes, int setType)
        {
            return (bool)this.Invoke("UploadPosSetting", new object[] { branchNO, posID, bytes, setType })[0];
        }

        [SoapDocumentMethod(Ns + "UploadPosSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UploadPosSettings(string branchNO, string posID, byte[] bytes, int setType, string oper_id)
        {
            return (bool)this.Invoke("UploadPosSettings", new object[] { branchNO, posID, bytes, setType, oper_id })[0];
        }

        [SoapDocumentMethod(Ns + "UploadVipBirthdayPlanFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UploadVipBirthdayPlanFlow(DataTable dtFlow)
        {
            return (bool)this.Invoke("UploadVipBirthdayPlanFlow", new object[] { dtFlow })[0];
        }

        [SoapDocumentMethod(Ns + "ValidateJiCiConsumeLimitUseTimes", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ValidateJiCiConsumeLimitUseTimes(string sheetNo, string serverNo, int consumetimes)
        {
            return (string)this.Invoke("ValidateJiCiConsumeLimitUseTimes", new object[] { sheetNo, serverNo, consumetimes })[0];
        }

        [SoapDocumentMethod(Ns + "VipBranch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string VipBranch(t_rm_vip_info mod)
        {
            return (string)this.Invoke("VipBranch", new object[] { mod })[0];
        }

        [SoapDocumentMethod(Ns + "VipaccRebyOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal VipaccRebyOrder(string voucher_no, string card_id, DataTable dtSaleFlow, ref bool retAll)
        {
            object[] results = this.Invoke("VipaccRebyOrder", new object[] { voucher_no, card_id, dtSaleFlow, retAll });
            retAll = (bool)results[1];
            return (decimal)results[0];
        }

        [SoapDocumentMethod(Ns + "VipaccRebyRate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal VipaccRebyRate(string voucher_no, string card_id, DataTable dtPayFlow)
        {
            return (decimal)this.Invoke("VipaccRebyRate", new object[] { voucher_no, card_id, dtPayFlow })[0];
        }

        [SoapDocumentMethod(Ns + "WsGetSelect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable WsGetSelect(string branch_no, string flow_no)
        {
            return (DataTable)this.Invoke("WsGetSelect", new object[] { branch_no, flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "checkCHOrderNewState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string checkCHOrderNewState(string sheet_no)
        {
            return (string)this.Invoke("checkCHOrderNewState", new object[] { sheet_no })[0];
        }

        [SoapDocumentMethod(Ns + "checkOrderRetStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string checkOrderRetStatus(string billno)
        {
            return (string)this.Invoke("checkOrderRetStatus", new object[] { billno })[0];
        }

        [SoapDocumentMethod(Ns + "checkWOrderNewState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string checkWOrderNewState(string sheet_no)
        {
            return (string)this.Invoke("checkWOrderNewState", new object[] { sheet_no })[0];
        }

        [SoapDocumentMethod(Ns + "getFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getFlowNo(string orderno)
        {
            return (string)this.Invoke("getFlowNo", new object[] { orderno })[0];
        }

        [SoapDocumentMethod(Ns + "getZJMCode", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getZJMCode(string strchar)
        {
            return (string)this.Invoke("getZJMCode", new object[] { strchar })[0];
        }

        [SoapDocumentMethod(Ns + "isJiCiPlanExist", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool isJiCiPlanExist(string serverNo, string branchNo)
        {
            return (bool)this.Invoke("isJiCiPlanExist", new object[] { serverNo, branchNo })[0];
        }
    }
}
