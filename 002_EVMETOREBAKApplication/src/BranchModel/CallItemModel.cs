using System;

namespace EVMETOR.EBAK.Application.BranchModel
{
   /// <summary>
   /// Payload for the outside calls that save, update and delete screen items.
   /// </summary>
   public class CallItemModel
    {
        /// <summary>
        /// Zero or below means no Id. The service then looks the item up by order_no, then by
        /// show_no, within branch_no.
        /// </summary>
        public long Id { get; set; }

        public string order_no { get; set; }

        public string branch_no { get; set; }
        /// <summary>
        /// 订单来源
        /// </summary>

        public string source { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>

        public string show_no { get; set; }
        /// <summary>
        /// 订单操作员
        /// </summary>

        public string oper { get; set; }
        /// <summary>
        /// 订单状态（1-待做 2-在做 3-可取 4-已取  0-异常）
        /// </summary>

        public int status { get; set; }
        /// <summary>
        /// 备注
        /// </summary>

        public string memo { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>

        public DateTime? updated { get; set; }
    }
}
