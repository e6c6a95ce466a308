/*
 * Serializable record of one use of a birthday plan: the plan_no, card_id and branch_no involved,
 * the flow_no, and when it happened. The plan_no property matches
 * t_vip_birthday_plan_master.plan_no in name and type. Every property stores and returns its field
 * unchanged.
 */
using System;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    /*!
	\brief t_vip_birthday_plan_flow 的实体类
    */
    [Serializable]
    public class t_vip_birthday_plan_flow
    {
        /// <summary>
        /// 流水号
        /// </summary>
        private long _flow_id;
        /// <summary>
        /// Stored as long, whereas t_rm_gzcustomer keeps its flow_id as decimal, so moving a value
        /// from there to here needs an explicit cast.
        /// </summary>
        public long flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        /// <summary>
        /// 计划单号
        /// </summary>
        private string _plan_no;
        public string plan_no
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string _card_id;
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        /// <summary>
        /// 门店
        /// </summary>
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// 小票编码
        /// </summary>
        private string _flow_no;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// 实际使用日期
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
    }
}
