using System;
using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eShop5POS.WebServicePosInfo
{
    public partial class PosService
    {
        [SoapDocumentMethod(Ns + "GetVipGiftInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetVipGiftInfo(string cardId, string cardType, decimal vipCreditAmt, bool isNoticeGiftInfo, string branchNo)
        {
            return (DataSet)this.Invoke("GetVipGiftInfo", new object[] { cardId, cardType, vipCreditAmt, isNoticeGiftInfo, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipJCQtySum", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipJCQtySum(string card_id, string branch_no)
        {
            return (DataTable)this.Invoke("GetVipJCQtySum", new object[] { card_id, branch_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipJici", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipJici(string cardID)
        {
            return (DataTable)this.Invoke("GetVipJici", new object[] { cardID })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipLastFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipLastFlow(string cardID)
        {
            return (DataTable)this.Invoke("GetVipLastFlow", new object[] { cardID })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipMultiAcc", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipMultiAcc(string strTypeID, string strAmtVal)
        {
            return (DataTable)this.Invoke("GetVipMultiAcc", new object[] { strTypeID, strAmtVal })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipMultiAccAmtInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipMultiAccAmtInfo(string strTypeID, string strAccVal, string strAmtVal)
        {
            return (DataTable)this.Invoke("GetVipMultiAccAmtInfo", new object[] { strTypeID, strAccVal, strAmtVal })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipPVpoint", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetVipPVpoint(string strFlowNo, string strStoreNo, string strCardNo)
        {
            return (decimal)this.Invoke("GetVipPVpoint", new object[] { strFlowNo, strStoreNo, strCardNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipPayPoint", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetVipPayPoint(string strFlowNo, string strStoreNo, string strCardNo)
        {
            return (decimal)this.Invoke("GetVipPayPoint", new object[] { strFlowNo, strStoreNo, strCardNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipPayRemainPoint", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetVipPayRemainPoint(string strFlowNo, string strStoreNo, string strCardNo)
        {
            return (decimal)this.Invoke("GetVipPayRemainPoint", new object[] { strFlowNo, strStoreNo, strCardNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipPlusFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetVipPlusFlow(string cardId)
        {
            return (DataSet)this.Invoke("GetVipPlusFlow", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipPlusInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipPlusInfo(string cardId)
        {
            return (DataTable)this.Invoke("GetVipPlusInfo", new object[] { cardId })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipPlusPlanAndInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetVipPlusPlanAndInfo(string cardId, string cardType)
        {
            return (DataSet)this.Invoke("GetVipPlusPlanAndInfo", new object[] { cardId, cardType })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipRemainNum", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal GetVipRemainNum(string cardID)
        {
            return (decimal)this.Invoke("GetVipRemainNum", new object[] { cardID })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipTypeInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipTypeInfo(string strType)
        {
            return (DataTable)this.Invoke("GetVipTypeInfo", new object[] { strType })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipUsualBrand", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipUsualBrand(string cardID)
        {
            return (DataTable)this.Invoke("GetVipUsualBrand", new object[] { cardID })[0];
        }

        [SoapDocumentMethod(Ns + "GetVipUsualGoods", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetVipUsualGoods(string cardID)
        {
            return (DataTable)this.Invoke("GetVipUsualGoods", new object[] { cardID })[0];
        }

        [SoapDocumentMethod(Ns + "GetWOrderByWhere", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetWOrderByWhere(string branchNo, string strwhere)
        {
            return (DataTable)this.Invoke("GetWOrderByWhere", new object[] { branchNo, strwhere })[0];
        }

        [SoapDocumentMethod(Ns + "GetWOrderNewByWhere", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetWOrderNewByWhere(string pos_branchNo, string branchNo, string strwhere)
        {
            return (DataTable)this.Invoke("GetWOrderNewByWhere", new object[] { pos_branchNo, branchNo, strwhere })[0];
        }

        [SoapDocumentMethod(Ns + "GetWOrderNewDetail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetWOrderNewDetail(string sheet_no)
        {
            return (DataTable)this.Invoke("GetWOrderNewDetail", new object[] { sheet_no })[0];
        }

        [SoapDocumentMethod(Ns + "GetWOrderPayList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetWOrderPayList(string orderno)
        {
            return (DataTable)this.Invoke("GetWOrderPayList", new object[] { orderno })[0];
        }

        [SoapDocumentMethod(Ns + "GetYJCGoods", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetYJCGoods(string flowNo)
        {
            return (DataTable)this.Invoke("GetYJCGoods", new object[] { flowNo })[0];
        }

        [SoapDocumentMethod(Ns + "GeteShop5TendVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GeteShop5TendVipInfo(string cardId, bool isContainOverdue)
        {
            return (DataTable)this.Invoke("GeteShop5TendVipInfo", new object[] { cardId, isContainOverdue })[0];
        }

        [SoapDocumentMethod(Ns + "GeteShop5TendVipInfoList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GeteShop5TendVipInfoList(string card_id, string card_no, bool isContainOverdue)
        {
            return (DataTable)this.Invoke("GeteShop5TendVipInfoList", new object[] { card_id, card_no, isContainOverdue })[0];
        }

        [SoapDocumentMethod(Ns + "GeteShop5TendVipInfoListOfSearch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GeteShop5TendVipInfoListOfSearch(string card_id, string condition, bool isContainOverdue)
        {
            return (DataTable)this.Invoke("GeteShop5TendVipInfoListOfSearch", new object[] { card_id, condition, isContainOverdue })[0];
        }

        [SoapDocumentMethod(Ns + "GeteShop5TendVipInfoOfSearch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GeteShop5TendVipInfoOfSearch(string cardId, string condition, bool isContainOverdue)
        {
            return (DataTable)this.Invoke("GeteShop5TendVipInfoOfSearch", new object[] { cardId, condition, isContainOverdue })[0];
        }

        [SoapDocumentMethod(Ns + "GiftCertL", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GiftCertL(string gift_no, string branch_no, string card_id, string gift_type, ref string Msg)
        {
            object[] results = this.Invoke("GiftCertL", new object[] { gift_no, branch_no, card_id, gift_type, Msg });
            Msg = (string)results[1];
            return (DataTable)results[0];
        }

        [SoapDocumentMethod(Ns + "InCertbagFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InCertbagFlow(string card_id, string flow_no, string oper_id, string sale_man, string branch_no, decimal amt, string pay_way, string pay_card, DataTable certDetail, ref string err)
        {
            object[] results = this.Invoke("InCertbagFlow", new object[] { card_id, flow_no, oper_id, sale_man, branch_no, amt, pay_way, pay_card, certDetail, err });
            err = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "InFillTendInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string InFillTendInfo(t_rm_tend_vip_conver_master mod, t_rm_tend_vip_conver_detail[] detailList)
        {
            return (string)this.Invoke("InFillTendInfo", new object[] { mod, detailList })[0];
        }

        [SoapDocumentMethod(Ns + "InTendVipPayFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InTendVipPayFlow(string branchNo, string cashierNO, string shiftNumber, string flowNO, string cardId, string cardNo, string payWay, decimal payAmt)
        {
            return (bool)this.Invoke("InTendVipPayFlow", new object[] { branchNo, cashierNO, shiftNumber, flowNO, cardId, cardNo, payWay, payAmt })[0];
        }

        [SoapDocumentMethod(Ns + "InserGoodsFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int InserGoodsFlow(DataTable dtVipGood, string branchNo, string card_id, string operId, decimal adAcc)
        {
            return (int)this.Invoke("InserGoodsFlow", new object[] { dtVipGood, branchNo, card_id, operId, adAcc })[0];
        }

        [SoapDocumentMethod(Ns + "InserGoodsFlowForEshop5", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int InserGoodsFlowForEshop5(DataTable dtVipGood, DataTable dtMainItems, string branchNo, string card_id, string operId, decimal adAcc, string memo)
        {
            return (int)this.Invoke("InserGoodsFlowForEshop5", new object[] { dtVipGood, dtMainItems, branchNo, card_id, operId, adAcc, memo })[0];
        }

        [SoapDocumentMethod(Ns + "InserGoodsFlowWithMoney", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int InserGoodsFlowWithMoney(DataTable dtVipGood, DataTable dtMainItems, string branchNo, string card_id, string operId, decimal adAcc, string payType, string payFlowno, decimal cashAmt, string saleId, string memo)
        {
            return (int)this.Invoke("InserGoodsFlowWithMoney", new object[] { dtVipGood, dtMainItems, branchNo, card_id, operId, adAcc, payType, payFlowno, cashAmt, saleId, memo })[0];
        }

        [SoapDocumentMethod(Ns + "InsertAgency", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InsertAgency(string agencyNo, string agencyName, string agencyClsNo, string provinceNo, string address, string contactPerson, string phone, string memo, string operId, string bank_name, string bank_address, string bank_cardno, string pay_way, string parent_agency)
        {
            return (bool)this.Invoke("InsertAgency", new object[] { agencyNo, agencyName, agencyClsNo, provinceNo, address, contactPerson, phone, memo, operId, bank_name, bank_address, bank_cardno, pay_way, parent_agency })[0];
        }

        [SoapDocumentMethod(Ns + "InsertCSFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InsertCSFlow(eShop5POS.MODEL.t_rm_salecust_send send)
        {
            return (bool)this.Invoke("InsertCSFlow", new object[] { send })[0];
        }

        [SoapDocumentMethod(Ns + "InsertGZCustomer", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void InsertGZCustomer(eShop5POS.MODEL.t_rm_gzcustomer_temp gzcustomer)
        {
            this.Invoke("InsertGZCustomer", new object[] { gzcustomer });
        }

        [SoapDocumentMethod(Ns + "InsertGZFlow", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void InsertGZFlow(t_rm_gzcustomer gzcustomer)
        {
            this.Invoke("InsertGZFlow", new object[] { gzcustomer });
        }

        [SoapDocumentMethod(Ns + "InsertGuide", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InsertGuide(ref string guideNo, string guideName, string guideClsNo, string sex, string branchNo, string phone, string memo, string operId, string bank_name, string bank_address, string bank_cardno, decimal sale_discount, string pay_way)
        {
            object[] results = this.Invoke("InsertGuide", new object[] { guideNo, guideName, guideClsNo, sex, branchNo, phone, memo, operId, bank_name, bank_address, bank_cardno, sale_discount, pay_way });
            guideNo = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "InsertGuideAgency", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InsertGuideAgency(string guide_no, string agency_no, string is_locate)
        {
            return (bool)this.Invoke("InsertGuideAgency", new object[] { guide_no, agency_no, is_locate })[0];
        }

        [SoapDocumentMethod(Ns + "InsertMombabySpecInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InsertMombabySpecInfo(t_rm_vip_info_spec_mombaby spec, ref string err)
        {
            object[] results = this.Invoke("InsertMombabySpecInfo", new object[] { spec, err });
            err = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "InsertRecordGuide", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InsertRecordGuide(string record_no, string guide_no, decimal other_fee)
        {
            return (bool)this.Invoke("InsertRecordGuide", new object[] { record_no, guide_no, other_fee })[0];
        }

        [SoapDocumentMethod(Ns + "InsertVipAccList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool InsertVipAccList(string card_id, string card_no, string vip_type, string branch_no, string flow_no, decimal acc_num, string oper_id, string oper_date, decimal amount_amt)
        {
            return (bool)this.Invoke("InsertVipAccList", new object[] { card_id, card_no, vip_type, branch_no, flow_no, acc_num, oper_id, oper_date, amount_amt })[0];
        }

        [SoapDocumentMethod(Ns + "IsCloseStore", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsCloseStore(string storeNo)
        {
            return (bool)this.Invoke("IsCloseStore", new object[] { storeNo })[0];
        }

        [SoapDocumentMethod(Ns + "IsConsume", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsConsume(string record_no)
        {
            return (bool)this.Invoke("IsConsume", new object[] { record_no })[0];
        }

        [SoapDocumentMethod(Ns + "IsExistEvmetorPayFlowNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsExistEvmetorPayFlowNo(string value)
        {
            return (bool)this.Invoke("IsExistEvmetorPayFlowNo", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "IsExistGiftCertNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable IsExistGiftCertNo(string giftCertNos)
        {
            return (DataTable)this.Invoke("IsExistGiftCertNo", new object[] { giftCertNos })[0];
        }

        [SoapDocumentMethod(Ns + "IsExistItemSn", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsExistItemSn(string itemNo, string snNo)
        {
            return (bool)this.Invoke("IsExistItemSn", new object[] { itemNo, snNo })[0];
        }

        [SoapDocumentMethod(Ns + "IsExistItemSnForReturn", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsExistItemSnForReturn(string itemNo, string snNo, string returnSrcFlowNo)
        {
            return (bool)this.Invoke("IsExistItemSnForReturn", new object[] { itemNo, snNo, returnSrcFlowNo })[0];
        }

        [SoapDocumentMethod(Ns + "IsExistJsfID", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsExistJsfID(string wx_id, string ali_id, string card_id)
        {
            return (bool)this.Invoke("IsExistJsfID", new object[] { wx_id, ali_id, card_id })[0];
        }

        [SoapDocumentMethod(Ns + "IsExistNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsExistNo(string no, string type, string branch_no)
        {
            return (bool)this.Invoke("IsExistNo", new object[] { no, type, branch_no })[0];
        }

        [SoapDocumentMethod(Ns + "IsGuideNameRepeat", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsGuideNameRepeat(string keyword)
        {
            return (bool)this.Invoke("IsGuideNameRepeat", new object[] { keyword })[0];
        }

        [SoapDocumentMethod(Ns + "IsGuidePhoneRepeat", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsGuidePhoneRepeat(string keyword)
        {
            return (bool)this.Invoke("IsGuidePhoneRepeat", new object[] { keyword })[0];
        }

        [SoapDocumentMethod(Ns + "IsJCSheetNORdmNo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable IsJCSheetNORdmNo(string storeNo, string flowNo, bool isrdmNo)
        {
            return (DataTable)this.Invoke("IsJCSheetNORdmNo", new object[] { storeNo, flowNo, isrdmNo })[0];
        }

        [SoapDocumentMethod(Ns + "IsJiCiSheetFirst", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsJiCiSheetFirst(string sheet_no, bool isfirst)
        {
            return (bool)this.Invoke("IsJiCiSheetFirst", new object[] { sheet_no, isfirst })[0];
        }

        [SoapDocumentMethod(Ns + "IsLimit", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string IsLimit(string cardNo, string branchNo, decimal payAmt)
        {
            return (string)this.Invoke("IsLimit", new object[] { cardNo, branchNo, payAmt })[0];
        }

        [SoapDocumentMethod(Ns + "IsLimitSendBranch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsLimitSendBranch(string certCode, string branchNo)
        {
            return (bool)this.Invoke("IsLimitSendBranch", new object[] { certCode, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "IsMorePayToOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsMorePayToOrder(string flow_no)
        {
            return (bool)this.Invoke("IsMorePayToOrder", new object[] { flow_no })[0];
        }

        [SoapDocumentMethod(Ns + "IsTendSheetNO", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsTendSheetNO(string sheetNO)
        {
            return (bool)this.Invoke("IsTendSheetNO", new object[] { sheetNO })[0];
        }

        [SoapDocumentMethod(Ns + "IsTendVipSheetNO", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsTendVipSheetNO(string sheetNO, string cardID)
        {
            return (bool)this.Invoke("IsTendVipSheetNO", new object[] { sheetNO, cardID })[0];
        }

        [SoapDocumentMethod(Ns + "IsTheMembersEnjoyedABirthdayDiscount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsTheMembersEnjoyedABirthdayDiscount(string vipCardId)
        {
            return (bool)this.Invoke("IsTheMembersEnjoyedABirthdayDiscount", new object[] { vipCardId })[0];
        }

        [SoapDocumentMethod(Ns + "JiCiConsume", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool JiCiConsume(t_rm_vip_stored_saleflow sflow)
        {
            return (bool)this.Invoke("JiCiConsume", new object[] { sflow })[0];
        }

        [SoapDocumentMethod(Ns + "JiCiRetOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool JiCiRetOrder(t_rm_vip_stored_saleflow sflow, string flow_no, string payway)
        {
            return (bool)this.Invoke("JiCiRetOrder", new object[] { sflow, flow_no, payway })[0];
        }

        [SoapDocumentMethod(Ns + "KZFunCheck", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool KZFunCheck(string branchNo, string cashierNo)
        {
            return (bool)this.Invoke("KZFunCheck", new object[] { branchNo, cashierNo })[0];
        }

        [SoapDocumentMethod(Ns + "LGQPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool LGQPay(string card_id, string card_no, decimal GWQAmt, string BranchNo, string flowNo, string cashierNO)
        {
            return (bool)this.Invoke("LGQPay", new object[] { card_id, card_no, GWQAmt, BranchNo, flowNo, cashierNO })[0];
        }

        [SoapDocumentMethod(Ns + "LendReturn", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool LendReturn(string branchNo, string cashierNo, string cardId, string flowNo, string payAmt, string saleId, string memo, string payType, string oldFlowNo, string transNo)
        {
            return (bool)this.Invoke("LendReturn", new object[] { branchNo, cashierNo, cardId, flowNo, payAmt, saleId, memo, payType, oldFlowNo, transNo })[0];
        }

        [SoapDocumentMethod(Ns + "LockRegisterV2", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string LockRegisterV2(string encrypted)
        {
            return (string)this.Invoke("LockRegisterV2", new object[] { encrypted })[0];
        }

        [SoapDocumentMethod(Ns + "NewCheckNewMailMsg", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int NewCheckNewMailMsg(string branchNo, string msgOper)
        {
            return (int)this.Invoke("NewCheckNewMailMsg", new object[] { branchNo, msgOper })[0];
        }

        [SoapDocumentMethod(Ns + "OLScoreItembarcode", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable OLScoreItembarcode(string oLScoreFlowNo, string item_no)
        {
            return (DataTable)this.Invoke("OLScoreItembarcode", new object[] { oLScoreFlowNo, item_no })[0];
        }

        [SoapDocumentMethod(Ns + "OLScoreUpdateStock", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool OLScoreUpdateStock(DataTable dt, bool isSend, string branchNo, string card_id, string operId, decimal adAcc)
        {
            return (bool)this.Invoke("OLScoreUpdateStock", new object[] { dt, isSend, branchNo, card_id, operId, adAcc })[0];
        }

        [SoapDocumentMethod(Ns + "PageRequest", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string PageRequest(string url, string postParam, bool isPost)
        {
            return (string)this.Invoke("PageRequest", new object[] { url, postParam, isPost })[0];
        }

        [SoapDocumentMethod(Ns + "PaySendGWQAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool PaySendGWQAmt(string cardId, string cardNo, string branchNo, string flowNO, string cashierNO, decimal sendGWQAmt)
        {
            return (bool)this.Invoke("PaySendGWQAmt", new object[] { cardId, cardNo, branchNo, flowNO, cashierNO, sendGWQAmt })[0];
        }

        [SoapDocumentMethod(Ns + "PdBatchNoSelect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable PdBatchNoSelect(string branchNo, string queryKey)
        {
            return (DataTable)this.Invoke("PdBatchNoSelect", new object[] { branchNo, queryKey })[0];
        }

        [SoapDocumentMethod(Ns + "PlusCertValidate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string PlusCertValidate(string plusNo, string cardId)
        {
            return (string)this.Invoke("PlusCertValidate", new object[] { plusNo, cardId })[0];
        }

        [SoapDocumentMethod(Ns + "PosLogin", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool PosLogin(string branchNo, string posId, string operId, string client_version)
        {
            return (bool)this.Invoke("PosLogin", new object[] { branchNo, posId, operId, client_version })[0];
        }

        [SoapDocumentMethod(Ns + "QueryOrderState", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool QueryOrderState(string orderState, string billno, string businessType, string backReason, string offline_branchNo, ref string errMsg, ref string errStatus, ref string Status, ref string refundStatus, bool isDemo)
        {
            object[] results = this.Invoke("QueryOrderState", new object[] { orderState, billno, businessType, backReason, offline_branchNo, errMsg, errStatus, Status, refundStatus, isDemo });
            errMsg = (string)results[1];
            errStatus = (string)results[2];
            Status = (string)results[3];
            refundStatus = (string)results[4];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "RefundVipPlus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool RefundVipPlus(string cardId, string flowNo, string giftcert_nos, string branchNo, string casherNo, string saleId, DataSet dsRet)
        {
            return (bool)this.Invoke("RefundVipPlus", new object[] { cardId, flowNo, giftcert_nos, branchNo, casherNo, saleId, dsRet })[0];
        }

        [SoapDocumentMethod(Ns + "ReturnPosCusOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ReturnPosCusOrder(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan, decimal orderAmt)
        {
            return (bool)this.Invoke("ReturnPosCusOrder", new object[] { newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan, orderAmt })[0];
        }

        [SoapDocumentMethod(Ns + "ReturnPosCusOrderWithPayWay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ReturnPosCusOrderWithPayWay(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan, decimal orderAmt, ref string payWay, string payCard)
        {
            object[] results = this.Invoke("ReturnPosCusOrderWithPayWay", new object[] { newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan, orderAmt, payWay, payCard });
            payWay = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "ReturnTend", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ReturnTend(string branchNo, string flowNo, string cashierNo, string saleMan, string cardId, string cardNo, DataTable dtTendVipInfo)
        {
            return (bool)this.Invoke("ReturnTend", new object[] { branchNo, flowNo, cashierNo, saleMan, cardId, cardNo, dtTendVipInfo })[0];
        }

        [SoapDocumentMethod(Ns + "SVPPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SVPPay(string branchNo, string flowNo, string cashierNo, string saleMan, string cardId, string cardNo, DataTable dtTendVipInfo)
        {
            return (bool)this.Invoke("SVPPay", new object[] { branchNo, flowNo, cashierNo, saleMan, cardId, cardNo, dtTendVipInfo })[0];
        }

        [SoapDocumentMethod(Ns + "SavCardAddAmtByParam", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavCardAddAmtByParam(SavCardAddAmtDTO savDto)
        {
            return (bool)this.Invoke("SavCardAddAmtByParam", new object[] { savDto })[0];
        }

        [SoapDocumentMethod(Ns + "SavCardAddAmtBySpecial", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public decimal SavCardAddAmtBySpecial(EVMETOR.Common.SavCardAddAmtBySpecialDTO dto, ref string mess)
        {
            object[] results = this.Invoke("SavCardAddAmtBySpecial", new object[] { dto, mess });
            mess = (string)results[1];
            return (decimal)results[0];
        }

        [SoapDocumentMethod(Ns + "SavCardAddAmtSPayNew", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavCardAddAmtSPayNew(string storeNo, string cashierNO, string shiftNumber, string sheetNo, string cardId, string cardNo, decimal addAmt, decimal addAcc, string strRemainAmt, decimal payAmt, string payType, string payCardNum, string sendCnt, string sendAmt, string memoType, string certCode, int certQty, int certCnt, string saleId, string txtGiftAmt, string tbxSavAmt, string card_type, string strMemoNew)
        {
            return (bool)this.Invoke("SavCardAddAmtSPayNew", new object[] { storeNo, cashierNO, shiftNumber, sheetNo, cardId, cardNo, addAmt, addAcc, strRemainAmt, payAmt, payType, payCardNum, sendCnt, sendAmt, memoType, certCode, certQty, certCnt, saleId, txtGiftAmt, tbxSavAmt, card_type, strMemoNew })[0];
        }

        [SoapDocumentMethod(Ns + "SavCardInverseAmt", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavCardInverseAmt(string storeNo, string cashierNO, string shiftNumber, string sheetNo, string cardId, string cardNo, decimal addAmt, decimal addAcc, string strRemainAmt, decimal payAmt, string payType, string payCardNum, string memoType, string saleId, bool isSpecSav, decimal specAccNum, string voucherNo)
        {
            return (bool)this.Invoke("SavCardInverseAmt", new object[] { storeNo, cashierNO, shiftNumber, sheetNo, cardId, cardNo, addAmt, addAcc, strRemainAmt, payAmt, payType, payCardNum, memoType, saleId, isSpecSav, specAccNum, voucherNo })[0];
        }

        [SoapDocumentMethod(Ns + "SavCardNewUpdatePass", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SavCardNewUpdatePass(string cardNo, string cardId, string newPass, ref string mess)
        {
            object[] results = this.Invoke("SavCardNewUpdatePass", new object[] { cardNo, cardId, newPass, mess });
            mess = (string)results[1];
            return (bool)results[0];
        }
    }
}
