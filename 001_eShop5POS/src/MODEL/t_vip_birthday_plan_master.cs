using System;
using eShop5POS.MODEL;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    /*!
	\brief t_vip_birthday_plan_master 的实体类
    */
    [Serializable]
    public class t_vip_birthday_plan_master
    {
        #region 成员变量
        /// <summary>
        /// 计划单号
        /// </summary>
        private string _plan_no;
        /// <summary>
        /// 计划名称
        /// </summary>
        private string _plan_name;
        /// <summary>
        /// 计划说明
        /// </summary>
        private string _plan_memo;
        /// <summary>
        /// 开始日期
        /// </summary>
        private DateTime _begin_date;
        /// <summary>
        /// 结束日期
        /// </summary>
        private DateTime _end_date;
        /// <summary>
        /// 指定星期
        /// </summary>
        private string _weeks;
        /// <summary>
        /// 指定会员类型
        /// </summary>
        private string _vip_type;
        /// <summary>
        /// 操作日期
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        /// 操作人员
        /// </summary>
        private string _oper_man;
        /// <summary>
        /// 审核日期
        /// </summary>
        private DateTime? _confirm_date;
        /// <summary>
        /// 审核人员
        /// </summary>
        private string _confirm_man;
        /// <summary>
        /// 终止日期
        /// </summary>
        private DateTime? _stop_date;
        /// <summary>
        /// 终止人员
        /// </summary>
        private string _stop_man;
        /// <summary>
        /// 审核标志
        /// </summary>
        private ApprovalStatus _approve_flag;
        /// <summary>
        /// 计划类型 0 分类计划 1 商品计划
        /// </summary>
        private PlanType _plan_type;
        /// <summary>
        /// 计划日期类型 0 月份日期 1 特定日期 2 星期 3 周末 4. 月份最后一天
        /// </summary>
        private DayType _day_type;
        /// <summary>
        /// discount_value and max_num take any decimal as given, including zero and negative
        /// values. Any range rule has to be applied by whoever fills them.
        /// </summary>
        private decimal _discount_value;
        private decimal _max_num;

        private string _branch_no;
        #endregion

        #region PROPERTY
        /// <summary>
        /// 计划单号
        /// </summary>
        public string plan_no
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }
        /// <summary>
        /// 计划名称
        /// </summary>
        public string plan_name
        {
            get { return _plan_name; }
            set { _plan_name = value; }
        }
        /// <summary>
        /// 计划说明
        /// </summary>
        public string plan_memo
        {
            get { return _plan_memo; }
            set { _plan_memo = value; }
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime begin_date
        {
            // begin_date and end_date are non-nullable and read DateTime.MinValue when unset.
            // Nothing in this class compares the two.
            get { return _begin_date; }
            set { _begin_date = value; }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        /// <summary>
        /// 指定星期
        /// </summary>
        public string weeks
        {
            get { return _weeks; }
            set { _weeks = value; }
        }
        /// <summary>
        /// 指定会员类型
        /// </summary>
        public string vip_type
        {
            get { return _vip_type; }
            set { _vip_type = value; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// 操作人员
        /// </summary>
        public string oper_man
        {
            get { return _oper_man; }
            set { _oper_man = value; }
        }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? confirm_date
        {
            // confirm_date and stop_date are nullable, unlike oper_date. A plan with no
            // confirmation or stop recorded holds null, not a placeholder date.
            get { return _confirm_date; }
            set { _confirm_date = value; }
        }
        /// <summary>
        /// 审核人员
        /// </summary>
        public string confirm_man
        {
            get { return _confirm_man; }
            set { _confirm_man = value; }
        }
        /// <summary>
        /// 终止日期
        /// </summary>
        public DateTime? stop_date
        {
            get { return _stop_date; }
            set { _stop_date = value; }
        }
        /// <summary>
        /// 终止人员
        /// </summary>
        public string stop_man
        {
            get { return _stop_man; }
            set { _stop_man = value; }
        }
        /// <summary>
        /// 审核标志
        /// </summary>
        public ApprovalStatus approve_flag
        {
            // approve_flag is an enum, so an unset plan reads as the ApprovalStatus member with
            // underlying value 0.
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        /// <summary>
        /// 计划类型 0 分类计划 1 商品计划 2 类型贯串
        /// </summary>
        public PlanType plan_type
        {
            // The allowed values are those of the PlanType enum, whatever the text above lists.
            // The same enum types plan_type in t_vip_birthday_plan_detail.
            get { return _plan_type; }
            set { _plan_type = value; }
        }
        /// <summary>
        /// 计划日期类型 0 月份日期 1 特定日期 2 星期 3 周末 4. 月份最后一天
        /// </summary>
        public DayType day_type
        {
            // day_type is an enum that reads as its 0 member when unset. weeks is a separate
            // free-form string, and this class does not check one against the other.
            get { return _day_type; }
            set { _day_type = value; }
        }
        public decimal discount_value
        {
            get { return _discount_value; }
            set { _discount_value = value; }
        }
        public decimal max_num
        {
            get { return _max_num; }
            set { _max_num = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        #endregion
    }
}
