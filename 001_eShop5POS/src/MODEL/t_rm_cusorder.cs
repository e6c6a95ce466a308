/*
 * Carries one customer pre-order: customer details, deposit and purchase amounts, order and pickup
 * dates, pickup and dealing branches, payment fields, and several flags (cake, deposit refund,
 * delivery, and the Kz push and mobile-number settings). Most properties wrap private fields; a
 * few are auto-properties with their own hidden storage. Because of this, two members whose names
 * look alike can hold separate values that nothing here keeps in step.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// t_rm_cusorder:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class t_rm_cusorder
	{
		public t_rm_cusorder()
		{}
		#region Model
		private string _cus_no;
		private string _cus_name;
		private string _cus_tel;
		private string _cus_addr;
		/// <summary>
		/// Backs CusOrdAmt. It is not the storage of the order_amt property further down.
		/// </summary>
		private decimal _order_amt;
		/// <summary>
		/// The non-nullable DateTime fields (order date and pick date) default to
		/// DateTime.MinValue, so an unset date is that value rather than null.
		/// </summary>
		private DateTime _ord_date;
		private string _memo;
        private DateTime _pick_date;
        private decimal _sale_amt;
        private string _pick_branch;
        private string _trade_no;
        private string _order_flow_no;
	    /// <summary>
	    /// Backs IsRetOrderAmt. It defaults to false.
	    /// </summary>
	    private bool _retOrder;  
        /// <summary>
        /// Backs PayWay. It is separate from OrderPayWay, which is an auto-property with its own
        /// storage.
        /// </summary>
        private string _pay_coe;
        private bool _isMakeCake;
        private string _kz_no;
        private bool _isKzPushed;
        /// <summary>
        /// A bool backing KzMobileNo. It defaults to false, as do the other bool fields here.
        /// </summary>
        private bool _kzMobileNo;


        /// <summary>
        /// 是否开通卡掌柜按客户手机号回调
        /// </summary>
        public bool KzMobileNo
        {
            set { _kzMobileNo = value; }
            get { return _kzMobileNo; }
        }


        /// <summary>
        /// 是否已推送卡掌柜
        /// </summary>
        public bool IsKzPushed
        {
            set { _isKzPushed = value; }
            get { return _isKzPushed; }
        }


        /// <summary>
        /// 卡掌柜订单序号
        /// </summary>
        public string KzNo
        {
            set { _kz_no = value; }
            get { return _kz_no; }
        }

        /// <summary>
        /// 是否做蛋糕
        /// </summary>
        public Boolean IsMakeCake
        {
            set { _isMakeCake = value; }
            get { return _isMakeCake; }
        }
	    /// <summary>
        /// 是否退定金
        /// </summary>
	    public bool IsRetOrderAmt
	    {
	        set { _retOrder = value; }
	        get { return _retOrder; }
	    }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string TradeNo
        {
            set { _trade_no = value; }
            get { return _trade_no; }
        }


        /// <summary>
        /// 预定单对应原单号
        /// </summary>
        public string order_flow_no
        {
            set { _order_flow_no = value; }
            get { return _order_flow_no; }
        }


	    /// <summary>
        /// 客户编号
        /// </summary>
		public string CusNo
        {
            get { return _cus_no; }
            set { _cus_no = value; }
		}
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CusName
        {
            get { return _cus_name; }
            set { _cus_name = value; }
        }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string CusTel
        {
            get { return _cus_tel; }
            set { _cus_tel = value; }
        }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CusAddr
        {
            get { return _cus_addr; }
            set { _cus_addr = value; }
        }
        /// <summary>
        /// 预定金额
        /// </summary>
        public decimal CusOrdAmt
        {
            get { return _order_amt; }
            set { _order_amt = value; }
        }
        /// <summary>
        /// 预定日期
        /// </summary>
        public DateTime OrdDate
        {
            get { return _ord_date; }
            set { _ord_date = value; }
        }
        /// <summary>
        /// 备忘录
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

         /// <summary>
        /// 支付类型
        /// </summary>
        public string PayWay
        {
            get { return _pay_coe; }
            set { _pay_coe = value; }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal order_amt
        {
            // An auto-property whose value lives apart from _order_amt. Setting order_amt leaves
            // CusOrdAmt unchanged, and the reverse also holds.
            get;
            set;
        }

        /// <summary>
        /// 提货日期
        /// </summary>
        public DateTime PickDateTime
        {
            set { _pick_date = value; }
            get { return _pick_date; }
        }



        /// <summary>
        /// 购买金额
        /// </summary>
        public decimal SaleAmount
        {
            set { _sale_amt = value; }
            get { return _sale_amt; }
        }
        /// <summary>
        /// 提货门店
        /// </summary>
        public string PickBranchNo
        {
            set { _pick_branch = value; }
            get { return _pick_branch; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string OrderPayWay
        {
            // Stored independently of PayWay. A caller that reads one of them will not see a value
            // written to the other.
            get;
            set;
           
        }
        /// <summary>
        /// 交易成交门店
        /// </summary>
        public string deal_branch_no
        {
            // Kept apart from PickBranchNo, so the branch where the deal was made and the pickup
            // branch can differ.
            get;
            set;
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get;
            set;
        }
        /// <summary>
        /// 是否送货
        /// </summary>
        public bool IsSend
        {
            // Auto-property that defaults to false, so an order counts as not delivered unless a
            // caller sets it.
            get;
            set;
        }
		#endregion Model

	}
}
