using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Application.Core;
using EVMETOR.ESHOP5.AutoMapper;
using EVMETOR.ESHOP5.Entity;

namespace EVMETOR.ESHOP5.Domain.Mft.Implement
{
    /// <summary>
    /// 店间调拨：出库单（DO）与调入单（DI），存于 t_im_sheet_master/detail
    /// </summary>
    public class DODomain
    {
        /// <summary>
        /// 单号：类型 + 门店 + yyMMdd + 4 位当日序号
        /// </summary>
        internal static string NewSheetNo(Repository repository, string transNo, string branchNo)
        {
            string prefix = transNo + branchNo + DateTime.Now.ToString("yyMMdd");
            int total;
            repository.Query<t_im_sheet_master, string>(new List<Expression<Func<t_im_sheet_master, bool>>> { s => s.sheet_no.StartsWith(prefix) }, null, true, null, null, out total);
            return prefix + (total + 1).ToString("0000");
        }

        /// <summary>
        /// 保存调拨出库单（未审核），返回带单号的主表；失败返回 null
        /// </summary>
        public DOMasterDominDTO SaveSheet(DOMasterDominDTO master, List<DODetailDominDTO> details, string operId, string branchNo, string operName, string branchName)
        {
            try
            {
                Repository repository = new Repository();
                master.sheet_no = NewSheetNo(repository, "DO", master.branch_no);
                master.approve_flag = "0";
                repository.Add(new t_im_sheet_master { sheet_no = master.sheet_no, trans_no = "DO", branch_no = master.branch_no, d_branch_no = master.d_branch_no, sheet_amt = master.sheet_amt, order_man = master.order_man, oper_id = operId, oper_date = master.oper_date, approve_flag = master.approve_flag, memo = master.memo });
                foreach (DODetailDominDTO d in details)
                    repository.Add(new t_im_sheet_detail { sheet_no = master.sheet_no, flow_id = d.flow_id, item_no = d.item_no, item_name = d.item_name, large_qty = d.large_qty, real_qty = d.real_qty, price = d.price, sub_amt = d.sub_amt, tax = d.tax, memo = d.memo });
                repository.Save();
                return master;
            }
            catch (Exception ex)
            {
                Logger.Error("保存调拨出库单：" + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 审核调拨出库单；失败返回 null
        /// </summary>
        public DOMasterDominDTO ApproveSheet(DOMasterDominDTO master, List<DODetailDominDTO> details, string operId, string operName, string branchNo, string branchName)
        {
            try
            {
                new Repository().Database.ExecuteSqlCommand("update t_im_sheet_master set approve_flag = '1', confirm_man = @oper_id, work_date = @work_date where sheet_no = @sheet_no",
                    new SqlParameter("@oper_id", operId), new SqlParameter("@work_date", DateTime.Now), new SqlParameter("@sheet_no", master.sheet_no));
                master.approve_flag = "1";
                return master;
            }
            catch (Exception ex)
            {
                Logger.Error("审核调拨出库单：" + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 按调拨出库单生成已审核的调入单（调入门店为出库单的 d_branch_no），单号写入 info；失败时 info 不变
        /// </summary>
        public void DealQuickDI(t_im_sheet_master doSheet, List<t_im_sheet_detail> details, string operId, ref string info)
        {
            try
            {
                Repository repository = new Repository();
                string sheetNo = NewSheetNo(repository, "DI", doSheet.d_branch_no);
                repository.Add(new t_im_sheet_master { sheet_no = sheetNo, trans_no = "DI", branch_no = doSheet.d_branch_no, d_branch_no = doSheet.branch_no, voucher_no = doSheet.sheet_no, sheet_amt = doSheet.sheet_amt, order_man = operId, oper_id = operId, oper_date = DateTime.Now, approve_flag = "1", confirm_man = operId, work_date = DateTime.Now, memo = doSheet.memo });
                foreach (t_im_sheet_detail d in details)
                {
                    t_im_sheet_detail line = AutoMapperHelper.MapTo(d, new t_im_sheet_detail());
                    line.sheet_no = sheetNo;
                    repository.Add(line);
                }
                repository.Save();
                info = sheetNo;
            }
            catch (Exception ex)
            {
                Logger.Error("生成调拨入库单：" + ex.Message, ex);
            }
        }
    }
}
