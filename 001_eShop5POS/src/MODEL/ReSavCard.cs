/*
 * Holds one stored-value card payment: the pre-entered account, the account actually charged, the
 * amount, and the balances read for that account, plus its exclusive stored-value rules and
 * card-binding records.
 */
using System.Collections.Generic;

using EVMETOR.MODEL;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// The balance figures are separate settable values; the class does not keep them consistent
    /// with one another or with RemainMoney.
    /// </summary>
    public class ReSavCard
    {
        //储值卡账号预录入
        public string SavCardId { get; set; }

        //实际付款账号
        public string RealPayCard { get; set; }

        //付款金额
        public decimal SavCardAmt { get; set; }

        //实际支付账户名
        public string PayCardName { get; set; }

        //剩余余额
        public decimal RemainMoney { get; set; }

        //储值账号余额
        public decimal SavMoney { get; set; }

        //储值账号储值金额余额
        public decimal SpecMoney { get; set; }

        //储值账号购券余额
        public decimal SvpMoney { get; set; }

        //储值账号赠送储值金余额
        public decimal SpecMoneySend { get; set; }

        /// <summary>
        /// 储值账号专属储值规则列表
        /// </summary>
        public List<t_rm_vip_specsav> _lstSpecSav { get; set; }

        /// <summary>
        /// 卡号绑定关系表
        /// </summary>
        public List<t_rm_tend_vip_info> _lstTendVipInfo { get; set; }
    }
}
