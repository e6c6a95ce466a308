// PosService.asmx: PLUS memberships (plans t_rm_vip_plus_plan, the card's period t_rm_vip_plusinfo as PosMore and the
// GetZipVipPlusInfo package read it, purchases and refunds t_rm_vip_plus_flow), certificate types and their limits (t_rm_cert_*,
// behind the t_rm_gift_certificate rows PosGift keeps), members' gift goods and cumulative-spend gifts, stored-value
// payment limits, branch prices and whether the promotion plans changed.
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosPlus
{
    readonly Db _db;
    readonly PosVip _vip;
    public PosPlus(Db db) { _db = db; _vip = new PosVip(db); }

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly Dictionary<string, int> _lastNo = new();

    /// <summary>A card type or branch in a comma list column ('' = all).</summary>
    static string InList(string col, string p) => $"(ifnull({col},'')='' or ','||{col}||',' like '%,'||{p}||',%')";

    /// <summary>A certificate number not yet issued nor handed out by this process: code + yyMMdd + 4 digits.</summary>
    string NewCertNo(string code)
    {
        string head = code + DateTime.Today.ToString("yyMMdd", Inv);
        lock (_lastNo)
        {
            string max = _db.Str("select ifnull(max(giftcert_no),'') from t_rm_gift_certificate where giftcert_no like @p0||'%' and length(giftcert_no)=length(@p0)+4", head);
            int n = Math.Max(max == "" || !int.TryParse(max.Substring(head.Length), out var m) ? 0 : m, _lastNo.GetValueOrDefault(head)) + 1;
            _lastNo[head] = n;
            return head + n.ToString("0000", Inv);
        }
    }

    // ---- PLUS ----

    const string Plans = @"select plus_no, plus_name, valid_days, sale_price, source_price, limit_consume, give_amt, give_score, cert_code, cert_num, ifnull(memo,'') as memo
        from t_rm_vip_plus_plan where status='1' and (begin_date is null or begin_date<=@p1) and (end_date is null or end_date>=@p1)";

    decimal Budget(string type) => _db.Dec("select ifnull(sum(bal_amt),0) from t_rm_plus_cert_bal where bal_type=@p0", type);
    bool HasBudget(string type) => _db.Long("select count(1) from t_rm_plus_cert_bal where bal_type=@p0", type) > 0;

    /// <summary>What the plan gives beyond the budget left, as the POS shows it before a purchase ("" when it fits).</summary>
    string CertValidate(string plusNo)
    {
        var p = _db.Row("select give_amt, give_score from t_rm_vip_plus_plan where plus_no=@p0", plusNo);
        if (p == null) return "PLUS方案不存在";
        string msg = "";
        decimal amt = Convert.ToDecimal(p["give_amt"] ?? 0m), score = Convert.ToDecimal(p["give_score"] ?? 0m);
        if (amt > 0 && HasBudget("A") && amt > Budget("A")) msg += $"会员储值赠送金额{amt:0.##}超过赠送余额{Budget("A"):0.##}；";
        if (score > 0 && HasBudget("S") && score > Budget("S")) msg += $"会员储值赠送积分{score:0.##}超过赠送余额{Budget("S"):0.##}；";
        return msg;
    }

    /// <summary>Gift out of the budget: all of it when no budget is kept, else what is left of it.</summary>
    decimal Take(string type, decimal want)
    {
        if (want <= 0) return 0;
        if (!HasBudget(type)) return want;
        decimal give = Math.Min(want, Math.Max(0, Budget(type)));
        _db.Exec("update t_rm_plus_cert_bal set bal_amt=bal_amt-@p1 where bal_type=@p0", type, give);
        return give;
    }

    void SavePayFlows(DataTable dt, string branch, string oper, string saleMan)
    {
        if (dt == null) return;
        foreach (DataRow r in dt.Rows)
        {
            var v = dt.Columns.Cast<DataColumn>().Select(col => new KeyValuePair<string, object>(col.ColumnName, r[col] is DBNull ? null : r[col])).ToList();
            v.Add(new("oper_date", DateTime.Now));
            if (!dt.Columns.Contains("branch_no")) v.Add(new("branch_no", branch));
            if (!dt.Columns.Contains("oper_id")) v.Add(new("oper_id", oper));
            if (!dt.Columns.Contains("sale_man")) v.Add(new("sale_man", saleMan));
            _db.Insert("t_rm_payflow", v.Where(p => p.Key != "com_no"));
        }
    }

    bool Buy(Call c)
    {
        string card = _vip.CardOf(c.Str("cardId")), flow = c.Str("flowNo"), branch = c.Str("branchNo");
        var vip = _db.Row("select card_id, card_type, card_status from t_rm_vip_info where card_id=@p0", card);
        if (vip == null || (vip["card_status"] as string ?? "0") != "0") return false;
        var plan = _db.Row(Plans + " and plus_no=@p0 and " + InList("card_type", "@p2"), c.Str("plusNo"), DateTime.Now, (vip["card_type"] as string ?? "").Trim());
        if (plan == null || flow == "" || _db.Long("select count(1) from t_rm_vip_plus_flow where flow_no=@p0", flow) > 0) return false;
        int days = Convert.ToInt32(plan["valid_days"] ?? 0);
        var now = DateTime.Now;
        // as the till's own SavePlusInfo: a running period is extended from its end, a lapsed or ended one starts again now
        var info = _db.Row("select start_date, end_date, stop_flag from t_rm_vip_plusinfo where card_id=@p0", card);
        bool running = info != null && info["end_date"] is DateTime e0 && e0 >= now && (info["stop_flag"] as string) != "1";
        DateTime start = running ? (DateTime)info["end_date"] : now, end = start.AddDays(days);
        if (info == null)
            _db.Exec(@"insert into t_rm_vip_plusinfo(flow_id,plus_no,card_id,start_date,end_date,stop_flag,last_date,tip_flag,limit_consume)
                values((select ifnull(max(flow_id),0)+1 from t_rm_vip_plusinfo),@p0,@p1,@p2,@p3,'0',@p2,'0',@p4)", plan["plus_no"], card, now, end, plan["limit_consume"] ?? 0m);
        else
            _db.Exec(@"update t_rm_vip_plusinfo set plus_no=@p1, start_date=@p5, end_date=@p3, stop_flag='0', stop_date=null, last_date=@p2, tip_flag='0', limit_consume=@p4 where card_id=@p0",
                card, plan["plus_no"], now, end, plan["limit_consume"] ?? 0m, running ? info["start_date"] ?? now : now);
        decimal paid = c.Table("dtPayFlow")?.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["pay_amount"] is DBNull ? 0 : r["pay_amount"], Inv)) ?? Convert.ToDecimal(plan["sale_price"] ?? 0m);
        _db.Exec("insert into t_rm_vip_plus_flow values(@p0,@p1,@p2,@p3,'A',@p4,@p5,@p6,@p7,'0',@p8,@p9,@p10,@p11)", flow, card, plan["plus_no"], plan["plus_name"], paid, days,
            start, end, branch, c.Str("casherNo"), c.Str("saleId"), now);
        SavePayFlows(c.Table("dtPayFlow"), branch, c.Str("casherNo"), c.Str("saleId"));
        // the plan's gifts: stored value, points and certificates issued with the purchase
        decimal amt = Take("A", Convert.ToDecimal(plan["give_amt"] ?? 0m)), score = Take("S", Convert.ToDecimal(plan["give_score"] ?? 0m));
        if (amt > 0) _vip.Move(card, amt, "赠送", branch, flow, c.Str("casherNo"), memo: "PLUS会员购买赠送", saleMan: c.Str("saleId"));
        if (score > 0) _db.Exec("update t_rm_vip_info set acc_num=ifnull(acc_num,0)+@p1, now_acc_num=ifnull(now_acc_num,0)+@p1 where card_id=@p0", card, score);
        var ct = _db.Row("select cert_code, gift_type, gift_money, valid_days from t_rm_cert_type where cert_code=@p0", plan["cert_code"] as string ?? "");
        if (ct != null)
            for (int i = 0; i < Convert.ToInt32(plan["cert_num"] ?? 0); i++)
                _db.Exec(@"insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,cert_code,card_id,begin_date,end_date,send_flow_no,oper_date) values(@p0,@p1,@p2,'0',@p3,@p4,@p5,@p6,@p7,@p5)",
                    NewCertNo((string)ct["cert_code"]), ct["gift_type"], ct["gift_money"], ct["cert_code"], card, now, DateTime.Today.AddDays(Convert.ToInt32(ct["valid_days"] ?? 30) + 1).AddSeconds(-1), flow);
        return true;
    }

    /// <summary>The card's purchases not refunded whose days are not all spent, with what is left of each, by days (the refund form's reference).</summary>
    DataTable Flows(string card) => _db.Query("GetVipPlusFlow", @"select flow_no, plus_no, plus_name, sale_amt, valid_days, start_date, end_date, DF,
            round(case when valid_days>0 then sale_amt*min(DF,valid_days)/valid_days else 0 end, 2) as RetRealAmt
        from (select f.*, cast(max(0, julianday(date(end_date))-julianday(date(max(start_date, datetime('now','localtime'))))) as int) as DF from t_rm_vip_plus_flow f
              where f.card_id=@p0 and f.sell_way='A' and f.ret_flag='0' and f.end_date>datetime('now','localtime')) order by start_date", new object[] { card });

    bool Refund(Call c)
    {
        string card = _vip.CardOf(c.Str("cardId")), flow = c.Str("flowNo");
        if (card == "" || flow == "" || _db.Long("select count(1) from t_rm_vip_plusinfo where card_id=@p0", card) == 0
            || _db.Long("select count(1) from t_rm_vip_plus_flow where flow_no=@p0", flow) > 0) return false;
        var ds = c.Set("dsRet");
        var pay = ds?.Tables["t_rm_payflow"];
        decimal amt = pay?.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["pay_amount"] is DBNull ? 0 : r["pay_amount"], Inv)) ?? 0m;
        var now = DateTime.Now;
        // as the till: the period ends yesterday, and is marked ended (a new purchase starts it again)
        _db.Exec("update t_rm_vip_plusinfo set end_date=@p1, stop_flag='1', stop_date=@p2 where card_id=@p0", card, now.AddDays(-1), now);
        var open = Flows(card);
        _db.Exec("update t_rm_vip_plus_flow set ret_flag='1' where card_id=@p0 and sell_way='A' and ret_flag='0'", card);
        _db.Exec("insert into t_rm_vip_plus_flow values(@p0,@p1,@p2,@p3,'B',@p4,0,@p5,@p5,'0',@p6,@p7,@p8,@p5)", flow, card,
            open.Rows.Count > 0 ? open.Rows[0]["plus_no"] : null, open.Rows.Count > 0 ? open.Rows[0]["plus_name"] : null, amt, now, c.Str("branchNo"), c.Str("casherNo"), c.Str("saleId"));
        SavePayFlows(pay, c.Str("branchNo"), c.Str("casherNo"), c.Str("saleId"));
        // the certificates picked on the refund form are ended: not usable any more, and shown as 已终止
        var nos = PosGift.Nos(c.Str("giftcert_nos"));
        if (nos.Length > 0)
            _db.Exec($"update t_rm_gift_certificate set status='3', end_date=@p0 where status<>'1' and card_id=@p1 and giftcert_no in ({PosGift.In(2, nos.Length)})", new object[] { now, card }.Concat(nos).ToArray());
        return true;
    }

    // ---- certificate types ----

    /// <summary>How many certificates of a type were issued, at the branch only (by the sale they came with) when branch is given.</summary>
    long Sent(string code, string branch) => _db.Long(@"select count(1) from t_rm_gift_certificate g where g.cert_code=@p0 and (@p1='' or exists(select 1 from t_rm_payflow p where p.flow_no=g.send_flow_no and p.branch_no=@p1)
        or exists(select 1 from t_rm_saleflow s where s.flow_no=g.send_flow_no and s.branch_no=@p1))", code, branch);

    (long quota, long sent, bool listed) Quota(Dictionary<string, object> t, string branch)
    {
        string code = (string)t["cert_code"];
        var own = _db.Row("select pre_send_nums from t_rm_cert_sendbranch where cert_code=@p0 and branch_no=@p1", code, branch);
        if ((t["limit_sendbranch"] as string) == "1")
            return (own == null ? 0 : Convert.ToInt64(own["pre_send_nums"] ?? 0), Sent(code, branch), own != null);
        return (Convert.ToInt64(t["pre_send_nums"] ?? 0), Sent(code, ""), own != null);
    }

    DataTable IssueCerts(string codes, string nums, string branch, out string err)
    {
        var dt = new DataTable("Table");
        foreach (var col in "cert_flag,giftCertNo,cert_code,cert_name,cert_amt,memo,startDate,endDate,cert_type,limitget_all,limitget_day,genType".Split(','))
            dt.Columns.Add(col, col is "cert_amt" ? typeof(decimal) : col is "limitget_all" or "limitget_day" ? typeof(int) : typeof(string));
        var errs = new List<string>();
        var cs = codes.Split(',', StringSplitOptions.TrimEntries);
        var ns = nums.Split(',', StringSplitOptions.TrimEntries);
        for (int i = 0; i < cs.Length; i++)
        {
            if (cs[i] == "") continue;
            int n = i < ns.Length && decimal.TryParse(ns[i], NumberStyles.Any, Inv, out var d) ? (int)d : 1;
            var t = _db.Row("select * from t_rm_cert_type where cert_code=@p0", cs[i]);
            if (t == null) { errs.Add($"券类型[{cs[i]}]不存在"); continue; }
            if (t["begin_date"] is DateTime b && b > DateTime.Now || t["end_date"] is DateTime e && e < DateTime.Now) { errs.Add($"券类型[{cs[i]}]不在发放期内"); continue; }
            var (quota, sent, listed) = Quota(t, branch);
            if ((t["limit_sendbranch"] as string) == "1" && !listed) { errs.Add($"券类型[{cs[i]}]不允许在本门店发放"); continue; }
            if (quota > 0 && sent + n > quota) { errs.Add($"券类型[{cs[i]}]已达发放上限{quota}张，已发{sent}张"); n = (int)Math.Max(0, quota - sent); }
            var start = DateTime.Today;
            var end = start.AddDays(Convert.ToInt32(t["valid_days"] ?? 30) + 1).AddSeconds(-1);
            if (t["end_date"] is DateTime te && te < end) end = te;
            for (int k = 0; k < n; k++)
                dt.Rows.Add("1", (t["gen_type"] as string ?? "0") == "0" ? NewCertNo(cs[i]) : "", cs[i], t["cert_name"], t["gift_money"] ?? 0m, t["memo"] ?? t["cert_name"],
                    start.ToString("yyyy-MM-dd HH:mm:ss", Inv), end.ToString("yyyy-MM-dd HH:mm:ss", Inv), t["gift_type"], Convert.ToInt32(t["limitget_all"] ?? 0),
                    Convert.ToInt32(t["limitget_day"] ?? 0), t["gen_type"] ?? "0");
        }
        err = string.Join("；", errs);
        dt.AcceptChanges();
        return dt;
    }

    const string Usable = "g.status in ('0','2') and (g.end_date is null or g.end_date>=datetime('now','localtime'))";

    // ---- cumulative-spend gifts ----

    string CumulativeDic(string card, string cardType, string branch)
    {
        var v = _db.Row("select card_id, card_no, card_type from t_rm_vip_info where card_id=@p0", _vip.CardOf(card));
        if (v == null) return "";
        var parts = new List<string>();
        foreach (DataRow s in _db.Query($@"select sheet_no, begin_date, end_date, full_amt, gift_nums from t_rm_vip_cumfull_master where approve_flag='1' and full_amt>0
                and (begin_date is null or begin_date<=@p2) and (end_date is null or end_date>=@p2) and {InList("card_type", "@p0")} and {InList("branch_no", "@p1")} order by sheet_no",
                (cardType == "" ? v["card_type"] as string ?? "" : cardType).Trim(), branch, DateTime.Now).Rows)
        {
            decimal spent = _db.Dec(@"select ifnull(sum(case when sell_way='B' then -sale_money else sale_money end),0) from t_rm_saleflow where card_id in (@p0,@p1) and sell_way in ('A','B')
                and (@p2 is null or oper_date>=@p2) and (@p3 is null or oper_date<=@p3)", v["card_id"], v["card_no"] ?? "", s["begin_date"], s["end_date"]);
            decimal earned = Math.Floor(spent / Convert.ToDecimal(s["full_amt"])) * Convert.ToDecimal(s["gift_nums"] is DBNull ? 1m : s["gift_nums"]);
            decimal left = earned - _db.Dec("select ifnull(sum(get_nums),0) from t_rm_vip_cumfull_flow where sheet_no=@p0 and card_id=@p1", s["sheet_no"], v["card_id"]);
            if (left > 0) parts.Add(s["sheet_no"] + "|" + left.ToString("0.####", Inv));
        }
        return string.Join("&", parts);
    }

    public void Register(Dictionary<string, Handler> m)
    {
        // plans the card's type may buy (table 0) and the card's PLUS period (table 1)
        m["GetVipPlusPlanAndInfo"] = c =>
        {
            string card = _vip.CardOf(c.Str("cardId")), type = c.Str("cardType");
            if (type == "") type = _db.Str("select card_type from t_rm_vip_info where card_id=@p0", card);
            var ds = new DataSet();
            ds.Tables.Add(_db.Query("PlusPlan", Plans + " and " + InList("card_type", "@p0") + " order by plus_no", new object[] { type.Trim(), DateTime.Now }));
            ds.Tables.Add(_db.Query("PlusInfo", "select * from t_rm_vip_plusinfo where card_id=@p0", new object[] { card }));
            return ds;
        };
        m["PlusCertValidate"] = c => CertValidate(c.Str("plusNo"));
        m["BuyVipPlus"] = c => _db.Tx(() => Buy(c));
        m["GetVipPlusFlow"] = c => { var ds = new DataSet(); ds.Tables.Add(Flows(_vip.CardOf(c.Str("cardId")))); return ds; };
        m["RefundVipPlus"] = c => _db.Tx(() => Refund(c));
        // an ended period (lapsed, not stopped by a refund) asks the cashier to renew unless the card is marked not to be reminded (tip_flag '1')
        m["CheckPlusTipsByFlow"] = c => _db.Long("select count(1) from t_rm_vip_plusinfo where card_id=@p0 and ifnull(stop_flag,'0')<>'1' and end_date<datetime('now','localtime') and ifnull(tip_flag,'0')<>'1'",
            _vip.CardOf(c.Str("cardId"))) > 0;
        // what the card bought at PLUS prices (lines VPS) this month, against limit_consume
        m["GetPlusCurrentMonthAmount"] = c =>
        {
            string card = _vip.CardOf(c.Str("cardId"));
            return _db.Dec(@"select ifnull(sum(case when sell_way='B' then -sale_money else sale_money end),0) from t_rm_saleflow where spec_flag='VPS'
                and card_id in (@p0, (select card_no from t_rm_vip_info where card_id=@p0)) and strftime('%Y-%m',oper_date)=strftime('%Y-%m','now','localtime')", card);
        };

        m["GetCertBaseInfo"] = c => _db.Query(@"select cert_code, cert_name, gift_type, gift_money, ifnull(week,'1111111') as week, ifnull(limituse_day,0) as limituse_day, ifnull(limit_use_num,0) as limit_use_num,
            ifnull(limit_usebranch,'0') as limit_usebranch, ifnull(limit_goods,'0') as limit_goods, ifnull(limit_goodstype,'') as limit_goodstype, ifnull(consume_amt,0) as consume_amt,
            ifnull(limit_sendbranch,'0') as limit_sendbranch, ifnull(pre_send_nums,0) as pre_send_nums, limitget_all, limitget_day, begin_date, end_date, memo from t_rm_cert_type where cert_code=@p0", c.Str("cert_code"));
        // issue limits of the types a promotion gives: what was sent (in all, or at the branch when it has its own quota) against the quota
        m["GetCertBaseInfoLst"] = c =>
        {
            var dt = new DataTable("Table");
            dt.Columns.Add("cert_no"); dt.Columns.Add("cert_name"); dt.Columns.Add("sended_nums", typeof(int)); dt.Columns.Add("pre_send_nums", typeof(int));
            dt.Columns.Add("limit_sendbranch"); dt.Columns.Add("limit_branch");
            foreach (var code in c.List("certs").Where(x => !string.IsNullOrEmpty(x)).Distinct())
            {
                var t = _db.Row("select * from t_rm_cert_type where cert_code=@p0", code);
                if (t == null) continue;
                var (quota, sent, listed) = Quota(t, c.Str("branchNo"));
                dt.Rows.Add(code, t["cert_name"], (int)sent, (int)quota, t["limit_sendbranch"] as string ?? "0", listed ? "1" : "0");
            }
            dt.AcceptChanges();
            return dt;
        };
        m["GetCertLimitGoods"] = c => _db.Query("select cert_code, code_id from t_rm_cert_limitgoods where cert_code=@p0", c.Str("cert_code"));
        m["GetCertUseBranch"] = c => _db.Query("select u.cert_code, u.branch_no, b.branch_name from t_rm_cert_usebranch u left join t_bd_branch_info b on b.branch_no=u.branch_no where u.cert_code=@p0", c.Str("cert_code"));
        // the certificates a promotion gives (types "a,b", counts "2,1"), numbered here for the till to save with SaveGiftCertNo
        m["GetPosCertficateDataTable"] = c =>
        {
            var dt = IssueCerts(c.Str("certCode"), c.Str("certNum"), c.Str("branchNo"), out var err);
            c.SetOut("errMsg", err);
            return dt;
        };
        m["GetMemberUsedNumFromGift"] = c =>
        {
            var nos = PosGift.Nos(c.Str("gNos"));
            return nos.Length == 0 ? 0 : (int)_db.Long($"select count(1) from t_rm_gift_certificate where cert_code=@p0 and giftcert_no in ({PosGift.In(1, nos.Length)})",
                new object[] { c.Str("certCode") }.Concat(nos).ToArray());
        };
        // the card's certificates as the face-pay terminal lists them when the member is entered
        m["GetNewCardSendCouponInfo"] = c => _db.Query($@"select g.giftcert_no, g.gift_money, strftime('%Y-%m-%d',g.begin_date) as effect_date, strftime('%Y-%m-%d',g.end_date) as expire_date,
                ifnull(t.cert_name,'') as desc_short, ifnull(t.memo,'') as desc_detail, case when ifnull(t.consume_amt,0)>0 then '满'||printf('%.2f',t.consume_amt)||'元可用' else '' end as condition_use
            from t_rm_gift_certificate g left join t_rm_cert_type t on t.cert_code=g.cert_code where g.card_id=@p0 and {Usable} order by g.giftcert_no", _vip.CardOf(c.Str("cardId")));
        // the PLUS refund form lists the certificates the card's PLUS purchases gave, with their type's name
        m["GetVipCertificate"] = c => _db.Query(@"select g.giftcert_no, ifnull(t.cert_name,'') as gift_type_name, g.gift_money, ifnull(t.memo,'') as memo, g.oper_date, g.status
            from t_rm_gift_certificate g left join t_rm_cert_type t on t.cert_code=g.cert_code
            where g.card_id=@p0 and exists(select 1 from t_rm_vip_plus_flow f where f.flow_no=g.send_flow_no) order by g.giftcert_no", c.Str("cardId"));
        // gift goods granted with a stored-value top-up, taken later at the till (GetVipGiftGoodsInfo / UpdateVipGiftGoodsStatus)
        m["SendGiftGoodsVip"] = c =>
        {
            DateTime? D(string s) => DateTime.TryParse(s, Inv, DateTimeStyles.None, out var d) ? d : null;
            _db.Exec("insert into t_rm_vip_gift_goods(card_id,item_no,gift_nums,begin_date,end_date,status,oper_date) values(@p0,@p1,@p2,@p3,@p4,'0',@p5)", _vip.CardOf(c.Str("selCardID")),
                c.Str("selItemNo"), decimal.TryParse(c.Str("num"), NumberStyles.Any, Inv, out var n) ? n : 1m, D(c.Str("startDate")), D(c.Str("endDate")), DateTime.Now);
            return null;
        };

        // "sheet|gifts left" of the cumulative-spend sheets the card has earned from, joined by '&'
        m["GetVipCumalativeFullGiftGoodsDic"] = c => CumulativeDic(c.Str("cardId"), c.Str("cardType"), c.Str("branchNo"));
        // the member's gifts on input also carry the cumulative-spend sheets earned (one row, the string above), when there are any
        if (m.TryGetValue("GetVipGiftInfo", out var gifts))
            m["GetVipGiftInfo"] = c =>
            {
                var ds = gifts(c) as DataSet ?? new DataSet();
                string dic = CumulativeDic(c.Str("cardId"), c.Str("cardType"), c.Str("branchNo"));
                if (dic != "")
                {
                    var dt = ds.Tables.Add("GetVipCumalativeFullGiftGoodsDic");
                    dt.Columns.Add("sheets");
                    dt.Rows.Add(dic);
                }
                return ds;
            };
        m["GetVipCumalativeFullGiftGoodsInfo"] = c =>
        {
            var nos = PosGift.Nos(c.Str("sheets"));
            if (nos.Length == 0) nos = new[] { "" };
            return _db.Query("Table", $@"select d.sheet_no, m.sheet_name, d.item_no, i.item_name, i.unit_no, i.item_size, i.sale_price from t_rm_vip_cumfull_detail d
                join t_rm_vip_cumfull_master m on m.sheet_no=d.sheet_no left join t_bd_item_info i on i.item_no=d.item_no where d.sheet_no in ({PosGift.In(0, nos.Length)}) order by d.sheet_no, d.item_no", nos);
        };
        // the gifts taken with a sale: "card|sheet|item|qty" joined by '&'
        m["SaveVipCumalativeFullGiftGoods"] = c => _db.Tx(() =>
        {
            foreach (var rec in c.Str("strFlowIds").Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var f = rec.Split('|');
                if (f.Length < 4) continue;
                _db.Exec("insert into t_rm_vip_cumfull_flow(sheet_no,card_id,item_no,get_nums,branch_no,oper_id,sale_man,oper_date) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", f[1], _vip.CardOf(f[0]), f[2],
                    decimal.TryParse(f[3], NumberStyles.Any, Inv, out var q) ? q : 1m, c.Str("branchNo"), c.Str("cashierNo"), c.Str("saleMan"), DateTime.Now);
            }
            return (object)null;
        });

        // stored-value payment limits: "" when the card may pay payAmt here
        m["IsLimit"] = c =>
        {
            var v = _db.Row("select card_id, card_type from t_rm_vip_info where card_id=@p0", _vip.CardOf(c.Str("cardNo")));
            if (v == null) return "";
            decimal amt = c.M("payAmt"), today = _db.Dec(@"select ifnull(sum(case when oper_type='消费' then pay_amt else -pay_amt end),0) from t_rm_vip_savflow
                where card_id=@p0 and oper_type in ('消费','退款') and date(oper_date)=date('now','localtime')", v["card_id"]);
            foreach (DataRow r in _db.Query(@"select once_amt, day_amt from t_rm_vip_sav_limit where (ifnull(card_type,'')='' or trim(card_type)=trim(@p0)) and (ifnull(branch_no,'')='' or branch_no=@p1)",
                         v["card_type"] ?? "", c.Str("branchNo")).Rows)
            {
                decimal once = r["once_amt"] is DBNull ? 0 : (decimal)r["once_amt"], day = r["day_amt"] is DBNull ? 0 : (decimal)r["day_amt"];
                if (once > 0 && amt > once) return $"储值卡单笔消费不能超过{once:0.00}元";
                if (day > 0 && today + amt > day) return $"储值卡当日消费不能超过{day:0.00}元，今日已消费{today:0.00}元";
            }
            return "";
        };
        // the branch's prices of the items sent (the item's own prices where the branch has none), as the till stores them in t_pc_branch_price
        m["BranchPriceValidate_Verify"] = c =>
        {
            var items = c.Table("dtItems")?.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["item_no"], Inv)).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToArray() ?? new string[0];
            if (items.Length == 0) items = new[] { "" };
            return _db.Query("t_pc_branch_price", $@"select @p0 as branch_no, i.item_no, ifnull(p.price,i.price) as price, ifnull(p.base_price,i.base_price) as base_price,
                    ifnull(p.sale_price,i.sale_price) as sale_price, ifnull(p.vip_price,i.vip_price) as vip_price, ifnull(p.scheme_price,0) as scheme_price, ifnull(p.vip_price2,0) as vip_price2,
                    ifnull(p.vip_price3,0) as vip_price3, ifnull(p.vip_price4,0) as vip_price4, ifnull(p.vip_price5,0) as vip_price5, ifnull(p.price_list,'') as price_list, ifnull(p.sale_flag,'1') as sale_flag
                from t_bd_item_info i left join t_pc_branch_price p on p.item_no=i.item_no and p.branch_no=@p0 where i.item_no in ({PosGift.In(1, items.Length)})",
                new object[] { c.Str("branchNo") }.Concat(items).ToArray());
        };
        // whether a master table (the promotion plans) changed or lost rows since the till's breakpoint
        m["CheckPromotionProject"] = c =>
        {
            string table = c.Str("tableName");
            if (!Db.Keys.ContainsKey(table)) return false;
            return _db.Long($"select (select count(1) from {table} where ts_time>@p0) + (select count(1) from t_sys_cm_data_new where com_table=@p1 and ts_time>@p0)", c.T("date"), table) > 0;
        };
    }
}
