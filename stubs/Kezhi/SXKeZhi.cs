// Stands in for the KeZhi SDK controller (SIXUN.KeZhi.SXKeZhi), which talks to the KeZhi member
// cloud: member sign-in and look-up, paying and refunding a trade from the member's stored value,
// submitting trades, and handing mall orders over for pickup. The cloud is Stubs.Kezhi.KzCloud;
// the SDK's own input windows are Stubs.Kezhi.KzPrompt. Only the members EVMETOR.ESHOP5.Kezhi calls.
using System;
using System.Collections.Generic;
using System.Linq;
using SIXUN.KeZhi.Model.BO;
using Stubs.Kezhi;

namespace SIXUN.KeZhi
{
    public static class SXKeZhi
    {
        public delegate bool DeliveryHandler(KDeliveryResult ret);

        public static event Action<KResult> SubmitCompleted;

        public static bool Enable { get; set; }
        public static string Version { get; set; }
        public static KMember TradeMember { get; private set; }

        static string branchNo;
        static KTrade trade;
        static KzCloudTrade paid;

        public static void Init(string branch, string oper, string pos)
        {
            branchNo = branch;
        }

        public static KResult Open()
        {
            return branchNo == null ? Fail("客至未初始化") : new KResult { Success = true };
        }

        public static KMember LoginMember(string branch)
        {
            return KzCloud.Copy(KzCloud.FindMember(KzPrompt.Ask("客至会员（会员号/手机号）")));
        }

        public static KMember GetMemberInfo(string cardId, string branch)
        {
            return KzCloud.Copy(KzCloud.FindMember(cardId));
        }

        public static void LoadTrade(KTrade t)
        {
            trade = KzCloud.Copy(t);
            paid = null;
            SetTradeMember(trade.MemberId, null);
        }

        /// <summary>Pays what is still due (payable less payedAmt) from the member's stored value; for a return it refunds.</summary>
        public static KResult StartTrade(decimal payedAmt)
        {
            if (trade == null) return Fail("没有上传交易");
            if (trade.TradeType == 1)
            {
                return Refund(Math.Abs(trade.PayableAmt) - Math.Abs(payedAmt)) ?? Fail("原单没有客至付款");
            }
            decimal due = trade.PayableAmt - payedAmt;
            if (due <= 0) return Fail("没有需要支付的金额");
            KMember m = KzCloud.FindMember(trade.MemberId);
            if (m == null)
            {
                string code = KzPrompt.Ask("客至会员（会员号/手机号）");
                if (code == null) return new KResult { Cancel = true, Message = "已取消" };
                m = KzCloud.FindMember(code);
                if (m == null) return Fail(string.Format("没有查找到会员【{0}】", code));
            }
            if (m.AccountBalance < due) return Fail(string.Format("储值余额不足，余额{0:0.00}", m.AccountBalance));
            m.AccountBalance -= due;
            paid = NewRecord(KzCloud.NewKzNo(), m.MemberId);
            paid.PayList = new List<KPayment> { new KPayment { PayTypeCode = "KSA", PayName = "储值支付", PayAmt = due, PayNo = paid.KzNo } };
            KzCloud.Data.Trades.Add(paid);
            KzCloud.Save();
            SetTradeMember(m.MemberId, paid.KzNo);
            return new KResult { Success = true, FlowNo = paid.FlowNo, KzNo = paid.KzNo, MemberId = m.MemberId, PayList = paid.PayList };
        }

        /// <summary>Undoes a payment or refund not yet submitted.</summary>
        public static KResult CancelTrade()
        {
            if (paid != null)
            {
                int sign = paid.TradeType == 1 ? -1 : 1;
                foreach (KPayment p in paid.PayList) Credit(paid.MemberId, p, sign * p.PayAmt);
                if (paid.TradeType == 1)
                {
                    KzCloudTrade ori = FindOriginal(paid.KzNo, null);
                    if (ori != null) ori.Refunded -= paid.PayList.Sum(p => p.PayAmt);
                }
                paid.State = "cancelled";
                paid = null;
                KzCloud.Save();
            }
            return new KResult { Success = true };
        }

        /// <summary>Refunds the original trade of the uploaded return; null when the original was not paid through the cloud.</summary>
        public static KResult ReturnTrade(decimal payedAmt)
        {
            if (trade == null || trade.TradeType != 1) return Fail("没有上传退货交易");
            return Refund(Math.Abs(trade.PayableAmt) - Math.Abs(payedAmt));
        }

        /// <summary>Submits the uploaded trade and reports it through SubmitCompleted.</summary>
        public static void BeginSubmit()
        {
            KResult ret;
            if (trade == null)
            {
                ret = Fail("没有上传交易");
            }
            else
            {
                if (paid == null)
                {
                    paid = NewRecord(trade.TradeType == 1 ? string.Empty : KzCloud.NewKzNo(), trade.MemberId);
                    paid.PayList = new List<KPayment>();
                    KzCloud.Data.Trades.Add(paid);
                }
                paid.State = "submitted";
                KzCloud.Save();
                ret = new KResult { Success = true, FlowNo = paid.FlowNo, KzNo = paid.KzNo, MemberId = paid.MemberId };
                paid = null;
            }
            SubmitCompleted?.Invoke(ret);
        }

        /// <summary>Asks for a pickup code and hands the waiting mall order to the till; it is delivered when the handler accepts it.</summary>
        public static KResult DeliveryGoods(DeliveryHandler handler)
        {
            return HandOver(handler, "客至自提单号", "", "delivered");
        }

