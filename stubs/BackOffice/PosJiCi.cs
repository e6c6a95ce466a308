// PosService.asmx, count cards (计次) and stored goods (寄存). A plan (t_rm_vip_storedinfo) sells a
// number of uses (stored_flag '0') or unlimited use for a month, quarter, year or half year ('1'..'4');
// a sheet (t_rm_vip_stored) is one customer's purchase of a plan: approve_flag '0' open, '1'
// approved and usable; ret_num/ret_money what is left; each use or refund is a row of
// t_rm_vip_stored_saleflow (sale_way 'A' use, 'B' refund). Count-card types are t_bd_base_code rows
// of type_no 'JC'. Stored goods are t_rm_luggage rows: limit_qty left at the branch, real_qty taken.
using System.Data;
using System.Globalization;
using System.Text.Json;

namespace BackOffice;

public class PosJiCi
{
    readonly Db _db;
    public PosJiCi(Db db) { _db = db; }

    const string Plan = @"select p.server_no, ifnull(p.server_name,p.server_no) as server_name, ifnull(p.server_id,'') as server_id, c.code_name,
        case p.stored_flag when '0' then '普通卡' when '1' then '月卡' when '2' then '季卡' when '3' then '年卡' when '4' then '半年卡' else '' end as stored_flag_zh,
        p.consum_amt, p.consum_count, p.valid_days, p.branch_no, b.branch_name, p.stored_flag, p.begin_flag
        from t_rm_vip_storedinfo p left join t_bd_base_code c on c.type_no='JC' and c.code_id=p.server_id left join t_bd_branch_info b on b.branch_no=p.branch_no";

    const string Sheet = @"select a.sheet_no, a.branch_no, a.cust_no, a.card_id, a.cust_name, a.tel_no, a.server_no, a.server_name, a.server_type_code, c.code_name, a.stored_flag,
        a.tot_num, case when a.stored_flag='0' then cast(ifnull(a.tot_num,0) as text) else '不限次数' end as tot_num_zh, a.tot_money, a.real_money, a.fav_money,
        a.ret_num, case when a.stored_flag='0' then cast(abs(ifnull(a.ret_num,0)) as text) else '不限' end as ret_num_abs, a.ret_money, ifnull(a.ret_money,0) as ret_amt,
        a.send_num, a.send_flowno, a.valid_date, a.pay_way, a.sale_man, s.sale_name, a.memo, a.other, a.oper_id, a.oper_date, a.approve_flag, a.confirm_man, a.approve_date,
        (select ifnull(sum(f.consume_count),0) from t_rm_vip_stored_saleflow f where f.sheet_no=a.sheet_no and f.sale_way='A') as sold_num
        from t_rm_vip_stored a left join t_bd_base_code c on c.type_no='JC' and c.code_id=a.server_type_code left join t_rm_saleman s on s.sale_id=a.sale_man";

    const string StoredDto = "sheet_no,branch_no,cust_no,card_id,cust_name,tel_no,server_no,server_name,server_type_code,code_name,stored_flag,tot_num,tot_money,real_money,fav_money," +
        "ret_num,ret_money,send_num,send_flowno,valid_date,pay_way,sale_man,sale_name,memo,other,oper_id,oper_date,approve_flag,confirm_man,approve_date";

    /// <summary>Until when a sheet of the plan may be used, counted from now.</summary>
    static DateTime ValidUntil(Dictionary<string, object> plan)
    {
        string flag = plan["stored_flag"] as string ?? "0";
        if (flag == "0") return DateTime.Today.AddDays(Convert.ToInt32(plan["valid_days"] ?? 0)).AddHours(23).AddMinutes(59).AddSeconds(59);
        return DateTime.Now.AddMonths(flag switch { "1" => 1, "2" => 3, "3" => 12, "4" => 6, _ => 0 });
    }

    Dictionary<string, object> PlanOf(string serverNo) => _db.Row(Plan + " where p.server_no=@p0", serverNo);
    Dictionary<string, object> SheetOf(string sheetNo) => _db.Row(Sheet + " where a.sheet_no=@p0", sheetNo);

