// PosService.asmx, item stored value (项目储值: quantities of items a member paid for ahead,
// t_rm_tend_vip_info limit_qty filled / real_qty used, filled by sheets and used or given back by
// sales, each kept in t_rm_tend_vip_flow), special-purpose stored value (专项储值 accounts of a
// card, t_rm_vip_specsav, and what sales paid from them), the member's points for a sale, and the
// branch's stored-value top-up grant.
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosTend
{
    readonly Db _db;
    public PosTend(Db db) { _db = db; }

    const string Tend = @"select t.card_id, t.card_no, t.item_no, i.item_name, t.sale_price, t.limit_qty, t.real_qty, t.limit_qty-t.real_qty as remain_qty,
        (t.limit_qty-t.real_qty)*ifnull(t.sale_price,0) as remain_amt, t.limit_amt, t.comments, t.com_flag, t.begin_date, t.end_date
        from t_rm_tend_vip_info t left join t_bd_item_info i on i.item_no=t.item_no where t.card_id=@p0";

    /// <summary>The card's items; overdue ones only when asked; key narrows by item number or name.</summary>
    DataTable Items(string card, bool overdue, string key = "", string cols = "*") =>
        _db.Query($"select {cols} from ({Tend}) where (@p1='1' or end_date is null or date(end_date)>=date('now','localtime')) and (@p2='' or item_no like '%'||@p2||'%' or item_name like '%'||@p2||'%') order by item_no",
            card ?? "", overdue ? "1" : "0", key ?? "");

    const string FillCols = "item_no, item_name, sale_price, remain_qty as old_qty, remain_amt as old_amt, comments, begin_date, end_date";
    const string UseCols = "item_no, item_name, sale_price, remain_qty, begin_date, end_date, comments";

    /// <summary>Adds (sign 1) or takes back (sign -1) what a fill sheet's lines put on the card.</summary>
    void Fill(string card, string cardNo, IEnumerable<Dictionary<string, object>> lines, int sign)
    {
        foreach (var d in lines)
        {
            object item = d.GetValueOrDefault("item_no");
            decimal qty = Db.Num(d.GetValueOrDefault("real_qty")) * sign, amt = Db.Num(d.GetValueOrDefault("num1")) * sign;
            if (_db.Long("select count(1) from t_rm_tend_vip_info where card_id=@p0 and item_no=@p1", card, item) == 0)
                _db.Insert("t_rm_tend_vip_info", new Dictionary<string, object> { ["card_id"] = card, ["card_no"] = cardNo, ["item_no"] = item, ["limit_qty"] = 0m, ["real_qty"] = 0m, ["limit_amt"] = 0m, ["com_flag"] = "0" });
            _db.Exec(@"update t_rm_tend_vip_info set limit_qty=limit_qty+@p2, limit_amt=ifnull(limit_amt,0)+@p3, sale_price=ifnull(@p4,sale_price), comments=ifnull(@p5,comments),
                    begin_date=ifnull(@p6,begin_date), end_date=ifnull(@p7,end_date) where card_id=@p0 and item_no=@p1",
                card, item, qty, amt, d.GetValueOrDefault("sale_price"), d.GetValueOrDefault("comments"), d.GetValueOrDefault("begin_date"), d.GetValueOrDefault("end_date"));
        }
    }

    /// <summary>A sale using the card's items (sign 1) or a return giving them back (sign -1); lines carry item_no, real_qty, sale_price.</summary>
    bool Use(Call c, int sign) => _db.Tx(() =>
    {
        string card = c.Str("cardId");
        var lines = c.Table("dtTendVipInfo");
        if (lines == null) return false;
        var rows = lines.Rows.Cast<DataRow>().Where(r => Db.Num(r["real_qty"]) != 0).ToList();
        // every line must be covered: what is left for a use, what was used for a return
        if (rows.GroupBy(r => Convert.ToString(r["item_no"])).Any(g => _db.Dec($"select ifnull(max({(sign > 0 ? "limit_qty-real_qty" : "real_qty")}),-1) from t_rm_tend_vip_info where card_id=@p0 and item_no=@p1",
                card, g.Key) < g.Sum(r => Db.Num(r["real_qty"])))) return false;
        foreach (DataRow r in rows)
        {
            string item = Convert.ToString(r["item_no"]);
            decimal qty = Db.Num(r["real_qty"]);
            _db.Exec("update t_rm_tend_vip_info set real_qty=real_qty+@p2 where card_id=@p0 and item_no=@p1", card, item, sign * qty);
            _db.Insert("t_rm_tend_vip_flow", new Dictionary<string, object>
            {
                ["flow_no"] = c.Str("flowNo"), ["branch_no"] = c.Str("branchNo"), ["card_id"] = card, ["card_no"] = c.Str("cardNo"), ["item_no"] = item, ["sale_qnty"] = qty,
                ["sale_price"] = r.Table.Columns.Contains("sale_price") ? Db.Num(r["sale_price"]) : 0m, ["sell_way"] = sign > 0 ? "A" : "B", ["oper_id"] = c.Str("cashierNo"),
                ["sale_man"] = c.Str("saleMan"), ["memo"] = r.Table.Columns.Contains("memo") ? r["memo"] : null, ["oper_date"] = DateTime.Now,
            });
        }
        return true;
    });

    const string Spec = @"select flow_id, card_id, value_type, check_flag, case check_flag when 'C' then '类别' when 'B' then '品牌' when 'I' then '商品' when 'J' then '计次' else '' end as check_flag_desc,
        check_items, add_amt, remain_amt, acc_num, dec_num, begin_date, end_date, oper_date from t_rm_vip_specsav";

    /// <summary>The points a sale earns, from the items that earn points, for the part paid with ways that earn points.</summary>
    decimal Points(DataTable sale, DataTable pay, string card)
    {
        var type = _db.Row("select b.acc_flag, b.acc_amt from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type) where a.card_id=@p0", card);
        if (type == null || type["acc_flag"] as string != "1") return 0;
        decimal perPoint = Db.Num(type["acc_amt"]) > 0 ? Db.Num(type["acc_amt"]) : 1, points = 0, total = 0, earning = 0;
        static int Sign(DataRow r) => r.Table.Columns.Contains("sell_way") && "BD".Contains(Convert.ToString(r["sell_way"]) is { Length: 1 } s ? s : "A") ? -1 : 1;
        foreach (DataRow r in sale.Rows)
        {
            var item = _db.Row("select vip_acc_flag, vip_acc_num from t_bd_item_info where item_no=@p0", Convert.ToString(r["item_no"]));
            if (item == null || item["vip_acc_flag"] as string != "1") continue;
            points += Sign(r) * Db.Num(r["sale_money"]) * (item["vip_acc_num"] == null ? 1 : Db.Num(item["vip_acc_num"])) / perPoint;
        }
        foreach (DataRow r in pay?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
        {
            if (Convert.ToString(r["pay_way"]) == "CHG") continue;
            decimal amt = Db.Num(r["pay_amount"]);
            total += amt;
            if (_db.Str("select ifnull(jf_flag,'1') from t_bd_payment_info where pay_way=@p0", Convert.ToString(r["pay_way"])) != "0") earning += amt;
        }
        return Math.Round(total > 0 ? points * earning / total : points, 2);
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["GeteShop5TendVipInfo"] = c => Items(c.Str("cardId"), c.B("isContainOverdue"), "", UseCols);
        m["GeteShop5TendVipInfoOfSearch"] = c => Items(c.Str("cardId"), c.B("isContainOverdue"), c.Str("condition"), UseCols);
        m["GeteShop5TendVipInfoList"] = c => Items(c.Str("card_id"), c.B("isContainOverdue"), "", FillCols);
        m["GeteShop5TendVipInfoListOfSearch"] = c => Items(c.Str("card_id"), c.B("isContainOverdue"), c.Str("condition"), FillCols);
        m["GetValueTendByVipNoIsExpired"] = c => Items(c.Str("cardID"), c.B("isExpired"), "", "item_no, item_name, sale_price, remain_qty as leave_qty, comments, begin_date as date_begin, end_date as date_end");
        m["GetAllTendVipInfo"] = c => Items(c.Str("cardId"), true);
        m["GetSaleTendItem"] = c => Items(c.Str("card_id"), false);
        m["GetAllTendItemInfo"] = c => _db.Query("select f.*, i.item_name from t_rm_tend_vip_flow f left join t_bd_item_info i on i.item_no=f.item_no where f.flow_no=@p0", c.Str("flowNo"));
        m["IsTendSheetNO"] = c => _db.Long("select count(1) from t_rm_tend_vip_flow where flow_no=@p0 and sell_way='A'", c.Str("sheetNO")) > 0;
        m["IsTendVipSheetNO"] = c => _db.Long("select count(1) from t_rm_tend_vip_flow where flow_no=@p0 and sell_way='A' and (card_id=@p1 or card_no=@p1)", c.Str("sheetNO"), c.Str("cardID")) > 0;
        // items that still hold a quantity cannot be taken off the card
        m["CheckDelTendVip"] = c => (int)_db.Long("select count(1) from t_rm_tend_vip_info where card_id=@p0 and item_no=@p1 and limit_qty-real_qty<>0", c.Str("cardId"), c.Str("itemNo"));
        // the card's full item list: new items come in empty, items left out go, kept items keep their quantities
        m["UpTendVipInfo"] = c => _db.Tx(() =>
        {
            string card = c.Str("card_id");
            var list = c.ValsList("mod");
            var keep = list.Select(v => v.GetValueOrDefault("item_no") as string ?? "").ToArray();
            _db.Exec($"delete from t_rm_tend_vip_info where card_id=@p0 and limit_qty-real_qty=0" + (keep.Length > 0 ? $" and item_no not in ({PosGift.In(1, keep.Length)})" : ""), new object[] { card }.Concat(keep).ToArray());
            foreach (var v in list)
            {
                var set = new Dictionary<string, object> { ["sale_price"] = v.GetValueOrDefault("sale_price"), ["comments"] = v.GetValueOrDefault("comments"), ["begin_date"] = v.GetValueOrDefault("begin_date"), ["end_date"] = v.GetValueOrDefault("end_date") };
                if (_db.Update("t_rm_tend_vip_info", set, "card_id=@p0 and item_no=@p1", card, v.GetValueOrDefault("item_no")) == 0)
                {
                    v["card_id"] = card; v["limit_qty"] = 0m; v["real_qty"] = 0m; v["limit_amt"] = 0m;
                    _db.Insert("t_rm_tend_vip_info", v);
                }
            }
            return list.Count;
        });
        m["InFillTendInfo"] = c => _db.Tx(() =>
        {
            var mst = c.Vals("mod");
            var lines = c.ValsList("detailList");
            string branch = mst.GetValueOrDefault("branch_no") as string ?? "", card = mst.GetValueOrDefault("card_id") as string ?? "";
            if (card == "" || lines.Count == 0) return "";
            string no = _db.NextNo("TD" + (branch.Length > 4 ? branch.Substring(0, 4) : branch), "t_rm_tend_vip_conver_master", "sheet_no");
            mst["sheet_no"] = no;
            mst["sheet_amt"] = lines.Sum(d => Db.Num(d.GetValueOrDefault("num1")));
            mst["oper_date"] = DateTime.Now;
            _db.Insert("t_rm_tend_vip_conver_master", mst);
            foreach (var d in lines) { d["sheet_no"] = no; _db.Insert("t_rm_tend_vip_conver_detail", d); }
            Fill(card, mst.GetValueOrDefault("card_no") as string, lines, 1);
            return no;
        });
        m["UpFillTendInfo"] = c => _db.Tx(() =>
        {
            var mst = c.Vals("mod");
            string no = mst.GetValueOrDefault("sheet_no") as string ?? "";
            var old = _db.Row("select card_id, card_no from t_rm_tend_vip_conver_master where sheet_no=@p0 and approve_flag<>'1'", no);
            if (old == null) return false;
            var oldLines = _db.Query("select * from t_rm_tend_vip_conver_detail where sheet_no=@p0", no).Rows.Cast<DataRow>()
                .Select(Db.Fields).ToList();
            Fill(old["card_id"] as string, old["card_no"] as string, oldLines, -1);
            var lines = c.ValsList("detailList");
            mst.Remove("sheet_no");
            mst["sheet_amt"] = lines.Sum(d => Db.Num(d.GetValueOrDefault("num1")));
            _db.Update("t_rm_tend_vip_conver_master", mst, "sheet_no=@p0", no);
            _db.Exec("delete from t_rm_tend_vip_conver_detail where sheet_no=@p0", no);
            foreach (var d in lines) { d["sheet_no"] = no; _db.Insert("t_rm_tend_vip_conver_detail", d); }
            Fill(old["card_id"] as string, old["card_no"] as string, lines, 1);
            return true;
        });
        m["AppTendSheet"] = c => _db.Exec("update t_rm_tend_vip_conver_master set approve_flag='1', confirm_man=@p1, work_date=@p2 where sheet_no=@p0 and approve_flag<>'1'", c.Str("SheetNO"), c.Str("confirm_man"), DateTime.Now) > 0;
        // the payment taken for a fill sheet
        m["InTendVipPayFlow"] = c => _db.Insert("t_rm_payflow", new Dictionary<string, object>
        {
            ["flow_no"] = c.Str("flowNO"), ["flow_id"] = 1 + _db.Long("select count(1) from t_rm_payflow where flow_no=@p0", c.Str("flowNO")), ["branch_no"] = c.Str("branchNo"), ["sell_way"] = "A",
            ["sale_amount"] = c.M("payAmt"), ["pay_amount"] = c.M("payAmt"), ["pay_way"] = c.Str("payWay"), ["card_id"] = c.Str("cardId"), ["card_no"] = c.Str("cardNo"), ["oper_id"] = c.Str("cashierNO"),
            ["shift_no"] = c.Str("shiftNumber"), ["memo"] = "项目储值充值", ["oper_date"] = DateTime.Now,
        }) == 1;
        m["SVPPay"] = c => Use(c, 1);
        m["ReturnTend"] = c => Use(c, -1);

        m["GetSpecSav"] = c => _db.Query(Spec + " where flow_id=@p0", (long)c.M("flowId"));
        m["GetSpecSavByFlowNo"] = c => { var ids = PosGift.Nos(c.Str("specSavFlowIds")); return _db.Query("Table", Spec + $" where flow_id in ({(ids.Length == 0 ? "null" : PosGift.In(0, ids.Length))})", ids); };
        m["GetSpecSavList"] = c => _db.Query(Spec + @" where card_id=@p0 and remain_amt>0 and (begin_date is null or begin_date<=datetime('now','localtime')) and (end_date is null or date(end_date)>=date('now','localtime'))
                and (@p1='' or ','||check_items||',' like '%,'||@p1||',%') order by value_type, flow_id", c.Str("card_id"), c.B("isPay") ? "" : c.Str("_specItemNo"));
        m["GetSpecSavPayFlow"] = c => _db.Query(@"select p.flow_no, p.card_id, cast(p.spec_flow_id as text) as other1, p.spec_flow_id as flow_id, p.pay_amount, s.value_type, s.check_flag, s.check_items
                from t_rm_vip_specsav_payflow p left join t_rm_vip_specsav s on s.flow_id=p.spec_flow_id where p.flow_no=@p0", c.Str("flowNo"));
        m["GetSavingGrant"] = c => _db.Query("select Grant_type, grant_amt, begin_date, end_date from t_sys_saving_grant where branch_no=@p0", c.Str("branchNo"));
        // the member's points with this sale; isStore keeps the sale and adds its points to the card
        m["GetVipCurConsumeAcc"] = c => _db.Tx(() =>
        {
            var ds = c.Set("dataset");
            var sale = ds?.Tables.Cast<DataTable>().FirstOrDefault(t => t.Columns.Contains("item_no"));
            var pay = ds?.Tables.Cast<DataTable>().FirstOrDefault(t => t.Columns.Contains("pay_way"));
            if (sale == null) return 0m;
            string card = new[] { pay, sale }.Where(t => t != null && t.Columns.Contains("card_id")).SelectMany(t => t.Rows.Cast<DataRow>())
                .Select(r => Convert.ToString(r["card_id"])?.Trim()).FirstOrDefault(s => !string.IsNullOrEmpty(s)) ?? "";
            decimal earned = Points(sale, pay, card);
            if (c.B("isStore"))
            {
                PosOrder.Store(_db, sale, "t_rm_saleflow");
                PosOrder.Store(_db, pay, "t_rm_payflow");
                _db.Exec("update t_rm_vip_info set acc_num=ifnull(acc_num,0)+@p1, now_acc_num=ifnull(now_acc_num,0)+@p1 where card_id=@p0", card, earned);
                return _db.Dec("select ifnull(now_acc_num,0) from t_rm_vip_info where card_id=@p0", card);
            }
            return _db.Dec("select ifnull(now_acc_num,0) from t_rm_vip_info where card_id=@p0", card) + earned;
        });
    }
}
