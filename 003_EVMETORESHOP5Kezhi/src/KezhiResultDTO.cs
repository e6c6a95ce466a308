using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SIXUN.KeZhi.Model.BO;

namespace EVMETOR.ESHOP5.Kezhi
{
    #region 错误信息

    /// <summary>
    /// 刻之错误信息DTO
    /// </summary>
    public class KeZhiErrorDTO
    {
        /// <summary>
        /// 刻之错误类型
        /// </summary>
        public KeZhiErrorType ErrorType { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public Exception Error { get; set; }

        /// <summary>
        /// 当前方法
        /// </summary>
        public string MethodName { get; set; }

    }

    #endregion

    #region KezhiBaseResultDTO
    /// <summary>
    /// 刻之返回值实体的基类
    /// </summary>
    public class KezhiBaseResultDTO
    {
        /// <summary>
        /// 操作成功？
        /// </summary>
        public bool success { get; set; }

        /// <summary>
        /// 操作描述
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 返回值为"ret_success"，为成功。其他均为失败，且为对应逻辑单元。
        /// </summary>
        public string LogicCode { get; set; }
    }
    #endregion

    #region KezhiChangeConfigResultDTO
    /// <summary>
    /// 后台修改配置时的返回结果实体(从1.1.0.40起增加本类)
    /// </summary>
    public class KezhiChangeConfigResultDTO : KezhiBaseResultDTO
    {

    }
    #endregion

    #region KezhiGetStorageGoodsResultDTO
    /// <summary>
    /// 初始化的返回结果实体
    /// </summary>
    public class KezhiGetStorageGoodsResultDTO : KezhiBaseResultDTO
    {

    }
    #endregion

    #region KezhiVipInfoResultDTO
    /// <summary>
    /// 获取会员信息的返回结果
    /// </summary>
    public class KezhiVipInfoResultDTO : KezhiBaseResultDTO
    {
    }
    #endregion

    #region KezhiGetMemberInfoResultDTO
    /// <summary>
    /// 获取会员信息的返回结果(多客云平台)
    /// </summary>
    public class KezhiGetMemberInfoResultDTO : KezhiBaseResultDTO
    {
        /// <summary>
        /// 会员信息（解密后的）
        /// </summary>
        public MemberKeZhiDTO MemberKezhi { get; set; }
    }
    #endregion

    #region KezhiGetTradeMemberInfoResultDTO

    /// <summary>
    /// 获取订单会员的返回结果
    /// </summary>
    public class KezhiGetTradeMemberInfoResultDTO : KezhiBaseResultDTO
    {
        /// <summary>
        /// 会员信息（解密后的）
        /// </summary>
        public MemberKeZhiDTO TradeMember { get; set; }
    }
    #endregion