    static (DateTime, DateTime) Days(DateTime from, DateTime to) => (from, to.TimeOfDay == TimeSpan.Zero ? to.AddDays(1) : to);

    DataTable Sheets(string branch, string sheetNo, string tel, string cust, int approve, DateTime from, DateTime to)
    {
        var (f, t) = Days(from, to);
        return _db.Query(Sheet + @" where (@p0='' or a.branch_no=@p0) and (@p1='' or a.sheet_no like '%'||@p1||'%') and (@p2='' or a.tel_no like '%'||@p2||'%')
                and (@p3='' or a.cust_no like '%'||@p3||'%' or a.cust_name like '%'||@p3||'%' or a.tel_no like '%'||@p3||'%') and a.approve_flag=@p4 and a.oper_date>=@p5 and a.oper_date<@p6
                order by a.oper_date desc", branch, sheetNo, tel, cust, approve.ToString(CultureInfo.InvariantCulture), f, t);
    }

    /// <summary>Approved sheets a text finds (sheet, customer, phone, card or name) that can still be used.</summary>
    DataTable Usable(string text, bool zero, string extra, params object[] more) =>
        _db.Query(Sheet + $@" where a.approve_flag='1' and date(a.valid_date)>=date('now','localtime') and (@p0='' or a.sheet_no=@p0 or a.cust_no=@p0 or a.card_id=@p0 or a.tel_no=@p0 or a.cust_name like '%'||@p0||'%')
                and (@p1='1' or a.stored_flag<>'0' or ifnull(a.ret_num,0)>0){extra} order by a.oper_date", new object[] { text ?? "", zero ? "1" : "0" }.Concat(more).ToArray());

    string SaveSheet(Dictionary<string, object> v)
    {
        string branch = v.GetValueOrDefault("branch_no") as string ?? "";
        var plan = PlanOf(v.GetValueOrDefault("server_no") as string ?? "");
        if (plan == null) return "";
        string no = _db.NextNo("JC" + (branch.Length > 4 ? branch.Substring(0, 4) : branch), "t_rm_vip_stored", "sheet_no");
        v["sheet_no"] = no;
        foreach (var k in new[] { "server_name", "stored_flag" }) if (string.IsNullOrEmpty(v.GetValueOrDefault(k) as string)) v[k] = plan[k];
        if (string.IsNullOrEmpty(v.GetValueOrDefault("server_type_code") as string)) v["server_type_code"] = plan["server_id"];
        if (v.GetValueOrDefault("oper_date") == null) v["oper_date"] = DateTime.Now;
        _db.Insert("t_rm_vip_stored", v);
        return no;
    }

    int Approve(Call c, string payWay)
    {
        var s = SheetOf(c.Str("sheetNo"));
        if (s == null || s["approve_flag"] as string != "0") return 0;
        return _db.Exec(@"update t_rm_vip_stored set approve_flag='1', confirm_man=@p1, approve_date=@p2, flow_no=@p3, pay_card=@p4, other1=@p5, other=@p6, pay_way=ifnull(@p7,pay_way),
                ret_num=ifnull(ret_num,tot_num), ret_money=ifnull(ret_money,real_money) where sheet_no=@p0 and approve_flag='0'",
            c.Str("sheetNo"), c.Str("operId"), DateTime.Now, c.Str("flow_no"), c.Str("pay_card"), c.Str("other1"), c.Str("other"), payWay);
    }

    /// <summary>Why the sheet cannot be used count times now ("" when it can).</summary>
    string CanUse(Dictionary<string, object> s, int count)
    {
        if (s == null) return "计次单据不存在";
        if (s["approve_flag"] as string != "1") return "计次单据未审核";
        if (s["valid_date"] is DateTime d && d.Date < DateTime.Today) return "计次单据已过有效期";
        if (count <= 0) return "消费次数必须大于0";
        if (s["stored_flag"] as string == "0" && Convert.ToDecimal(s["ret_num"] ?? 0m) < count) return "剩余次数不足";
        return "";
    }

    bool Use(Call c, bool refund)
    {
        var f = c.Vals("sflow");
        string sheetNo = f.GetValueOrDefault("sheet_no") as string ?? "";
        int count = int.TryParse(f.GetValueOrDefault("consume_count") as string, out int n) ? n : 0;
        decimal amt = decimal.TryParse(f.GetValueOrDefault("consume_amt") as string, NumberStyles.Any, CultureInfo.InvariantCulture, out var a) ? a : 0;
        return _db.Tx(() =>
        {
            var s = SheetOf(sheetNo);
            if (CanUse(s, count) != "") return false;
            if (!refund && _db.Long("select count(1) from t_rm_vip_stored_saleflow where sheet_no=@p0 and sale_way='A'", sheetNo) == 0)
            {
                var plan = PlanOf(s["server_no"] as string ?? "");
                if (plan != null && plan["begin_flag"] as string == "1") _db.Exec("update t_rm_vip_stored set valid_date=@p1 where sheet_no=@p0", sheetNo, ValidUntil(plan));
            }
            _db.Exec("update t_rm_vip_stored set ret_num=ifnull(ret_num,0)-@p1, ret_money=ifnull(ret_money,0)-@p2 where sheet_no=@p0", sheetNo, count, amt);
            f["sale_way"] = refund ? "B" : "A";
            f["server_no"] = s["server_no"];
            f["stored_flag"] = s["stored_flag"];
            if (refund) { f["flow_no"] = c.Str("flow_no"); f["pay_way"] = c.Str("payway"); }
            f.Remove("flow_id");
            _db.Insert("t_rm_vip_stored_saleflow", f);
            return true;
        });
    }

    // ---- stored goods (寄存) ----

    const string Lug = @"select l.flow_no, l.flow_id, l.branch_no, l.item_no, i.item_name, l.item_barcode, l.item_sn, l.sale_price, l.source_price, l.limit_qty-l.real_qty as limit_qty,
        l.sale_man, l.card_id, l.cust_name, l.cust_tel, i.combine_sta, i.item_stock, '0' as stock_flag, '' as com_no, l.oper_date
        from t_rm_luggage l left join t_bd_item_info i on i.item_no=l.item_no";

    DataTable Stored(string key, bool isRdmNo, string branch) => _db.Query(Lug + @" where l.limit_qty>l.real_qty and (@p1='' or l.branch_no=@p1)
            and (l.flow_no=@p0 or l.card_id=@p0 or l.cust_tel=@p0 or (@p2='1' and l.flow_no=(select flow_no from t_rm_payflow where rdm_no=@p0 limit 1))) order by l.flow_no, l.flow_id",
        key ?? "", branch ?? "", isRdmNo ? "1" : "0");

    /// <summary>Goods left (isJC) or taken (!isJC): lines are t_rm_saleflow rows; answers what is left of their storage flows.</summary>
    DataTable Luggage(DataTable lines, DataTable head, bool isJC, string storeFlow, string saleMan)
    {
        if (lines == null) return null;
        object H(string col) => head != null && head.Rows.Count > 0 && head.Columns.Contains(col) && head.Rows[0][col] is not DBNull ? head.Rows[0][col] : null;
        object V(DataRow r, string col) => r.Table.Columns.Contains(col) && r[col] is not DBNull ? r[col] : null;
        var flows = new HashSet<string>();
        _db.Tx(() =>
        {
            foreach (DataRow r in lines.Rows)
            {
                // a pick-up line carries the quantity taken now in BarcodeQty
                decimal qty = isJC ? 0 : Convert.ToDecimal(V(r, "BarcodeQty") ?? 0m, CultureInfo.InvariantCulture);
                if (qty <= 0) qty = Convert.ToDecimal(V(r, "sale_qnty") ?? 0m, CultureInfo.InvariantCulture);
                if (isJC)
                {
                    string flow = string.IsNullOrEmpty(storeFlow) ? V(r, "flow_no") as string : storeFlow;
                    flows.Add(flow);
                    _db.Insert("t_rm_luggage", new Dictionary<string, object>
                    {
                        ["flow_no"] = flow, ["flow_id"] = V(r, "flow_id"), ["branch_no"] = V(r, "branch_no"), ["item_no"] = V(r, "item_no"), ["item_barcode"] = V(r, "item_barcode") ?? "",
                        ["item_sn"] = V(r, "item_sn"), ["sale_price"] = V(r, "sale_price"), ["source_price"] = V(r, "source_price"), ["limit_qty"] = qty, ["real_qty"] = 0m,
                        ["sale_man"] = saleMan ?? V(r, "sale_man"), ["card_id"] = H("CusNo") ?? V(r, "card_id") ?? "", ["cust_name"] = H("CusName") ?? "", ["cust_tel"] = H("CusTel") ?? "",
                        ["memo"] = H("Memo"), ["oper_id"] = V(r, "oper_id"), ["oper_date"] = DateTime.Now,
                    });
                }
                else
                {
                    // taken from the storage flow the line came from, oldest rows first
                    string flow = V(r, "flow_no") as string ?? storeFlow;
                    foreach (DataRow l in _db.Query("select rowid, limit_qty-real_qty as left_qty from t_rm_luggage where flow_no in (@p0,@p1) and item_no=@p2 and ifnull(item_barcode,'')=@p3 and limit_qty>real_qty order by rowid",
                                 flow, storeFlow ?? "", V(r, "item_no"), V(r, "item_barcode") ?? "").Rows)
                    {
                        if (qty <= 0) break;
                        decimal take = Math.Min(qty, Convert.ToDecimal(l["left_qty"]));
                        _db.Exec("update t_rm_luggage set real_qty=real_qty+@p1 where rowid=@p0", l["rowid"], take);
                        qty -= take;
                    }
                    flows.Add(flow);
                }
            }
            return true;
        });
        var a = flows.ToArray();
        return a.Length == 0 ? new DataTable("t_rm_saleflow") : _db.Query("t_rm_saleflow", $@"select flow_no, flow_id, branch_no, item_no, item_barcode, item_sn, sale_price, source_price,
                limit_qty-real_qty as sale_qnty, limit_qty as source_qnty, sale_man, card_id from t_rm_luggage where flow_no in ({PosGift.In(0, a.Length)}) order by flow_no, flow_id", a);
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["GetJiCiType"] = c => _db.Query("select code_id, code_name from t_bd_base_code where type_no='JC' order by code_id");
        m["GetJiCiPlanList"] = c => _db.Query(Plan + " where (@p0='' or ifnull(p.server_id,'') in ('',@p0)) and ifnull(p.branch_no,'') in ('',@p1) order by p.server_no", c.Str("serverId"), c.Str("branchNo"));
        m["GetJiCiPlanInfoDt"] = c => _db.Query(Plan + " where p.server_no=@p0", c.Str("server_no"));
        m["GetJiCiPlanInfo"] = c => Rec.Of(PlanOf(c.Str("server_no")), "server_no,stored_flag,begin_flag,consum_amt,consum_count,valid_days");
        m["isJiCiPlanExist"] = c => _db.Long("select count(1) from t_rm_vip_storedinfo where server_no=@p0", c.Str("serverNo")) > 0;
        m["AddJiCiPlan"] = c =>
        {
            var v = c.Vals("storedinfo");
            if (_db.Long("select count(1) from t_rm_vip_storedinfo where server_no=@p0", v.GetValueOrDefault("server_no") ?? "") > 0) return 0;
            v["server_name"] = v.GetValueOrDefault("server_no");
            v["oper_date"] = DateTime.Now;
            return _db.Insert("t_rm_vip_storedinfo", v);
        };
        m["GetStoredNames"] = c => PosSale.Names(_db, "ifnull(server_name,server_no)", "t_rm_vip_storedinfo", "server_no", c.Str("items"));

        m["AddJiCiSheet"] = c => _db.Tx(() => SaveSheet(c.Vals("model")));
        // a plan given with a top-up: approved at once, free of charge
        m["AddSendJiCiSheet"] = c => _db.Tx(() =>
        {
            var v = c.Vals("model");
            var plan = PlanOf(v.GetValueOrDefault("server_no") as string ?? "");
            if (plan == null) return "";
            decimal count = Convert.ToDecimal(plan["consum_count"] ?? 0m);
            v["tot_num"] = count; v["ret_num"] = count; v["send_num"] = count; v["tot_money"] = 0m; v["real_money"] = 0m; v["ret_money"] = 0m;
            v["valid_date"] = ValidUntil(plan); v["approve_flag"] = "1"; v["approve_date"] = DateTime.Now;
            return SaveSheet(v);
        });
        m["UpJiCiSheet"] = c =>
        {
            var v = c.Vals("model");
            string no = v.GetValueOrDefault("sheet_no") as string ?? "";
            foreach (var k in new[] { "sheet_no", "approve_flag", "confirm_man", "approve_date", "code_name", "sale_name" }) v.Remove(k);
            return _db.Update("t_rm_vip_stored", v, "sheet_no=@p0 and approve_flag='0'", no);
        };
        m["UpJiCiApprovedSheet"] = c => _db.Exec("update t_rm_vip_stored set valid_date=@p1, cust_name=@p2 where sheet_no=@p0 and approve_flag='1'",
            c.Str("sheetNo"), DateTime.TryParse(c.Str("validDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.Date.AddDays(1).AddSeconds(-1) : null, c.Str("custNo"));
        m["DelJiCiSheet"] = c => _db.Exec("delete from t_rm_vip_stored where sheet_no=@p0 and approve_flag='0'", c.Str("sheetNo"));
        m["ApproveJiCiSheet"] = c => Approve(c, null);
        m["ApproveJiCiSheetWithPay"] = c => Approve(c, c.Str("payway"));
        m["GetJiCiSheetInfo"] = c => Rec.Of(SheetOf(c.Str("sheet_no")), StoredDto);
        m["GetJiCiSheetList"] = c => Sheets("", c.Str("sheetNo"), c.Str("telNo"), c.Str("custNo"), c.I("approveFlag"), c.T("startDate"), c.T("endDate"));
        m["GetJiCiSheetListByBranchNo"] = c => Sheets(c.Str("branchno"), c.Str("sheetNo"), c.Str("telNo"), c.Str("custNo"), c.I("approveFlag"), c.T("startDate"), c.T("endDate"));
        m["GetJiciSheetList2JiCiConsume"] = c => Usable(c.Str("qTxt"), c.B("zero"), "");
        m["GetJiciSheetQuickJiCiConsume"] = c => Usable(c.Str("qTxt"), c.B("zero"), " and a.server_no=@p2", c.Str("jcNo"));
        // first use of a sheet: isfirst asks after the use that is being printed
        m["IsJiCiSheetFirst"] = c => _db.Long("select count(1) from t_rm_vip_stored_saleflow where sheet_no=@p0 and sale_way='A'", c.Str("sheet_no")) <= (c.B("isfirst") ? 1 : 0);
        m["ValidateJiCiConsumeLimitUseTimes"] = c =>
        {
            var s = SheetOf(c.Str("sheetNo"));
            string why = s != null && s["server_no"] as string != c.Str("serverNo") ? "计次项目与单据不符" : CanUse(s, c.I("consumetimes"));
            return JsonSerializer.Serialize(new { Success = why == "", Message = why });
        };
        m["JiCiConsume"] = c => Use(c, false);
        m["JiCiRetOrder"] = c => Use(c, true);
        // the uses of the customer's sheets today
        m["GetJiCiYearDaySum"] = c => _db.Query(@"select f.* from t_rm_vip_stored_saleflow f join t_rm_vip_stored a on a.sheet_no=f.sheet_no
                where (a.cust_no=@p0 or a.card_id=@p0) and f.sale_way='A' and date(f.oper_date)=date('now','localtime')", c.Str("custno"));
        // statusCode: '1' no card or no sheets (the row carries nothing else), '2' card not usable, '0' the sheets
        m["GetVipJici"] = c =>
        {
            string card = c.Str("cardID");
            var v = _db.Row("select card_id, card_status from t_rm_vip_info where card_id=@p0 or card_no=@p0 or mobile=@p0 limit 1", card);
            var dt = _db.Query(@"select case when @p1<>'0' then '2' else '0' end as statusCode, a.sheet_no, a.cust_name, a.server_type_code as server_id, a.server_name, a.real_money,
                    (select ifnull(sum(f.consume_count),0) from t_rm_vip_stored_saleflow f where f.sheet_no=a.sheet_no and f.sale_way='A') as consum_count,
                    case when a.stored_flag='0' then cast(ifnull(a.ret_num,0) as text) else '不限' end as remain_count, a.valid_date
                    from t_rm_vip_stored a where a.approve_flag='1' and (a.card_id=@p0 or a.cust_no=@p0) order by a.oper_date desc",
                v?["card_id"] ?? card, v?["card_status"] as string ?? "0");
            if (v == null || dt.Rows.Count == 0) { dt.Rows.Clear(); var r = dt.NewRow(); r["statusCode"] = "1"; dt.Rows.InsertAt(r, 0); }
            return dt;
        };

        m["GetListJCSaleFlowRdmNo"] = c => Stored(c.Str("flowNo"), c.B("isrdmNo"), c.Str("storeNo"));
        m["GetListJCSaleFlowNoNLimitBranchNoRdmNo"] = c => Stored(c.Str("flowNo"), c.B("isrdmNo"), "");
        m["IsJCSheetNORdmNo"] = c => Stored(c.Str("flowNo"), c.B("isrdmNo"), c.Str("storeNo"));
        m["GetPrintJC"] = c => _db.Query("select flow_no, branch_no, item_no, item_barcode, limit_qty-real_qty as remain_qty, limit_qty, real_qty from t_rm_luggage where (@p0='' or branch_no=@p0) and flow_no=@p1 order by flow_id",
            c.Str("storeNo"), c.Str("flowNo"));
        m["GetYJCGoods"] = c => _db.Query("select flow_no, item_no, item_barcode, sale_price, sum(limit_qty) as limit_qty, sum(real_qty) as real_qty from t_rm_luggage where flow_no=@p0 group by flow_no, item_no, item_barcode, sale_price",
            c.Str("flowNo"));
        m["GetJCData"] = c => _db.Query(@"select flow_no, branch_no, item_no, '' as item_name, sum(limit_qty-real_qty) as sale_qnty, sum(limit_qty-real_qty) as save_qnty, item_sn, sale_price, source_price,
                '0' as item_flag, sale_man, card_id, card_id as card_no, item_barcode from t_rm_luggage where flow_no=@p0 group by branch_no, item_no, source_price, sale_price, item_barcode, item_sn", c.Str("flowNo"));
        m["GetVipJCQtySum"] = c => _db.Query("select ifnull(sum(limit_qty-real_qty),0) as remain_qty from t_rm_luggage where (card_id=@p0 or cust_tel=@p0) and (@p1='' or branch_no=@p1)",
            c.Str("card_id"), c.Str("branch_no"));
        m["SavePosLuggageEShop5"] = c =>
        {
            var ds = c.Set("ds");
            return Luggage(ds?.Tables["t_rm_saleflow"], ds?.Tables["t_rm_cusorder"], c.B("isJC"), c.Str("returnFlow"), c.S("saleMan"));
        };
        m["SavePosJcItemStock"] = c => Luggage(c.Table("dtSale"), null, c.B("isJC"), null, null) != null;
    }
}