        /// <summary>Asks for the code of a delivered mall order and hands it to the till for its return; the order is refunded when the handler accepts it.</summary>
        public static KResult ReturnDeliveryGoods(DeliveryHandler handler)
        {
            return HandOver(handler, "客至自提退货单号", "delivered", "returned");
        }

        public static void UpdateApp(bool silent)
        {
        }

        static KResult HandOver(DeliveryHandler handler, string title, string fromState, string toState)
        {
            string code = KzPrompt.Ask(title);
            if (code == null) return new KResult { Cancel = true, Message = "已取消" };
            KzCloudOrder order = KzCloud.Data.MallOrders.Find(o => o.KzNo == code.Trim() && (o.State ?? "") == fromState);
            if (order == null) return Fail(string.Format("没有找到客至订单【{0}】", code));
            KDeliveryResult res = KzCloud.Copy<KDeliveryResult>(order);
            res.Success = true;
            res.IsMallOrder = true;
            bool ok = handler(res);
            if (ok)
            {
                order.State = toState;
                KMember m = KzCloud.FindMember(order.Mobile);
                string memberId = m == null ? null : m.MemberId;
                if (toState == "delivered")
                {
                    var t = new KzCloudTrade { BranchNo = order.BranchNo, FlowNo = res.FlowNo, KzNo = order.KzNo, MemberId = memberId,
                        Items = order.Items, PayList = order.PayList, PayableAmt = order.PayList.Sum(p => p.PayAmt), State = "submitted", IsMallOrder = true };
                    KzCloud.Data.Trades.Add(t);
                }
                else
                {
                    KzCloudTrade ori = FindOriginal(order.KzNo, null);
                    if (ori != null) ori.Refunded = ori.PayList.Sum(p => p.PayAmt);
                    foreach (KPayment p in order.PayList) Credit(memberId, p, p.PayAmt);
                    KzCloud.Data.Trades.Add(new KzCloudTrade { BranchNo = order.BranchNo, FlowNo = res.FlowNo, KzNo = order.KzNo, MemberId = memberId, TradeType = 1,
                        Items = order.Items, PayList = order.PayList, PayableAmt = order.PayList.Sum(p => p.PayAmt), State = "submitted", IsMallOrder = true });
                }
                KzCloud.Save();
            }
            return new KResult { Success = ok, FlowNo = res.FlowNo, KzNo = order.KzNo, Message = ok ? null : res.Message, IsMallOrder = true };
        }

        static KResult Refund(decimal amount)
        {
            KzCloudTrade ori = FindOriginal(trade.KzNo, trade.OriFlowNo);
            if (ori == null || ori.PayList == null || ori.PayList.Count == 0) return null;
            decimal left = ori.PayList.Sum(p => p.PayAmt) - ori.Refunded;
            if (amount > left) amount = left;
            if (amount <= 0) return Fail("原单已全部退款");
            var pays = new List<KPayment>();
            decimal skip = ori.Refunded, rest = amount;
            foreach (KPayment p in ori.PayList)
            {
                decimal avail = p.PayAmt - Math.Min(skip, p.PayAmt);
                skip -= p.PayAmt - avail;
                decimal a = Math.Min(avail, rest);
                if (a <= 0) continue;
                pays.Add(new KPayment { PayTypeCode = p.PayTypeCode, PayName = p.PayName, PayAmt = a, PayNo = ori.KzNo });
                Credit(ori.MemberId, p, a);
                rest -= a;
            }
            ori.Refunded += amount;
            paid = NewRecord(ori.KzNo, ori.MemberId);
            paid.PayList = pays;
            KzCloud.Data.Trades.Add(paid);
            KzCloud.Save();
            SetTradeMember(ori.MemberId, ori.KzNo);
            return new KResult { Success = true, FlowNo = trade.FlowNo, KzNo = ori.KzNo, MemberId = ori.MemberId, PayList = pays, IsMallOrder = ori.IsMallOrder };
        }

        static KzCloudTrade FindOriginal(string kzNo, string oriFlowNo)
        {
            return KzCloud.Data.Trades.Find(t => t.TradeType == 0 && t.State != "cancelled" && t.PayList != null && t.PayList.Count > 0
                && ((!string.IsNullOrEmpty(kzNo) && t.KzNo == kzNo) || (!string.IsNullOrEmpty(oriFlowNo) && t.FlowNo == oriFlowNo)));
        }

        static KzCloudTrade NewRecord(string kzNo, string memberId)
        {
            return new KzCloudTrade { BranchNo = trade.BranchNo, FlowNo = trade.FlowNo, OriFlowNo = trade.OriFlowNo, KzNo = kzNo, MemberId = memberId,
                PayableAmt = trade.PayableAmt, TradeType = trade.TradeType, Items = trade.Items, State = "paid" };
        }

        /// <summary>Only stored-value (KSA) payments move the member's balance.</summary>
        static void Credit(string memberId, KPayment p, decimal amt)
        {
            KMember m = KzCloud.FindMember(memberId);
            if (m != null && p.PayTypeCode == "KSA") m.AccountBalance += amt;
        }

        static void SetTradeMember(string memberId, string kzNo)
        {
            TradeMember = KzCloud.Copy(KzCloud.FindMember(memberId));
            if (TradeMember != null) TradeMember.KzNo = kzNo;
        }

        static KResult Fail(string msg)
        {
            return new KResult { Success = false, Message = msg };
        }
    }
}
