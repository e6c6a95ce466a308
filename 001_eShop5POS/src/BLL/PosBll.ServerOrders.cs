using System;
using System.Collections.Generic;
using System.Data;
using eShop5POS.DAL;
using eShop5POS.MODEL;

namespace eShop5POS.BLL
{
    /// <summary>
    /// 外卖单、微订单、客户订单：数据在后台，经 ServerBll 办理
    /// </summary>
    public partial class PosBll
    {
        public bool DealCHOrder(string sheetNo, string orderState, string backReason) => RetailGlobal.ServerBll.DealCHOrder(sheetNo, orderState, backReason);
        public bool DealWOrder(string sheetNo) => RetailGlobal.ServerBll.DealWOrder(sheetNo);
        public DataTable GetCHOrderNewByWhere(string branchNo, string strwhere) => RetailGlobal.ServerBll.GetCHOrderNewByWhere(branchNo, strwhere);
        public DataTable GetToRetCHOrderByWhere(string branchNo, string strwhere) => RetailGlobal.ServerBll.GetToRetCHOrderByWhere(branchNo, strwhere);
        public DataTable GetWOrderByWhere(string branchNo, string strwhere) => RetailGlobal.ServerBll.GetWOrderByWhere(branchNo, strwhere);
        public DataTable GetWOrderNewByWhere(string branchNo, string strwhere) => RetailGlobal.ServerBll.GetWOrderNewByWhere(branchNo, strwhere);
        public DataTable GetWOrderNewDetail(string sheetNo) => RetailGlobal.ServerBll.GetWOrderNewDetail(sheetNo);
        public DataSet GetSOrderByWhereNew(string branchNo, string strwhere, bool isLoadAll) => RetailGlobal.ServerBll.GetSOrderByWhereNew(branchNo, strwhere, isLoadAll);
        public DataTable GetPdjSaleflow(string branchNo, string number, DateTime beginDate, DateTime endDate) => RetailGlobal.ServerBll.GetPdjSaleflow(branchNo, number, beginDate, endDate);
        public DataTable GetPosCusOrder(string flowNo, string branchNo) => RetailGlobal.ServerBll.GetPosCusOrder(flowNo, branchNo);
        public string GetStoredNames(string items, string branchNo) => RetailGlobal.ServerBll.GetStoredNames(items, branchNo);
        public bool InsertCSFlow(t_rm_salecust_send send) => RetailGlobal.ServerBll.InsertCSFlow(send);
        public bool QueryOrderState(string billno, string orderState, string businessType, string backReason, string branchNo, ref string errMsg, ref string errStatus, ref string status, ref string refundStatus)
            => RetailGlobal.ServerBll.QueryOrderState(billno, orderState, businessType, backReason, branchNo, ref errMsg, ref errStatus, ref status, ref refundStatus);
        public bool UpdateCHOrderNewState(string strType, string sheetNo, string curFlowID, string modifyOper) => RetailGlobal.ServerBll.UpdateCHOrderNewState(strType, sheetNo, curFlowID, modifyOper);
        public bool UpdateWOrderNewState(string strType, string sheetNo, string curFlowID, string modifyOper) => RetailGlobal.ServerBll.UpdateWOrderNewState(strType, sheetNo, curFlowID, modifyOper);
        public bool UpdateOrderState(string billno, string orderState, string businessType, string backReason, string branchNo, ref string errMsg, ref string errStatus)
            => RetailGlobal.ServerBll.UpdateOrderState(billno, orderState, businessType, backReason, branchNo, ref errMsg, ref errStatus);
        public bool UpdateRetApplyState(string orderno, string branchNo, string businessType, string orderState) => RetailGlobal.ServerBll.UpdateRetApplyState(orderno, branchNo, businessType, orderState);
        public string checkCHOrderNewState(string sheetNo) => RetailGlobal.ServerBll.checkCHOrderNewState(sheetNo);
        public string checkOrderRetStatus(string billno) => RetailGlobal.ServerBll.checkOrderRetStatus(billno);
        public string checkWOrderNewState(string sheetNo) => RetailGlobal.ServerBll.checkWOrderNewState(sheetNo);
        public string getCHFlowNo(string orderno) => RetailGlobal.ServerBll.getCHFlowNo(orderno);
        public bool UpdateCusOrder(string newFlowNo, string oldFlowNo, DateTime outDate) => RetailGlobal.ServerBll.UpdateCusOrder(newFlowNo, oldFlowNo, outDate);
        public bool UpdateCusOrderForCancel(string newFlowNo, string oldFlowNo, DateTime outDate) => RetailGlobal.ServerBll.UpdateCusOrderForCancel(newFlowNo, oldFlowNo, outDate);
        public bool ReturnPosCusOrder(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan, decimal orderAmt)
            => RetailGlobal.ServerBll.ReturnPosCusOrder(newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan, orderAmt);
        public bool ReturnPosCusOrderWithPayWay(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan, decimal orderAmt, ref string payWay, string cardId, string cardNo)
            => RetailGlobal.ServerBll.ReturnPosCusOrderWithPayWay(newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan, orderAmt, ref payWay, cardId);
        public bool ReturnPosCusOrderWithPayWay1(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan, decimal orderAmt, ref string payWay, string cardId, string cardNo)
            => ReturnPosCusOrderWithPayWay(newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan, orderAmt, ref payWay, cardId, cardNo);

