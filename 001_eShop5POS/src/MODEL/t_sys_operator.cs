using System;

namespace eShop5POS.MODEL
{/*! \ingroup Model */
 /*!
 \brief 权限对象类
  */
  [Serializable()]
    public class t_sys_operator : ICloneable
    {
        /// <summary>
        /// Nothing is initialised, so every string and every nullable number or date reads null
        /// until assigned.
        /// </summary>
        public t_sys_operator()
        { }
        #region Model
       
        /// <summary>
        /// 工号
        /// </summary>
        public string oper_id
        {
            set;
            get;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string oper_name
        {
            set;
            get;
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string oper_pw
        {
            set;
            get;
        }
        /// <summary>
        /// 状态( 0-启用 1-停用)
        /// </summary>
        public string oper_status
        {
            // Status and type are held as strings, so comparisons must use string codes such as
            // "0", not integers.
            set;
            get;
        }
        /// <summary>
        /// 类型(0-收银员 1-经理 2-管理员 3-低权限经理)
        /// </summary>
        public string oper_type
        {
            set;
            get;
        }
        /// <summary>
        /// 最后登陆时间
        /// </summary>
        public DateTime? last_time
        {
            get;
            set;
        }
        /// <summary>
        /// 出货率
        /// </summary>
        public decimal? output_rate
        {
            set;
            get;
        }
        /// <summary>
        /// 所属
        /// </summary>
        public string branch_no
        {
            set;
            get;
        }
        /// <summary>
        /// 收银标志
        /// </summary>
        public string cashier_flag
        {
            get;
            set;
        }
        /// <summary>
        /// 数据权限
        /// </summary>
        public string data_grant
        {
            get;
            set;
        }
        /// <summary>
        /// 确认密码
        /// </summary>
        public string confirm_pw
        {
            get;
            set;
        }
        /// <summary>
        /// 尾款权限
        /// </summary>
        public string cash_grant
        {
            get;
            set;
        }
        /// <summary>
        /// 商品总折扣
        /// </summary>
        public decimal? limit_discount
        {
            // Both discounts are nullable. Lifted arithmetic with a null gives null, for example
            // 100m * null is null, so check HasValue before pricing.
            get;
            set;
        }
        /// <summary>
        /// 商品优惠折扣
        /// </summary>
        public decimal? save_discount
        {
            get;
            set;
        }
        /// <summary>
        /// 所属控制中心
        /// </summary>
        public string contral_center
        {
            get;
            set;
        }
        /// <summary>
        /// 价格折扣权限
        /// </summary>
        public string price_grant
        {
            get;
            set;
        }
        /// <summary>
        /// 是否会员营业员
        /// </summary>
        public string member_salesperson
        {
            get;
            set;
        }
        #endregion Model

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Every member is a string or a nullable value type,
        /// so changing the copy leaves the source as it was.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
