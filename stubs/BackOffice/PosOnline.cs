// PosService.asmx, the orders that reach the branch from outside the till and what the POS does
// with them: WeChat-shop orders (微订单, t_rm_worder + lines; state '0' new, '1' taken into a sale,
// '2' cancelled or refunded), takeaway-platform orders (外卖, t_rm_chorder + lines; ch_state '0' new,
// '1' accepted, '2' settled, '4'/'5' cancelled; ret_state the customer's refund application, '3'
// refund confirmed), and scan-and-go orders (扫码购, t_rm_sorder + lines; check_status '1' checked,
// refund_qty per line). This stand-in is also the platforms' side: what the POS tells a platform is
// kept here and answered back. The POS sends its own filters as SQL text (strwhere) against the
// order as A (W/CH) or o with the member as c (S).
using System.Data;
using System.Globalization;
using System.Text.Json;

namespace BackOffice;

public class PosOnline
{
    readonly Db _db;
    public PosOnline(Db db) { _db = db; }

    const string ItemCols = "i.item_subno, i.item_name, i.item_subname, i.item_clsno, i.item_brand, i.measure_flag as measure_type, i.price as in_price, i.sale_flag, '0' as item_flag";

    const string W = @"select A.sheet_no, A.branch_no, b.branch_name, A.orderman, A.ordertel, A.send_address, A.oper_date, A.dealtime, A.card_id, v.card_no, v.vip_name, v.residual_amt,
        A.deal_type, case A.deal_type when '1' then '送货上门' else '到店自提' end as dealTypeName, A.pay_type, case A.pay_type when 'WXF' then '微信支付' when 'SAV' then '储值卡' when '' then '' else A.pay_type end as payTypeName,
        A.paystatus, case A.paystatus when '1' then '已付款' else '未付款' end as payStatusName, A.memo, A.is_printed, A.state as status, A.flow_no, A.delivery_type, A.delivery_man, A.delivery_man_name,
        A.express_company, A.other_express_company_name, A.other_express_no, A.orderman as cust_name, A.orderman as cust_man, A.ordertel as cust_tel, A.send_address as cust_addr,
        '' as cust_other1, '' as cust_other2
        from t_rm_worder A left join t_bd_branch_info b on b.branch_no=A.branch_no left join t_rm_vip_info v on v.card_id=A.card_id";

