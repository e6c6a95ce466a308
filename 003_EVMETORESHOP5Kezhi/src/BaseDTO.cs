using System;
using System.Collections.Generic;
using System.Text;
namespace EVMETOR.ESHOP5.Kezhi
{
    public static class ExtensionMethod
    {
        public static List<I> Get<T, I>(this List<T> lstMaster) where T : I
        {
            List<I> lst = new List<I>();
            if (lstMaster == null) return new List<I>();
            lst = lstMaster.ConvertAll<I>(r => (I)r);
            return lst;
        }
        /// <summary>
        /// Downcast counterpart of Get: each element is added as r as T, so the result keeps the
        /// same count and order, with null wherever an element is not a T. For example, two items
        /// where only the first is a T give [item, null].
        /// </summary>
        public static List<T> Convert<T, I>(this List<I> lstMaster) where T : class,I
        {
            List<T> lst = new List<T>();
            if (lstMaster == null) return new List<T>();
            lstMaster.ForEach(r => lst.Add(r as T));
            return lst;
        }

        static I Cast<T, I>(T r) where T : I
        {
            return (I)r;
        }
    }

    public class KezhiListDTO<I>
    {
        
        /// <summary>
        /// Starts empty, but the list-taking constructor replaces it with the caller's own list
        /// object, so later Add or RemoveAt calls also change that caller's list.
        /// </summary>
        List<I> PropertyI = new List<I>();

        public KezhiListDTO() { }

        public KezhiListDTO(List<I> propertyI)
        {
            this.PropertyI = propertyI;
        }


        /// <summary>
        /// Returns a fresh List&lt;T&gt; on each call, so adding to or removing from the result
        /// does not touch the stored items.
        /// </summary>
        public virtual List<T> Get<T>() where T : class,I
        {
            return PropertyI.Convert<T, I>();
        }

        /// <summary>
        /// Replaces the stored list with a new upcast copy; passing null leaves an empty list.
        /// </summary>
        public virtual void Set<T>(List<T> list) where T : class,I
        {
            this.PropertyI = list.Get<T, I>();
        }
        /// <summary>
        /// Stores item as T, which is null when item is not a T; the overload below stores the item
        /// unchanged.
        /// </summary>
        public virtual void Add<T>(I item) where T : class,I
        {
            this.PropertyI.Add(item as T);
        }

        public virtual void Add(I item)
        {
            this.PropertyI.Add(item);
        }

        public virtual bool Exists(Predicate<I> match)
        {
            return PropertyI.Exists(match);
        }

        public virtual void RemoveAt(int index)
        {
            PropertyI.RemoveAt(index);
        }

        public virtual int Count()
        {
            return PropertyI.Count;
        }
    }

    /// <summary>
    /// 客至小票打印结果
    /// </summary>
    public class KezhiPrinterDTO
    {
        /// <summary>
        /// 零售流水号
        /// </summary>
        public string FlowNo { get; set; }
        /// <summary>
        /// 打印标志
        /// </summary>
        public KezhiPrinterFlag PringFlag { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 提示信息，不能为NULL 否则打印模块NullException
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Exception信息
        /// </summary>
        public Exception ExMessage { get; set; }

    }

    /// <summary>
    /// 客至日志类
    /// </summary>
    public class KzLogDTO
    {

        /// <summary>
        /// 是否退货
        /// </summary>
        public bool IsReturn { get; set; }

        /// <summary>
        /// 是否销售
        /// </summary>
        public bool IsSale { get; set; }

        /// <summary>
        /// 是否客至会员
        /// </summary>
        public bool IsKzMember { get; set; }

        /// <summary>
        /// 是否小票退货
        /// </summary>
        public bool IsReturnBySheet { get; set; }

        /// <summary>
        /// 是否是在线变相会员
        /// </summary>
        public bool IsVipSale { get; set; }

        /// <summary>
        /// 客至零售流水
        /// </summary>
        public string FlowNo { get; set; }

        /// <summary>
        /// 储值支付的金额
        /// </summary>
        public decimal BalancePayAmt { get; set; }

        /// <summary>
        /// 客至会员信息
        /// </summary>
        public MemberKeZhiDTO MemberKezhi { get; set; }

        /// <summary>
        /// 零售退货信息
        /// </summary>
        public It_rm_ret_info RetInfo { get; set; }

        /// <summary>
        /// 变相会员信息
        /// </summary>
        public It_rm_vip_info VipInfo { get; set; }

        /// <summary>
        /// 零售flow
        /// </summary>
        public List<It_rm_saleflow> SaleItems { get; set; }

        /// <summary>
        /// 支付方式list
        /// </summary>
        public List<It_rm_payflow> PayList { get; set; }

    }
}
