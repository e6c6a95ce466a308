using System.Collections.Generic;

namespace eShop5POS
{
    //新建账户
    public class CreateAccountData
    {
        //打包会员姓名
        public string name { get; set; }
        //新会员账号
        public string new_mobilephone { get; set; }
        //门店编码
        public string new_store_id { get; set; }
        //销售单号
        public string new_code { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string secretkey { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }
    }

    //创建销售单
    public class SalesOrderData
    {
        //打包会员姓名
        public string new_name { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int new_state { get; set; }
        /// <summary>
        /// 销售类型
        /// </summary>
        public int new_salestype { get; set; }
        /// <summary>
        /// 会员电话
        /// </summary>
        public string new_memberphone { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string new_account_id { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string new_store_id { get; set; }
        /// <summary>
        /// 销售单号
        /// </summary>
        public string new_code { get; set; }
        /// <summary>
        /// 消费时间
        /// </summary>
        public string new_consumptiondate { get; set; }
        /// <summary>
        /// 商品总数量
        /// </summary>
        public decimal new_qtys { get; set; }
        /// <summary>
        /// 商品总数金额
        /// </summary>
        public decimal new_amountsum { get; set; }
        /// <summary>
        /// 消费类型
        /// </summary>
        public decimal new_consume_type { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string new_couponname { get; set; }

        /// <summary>
        /// 密钥
        /// </summary>
        public string secretkey { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }
        
        /// <summary>   
        /// 串接的明细消费品项   
        /// </summary>
        public List<SalesOrderDetail> detailList { get; set; }
    }
    //创建销售单明细
    public class SalesOrderDetail
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string new_product_id { get; set; }
        /// <summary>
        /// 商品号码
        /// </summary>
        public string new_productcode { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string new_unit { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal new_qty { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal new_price { get; set; }
        /// <summary>
        /// 商品总价
        /// </summary>
        public decimal new_amount { get; set; }
    }
    //创建退货单
    public class ReturnOrderData
    {
        /// <summary>
        /// 打包会员姓名
        /// </summary>
        public string new_name { get; set; }
        /// <summary>
        /// 会员姓名这里和客户的单号是一样的
        /// </summary>
        public string new_mem_salesorder_id { get; set; }
        /// <summary>
        /// 会员电话
        /// </summary>
        public string new_memberphone { get; set; }
        /// <summary>
        /// 退货时间
        /// </summary>
        public string new_returndate { get; set; }
        /// <summary>
        /// 退货总金额
        /// </summary>
        public decimal new_amountsum { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal new_qtys { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string secretkey { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// 退货明细
        /// </summary>
        public List<ReturnOrderDetailModel> detaillist { get; set; }
    }

    /// <summary>
    /// One returned item. new_oldcode links the line back to the sales order it came from, so
    /// returns from several sales can share one return order.
    /// </summary>
    public class ReturnOrderDetailModel
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string new_product_id { get; set; }
        /// <summary>
        /// 商品号码
        /// </summary>
        public string new_productcode { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal new_qty { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal new_price { get; set; }
        /// <summary>
        /// 原销售单号
        /// </summary>
        public string new_oldcode { get; set; }
        /// <summary>
        /// 商品总价
        /// </summary>
        public decimal new_amount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string new_desc { get; set; }
    }
    //优惠券领取
    public class CouponCliam
    {
        /// <summary>
        /// 会员名称
        /// </summary>
        public string new_account_id { get; set; }
        /// <summary>
        /// 会员名称2
        /// </summary>
        public string new_account_idname { get; set; }
        /// <summary>
        /// 销售单名称
        /// </summary>
        public string new_salesordername { get; set; }
        /// <summary>
        /// 领取优惠券串接(里面只能有一个值，0是修改，1是新增)
        /// </summary>
        public string[] new_coupongenlinecode { get; set; }
        /// <summary>
        /// 门店代码
        /// </summary>
        public string new_storecode { get; set; }
        /// <summary>
        /// 生成时间
        /// </summary>
        public string new_datetime { get; set; }
        /// <summary>
        /// 订单满金额
        /// </summary>
        public decimal new_odermoney { get; set; }
        /// <summary>
        /// 折抵金额
        /// </summary>
        public decimal new_money { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string secretkey { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }
        /// <summary>
        /// 商品代码
        /// </summary>
        public string[] new_productcode { get; set; }
        /// <summary>
        /// 领取金额
        /// </summary>
        public decimal new_coupongenmoney { get; set; }
    }
}