        /// <summary>
        /// 客户订单数据集：t_rm_cusorder、t_rm_saleflow、t_rm_payflow
        /// </summary>
        private DataSet CusOrderDs(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operId,
            t_rm_cusorder order, List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            StampFlows(flowNo, stockNo, counterNo, salesMan, shiftNo, posId, operId, null, listSaleflow, listPayflow);
            DataSet ds = new DataSet();
            CopyToDataTable(ds.Tables.Add("t_rm_cusorder"), new List<t_rm_cusorder> { order });
            CopyToDataTable(ds.Tables.Add("t_rm_saleflow"), listSaleflow ?? new List<EVMETOR.MODEL.t_rm_saleflow>());
            CopyToDataTable(ds.Tables.Add("t_rm_payflow"), listPayflow ?? new List<t_rm_payflow>());
            return ds;
        }

        private static void MustSave(bool ok)
        {
            if (!ok) throw new Exception("后台未保存订单，请检查网络连接！");
        }

        public void SavePosCusOrder(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operId,
            t_rm_cusorder order, List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, t_rm_payflow payflow)
        {
            SavePosCusOrder1(flowNo, stockNo, counterNo, salesMan, shiftNo, posId, operId, order, listSaleflow, new List<t_rm_payflow> { payflow });
        }

        public void SavePosCusOrder1(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operId,
            t_rm_cusorder order, List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            MustSave(RetailGlobal.ServerBll.SavePosCusOrder(CusOrderDs(flowNo, stockNo, counterNo, salesMan, shiftNo, posId, operId, order, listSaleflow, listPayflow)));
        }

        public void SavePosCusAmt(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operId,
            t_rm_cusorder order, t_rm_payflow payflow)
        {
            MustSave(RetailGlobal.ServerBll.SavePosCusAmt(CusOrderDs(flowNo, stockNo, counterNo, salesMan, shiftNo, posId, operId, order, null, new List<t_rm_payflow> { payflow })));
        }

        /// <summary>
        /// 寄存/取货提交后台，返回后台回传的流水行
        /// </summary>
        public List<EVMETOR.MODEL.t_rm_saleflow> SavePosCusJC(string flowNo, string stockNo, string salesMan, string posId, string operId,
            t_rm_cusorder order, List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, bool isJC, string returnFlow, out bool isSucc)
        {
            DataSet ds = CusOrderDs(flowNo, stockNo, RetailGlobal.CounterNo, salesMan, RetailGlobal.ShiftNumber, posId, operId, order, listSaleflow, null);
            DataTable dt = RetailGlobal.ServerBll.SavePosLuggage(ds, isJC, returnFlow, salesMan);
            isSucc = dt != null;
            return dt == null ? new List<EVMETOR.MODEL.t_rm_saleflow>() : PosDal.ToList<EVMETOR.MODEL.t_rm_saleflow>(dt);
        }

        /// <summary>
        /// 礼品券(SHP)付款行更新后台券使用
        /// </summary>
        public bool UpdateGift(List<t_rm_payflow> listPayflow, string vipNo)
        {
            bool ok = true;
            foreach (var p in listPayflow.FindAll(a => a.pay_way == "SHP"))
            {
                ok &= RetailGlobal.ServerBll.UpdateGiftInfo(RetailGlobal.BranchNo, p.flow_no, RetailGlobal.CashierNo, p.pay_card, RetailGlobal.IsCertUse, vipNo);
            }
            return ok;
        }

        /// <summary>
        /// 零钱包(LEV/LEP)付款行更新后台储值
        /// </summary>
        public void UpdateVipChangeAmt(List<t_rm_payflow> listPayflow)
        {
            foreach (var p in listPayflow)
            {
                double beforeAmt = 0;
                RetailGlobal.ServerBll.UpdateVipChangeAmt(p.pay_way, p.card_id, p.pay_amount, ref beforeAmt);
            }
        }
    }
}