    DataTable WLines(string where, params object[] a) => _db.Query("Table", $@"select M.*, d.flow_id, d.item_no, d.real_qty, d.price, d.amt, d.memo as item_memo, null as sale_id, {ItemCols}
        from ({W}) M join t_rm_worder_detail d on d.sheet_no=M.sheet_no left join t_bd_item_info i on i.item_no=d.item_no where {where} order by M.sheet_no, d.flow_id", a);

    const string CH = @"select A.orderno, A.ch_branchno, b.branch_name, A.ch_billno, substr(A.ch_billno,1,2) as BusinessType, A.ch_state, A.ch_payflag, A.ch_paymode,
        case A.ch_paymode when '1' then '在线支付' else '货到付款' end as paymodeDesc, A.contact, A.mobile, A.vch_address, A.dt_operdate, A.diningtime, A.payAmt, A.note, A.back_reason,
        A.ret_state as refundStatus, case A.ret_state when '1' then '申请退款' when '3' then '已确认退款' when '4' then '已拒绝退款' when '5' then '已取消申请' when '8' then '已退款' else '' end as refundStatusDesc,
        A.RefundAmt, A.RefundReson, A.returnFlowNo, A.is_printed, A.card_id, v.card_no, v.vip_name, v.residual_amt
        from t_rm_chorder A left join t_bd_branch_info b on b.branch_no=A.ch_branchno left join t_rm_vip_info v on v.card_id=A.card_id";

    const string S = @"select o.orderno, o.orderno as sheet_no, o.branch_no, b.branch_name, o.adddate, o.check_status, o.orderman, o.ordertel, o.card_id, o.pay_type, o.paystatus, o.tot_amt, o.memo, o.flow_no
        from t_rm_sorder o left join t_bd_branch_info b on b.branch_no=o.branch_no left join t_rm_vip_info c on c.card_id=o.card_id";

    DataTable CHLines(string where, params object[] a) => _db.Query("Table", $@"select M.*, d.flow_id, d.item_no, d.num_num, d.num_price, d.num_num*d.num_price as amt, d.note as item_note, {ItemCols}
        from ({CH}) M join t_rm_chorder_detail d on d.orderno=M.orderno left join t_bd_item_info i on i.item_no=d.item_no where {where} order by M.dt_operdate desc, M.orderno, d.flow_id", a);

    /// <summary>The S orders a filter finds, with their lines as the second table.</summary>
    DataSet SOrders(string branch, string strwhere, string extra)
    {
        var ds = new DataSet();
        var m = _db.Query("Table", S + $" where (@p0='' or o.branch_no=@p0){extra} {strwhere} order by o.adddate desc", new object[] { branch ?? "" });
        ds.Tables.Add(m);
        var nos = m.Rows.Cast<DataRow>().Select(r => (object)r["orderno"]).ToArray();
        ds.Tables.Add(_db.Query("Table1", $@"select d.orderno, d.flow_id, d.itemno, i.item_name, d.ordernum, d.saleprice, d.amount, d.refund_qty from t_rm_sorder_detail d
                left join t_bd_item_info i on i.item_no=d.itemno where d.orderno in ({(nos.Length == 0 ? "null" : PosGift.In(0, nos.Length))}) order by d.orderno, d.flow_id", nos));
        return ds;
    }

    /// <summary>What of a scan-and-go order can still be given back, as the till's sale and pay lines (JSON), "" when nothing.</summary>
    string Refundable(string orderNo, Dictionary<int, decimal> take)
    {
        var o = _db.Row("select * from t_rm_sorder where orderno=@p0", orderNo);
        if (o == null) return "";
        var lines = _db.Query("select d.flow_id, d.itemno, i.item_name, d.ordernum-d.refund_qty as left_qty, d.saleprice from t_rm_sorder_detail d left join t_bd_item_info i on i.item_no=d.itemno where d.orderno=@p0 order by d.flow_id", orderNo);
        if (take == null && _db.Long("select count(1) from t_rm_sorder_detail where orderno=@p0 and refund_qty>0", orderNo) > 0) return "";
        var sale = new List<Dictionary<string, object>>();
        foreach (DataRow r in lines.Rows)
        {
            int id = Convert.ToInt32(r["flow_id"]);
            decimal left = Convert.ToDecimal(r["left_qty"]), price = Convert.ToDecimal(r["saleprice"]);
            if (left <= 0 || take != null && !take.ContainsKey(id)) continue;
            sale.Add(new() { ["flow_no"] = o["flow_no"], ["flow_id"] = id, ["branch_no"] = o["branch_no"], ["item_no"] = r["itemno"], ["item_name"] = r["item_name"], ["sale_qnty"] = left,
                ["source_price"] = price, ["sale_price"] = price, ["sale_money"] = left * price, ["sell_way"] = "A", ["card_id"] = o["card_id"] ?? "" });
        }
        if (sale.Count == 0) return "";
        decimal amt = sale.Sum(s => (decimal)s["sale_money"]);
        var pay = new List<Dictionary<string, object>> { new() { ["flow_no"] = o["flow_no"], ["flow_id"] = 1, ["branch_no"] = o["branch_no"], ["pay_way"] = o["pay_type"], ["sale_amount"] = amt,
            ["pay_amount"] = amt, ["coin_no"] = "RMB", ["coin_rate"] = 1, ["sell_way"] = "A", ["card_id"] = o["card_id"] ?? "", ["voucher_no"] = orderNo } };
        _db.Tx(() =>
        {
            foreach (var s in sale)
                _db.Exec("update t_rm_sorder_detail set refund_qty=refund_qty+@p2 where orderno=@p0 and flow_id=@p1", orderNo, s["flow_id"],
                    take == null ? (decimal)s["sale_qnty"] : Math.Min(take[(int)s["flow_id"]], (decimal)s["sale_qnty"]));
            return true;
        });
        return JsonSerializer.Serialize(new { ShopId = o["branch_no"], SaleFlow = sale, PayFlow = pay });
    }

    /// <summary>A local state as the platform (EL, MT, BD by the bill's first letters) words it.</summary>
    static string PlatformState(string businessType, string state) => (businessType ?? "") switch
    {
        var b when b.Contains("EL") => state switch { "0" => "unprocessed", "1" => "valid", "2" => "settled", "4" or "5" => "invalid", _ => "" },
        var b when b.Contains("MT") => state switch { "0" => "2", "1" => "4", "2" => "6", "4" or "5" => "9", _ => "" },
        var b when b.Contains("BD") => state switch { "0" => "1", "1" => "5", "2" => "9", "4" or "5" => "10", _ => "" },
        _ => state
    };

    /// <summary>The till took the order into a sale (strType '2') or gave it back ('3').</summary>
    static string PosState(string strType) => strType switch { "2" => "1", "3" => "2", _ => strType };

    public void Register(Dictionary<string, Handler> m)
    {
        m["CheckNewWOrder"] = c => (int)_db.Long("select count(1) from t_rm_worder where branch_no=@p0 and state='0'", c.Str("branchNo"));
        m["CheckNewWOrderNew"] = c => _db.Long("select count(1) from t_rm_worder where branch_no=@p0 and state='0'", c.Str("branchNo")).ToString(CultureInfo.InvariantCulture);
        m["CheckNewChOrderNew"] = c => _db.Long("select count(1) from t_rm_chorder where ch_branchno=@p0 and ch_state='0'", c.Str("branchNo")).ToString(CultureInfo.InvariantCulture);
        // the open orders a filter finds, one row per line under its order's head (FrmWOrderNew and the auto print read it so)
        m["GetWOrderNewByWhere"] = c => WLines($"(@p0='' or M.branch_no=@p0) and M.status='0' and M.sheet_no in (select A.sheet_no from t_rm_worder A where 1=1 {Db.Where(c.Str("strwhere"))})", c.Str("branchNo"));
        m["GetWOrderByWhere"] = c => WLines($"(@p0='' or M.branch_no=@p0) and M.sheet_no in (select A.sheet_no from t_rm_worder A where 1=1 {Db.Where(c.Str("strwhere"))})", c.Str("branchNo"));
        m["GetWOrderNewDetail"] = c => WLines("M.sheet_no=@p0", c.Str("sheet_no"));
        m["GetPosWOrder"] = c => WLines("M.sheet_no=@p0 and (@p1='' or M.branch_no=@p1)", c.Str("sheet_no"), c.Str("branchNo"));
        m["GetWOrderPayList"] = c => _db.Query("select paymode, amount, remark from t_rm_worder_pay where sheet_no=@p0", c.Str("orderno"));
        m["checkWOrderNewState"] = c => _db.Str("select state from t_rm_worder where sheet_no=@p0", c.Str("sheet_no"));
        m["UpdateWOrderNewState"] = c => _db.Exec("update t_rm_worder set state=@p1, flow_no=@p2, modify_oper=@p3 where sheet_no=@p0", c.Str("sheet_no"), PosState(c.Str("strType")), c.Str("curFlowID"), c.Str("modify_oper")) > 0;
        m["UpdateWorderState"] = c => _db.Exec("update t_rm_worder set state=@p1, flow_no=@p2 where sheet_no=@p0", c.Str("sheet_no"), c.B("isWRD") ? "2" : "1", c.Str("source_id")) > 0;
        m["DealWOrder"] = c => { _db.Exec("update t_rm_worder set state='1', dealtime=@p1 where sheet_no=@p0", c.Str("sheet_no"), DateTime.Now); return null; };
        m["SetWOrderPrint"] = c => _db.Exec("update t_rm_worder set is_printed='1' where sheet_no=@p0", c.Str("orderno")) > 0;
        m["CheckWOrderAllowPrinted"] = c => _db.Long("select count(1) from t_rm_worder where sheet_no=@p0 and ifnull(is_printed,'0')<>'1' and state='0'", c.Str("sheet_no")) > 0;
        m["UpdateOrderDeliver"] = c =>
        {
            var d = c.Vals("orderDeliver");
            string no = d.GetValueOrDefault("orderno") as string ?? "";
            d.Remove("orderno");
            return _db.Update("t_rm_worder", d, "sheet_no=@p0", no) > 0;
        };
        // a home delivery handed to Dada
        m["DadaOrderSend"] = c =>
        {
            var d = c.Vals("orderSend");
            return _db.Exec("update t_rm_worder set delivery_man_name='达达', weight=@p1, dealtime=@p2 where sheet_no=@p0 and deal_type='1' and state<>'2'", d.GetValueOrDefault("orderno"), d.GetValueOrDefault("weight"), DateTime.Now) > 0;
        };

        // one row per line under its order's head, as FrmCHOrder reads them
        m["GetCHOrderNewByWhere"] = c => CHLines($"(@p0='' or M.ch_branchno=@p0) and M.orderno in (select A.orderno from t_rm_chorder A where 1=1 {Db.Where(c.Str("strwhere"))})", c.Str("branchNo"));
        m["GetToRetCHOrderByWhere"] = c => CHLines($"(@p0='' or M.ch_branchno=@p0) and M.orderno in (select A.orderno from t_rm_chorder A where ifnull(A.ret_state,'0')<>'0' {Db.Where(c.Str("strwhere"))})", c.Str("branchNo"));
        m["GetCHOrderNewDetail"] = c => CHLines("M.orderno=@p0", c.Str("sheet_no"));
        m["DealCHOrder"] = c => { _db.Exec("update t_rm_chorder set ch_state=@p1, back_reason=@p2 where orderno=@p0", c.Str("sheet_no"), c.Str("orderState"), c.Str("backReason")); return null; };
        m["SetCHOrderPrint"] = c => _db.Exec("update t_rm_chorder set is_printed='1' where orderno=@p0", c.Str("orderno")) > 0;
        m["checkCHOrderNewState"] = c => _db.Str("select ifnull(pos_state,'0') from t_rm_chorder where orderno=@p0", c.Str("sheet_no"));
        m["UpdateCHOrderNewState"] = c => _db.Exec("update t_rm_chorder set pos_state=@p1, flow_no=@p2 where orderno=@p0", c.Str("sheet_no"), PosState(c.Str("strType")), c.Str("curFlowID")) > 0;
        m["checkOrderRetStatus"] = c => _db.Str("select ifnull(ret_state,'0') from t_rm_chorder where orderno=@p0", c.Str("billno"));
        m["getFlowNo"] = c => _db.Str("select ifnull(returnFlowNo,'') from t_rm_chorder where orderno=@p0", c.Str("orderno"));
        m["UpdateRetApplyState"] = c => _db.Exec("update t_rm_chorder set ret_state=@p1 where orderno=@p0", c.Str("orderno"), c.Str("orderState")) > 0;
        // what the till tells the platform: accept, cancel, confirm or refuse a refund
        m["UpdateOrderState"] = c =>
        {
            string no = c.Str("billno"), act = c.Str("orderState");
            string set = act switch
            {
                "ReceiveOrder" => "ch_state='1'", "CancelOrder" => "ch_state='5', back_reason=@p1",
                "ConfirmReturnOrder" => "ret_state='3'", "RegectReturnOrder" => "ret_state='4', back_reason=@p1", _ => null
            };
            bool ok = set != null && _db.Exec($"update t_rm_chorder set {set} where orderno=@p0", no, c.Str("backReason")) > 0;
            c.SetOut("errMsg", ok ? "操作成功" : set == null ? "不支持的操作" : "订单不存在");
            c.SetOut("errStatus", ok ? "0" : "1");
            return ok;
        };
        m["QueryOrderState"] = c =>
        {
            var o = _db.Row("select ch_state, ifnull(ret_state,'0') as ret_state from t_rm_chorder where orderno=@p0", c.Str("billno"));
            c.SetOut("errMsg", o == null ? "订单不存在" : "");
            c.SetOut("errStatus", o == null ? "1" : "0");
            c.SetOut("Status", o == null ? "" : PlatformState(c.Str("businessType"), o["ch_state"] as string));
            c.SetOut("refundStatus", o?["ret_state"] as string ?? "");
            return o != null;
        };

        m["GetSOrderByWhere"] = c => SOrders(c.Str("branchNo"), Db.Where(c.Str("strwhere")), c.B("isLoadAll") ? "" : " and ifnull(o.check_status,'0')='0'");
        m["GetSOrderByWhereNew"] = m["GetSOrderByWhere"];
        m["ScanShopingRefundOrder"] = c => SOrders(c.Str("branchNo"), Db.Where(c.Str("strwhere")), " and exists(select 1 from t_rm_sorder_detail d where d.orderno=o.orderno and d.refund_qty>0)");
        m["DealSOrder"] = c => { _db.Exec("update t_rm_sorder set check_status='1', check_oper=@p1 where orderno=@p0", c.Str("orderNo"), c.Str("cashierNo")); return null; };
        m["ScanShopingNeedRefundFull"] = c => Refundable(c.Str("orderNo"), null);
        m["ScanShopingNeedRefundPart"] = c =>
        {
            var take = new Dictionary<int, decimal>();
            foreach (var e in JsonDocument.Parse(c.Str("dto") is { Length: > 0 } s ? s : "[]").RootElement.EnumerateArray())
                if (e.TryGetProperty("FlowId", out var id) && e.TryGetProperty("RefundedQty", out var q) && q.ValueKind == JsonValueKind.Number) take[id.GetInt32()] = q.GetDecimal();
            return Refundable(c.Str("orderNo"), take);
        };
        m["ScanShopingBeforeRefundPart"] = c => JsonSerializer.Serialize(_db.Query("select d.flow_id, d.itemno, i.item_name, d.ordernum, d.refund_qty from t_rm_sorder_detail d left join t_bd_item_info i on i.item_no=d.itemno where d.orderno=@p0 order by d.flow_id",
            c.Str("orderNo")).Rows.Cast<DataRow>().Select(r => new { FlowId = Convert.ToInt32(r["flow_id"]), ItemNo = r["itemno"], ItemName = r["item_name"] as string, SaleQty = r["ordernum"], RefundedQty = r["refund_qty"] }));
    }
}
