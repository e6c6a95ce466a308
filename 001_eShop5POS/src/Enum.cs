using System;
using System.Runtime.InteropServices;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 声明一个委托，来分解对OEM KEY的改写操作
    /// </summary>
    public delegate void _show();
    /// <summary>
    /// Values are 0, 1, 3, 4 and 5. Decimal is pinned to 3, so 2 is unused, and DateTime and DBNull
    /// follow as 4 and 5.
    /// </summary>
    public enum ParamDataType
    {
        String,
        Integer,
        Decimal = 3,
        DateTime,
        DBNull
    }
    /// <summary>
    /// 单据支付方式
    /// </summary>
    public enum OrderPayWay
    {
        /// <summary>
        /// 人民币
        /// </summary>
        [Alias("人民币")]
        RMB,
        /// <summary>
        /// 美金
        /// </summary>
        [Alias("美元")]
        USD,
        /// <summary>
        /// 港币
        /// </summary>
        [Alias("港币")]
        HKD,
        /// <summary>
        /// 储值卡
        /// </summary>
        [Alias("储值卡")]
        SAV,
        /// <summary>
        /// 微信
        /// </summary>
        [Alias("微信")]
        WXF,
        /// <summary>
        /// 支付宝
        /// </summary>
        [Alias("支付宝")]
        ZFB,
        /// <summary>
        /// 银行卡
        /// </summary>
        [Alias("银行卡")]
        CRD,
        /// <summary>
        /// 扫码付
        /// </summary>
        [Alias("扫码付")]
        SPAY,
        /// <summary>
        /// 扫码付-微信支付
        /// </summary>
        [Alias("扫码付-微信支付")]
        SWX,
        /// <summary>
        /// 扫码付-支付宝
        /// </summary>
        [Alias("扫码付-支付宝")]
        SZF,
        /// <summary>
        /// 扫码付-云闪付
        /// </summary>
        [Alias("扫码付-云闪付")]
        SUP
    }
    /// <summary>
    /// 销售方式 65 销售 66 退货
    /// </summary>
    public enum PosSaleWay
    {
        /// <summary>
        /// Stored as character codes: Sale is 65 and Return is 66, as the summary says. Casting
        /// back to char gives 'A' or 'B'.
        /// </summary>
        Sale = 'A',
        Return = 'B'
    }

    /// <summary>
    /// SALE is 0, so a default-initialised field reads as SALE.
    /// </summary>
    public enum PosStatus
    {
        SALE,
        PD
    }
    public enum PromoteState
    {
        PLU,
        NUM,
        CAN
    }
    /// <summary>
    /// 权限枚举
    /// </summary>
    public enum PosGrant
    {
        /// <summary>
        /// 退货
        /// </summary>
        Return = 1,
        /// <summary>
        /// 赠送
        /// </summary>
        Present = 2,
        /// <summary>
        /// 改价
        /// </summary>
        Discount = 3,
        /// <summary>
        /// 总折扣
        /// </summary>
        DiscountAll,
        /// <summary>
        /// 改数量
        /// </summary>
        ChangeItem,
        /// <summary>
        /// 清除单
        /// </summary>
        DeleteAll,
        /// <summary>
        /// 结账
        /// </summary>
        CashCount,
        /// <summary>
        /// 挂起单
        /// </summary>
        HangUp,
        /// <summary>
        /// 开钱箱
        /// </summary>
        OpenDraw,
        /// <summary>
        /// 删除行(清除行)
        /// </summary>
        DeleteRow,
        /// <summary>
        /// 交易查询
        /// </summary>
        BillFjy,
        /// <summary>
        /// 单据查询
        /// </summary>
        BillQuery,
        /// <summary>
        /// pos设置
        /// </summary>
        PosSetting,
        /// <summary>
        /// 进入配置
        /// </summary>
        PosSysAdmin,
        /// <summary>
        /// 查询会员
        /// </summary>
        VipQuery,
        /// <summary>
        /// 减少销售数量
        /// </summary>
        DecSaleQnty,
        /// <summary>
        /// 查询商品
        /// </summary>
        ItemQuery,
        /// <summary>
        /// 切换单据对象
        /// </summary>
        ChgStockNo,
        /// <summary>
        /// 变更操作员口令
        /// </summary>
        ChgOperPwd,
        /// <summary>
        /// 查询本店库存
        /// </summary>
        LocalStockQuery,
        /// <summary>
        /// 查询他店库存
        /// </summary>
        OtherStockQuery,
        /// <summary>
        /// BillTOT is 22, counting up from Return = 1. Inserting a member anywhere above it shifts
        /// every implicit value, and CardAdd would then reach 26 and silently share that value with
        /// QueryCard.
        /// </summary>
        BillTOT,
        /// <summary>
        /// 减积分
        /// </summary>
        DecAccumPoints,
        /// <summary>
        /// 重摆小票
        /// </summary>
        RePrint,
        /// <summary>
        /// 新增储值卡
        /// </summary>
        CardAdd,
        /// <summary>
        /// 储值卡信息查询
        /// </summary>
        QueryCard = 26,
        /// <summary>
        /// 查看盘点单
        /// </summary>
        ViewDmSheet = 27,
        /// <summary>
        /// 28, one after ViewDmSheet = 27.
        /// </summary>
        UpdateDmSheet,
        /// <summary>
        /// 29.
        /// </summary>
        ApproveDmSheet,
        /// <summary>
        /// 老会员开卡
        /// </summary>
        MakeCard,
        /// <summary>
        /// 零钱包设置
        /// </summary>
        BalanceSetup,
        /// <summary>
        /// 32. HungAccount and GZHKAccount follow as 33 and 34, which is why GDDelete = 35 lines
        /// up.
        /// </summary>
        VipRevard,
        /// <summary>
        /// 挂账结算
        /// </summary>
        HungAccount,
        /// <summary>
        /// 挂账结算
        /// </summary>
        GZHKAccount,
        /// <summary>
        /// 删除单据
        /// </summary>
        GDDelete=35,
        /// <summary>
        /// 会员变更
        /// </summary>
        GVipChange,
        /// <summary>
        /// 负销售
        /// </summary>
        GMinusSale,
        /// <summary>
        /// 出售商品
        /// </summary>
        GSellingGoods,
        /// <summary>
        /// 修改会员密码
        /// </summary>
        GModVipPass=40,

        /// <summary>
        /// 新增会员
        /// </summary>
        GNewVip,
        /// <summary>
        /// 修改会员
        /// </summary>
        GModVip,
        /// <summary>
        /// 吉次赠送
        /// </summary>
        GJiCiGiv,
        /// <summary>
        /// 吉次计划新增
        /// </summary>
        GJiCiPlanAdd,
        /// <summary>
        /// 吉次设置
        /// </summary>
        GJcSet,
        /// <summary>
        /// 吉次退回
        /// </summary>
        GJcGet,
        /// <summary>
        /// Pinned to 48. GJcGet is 46, so 47 is unused, just as 39 is unused before GModVipPass =
        /// 40.
        /// </summary>
        WDOrder=48,
        /// <summary>
        /// 49; the members after it count on from here.
        /// </summary>
        SMGOrder,
        /// <summary>
        /// 快制
        /// </summary>
        KzUse,
        /// <summary>
        /// 取消送货
        /// </summary>
        CancelDeliverGoods,
        /// <summary>
        /// 吉次充值
        /// </summary>
        JCRecharge,
        /// <summary>
        /// 吉次销售
        /// </summary>
        JCSale,
        /// <summary>
        /// 排队更新
        /// </summary>
        PCUpdate,
        /// <summary>
        /// 寄存包下架
        /// </summary>
        XMStored,
        /// <summary>
        /// 借款
        /// </summary>
        JKSheet,
        /// <summary>
        /// 现金换物
        /// </summary>
        CashSale,
        /// <summary>
        /// 储值卡退款
        /// </summary>
        ValueCardRefund,
        /// <summary>
        /// 取消客定金
        /// </summary>
        CustOrderCancle,
        /// <summary>
        /// 客定金
        /// </summary>
        CustAmt,
        /// <summary>
        /// 吉次退回
        /// </summary>
        JiCiReturn,
        /// <summary>
        /// 订单项目
        /// </summary>
        OrderItem
    }
    /// <summary>
    /// PLU is 0, the default. CMD stands apart at 99, so the states do not form a dense range and
    /// cannot index an array.
    /// </summary>
    public enum PosOpState
    {
        PLU = 0,
        PAY = 1,
        CHG = 2,
        LOOK = 3,
        CMD = 99
    }
    public enum GARVEDEXOperType
    {
        CouponCliam = 0,
        SalesOrderData = 1,
        ReturnOrderData = 2
    }
    //效果图
    public enum RoundStyle
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 全部
        /// </summary>
        All,
        /// <summary>
        /// 左
        /// </summary>
        Left,
        /// <summary>
        /// 右
        /// </summary>
        Right,
        /// <summary>
        /// 上
        /// </summary>
        Top,
        /// <summary>
        /// 下
        /// </summary>
        Bottom,
        /// <summary>
        /// 上左
        /// </summary>
        TopLeft,
        /// <summary>
        /// 上右
        /// </summary>
        TopRight,
        /// <summary>
        /// 下右
        /// </summary>
        BottomRight,
        /// <summary>
        /// 下左
        /// </summary>
        BottomLeft
    }
    /// <summary>
    /// Tab风格
    /// </summary>
    public enum TabStyle
    {
        /// <summary>
        /// None is 0, and the rest count up in declaration order to VS2010 = 7.
        /// </summary>
        None,
        Default,
        VisualStudio,
        Rounded,
        Angled,
        Chrome,
        IE8,
        VS2010
    }

    #region SYSTEMTIME
    /// <summary>
    /// Sequential layout of eight 2-byte fields, 16 bytes in all, matching the Win32 SYSTEMTIME.
    /// The field order must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        /// <summary>
        /// Win32 declares these fields as unsigned WORD. short holds every valid date and time
        /// value with the same bits.
        /// </summary>
        public short wYear;
        /// <summary>
        /// 1 to 12.
        /// </summary>
        public short wMonth;
        /// <summary>
        /// 0 is Sunday, as in Win32.
        /// </summary>
        public short wDayOfWeek;
        public short wDay;
        public short wHour;
        public short wMinute;
        public short wSecond;
        /// <summary>
        /// 0 to 999.
        /// </summary>
        public short wMilliseconds;
    }
    #endregion

    public enum SaleBillType
    {
        SaleBill = 0,//正常
        HunBill = 1//挂单
    }
    /// <summary>
    /// 乘联宝-微信支付订单状态
    /// </summary>
    public enum WzfPayState
    {
        /// <summary>
        /// WzfPayState, SavPayState and ZfbPayState hold the same numbers but are distinct types.
        /// Moving a value from one to another needs an explicit cast.
        /// </summary>
        Search=0,
        PayAmt=1,
        PayCancel=2,
        BackAmt=3
    }
    /// <summary>
    /// 乘联宝-银联支付订单状态
    /// </summary>
    public enum SavPayState
    {
        Search = 0,
        PayAmt = 1,
        PayCancel = 2,
        BackAmt = 3
    }
    /// <summary>
    /// 乘联宝-支付宝订单状态
    /// </summary>
    public enum ZfbPayState
    {
        Search = 0,
        PayAmt = 1,
        PayCancel = 2,
        BackAmt = 3
    }
    /// <summary>
    /// （IPayBase）支付宝-交易状态
    /// </summary>
    public enum TradeStatus
    {
        /// <summary>
        /// TRADE_SUCCESS is 2 here. OrdSts uses the same names for 0 to 2 but puts NO_TRADE at 6,
        /// not 3, so convert between the two by name, not by number.
        /// </summary>
        WAIT_BUYER_PAY,
        TRADE_CLOSED,
        TRADE_SUCCESS,
        NO_TRADE,
        TRADE_EXCEPT,
        TRADE_BUSY
    }
    /// <summary>
    /// （IPayBase）银联-校验18K卡状态
    /// </summary>
    public enum UnionPayCheckState
    {
        /// <summary>
        /// OFF is 0, the default, and ON is the last member at 6.
        /// </summary>
        OFF,
        NoRegister,
        NoNet,
        Check18Error,
        OnlineError,
        Error,
        ON
    }
    /// <summary>
    /// 文本对齐方式
    /// </summary>
    public enum TextAlign
    {
        /// <summary>
        /// 居左
        /// </summary>
        Left=1,
        /// <summary>
        /// 居中
        /// </summary>
        Center=2,
        /// <summary>
        /// 对右
        /// </summary>
        Right=3
    }

    /// <summary>
    /// 价格权限
    /// </summary>
    public enum PriceGrantType
    {
        /// <summary>未定义或错误</summary>
        None = 0,
        /// <summary>零售价</summary>
        InPrice = 1,
        /// <summary>成本价</summary>
        CostPrice,
        /// <summary>销售价</summary>
        SalePrice,
        /// <summary>批发价</summary>
        WsPrice,
        /// <summary>会员价</summary>
        VipPrice,
        /// <summary>折扣价</summary>
        DcPrice,
    }

    /// <summary>
    /// POSSetType is 0, the default value.
    /// </summary>
    public enum PosSetType {
        POSSetType,
        BaSetType
    }
}
