using System;
using eShop5POS.MODEL;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    /*!
	\brief t_vip_birthday_plan_detail 的实体类
    */
    /// <summary>
    /// 会员计划明细
    /// </summary>
    [Serializable]
    public class t_vip_birthday_plan_detail
    {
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
        /// 计划类型 0 分类计划 1 商品计划 2 类型商品
        /// </summary>
        private PlanType _plan_type;
        /// <summary>
        /// PlanType is an enum, so an unset plan_type reads as the member whose underlying value is
        /// 0. The master plan uses the same enum type.
        /// </summary>
        public PlanType plan_type
        {
            get { return _plan_type; }
            set { _plan_type = value; }
        }
        /// <summary>
        /// 填充数据 n-0 售价折扣 n-1 售价减价 n-2 售价促销价
        ///对于团购活动，则对应的是总价的折扣 n-0 折扣 n-1 减价 n-2 促销价
        /// </summary>
        private string _code_no;
        public string code_no
        {
            get { return _code_no; }
            set { _code_no = value; }
        }
    }
}
