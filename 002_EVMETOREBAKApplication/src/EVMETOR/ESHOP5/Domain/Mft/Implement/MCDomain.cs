using System;
using System.Collections.Generic;
using EVMETOR.ESHOP5.Application.Core;
using EVMETOR.ESHOP5.Entity;

namespace EVMETOR.ESHOP5.Domain.Mft.Implement
{
    /// <summary>
    /// 裱花（生产）单
    /// </summary>
    public class MCDomain
    {
        /// <summary>
        /// 保存裱花单（t_im_sheet_master trans_no=MC，成品为第一行明细，其后为原料），返回带单号的主表；失败返回 null，原因写入 rinfo
        /// </summary>
        public MCMasterDominDTO SaveSheet(MCMasterDominDTO master, List<MCDetailDominDTO> details, string operId, string branchNo, string operName, string branchName, ref string rinfo)
        {
            try
            {
                Repository repository = new Repository();
                master.sheet_no = DODomain.NewSheetNo(repository, "MC", master.branch_no);
                repository.Add(new t_im_sheet_master { sheet_no = master.sheet_no, trans_no = "MC", branch_no = master.branch_no, d_branch_no = master.bom_branch_no, sheet_amt = master.sheet_amt, order_man = master.order_man, oper_id = operId, oper_date = master.oper_date, approve_flag = "0", memo = master.memo });
                int flowId = 1;
                repository.Add(new t_im_sheet_detail { sheet_no = master.sheet_no, flow_id = flowId, item_no = master.bom_item_no, item_name = master.bom_item_name, real_qty = master.Com_item_qty, price = master.price, sub_amt = master.sheet_amt });
                foreach (MCDetailDominDTO d in details)
                    repository.Add(new t_im_sheet_detail { sheet_no = master.sheet_no, flow_id = ++flowId, item_no = d.item_no, item_name = d.item_name, real_qty = d.real_qty, price = d.price, sub_amt = d.sub_amt });
                repository.Save();
                return master;
            }
            catch (Exception ex)
            {
                rinfo = ex.Message;
                return null;
            }
        }
    }
}
