/*
 * Exposes RetailGlobal.Bll to the Kezhi component through IKezhiPosBll, converting between the
 * interface types and the POS model types. Lists passed in are turned into model lists with
 * Convert. Lists returned are turned into interface lists with Get, and a null result is first
 * replaced by an empty list. The remaining members forward their arguments and results unchanged.
 */
using EVMETOR.ESHOP5.Kezhi;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace eShop5POS.Kezhi
{
    public class KezhiPosBll : IKezhiPosBll
    {
        /// <summary>
        /// vip is cast directly to t_rm_vip_info, so the caller must pass that concrete type or
        /// null; any other implementation throws InvalidCastException.
        /// </summary>
        public void SavePosBill(
                string flowNo,
                string stockNo, string counterNo, string salesMan,
                string shiftNo, string posId, string operid, It_rm_vip_info vip,
                List<It_rm_saleflow> listSaleflow,
                List<It_rm_payflow> listPayflow)
        {
            RetailGlobal.Bll.SavePosBill(
             flowNo,
             stockNo, counterNo, salesMan,
             shiftNo, posId, operid, (EVMETOR.MODEL.t_rm_vip_info)vip,
                 listSaleflow.Convert<EVMETOR.MODEL.t_rm_saleflow, It_rm_saleflow>(),
                 listPayflow.Convert<MODEL.t_rm_payflow, It_rm_payflow>());
        }

        /// <summary>
        /// Explicit interface members like this one can be called only through an IKezhiPosBll
        /// reference. returnSrcFlowNoNew is filled in by Bll.GetReturnPay.
        /// </summary>
        List<It_rm_payflow> IKezhiPosBll.GetReturnPay(string branchNo, string returnSrcFlowNo, ref string returnSrcFlowNoNew)
        {
            List<MODEL.t_rm_payflow> lstPayFlow = RetailGlobal.Bll.GetReturnPay(branchNo, returnSrcFlowNo, ref returnSrcFlowNoNew);
            if (lstPayFlow == null)
            {
                lstPayFlow = new List<MODEL.t_rm_payflow>();
            }
            return lstPayFlow.Get<MODEL.t_rm_payflow, It_rm_payflow>();
        }

        List<It_rm_plan_master> IKezhiPosBll.GetPromoteMasterByPlanNo(List<string> lstPlans)
        {
            // A null from Bll becomes an empty list, so callers always receive a list.
            var data = RetailGlobal.Bll.GetPromoteMasterByPlanNo(lstPlans) ?? new List<EVMETOR.MODEL.t_rm_plan_master>();
            return data.Get<EVMETOR.MODEL.t_rm_plan_master, It_rm_plan_master>();
        }

        List<It_rm_vipday_itemcls> IKezhiPosBll.GetVipDayClsDiscount()
        {
            List<MODEL.t_rm_vipday_itemcls> data = RetailGlobal.Bll.GetVipDayClsDiscount() ?? new List<MODEL.t_rm_vipday_itemcls>();
            return data.Get<MODEL.t_rm_vipday_itemcls, It_rm_vipday_itemcls>();
        }

        /// <summary>
        /// From here on, each member returns whatever RetailGlobal.Bll returns or throws, with no
        /// null handling of its own.
        /// </summary>
        public string GetSysParm(string sys_var_id)
        {
            return RetailGlobal.Bll.GetSysParm(sys_var_id);
        }

        public void WriteEvmetorPayLog(string message, string flag)
        {
            RetailGlobal.Bll.WriteEvmetorPayLog(message, flag);
        }

        public DataTable GetListJcItemData(List<string> itemNoList)
        {
            return RetailGlobal.Bll.GetListJcItemData(itemNoList);
        }

        public string GetReturnSrcFlowNoByKezhiCode(string returnSrcFlowNo)
        {
            return RetailGlobal.Bll.GetReturnSrcFlowNoByKezhiCode(returnSrcFlowNo);
        }

        public decimal GetSalerSaleRate(string saleman)
        {
            return RetailGlobal.Bll.GetSalerSaleRate(saleman);
        }

        public DataRow GetVipType(string levelCode)
        {
            return RetailGlobal.Bll.GetVipType(levelCode);
        }

        public void UpdateKzFlag(string flowNo, string kzNo, string flag)
        {
            RetailGlobal.Bll.UpdateKzFlag(flowNo, kzNo, flag);
        }

        public string GetSalerName(string saleMan)
        {
            return RetailGlobal.Bll.GetSalerName(saleMan);
        }

    }
}
