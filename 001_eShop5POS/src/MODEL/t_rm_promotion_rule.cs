/*
 * Describes one promotion rule for member cards: flow number, promotion sheet, branch, strategy, a
 * class-or-brand flag with its target code, description, discount, and amount and count limits. It
 * is Serializable, and only clspp_flag has an initializer.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 会员卡可享受的促销规则表(t_rm_promotion_rule)
	/// </summary>
	[Serializable]
	public class t_rm_promotion_rule
	{
        /// <summary>
        /// Starts as "0", which per the property comment selects management category rather than
        /// brand. So a rule that never sets the flag treats item_clsno as a category code.
        /// </summary>
        private string _clspp_flag = "0";
		public t_rm_promotion_rule()
		{}
		#region Model
		private decimal _flow_no;
		/// <summary>
		/// Sheet, branch, strategy, target and description start as null.
		/// </summary>
		private string _sheet_no;
		private string _branch_no;
		private string _special_type;
		private string _item_clsno;
		private string _pro_des;
		/// <summary>
		/// The decimal fields default to 0, so a rule built without setting them has discount 0 and
		/// limits 0. The class does not say what a zero limit means.
		/// </summary>
		private decimal _discount;
		private decimal _limit_amt;
		private decimal _limit_qty;
		/// <summary>
		/// 流水号
		/// </summary>
		public decimal flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 促销单号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}

        /// <summary>
        /// 优惠门店
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

		/// <summary>
        /// 优惠策略
		/// </summary>
		public string special_type
		{
			set{ _special_type=value;}
			get{return _special_type;}
		}

        /// <summary>
        /// 优惠品类标志,0商品管理类别，1品牌
        /// </summary>
        public string clspp_flag
        {
            set { _clspp_flag = value; }
            get { return _clspp_flag; }
        }

		/// <summary>
		/// 优惠对象
		/// </summary>
		public string item_clsno
		{
			set{ _item_clsno=value;}
			get{return _item_clsno;}
		}
		/// <summary>
		/// 优惠描述
		/// </summary>
		public string pro_des
		{
			set{ _pro_des=value;}
			get{return _pro_des;}
		}
		/// <summary>
		/// 折扣
		/// </summary>
		public decimal discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}
		/// <summary>
		/// 购物打折限额
		/// </summary>
		public decimal limit_amt
		{
			set{ _limit_amt=value;}
			get{return _limit_amt;}
		}
		/// <summary>
		/// 限次折扣
		/// </summary>
		public decimal limit_qty
		{
			set{ _limit_qty=value;}
			get{return _limit_qty;}
		}
		#endregion Model

	}
}