    #region MemberKeZhiDTO
    /// <summary>
    /// 刻之会员信息
    /// </summary>
    [Serializable]
    public class MemberKeZhiDTO
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberId { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string mobileNo { get; set; }

        /// <summary>
        /// The class is [Serializable], so any member added to it must have a serializable type or
        /// binary serialization fails at run time. If Newtonsoft.Json writes this class, the
        /// property names are the JSON keys, so renaming one changes the wire format.
        /// </summary>
        public string Mobile2 { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string birthday { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public int integral { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal? Balance { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string level { get; set; }

        /// <summary>
        /// 会员等级代码
        /// </summary>
        public string levelCode { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount { get; set; }

        public string payKey { get; set; }

        /// <summary>
        /// price_type is 0 when the source gives no value.
        /// </summary>
        public int price_type { get; set; }

        /// <summary>
        /// sale_way is a string. PosSaleWay.Sale and PosSaleWay.Return are chars, so compare only
        /// after converting.
        /// </summary>
        public string sale_way { get; set; }

        /// <summary>
        /// PriceDiscount is separate from discount, and nothing in this class relates the two.
        /// </summary>
        public decimal PriceDiscount { get; set; }

        /// <summary>
        /// discountflag is a string, not a bool.
        /// </summary>
        public string discountflag { get; set; }

        /// <summary>
        /// 促销方案编号集合
        /// </summary>
        public List<string> saleProjectList { get; set; }

        /// <summary>
        /// 打印信息
        /// </summary>
        public KPrintInfo PrintInfo { get; set; }

        /// <summary>
        /// 是否有需要打印的内容
        /// </summary>
        /// <returns></returns>
        public bool isPrint()
        {
            // A null PrintInfo means nothing to print, and the method returns false without
            // throwing.
            if (PrintInfo != null)
            {
                // Only Content1 to Content3 are tested, and text made only of whitespace counts as
                // empty. For example, Content1 = "  ", Content2 = null and Content3 = "" give
                // false. Content3 = "x" gives true.
                if (!string.IsNullOrWhiteSpace(PrintInfo.Content1) || !string.IsNullOrWhiteSpace(PrintInfo.Content2) || !string.IsNullOrWhiteSpace(PrintInfo.Content3))
                {
                    return true;
                }
            }
            return false;
        }

        public string CurrKzNo { get; set; }
    }
    #endregion
    
    #region PayMentDTO
    /// <summary>
    /// 支付方式的实体
    /// </summary>
    public class PayMentDTO
    {
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayName { get; set; }

        /// <summary>
        /// 支付类型代码
        /// </summary>
        public string PayTypeCode { get; set; }
    }
    #endregion
    
    #region KezhiPayResultDTO
    /// <summary>
    /// 支付时的返回结果实体
    /// </summary>
    public class KezhiPayResultDTO : KezhiBaseResultDTO
    {
        /// <summary>
        /// 原刻之业务必须参数，得到解释：单据中台判别这个参数是否为0，进而判断不同3种小票打印规则【远程结果不用返回】
        /// </summary>
        public decimal PayAmt { get; set; }

        /// <summary>
        /// 原刻之业务必须参数，得到解释：单据中台核对这个参数是否为正值，进而判断可能有的服务员二次密码验证规则【远程结果不用返回】
        /// </summary>
        public string PayMemo { get; set; }

        /// <summary>
        /// 退货时的退货类型
        /// </summary>
        public int RetType { get; set; }

        /// <summary>
        /// 撤销扣款（true：代表执行撤销 false 代表运行继续）
        /// </summary>
        public bool IsCancel { get; set; }
    }
    #endregion

    #region KezhiCancelResultDTO

    /// <summary>
    /// 取消支付时的返回结果实体
    /// </summary>
    public class KezhiCancelResultDTO : KezhiBaseResultDTO
    {
    }

    #endregion

    #region KezhiLoadTradeResultDTO
    /// <summary>
    /// 加载订单时的返回结果实体
    /// </summary>
    public class KezhiLoadTradeResultDTO : KezhiBaseResultDTO
    {

    }
    #endregion

    #region KezhiBeginSubmitResultDTO
    /// <summary>
    /// 提交订单时的返回结果实体
    /// </summary>
    public class KezhiBeginSubmitResultDTO : KezhiBaseResultDTO
    {
    }
    #endregion
    
    #region KezhiPosSelfDeliveryResultDTO
    /// <summary>
    /// 自提货品时的返回结果实体(POS,2.7起增加本类)
    /// </summary>
    public class KezhiPosSelfDeliveryResultDTO : KezhiBaseResultDTO
    {

    }
    #endregion
    
    #region KezhiPromotionsResultDTO
    /// <summary>
    /// 获取促销方案详情[参数list格式](中台1.40,.NET版,2.1增加本类)
    /// </summary>
    public class KezhiPromotionsResultDTO : KezhiBaseResultDTO
    {
        /// <summary>
        /// 促销方案集合，用于返回本地算法使用
        /// </summary>
        public List<It_rm_plan_master> saleProjectList { get; set; }
    }
    #endregion

    #region KezhiPromotionsExtendResultDTO
    /// <summary>
    /// 获取促销方案详情[参数list格式]（本地缓存改造对应)
    /// </summary>
    public class KezhiPromotionsExtendResultDTO : KezhiBaseResultDTO
    {
        /// <summary>
        /// 促销方案集合，用于返回本地算法使用
        /// </summary>
        public List<It_rm_plan_master_extend> saleProjectList { get; set; }
    }
    #endregion

    #region UpdateKzFlagDTO
    /// <summary>
    /// 刻之对接类标志
    /// </summary>
    public class UpdateKzFlagDTO
    {
        /// <summary>
        /// 本地工作小票单号
        /// </summary>
        public string flow_no { get; set; }

        /// <summary>
        /// 刻之工作小票单号
        /// </summary>
        public string kz_no { get; set; }

        /// <summary>
        /// 操作标志
        /// </summary>
        public string kz_flag { get; set; }
    }
    #endregion

    #region KezhiReturnResultDTO
    /// <summary>
    /// 退货扣款时的返回结果实体
    /// </summary>
    public class KezhiReturnResultDTO : KezhiBaseResultDTO
    {
        /// <summary>
        /// 原刻之业务必须参数，得到解释：单据中台判别这个参数是否为0，进而判断不同3种小票打印规则【远程结果不用返回】
        /// </summary>
        public decimal PayAmt { get; set; }

        /// <summary>
        /// 原刻之业务必须参数，得到解释：单据中台核对这个参数是否为正值，进而判断可能有的服务员二次密码验证规则【远程结果不用返回】
        /// </summary>
        public string PayMemo { get; set; }

        /// <summary>
        /// 退货时的退货类型
        /// </summary>
        public int RetType { get; set; }

        /// <summary>
        /// 撤销扣款（true：代表执行撤销 false 代表运行继续）
        /// </summary>
        public bool IsCancel { get; set; }
    }
    #endregion

    #region KezhiCallbackResultDTO
    /// <summary>
    /// 回调刻之接口后的返回结果实体
    /// </summary>
    public class KezhiCallbackResultDTO : KezhiBaseResultDTO
    {
    }
    #endregion

    #region KezhiTestResultDTO
    /// <summary>
    /// 测试接口的返回结果实体
    /// </summary>
    public class KezhiTestResultDTO: KezhiBaseResultDTO
    {
    }
    #endregion
}
