/*
 * Moves a custom cake order through its making and delivery stages and creates the follow-up stock
 * documents each stage needs. UpdateCakeFlowsState loads the flow row and its sale-flow row by
 * sheet number and flow id, then checks which branch may act. It sets the make or delivery state
 * with time and operator, and saves that change together with a new log row in one transaction.
 * After the commit, state 1 saves a sheet through MCDomain, state 4 saves and approves a
 * transfer-out sheet through DODomain, and state 5 books the transfer-in. The numbers of these
 * sheets are written back to the sale-flow row, and the log text is rewritten. The class also
 * reads a notice interval setting and builds filter predicates for flow queries, and every result
 * goes out through the shared IResult field.
 */
using EVMETOR.Common;
using EVMETOR.ESHOP5.Application.Core;
using EVMETOR.ESHOP5.AutoMapper;
using EVMETOR.ESHOP5.Domain.Mft.Implement;
using EVMETOR.ESHOP5.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EVMETOR.EBAK.Application.Bas
{
    /// <summary>
    /// 蛋糕预订应用层
    /// </summary>
    public class CakeOrderAppService : BaseAppService
    {
        /// <summary>
        /// Each public method fills this one instance and returns it rather than a new object, so
        /// every call on the same service instance hands back the same result object.
        /// </summary>
        IResult ir = new IResult();

        /// <summary>
        /// The MC domain saves the sheet created at state 1, and the DO domain saves, approves and
        /// books in the transfer sheets at states 4 and 5.
        /// </summary>
        MCDomain mc_Domin = new MCDomain();
        DODomain do_Domin = new DODomain();
        public IResult GetCakeNoticeInterval()
        {
            // The value comes from one row of the system variable table, matched by its variable
            // id.
            string sql = @"SELECT sys_var_value  FROM t_sys_system WHERE sys_var_id = 'cake_notice_interval'";

            try
            {
                // GetSingle returns a raw scalar, and TryInt converts it with 0 as its second
                // argument; the number is returned under the key cake_notice_interval.
                int interval = SIString.TryInt(DBHelper.GetSingle(sql), 0);
                ir.Data = new { cake_notice_interval = interval };
                return ir;

            }
            catch (Exception e)
            {
                // Errors are logged and passed back as State false with the exception message, so
                // the caller gets no exception.
                Logger.Error(e.Message, e);
                ir.State = false;
                ir.Msg = e.Message;
                return ir;
            }
        }

        //4.配送中 如果是店间互单生成店间调拨

        //5.配送完成 如果是店间互单生成店间调入
        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public IResult UpdateCakeFlowsState(Dictionary<string, Newtonsoft.Json.Linq.JToken> conditions, string currentBranchNo, string CurrentOperId, string operName,string branchName, string CurrentStockNo, string CurrentStockName)
        {
            // Any failure below lands in the catch, including a missing key in conditions or a
            // non-numeric state. The catch returns State false even if the state change was
            // already committed.
            try
            {
                string sheet_no = conditions["sheet_no"].ToObject<string>();
                int flow_id = conditions["flow_id"].ToObject<int>();
                // State codes: 1 starts making, 2 finishes making, 4 starts delivery and 5 marks
                // arrival. A value of 3 matches none of the branches below, so only a log row with
                // no title is saved.
                int state = int.Parse(conditions["state"].ToObject<string>());

                int totalCount = 0;

                var predicates = new List<Expression<Func<t_CustomMake_flow, bool>>>();
                predicates.Add(s => s.sheet_no == sheet_no && s.flow_id == flow_id);
                // A missing flow row is reported as "未找到更新单据" further down. The sale-flow row
                // looked up next uses the same sheet number as its flow_no.
                t_CustomMake_flow model = Repository.Query<t_CustomMake_flow, string>(predicates, null, true, null, null, out totalCount).FirstOrDefault();


                var predicates1 = new List<Expression<Func<t_rm_order_saleflow, bool>>>();
                predicates1.Add(s => s.flow_no == sheet_no && s.flow_id == flow_id);
                var orderSaleflow = Repository.Query<t_rm_order_saleflow, string>(predicates1, null, true, null, null, out totalCount).FirstOrDefault();

                //非领取之外的环节不能被本门店修改 且不是外卖转录入
                if (model != null && state < 3 && !model.deal_branch_no.StartsWith(currentBranchNo))
                {
                    ir.State = false;
                    ir.Msg = "当前门店无操作权限，只能审阅流程";
                    return ir;
                }

                if (model != null)
                {
                    string sheetLabel = sheet_no;
                    // Flow 1 is labelled with the bare sheet number, and later flows get a suffix:
                    // sheet "S001" with flow 2 becomes "S001-2".
                    if (flow_id > 1) sheetLabel = sheet_no + "-" + flow_id;

                    var log = new t_CustomMake_flow_log();
                    log.updated = DateTime.Now;
                    log.operid = CurrentOperId;
                    log.flow_id = flow_id;
                    log.sheet_no = sheet_no;

                    if (state == 1)//待制作-提交
                    {
                        model.start_date = DateTime.Now;
                        model.start_oper_id = CurrentOperId;
                        log.title = "待制作-提交";
                        log.log_content = string.Format("提交单据{0}到制作中状态", sheetLabel);
                    }
                    if (state == 2)//制作中-提交
                    {
                        model.finish_date = DateTime.Now;
                        model.finish_oper_id = CurrentOperId;
                        // Delivery is needed when the goods branch and the delivery branch differ,
                        // or when deal_type is "1". In those cases delivery state "0" marks the
                        // order as waiting to be delivered.
                        if (orderSaleflow.g_branch_no != orderSaleflow.d_branch_no || model.deal_type == "1")//需要配送
                        {
                            model.delevery_state = "0";
                            if (model.deal_type == "1")
                            {
                                log.title = "制作中-提交";
                                log.log_content = string.Format("提交单据{0}到制作完成状态，用户地址待配送", sheetLabel);
                            }
                            else
                            {
                                log.title = "制作中-提交";
                                log.log_content = string.Format("提交单据{0}到制作完成状态，店间调拨待配送", sheetLabel);
                            }
                        }
                        else
                        {
                            log.title = "制作中-提交";
                            log.log_content = string.Format("提交单据{0}到制作完成状态，不需配送", sheetLabel);
                        }
                    }

                    // Only states 1 and 2 are stored as make_state. States 4 and 5 go to
                    // delevery_state below.
                    if (state < 3)
                        model.make_state = state.ToString();

                    if (state == 4)//待配送-提交
                    {
                        model.delevery_date = DateTime.Now;
                        model.delevery_oper_id = CurrentOperId;

                        log.title = "待配送-提交";
                        log.log_content = string.Format("提交单据{0}到配送中状态", sheetLabel);
                    }
                    if (state == 5)//配送中-提交
                    {
                        model.arrive_date = DateTime.Now;
                        model.arrive_oper_id = CurrentOperId;

                        log.title = "配送中-提交";
                        log.log_content = string.Format("提交单据{0}到配送完成状态", sheetLabel);
                    }
                    // Delivery state is the code minus 3, so 4 gives "1" (in delivery) and 5 gives
                    // "2" (delivered). It follows the "0" set when making finished.
                    if (state > 3)
                        model.delevery_state = (state - 3).ToString();

                    // The transaction covers only the flow update and the log insert. The document
                    // steps after it save on their own, so if they fail, the state change stays
                    // committed.
                    using (var trans = Repository.Database.BeginTransaction())
                    {
                        Repository.Update<t_CustomMake_flow>(model);
                        Repository.Add<t_CustomMake_flow_log>(log);

                        Repository.Save();
                        trans.Commit();
                    }

                    //===================更新配送状态=================

                    //生成裱花单
                    if (state == 1)
                    {
                        // ProduceBiaoHuaOrder overwrites rinfo when it fails, for example when no
                        // production branch is found. That text is then written into the log.
                        string rinfo = "ok";
                        var mcDTO = ProduceBiaoHuaOrder(CurrentOperId, model.deal_branch_no, operName, branchName, model, ref rinfo, orderSaleflow);

                        if (mcDTO == null)
                        {
                            log.title = "待制作-提交";
                            log.log_content = string.Format("提交单据{0}到制作中状态，未自动生成裱花单:{1}", sheetLabel,rinfo);
                        }
                        else
                        {
                            log.title = "待制作-提交";
                            log.log_content = string.Format("提交单据{0}到制作中状态，自动生成裱花单：{1}", sheetLabel, mcDTO.sheet_no);

                            //保存裱花单单号到销售流水表
                            orderSaleflow.relation_mcid = mcDTO.sheet_no;
                            Repository.Update<t_rm_order_saleflow>(orderSaleflow);
                        }
                        // The log row was inserted in the transaction above. Here it is updated so
                        // that its text shows whether the sheet was created.
                        Repository.Update<t_CustomMake_flow_log>(log);
                        Repository.Save();
                    }

                    //店间直调 生成店间调拨出库单
                    if (state == 4 && orderSaleflow.g_branch_no != orderSaleflow.d_branch_no)
                    {
                        // The delivery branch number is trimmed and passed as the operating branch
                        // for saving and approving the transfer-out sheet.
                        var doMaster = ProduceDOOrder(CurrentOperId, orderSaleflow.d_branch_no.Trim(),operName, branchName, model, orderSaleflow);
                        if (doMaster == null)
                        {
                            log.title = "待配送-提交";
                            log.log_content = string.Format("提交单据{0}到配送中状态，自动生成店间直调出库单失败", sheetLabel);
                        }
                        else
                        {
                            log.title = "待配送-提交";
                            log.log_content = string.Format("提交单据{0}到配送中状态，自动生成店间直调出库单成功：{1}", sheetLabel, doMaster.sheet_no);

                            //保存调拨出库单单号到销售流水表
                            orderSaleflow.relation_doid = doMaster.sheet_no;
                            Repository.Update<t_rm_order_saleflow>(orderSaleflow);
                        }
                        Repository.Update<t_CustomMake_flow_log>(log);
                        Repository.Save();
                    }

                    //店间直调 生成店间调拨入库单
                    if (state == 5 && !string.IsNullOrEmpty(orderSaleflow.relation_doid))
                    {
                        // DealQuickDI returns the new transfer-in sheet number through this ref
                        // string. If the string is still empty afterwards, the step is logged as
                        // failed.
                        string info = "";

                        //查询店间直调出库单
                        var predicates2 = new List<Expression<Func<t_im_sheet_master, bool>>>();
                        predicates2.Add(s => s.sheet_no == orderSaleflow.relation_doid);
                        // The master and detail rows of the stored transfer-out sheet are loaded
                        // and handed to DealQuickDI as the source of the transfer-in.
                        var _im_sheet_master = Repository.Query<t_im_sheet_master, string>(predicates2, null, true, null, null, out totalCount).FirstOrDefault();

                        //查询店间直调出库单明细
                        var predicates3 = new List<Expression<Func<t_im_sheet_detail, bool>>>();
                        predicates3.Add(s => s.sheet_no == orderSaleflow.relation_doid);


                        List<t_im_sheet_detail> _im_sheet_detail = Repository.Query<t_im_sheet_detail, string>(predicates3, null, true, null, null, out totalCount).ToList();

                        do_Domin.DealQuickDI(_im_sheet_master, _im_sheet_detail, CurrentOperId, ref info);

                        if (string.IsNullOrEmpty(info))
                        {
                            log.title = "配送完成-提交";
                            log.log_content = string.Format("提交单据{0}到制作完成状态，自动生成店间直调入库单失败", sheetLabel);
                        }
                        else
                        {
                            log.title = "配送完成-提交";
                            log.log_content = string.Format("提交单据{0}到制作完成状态，自动生成店间直调入库单成功：{1}", sheetLabel, info);

                            //保存调拨入库单单号到销售流水表
                            orderSaleflow.relation_diid = info;
                            Repository.Update<t_rm_order_saleflow>(orderSaleflow);
                        }
                        Repository.Update<t_CustomMake_flow_log>(log);
                        Repository.Save();
                    }

                    // On success, Data is an empty object, and Msg carries the completion text.
                    ir.Data = new { };
                    ir.Msg = "状态更新完成";
                }
                else
                {
                    ir.State = false;
                    ir.Msg = "未找到更新单据";
                }
                return ir;

            }
            catch (Exception e)
            {
                Logger.Error(@"更新预订状态" + e.Message, e);
                ir.State = false;
                ir.Msg = e.Message;
                return ir;
            }
        }
        /// <summary>
        /// 制作生成裱花单
        /// </summary>
        /// <param name="orderSaleflow"></param>
        /// <param name="operId"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        private MCMasterDominDTO ProduceBiaoHuaOrder(string operId, string branchNo, string operName, string branchName, t_CustomMake_flow t_cmf, ref string rinfo, t_rm_order_saleflow orderSaleflow)
        {
            //查询商品基本信息
            var predicates = new List<Expression<Func<t_bd_item_info, bool>>>();
            // The item row supplies the price and name for the sheet. Its result is used without a
            // null check.
            predicates.Add(s => s.item_no == t_cmf.item_no);
            int totalCount = 0;
            var bd_item_info = Repository.Query<t_bd_item_info, string>(predicates, null, true, null, null, out totalCount).FirstOrDefault();

            //查询负责生产的门店
            var predicates1 = new List<Expression<Func<t_bd_branch_info, bool>>>();
            // An empty predicate list loads every branch, so the production branch is chosen in
            // memory.
            var branchs = Repository.Query<t_bd_branch_info, string>(predicates1, null, true, null, null, out totalCount);
            // The production branch is the first branch whose number is a prefix of the delivery
            // branch and whose trade_type is "5". For example, delivery branch "010203" matches
            // branch "0102" if that branch has type "5".
            var branchInfo = branchs.Where(a => orderSaleflow.d_branch_no.StartsWith(a.branch_no) && a.trade_type == "5").FirstOrDefault();
            if (branchInfo == null)
            {
                rinfo = "未找到生产门店";
                return null;
            }
            var branch = branchInfo.branch_no;

            //新建生产单
            MCMasterDominDTO dto = new MCMasterDominDTO();
            dto.oper_date = DateTime.Now;
            dto.oper_id = operId;
            dto.oper_name = operName;
            dto.branch_no = branch;//生产门店
            // The production branch and the BOM branch are both set to the branch found above.
            dto.bom_branch_no = branch;//配送门店
            dto.branch_name = branchName;
            dto.order_man = operId;
            dto.order_manName = operName;
            dto.memo = "蛋糕预订开始制作自动生成裱花单,预订单号：" + t_cmf.sheet_no;
            dto.price = bd_item_info.price;
            dto.Com_item_qty = t_cmf.real_qty;
            dto.bom_item_no = t_cmf.item_no;
            dto.bom_item_name = bd_item_info.item_name;
            // Sheet amount is item price times the ordered quantity, for example 12.5 × 2 = 25.
            dto.sheet_amt = bd_item_info.price * t_cmf.real_qty;
            dto.price = bd_item_info.price;

            // The sheet is saved with an empty detail list. The operating branch is the trimmed
            // handling branch, and rinfo is passed on so SaveSheet can report its own failure
            // text.
            List<MCDetailDominDTO> mCDetailDominDTOs = new List<MCDetailDominDTO>();
            return mc_Domin.SaveSheet(dto, mCDetailDominDTOs, operId, branchNo.Trim(), operName, branchName, ref rinfo);
        }

        /// <summary>
        /// 制作生成店间调拨出库单
        /// </summary>
        /// <param name="orderSaleflow">开单</param>
        /// <param name="operId">执行人</param>
        /// <param name="branchNo">操作门店</param>
        /// <param name="operName">执行人名称</param>
        /// <param name="branchName">操作门店名称</param>
        private DOMasterDominDTO ProduceDOOrder(string operId, string branchNo, string operName, string branchName, t_CustomMake_flow t_cmf, t_rm_order_saleflow orderSaleflow)
        {
            //查询商品基本信息
            var predicates = new List<Expression<Func<t_bd_item_info, bool>>>();
            predicates.Add(s => s.item_no == t_cmf.item_no);
            int totalCount = 0;
            // The item row is mapped onto the single detail line further down.
            var bd_item_info = Repository.Query<t_bd_item_info, string>(predicates, null, true, null, null, out totalCount).FirstOrDefault();

            //查询客户归属
            var predicates1 = new List<Expression<Func<t_bd_branch_info, bool>>>();
            var branchs = Repository.Query<t_bd_branch_info, string>(predicates1, null, true, null, null, out totalCount);

            //新建出库单
            DOMasterDominDTO dto = new DOMasterDominDTO();
            dto.oper_date = DateTime.Now;
            dto.oper_id = operId;
            dto.oper_name = operName;
            // The outgoing branch is matched by prefix against the delivery branch and must have
            // trade_type "5". The receiving branch is matched against the goods branch and must
            // not have type "5". If either is missing, null is returned, and the caller logs the
            // transfer-out as failed.
            var outBranch = branchs.Where(a => orderSaleflow.d_branch_no.StartsWith(a.branch_no) && a.trade_type == "5").FirstOrDefault();
            var inBranch = branchs.Where(a => orderSaleflow.g_branch_no.StartsWith(a.branch_no) && a.trade_type != "5").FirstOrDefault();
            if (outBranch == null || inBranch == null)
            {
                return null;
            }
            dto.branch_no = outBranch.branch_no;
            dto.branch_name = outBranch.branch_name;

            dto.d_branch_no = inBranch.branch_no;
            dto.d_branch_name = inBranch.branch_name;

            dto.order_man = operId;
            // The sheet amount and the one detail line take the money, quantity and price from the
            // sale-flow row, not from the item price list.
            dto.sheet_amt = orderSaleflow.sale_money;
            dto.order_manName = operName;
            dto.memo = "蛋糕预订开始配送自动生成调拨出库单,预订单号：" + t_cmf.sheet_no;

            List<DODetailDominDTO> doDetailDominDTOs = new List<DODetailDominDTO>();
            DODetailDominDTO doDetailDominDTO = new DODetailDominDTO();
            // Item fields are copied first, and the lines after the copy then overwrite quantity,
            // amount, price, tax and row numbering for this order.
            AutoMapperHelper.MapTo<t_bd_item_info, DODetailDominDTO>(bd_item_info, doDetailDominDTO);
            doDetailDominDTO.flow_id = 1;
            doDetailDominDTO.row_id = 1;
            doDetailDominDTO.large_qty = 1;
            doDetailDominDTO.real_qty = orderSaleflow.sale_qnty;
            doDetailDominDTO.sub_amt = orderSaleflow.sale_money;
            doDetailDominDTO.tax = 0;
            // The memo records the preparation note from the sale flow behind the prefix "做法：".
            doDetailDominDTO.memo = "做法：" + orderSaleflow.maf_price_memo;
            doDetailDominDTO.price = orderSaleflow.sale_price;
            doDetailDominDTOs.Add(doDetailDominDTO);

            // The sheet is saved first and approved only if saving returns a master. The approved
            // master is what the caller stores as relation_doid.
            var doMaster = do_Domin.SaveSheet(dto, doDetailDominDTOs, operId, branchNo, operName, branchName);

            if (doMaster != null)
            {
                //审核出库单
                return do_Domin.ApproveSheet(doMaster, doDetailDominDTOs, operId, operName, branchNo, branchName);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds filters for flow queries. A non-empty sheet_no gives a substring match on the
        /// trimmed value. orderStateIndex 0 adds no filter. Values 1–3 select make_state "0"–"2",
        /// and values 4–6 select delevery_state "0"–"2", so 5 gives delivery state "1". Values 7
        /// and above add nothing.
        /// </summary>
        protected virtual List<Expression<Func<t_CustomMake_flow, bool>>> CreateQueryDTOWhereExpression(Dictionary<string, Newtonsoft.Json.Linq.JToken> conditions, string currentBranchNo, string CurrentBranchTradeType, string currentOperId)
        {
            var predicates = new List<Expression<Func<t_CustomMake_flow, bool>>>();

            if (conditions != null)
            {
                if (conditions.ContainsKey("sheet_no"))
                {
                    string sheet_no = conditions["sheet_no"].ToObject<string>().Trim();
                    if (!string.IsNullOrEmpty(sheet_no))
                    {
                        predicates.Add(t => t.sheet_no.Contains(sheet_no));
                    }
                }
                if (conditions.ContainsKey("orderStateIndex"))//订单状态
                {
                    int orderStateIndex = conditions["orderStateIndex"].ToObject<int>();
                    if (orderStateIndex != 0)
                    {
                        if (orderStateIndex < 4)//制作
                            predicates.Add(t => t.make_state == (orderStateIndex - 1).ToString());
                        if (orderStateIndex >= 4 && orderStateIndex < 7)//配送
                            predicates.Add(t => t.delevery_state == (orderStateIndex - 4).ToString());
                    }
                }
            }

            return predicates;

        }
        /// <summary>
        /// The constructor does nothing; the result object and both domain objects come from their
        /// field initializers.
        /// </summary>
        public CakeOrderAppService()
        {
        }
    }
}
