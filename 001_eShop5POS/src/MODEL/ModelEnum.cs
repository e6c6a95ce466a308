/*
 * Enums for approval status, branch format features, branch cashier styles, day ranges and plan
 * types, most members labelled through DescriptionAttribute, plus the IEntity key contract and an
 * order delivery status in eShop5POS.MODEL.WOrder.
 */
using System.ComponentModel;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// 审核状态
    /// </summary>
    public enum ApprovalStatus
    {
        [Description("待审核")]
        WaittingForApproval = 0,
        [Description("已审核")]
        AlreadyApproval = 1,
        [Description("已终止")]
        Stopped = 2
    }

    /// <summary>
    /// 门店业态功能
    /// </summary>
    public enum BranchFormatNo
    {
        [Description("厨打功能")]
        KitchenPrintFunction = 0,
        [Description("称重功能")]
        WeighingFunction = 1,
        [Description("微订单功能")]
        VOrderFunction = 2,
        [Description("税控发票打印功能")]
        InvoicePrintFunction = 3
    }

    /// <summary>
    /// 门店收银风格
    /// </summary>
    public enum BranchStyle
    {
        [Description("标准风格")]
        Standard = 0,
        [Description("称重风格")]
        Weighing = 1,
        [Description("轻餐饮风格")]
        Repast = 2,
        /// <summary>
        /// AllShow is -1, outside the 0 to 2 range of the concrete styles.
        /// </summary>
        [Description("全部显示")]
        AllShow = -1
    }

    public enum DayType
    {
        /// <summary>
        /// None carries no Description attribute, unlike the other members.
        /// </summary>
        None = 0,
        [Description("当日")]
        Day = 1,
        [Description("当月")]
        Month = 2,
        [Description("当周")]
        Week = 3
    }

    public interface IEntity
    {
        /// <summary>
        /// Key is typed object, so callers cast it to the entity's actual key type.
        /// </summary>
        object Key { get; }
    }

    public enum PlanType
    {
        [Description("按类别")]
        Class = 1,
        [Description("按品牌")]
        Brand = 2,
        [Description("按商品")]
        Product = 3
    }
}

namespace eShop5POS.MODEL.WOrder
{
    /// <summary>
    /// 订单送货状态
    /// </summary>
    public enum OrderDeliverStatus
    {
        None = 0,
        IsDeliver = 1,
        IsExpress = 2,
        NonDeliver = 3
    }
}
