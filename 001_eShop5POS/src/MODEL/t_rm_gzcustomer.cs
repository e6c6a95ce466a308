using System;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    /*!
	\brief t_rm_gzcustomer 的实体类
    */
    [Serializable]
    public class t_rm_gzcustomer
    {
        #region 成员变量


        /// <summary>
        /// 流水号
        /// </summary>
        private decimal _flow_id;
        /// <summary>
        /// 单号
        /// </summary>
        private string _flow_no;
        /// <summary>
        /// 销售门店编码
        /// </summary>
        private string _branch_no;
        /// <summary>
        /// 公司名称
        /// </summary>
        private string _cust_name;
        /// <summary>
        /// 联系人
        /// </summary>
        private string _cust_man;
        /// <summary>
        /// 公司地址
        /// </summary>
        private string _cust_addr;
        /// <summary>
        /// 联系电话
        /// </summary>
        private string _cust_tel;
        /// <summary>
        /// 备注1
        /// </summary>
        private string _cust_other1;
        /// <summary>
        /// 备注2
        /// </summary>
        private string _cust_other2;
        /// <summary>
        /// 收银员
        /// </summary>
        private string _oper_id;
        /// <summary>
        /// 收银日期
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        /// 结算金额
        /// </summary>
        private decimal _sale_amt;
        /// <summary>
        /// 付款单号
        /// </summary>
        private string _pay_no;
        /// <summary>
        /// 付款金额
        /// </summary>
        private decimal? _pay_amt;
        /// <summary>
        /// 付款人
        /// </summary>
        private string _pay_oper;
        /// <summary>
        /// 付款日期
        /// </summary>
        private DateTime? _pay_date;

        /// <summary>
        /// payed_amt starts at 0 while pay_amt starts null. A new record reads 0 paid-so-far but no
        /// payment amount. A caller can still set payed_amt to null, so sums over loaded data
        /// should allow for it.
        /// </summary>
        private decimal? _payed_amt=0;
        /// <summary>
        /// 付款标志
        /// </summary>
        private string _pay_flag = "0";
        /// <summary>
        /// Both flags start as the string "0". A record whose flags were never set still carries a
        /// value, not null, so string comparisons against "0" work on fresh objects.
        /// </summary>
        private string _com_flag = "0";

        /// <summary>
        /// 临时挂单号
        /// </summary>
        private string _temp_cust_no;
        #endregion

        #region 构造函数
        /// <summary>
        /// The constructor does no work. Every default comes from the field initialisers above: the
        /// two flags, payed_amt, and the zero or null values of the rest.
        /// </summary>
        public t_rm_gzcustomer()
        { }
        #endregion

        #region PROPERTY
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            // flow_id is a non-nullable decimal, so an unassigned record reads 0. Treat 0 as a
            // possible real id only if the store allows it.
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        /// <summary>
        /// 单号
        /// </summary>
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// 销售门店编码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string cust_man
        {
            get { return _cust_man; }
            set { _cust_man = value; }
        }
        /// <summary>
        /// 公司地址
        /// </summary>
        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string cust_tel
        {
            get { return _cust_tel; }
            set { _cust_tel = value; }
        }
        /// <summary>
        /// 备注1
        /// </summary>
        public string cust_other1
        {
            get { return _cust_other1; }
            set { _cust_other1 = value; }
        }
        /// <summary>
        /// 备注2
        /// </summary>
        public string cust_other2
        {
            get { return _cust_other2; }
            set { _cust_other2 = value; }
        }
        /// <summary>
        /// 收银员
        /// </summary>
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        /// <summary>
        /// 收银日期
        /// </summary>
        public DateTime oper_date
        {
            // oper_date is non-nullable and reads DateTime.MinValue when never set. pay_date is
            // nullable and reads null instead, so each needs a different unset check.
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// 结算金额
        /// </summary>
        public decimal sale_amt
        {
            // sale_amt is non-nullable and reads 0 when unset, so a zero sale and a missing amount
            // look the same here.
            get { return _sale_amt; }
            set { _sale_amt = value; }
        }
        /// <summary>
        /// 付款标志
        /// </summary>
        public string pay_flag
        {
            get { return _pay_flag; }
            set { _pay_flag = value; }
        }
        /// <summary>
        /// 付款单号
        /// </summary>
        public string pay_no
        {
            get { return _pay_no; }
            set { _pay_no = value; }
        }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal? pay_amt
        {
            get { return _pay_amt; }
            set { _pay_amt = value; }
        }
        /// <summary>
        /// 付款人
        /// </summary>
        public string pay_oper
        {
            get { return _pay_oper; }
            set { _pay_oper = value; }
        }
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }
        /// <summary>
        /// 是否已经提交流水标志
        /// </summary>
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }

        /// <summary>
        /// Same name and type as t_rm_gzcustomer_temp.temp_cust_no. Change both together so values
        /// copied between the two classes keep fitting.
        /// </summary>
        public string temp_cust_no
        {
            get { return _temp_cust_no; }
            set { _temp_cust_no = value; }
        }

        public decimal? payed_amt
        {
            get { return _payed_amt; }
            set { _payed_amt = value; }
        }

        #endregion

    }
}
