// PosService.asmx: members' accounts, points, special stored-value payments, recharge promotions, birthday plans and bill flows.
// Stored value moves through PosVip.Move (t_rm_vip_savflow, t_rm_vip_info.residual_amt); a sale's points are worked out
// as PosTend does for GetVipCurConsumeAcc (items that earn, acc_amt yuan a point, the share paid with ways that earn).
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosVipAcc
{
    readonly Db _db;
    readonly PosVip _vip;
    public PosVipAcc(Db db) { _db = db; _vip = new PosVip(db); }

    static bool Yes(string s) => s != null && (s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase));

    const string Area = " and (b.branch_clsno='ALL' or b.branch_clsno in (select substr(branch_clsno,1,2) from t_bd_branch_info where branch_no=@p1))";

    // ---- recharge promotions: the schemes running now for the branch (@p{b}) and the card type (@p{t})
    static string Running(int b, int t) => $@"s.status='1' and (ifnull(s.vip_type,'')='' or s.vip_type=@p{t}) and (ifnull(s.branch_no,'') in ('','ALL') or @p{b} like s.branch_no||'%')
        and (s.begin_date is null or s.begin_date<=datetime('now','localtime')) and (s.end_date is null or date(s.end_date)>=date('now','localtime'))";

    /// <summary>The scheme a top-up of amt gets: flowId when given, else the highest start_amt reached (with the bonus send when given).</summary>
    Dictionary<string, object> Scheme(decimal amt, decimal send, string branch, string type, decimal flowId)
    {
        if (flowId > 0) return _db.Row("select s.* from t_rm_vip_saveset s where s.flow_id=@p0", (long)flowId);
        if (amt <= 0) return null;
        return _db.Row($"select s.* from t_rm_vip_saveset s where {Running(1, 2)} and s.start_amt<=@p0 and (@p3='' or s.send_amt=@p4) order by s.start_amt desc, s.flow_id limit 1",
            amt, branch ?? "", type ?? "", send > 0 ? "1" : "", send);
    }

    static decimal Acc(Dictionary<string, object> s, decimal amt) => s == null ? 0 : s["acc_type"] as string == "1" ? Math.Round(Db.Num(s["send_acc"]) * amt, 2) : Db.Num(s["send_acc"]);

    static DataTable One(string name, string col, object v)
    {
        var t = new DataTable(name);
        t.Columns.Add(col, v?.GetType() ?? typeof(string));
        t.Rows.Add(v);
        return t;
    }

    DataSet RechargeSent(Call c)
    {
        decimal real = c.M("realAmt");
        var s = Scheme(c.M("rechareAmt"), c.M("sendmoney"), c.Str("branchNo"), c.Str("cardType"), 0);
        long id = s == null ? -1 : Convert.ToInt64(s["flow_id"]);
        var ds = new DataSet();
        ds.Tables.Add(_db.Query("dtGetSaveSet", @"select s.flow_id, s.sends_list, s.sendg_list, s.sendg_timetype, s.sendg_daynum, s.sendg_startdate, s.sendg_enddate,
                s.send_certbag_id, b.certbags_name as send_certbag_name, s.send_certbag_perqty, s.send_certbag_cnt
                from t_rm_vip_saveset s left join t_vip_certbags b on b.certbags_id=s.send_certbag_id where s.flow_id=@p0", new object[] { id }));
        ds.Tables.Add(_db.Query("dtGetSaveBag", @"select s.send_certbag_id, b.certbags_name as send_certbag_name, s.send_certbag_perqty, s.send_certbag_cnt
                from t_rm_vip_saveset s left join t_vip_certbags b on b.certbags_id=s.send_certbag_id where s.flow_id=@p0 and ifnull(s.send_certbag_id,'')<>''", new object[] { id }));
        ds.Tables.Add(One("GetRechargeSentAmt", "send_amt", s == null ? 0m : Db.Num(s["send_amt"])));
        ds.Tables.Add(One("GetRechargeSentAcc", "send_acc", Acc(s, real > 0 ? real : c.M("rechareAmt"))));
        ds.Tables.Add(One("GetRechargeSentCnt", "send_cnt", s == null ? 0m : Db.Num(s["send_cnt"])));
        ds.Tables.Add(_db.Query("GetRechargeSet", @"select send_cert_code as SendCertCode, send_cert_name as SendCertName, send_cert_amt as SendCertAmt, send_cert_card_type as SendCertCardType,
                send_cert_memo as SendCertMemo, send_cert_perqty as SendCertQty, send_cert_cnt as SendCertCnt from t_rm_vip_saveset where flow_id=@p0", new object[] { id }));
        ds.AcceptChanges();
        return ds;
    }

    // ---- a held sale's points: what its lines earned at the member type's rate, in the share paid with ways that earn
    decimal Order(string flow, string branch, string card)
    {
        var lines = _db.Query(@"select s.sale_money, s.sell_way, s.card_id, i.vip_acc_flag, i.vip_acc_num from t_rm_saleflow s
                left join t_bd_item_info i on i.item_no=s.item_no where s.flow_no=@p0 and s.branch_no like @p1||'%'", flow ?? "", branch ?? "");
        if (string.IsNullOrEmpty(card))
            card = lines.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["card_id"])?.Trim()).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? "";
        var type = _db.Row("select b.acc_flag, b.acc_amt from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type) where a.card_id=@p0 or a.card_no=@p0", card);
        decimal perPoint = type != null && Db.Num(type["acc_amt"]) > 0 ? Db.Num(type["acc_amt"]) : 1, points = 0;
        foreach (DataRow r in lines.Rows)
            if (type?["acc_flag"] as string == "1" && r["vip_acc_flag"] as string == "1")
                points += (Convert.ToString(r["sell_way"]) == "B" ? -1 : 1) * Db.Num(r["sale_money"]) * (r["vip_acc_num"] is DBNull ? 1 : Db.Num(r["vip_acc_num"])) / perPoint;
        var pays = _db.Query(@"select case when a.sell_way='B' then -a.pay_amount else a.pay_amount end as amt, ifnull(p.jf_flag,'1') as jf from t_rm_payflow a
                left join t_bd_payment_info p on p.pay_way=a.pay_way where a.flow_no=@p0 and a.branch_no like @p1||'%' and a.pay_way<>'CHG'", flow ?? "", branch ?? "");
        decimal total = pays.Rows.Cast<DataRow>().Sum(r => Db.Num(r["amt"])), earning = pays.Rows.Cast<DataRow>().Where(r => r["jf"] as string != "0").Sum(r => Db.Num(r["amt"]));
        return Math.Round(points * (total != 0 ? earning / total : 1), 2);
    }

    // ---- the member bill query (FrmVipBillQueryFlowNo): the bills (sales by payment, top-ups) of the members matching;
    // statusCode in the first row: '1' a status row only (no member, nothing found), '2' the card is not in order
    static string Like(string range)
    {
        string[] cols = { "a.card_id", "a.card_no", "a.mobile", "a.vip_tel", "a.vip_name", "a.vip_zjm", "a.social_id" };
        var f = (range ?? "").Split('|');
        var on = cols.Where((c, i) => i < f.Length && f[i] == "1").Select(c => c + " like '%'||@p0||'%'").ToList();
        return on.Count == 0 ? "a.mobile like '%'||@p0||'%'" : string.Join(" or ", on);
    }

    DataTable Bills(string match, Call c)
    {
        string who = $"select a.card_id from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type) where ({match})" + (c.B("isVipManageByArea") ? Area : "");
        string status = _db.Str($"select min(ifnull(card_status,'0')) from t_rm_vip_info where card_id in ({who})", c.Str("cardID"), c.Str("branchNo"));
        const string Empty = "select @p0 as statusCode, null as flow_no, null as rdm_no, null as oper_date, null as cashier_no, null as card_no, 0.0 as sale_amount, null as pay_name, 0.0 as pay_amount";
        if (status == "" || status != "0") return _db.Query(Empty, status == "" ? "1" : "2");
        string type = c.Str("cbxConsumeType");
        var dt = _db.Query($@"select * from (
              select '0' as statusCode, a.flow_no, ifnull(nullif(max(a.rdm_no),''),a.flow_no) as rdm_no, min(a.oper_date) as oper_date, max(a.oper_id) as cashier_no,
                ifnull(max(nullif(a.card_no,'')),(select max(card_no) from t_rm_saleflow s where s.flow_no=a.flow_no)) as card_no,
                max(case when a.sell_way='B' then -a.sale_amount else a.sale_amount end) as sale_amount, group_concat(ifnull(p.pay_name,a.pay_way)) as pay_name,
                sum(case when a.sell_way='B' then -a.pay_amount else a.pay_amount end) as pay_amount
              from t_rm_payflow a left join t_bd_payment_info p on p.pay_way=a.pay_way
              where @p5<>'充值' and a.pay_way<>'CHG' and (a.card_id in ({who}) or a.flow_no in (select flow_no from t_rm_saleflow where card_id in ({who})))
                and a.oper_date>=@p2 and a.oper_date<=@p3 and (@p4='' or a.flow_no in (select s.flow_no from t_rm_saleflow s left join t_bd_item_info i on i.item_no=s.item_no
                    where s.item_no=@p4 or i.item_name like '%'||@p4||'%'))
              group by a.flow_no
              union all
              select '0', f.flow_no, f.flow_no, f.oper_date, f.oper_id, f.card_no, f.add_amt, f.oper_type, f.pay_amt from t_rm_vip_savflow f
              where @p5<>'消费' and @p4='' and f.oper_type in ('充值','冲正') and f.card_id in ({who}) and f.oper_date>=@p2 and f.oper_date<=@p3)
            order by oper_date", c.Str("cardID"), c.Str("branchNo"), c.Str("startDate"), c.Str("endDate"), c.Str("itemNo"), type);
        return dt.Rows.Count > 0 ? dt : _db.Query(Empty, "1");
    }

    public void Register(Dictionary<string, Handler> m)
    {
        // points paid at tiers: keyname/keyvalue "points|yuan" (FrmPayScoreMulti splits the item's text on '|')
        m["GetVipMultiAccAmtInfo"] = c => _db.Query(@"select acc_val||'|'||amt_val as keyname, acc_val||'|'||amt_val as keyvalue, acc_val, amt_val from t_rm_vip_multiacc
                where vip_type=@p0 and acc_val<=@p1 and amt_val<=@p2 order by amt_val desc", c.Str("strTypeID"), Db.Num(c.Str("strAccVal")), Db.Num(c.Str("strAmtVal")));
        m["GetVipMultiAcc"] = c => _db.Query("select acc_val, amt_val from t_rm_vip_multiacc where vip_type=@p0 and amt_val=@p1 order by acc_val limit 1", c.Str("strTypeID"), Db.Num(c.Str("strAmtVal")));

        // a bill's points on a reprint: earned, the card's points left, points spent on items
        m["GetVipPayPoint"] = c => Order(c.Str("strFlowNo"), c.Str("strStoreNo"), c.Str("strCardNo"));
        m["GetVipPayRemainPoint"] = c => _db.Dec("select ifnull(acc_num,0)-ifnull(dec_num,0) from t_rm_vip_info where card_id=@p0 or card_no=@p0 order by card_id=@p0 desc limit 1", c.Str("strCardNo"));
        m["GetVipPVpoint"] = c => _db.Dec("select ifnull(sum(case when sell_way='B' then -ifnull(vip_acc,0) else ifnull(vip_acc,0) end),0) from t_rm_saleflow where flow_no=@p0 and branch_no like @p1||'%'",
            c.Str("strFlowNo"), c.Str("strStoreNo"));

        // stored value paid from the card by the special DTO (a negative payAmt gives back);
        // the answer is the balance after, mess "" or why not; in study mode nothing is written
        m["SavCardPlusAmtBySpecial"] = c => _db.Tx(() =>
        {
            var d = c.Obj("dto");
            string card = _vip.CardOf(d.GetValueOrDefault("cardId") is { Length: > 0 } id ? id : d.GetValueOrDefault("cardNo"));
            decimal amt = Db.Num(d.GetValueOrDefault("payAmt"));
            var v = _db.Row(@"select a.pass, a.use_num, a.card_status, ifnull(a.residual_amt,0) as bal from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type)
                    where a.card_id=@p0 and b.saving_flag='1' and a.sav_start_date<=datetime('now','localtime') and a.sav_end_date>=datetime('now','localtime')", card);
            string why = v == null || (v["card_status"] as string ?? "0") != "0" ? "储值卡不存在或者有效期不对"
                : amt > 0 && Yes(d.GetValueOrDefault("bPayNeedPass")) && (v["pass"] as string ?? "") != (d.GetValueOrDefault("password") ?? "") ? "储值卡密码错误"
                : amt > 0 && v["use_num"] != null && Convert.ToInt64(v["use_num"]) <= 0 ? "已达到限制的消费次数,不能再消费"
                : amt > 0 && Db.Num(v["bal"]) < amt ? "储值卡余额不足" : "";
            c.SetOut("mess", why);
            if (why != "") return v == null ? 0m : Db.Num(v["bal"]);
            if (Yes(d.GetValueOrDefault("bIsStudy"))) return Db.Num(v["bal"]) - amt;
            if (amt > 0) _db.Exec("update t_rm_vip_info set use_num=use_num-1, consum_amt=ifnull(consum_amt,0)+@p1, consum_count=ifnull(consum_count,0)+1 where card_id=@p0 and use_num is not null", card, amt);
            return _vip.Move(card, -amt, amt > 0 ? "消费" : "退款", d.GetValueOrDefault("branchNo"), d.GetValueOrDefault("flowNO"), d.GetValueOrDefault("cashierNo"), "SAV",
                d.GetValueOrDefault("PayCardNum"), Math.Abs(amt), 0, d.GetValueOrDefault("memo") ?? "", d.GetValueOrDefault("saleId") ?? "");
        });

        // recharge promotions (t_rm_vip_saveset)
        m["GetUsedRechargeType"] = c => _db.Query($@"select s.flow_id, s.start_amt, s.send_cert_code as Send_Cert_code, s.send_cert_perqty as Send_cert_perqty, s.send_cert_cnt as Send_cert_cnt,
                s.send_amt, s.send_cnt, s.send_acc, s.begin_date, s.end_date, s.branch_no,
                case when ifnull(s.send_certbag_id,'')='' then '' else ifnull(b.certbags_name,s.send_certbag_id)||' 每期'||s.send_certbag_perqty||'个 共'||s.send_certbag_cnt||'期' end as send_certbag_remark,
                s.send_certbag_id, b.certbags_name as send_certbag_name, s.send_certbag_perqty, s.send_certbag_cnt
                from t_rm_vip_saveset s left join t_vip_certbags b on b.certbags_id=s.send_certbag_id where {Running(1, 2)} and s.start_amt<=@p0 order by s.start_amt desc, s.flow_id",
            c.M("RechareAmt"), c.Str("branchNo"), c.Str("vip_type"));
        m["GetRechargeSent"] = RechargeSent;

        m["GetListVipHealthInfo"] = c => _db.Query("select card_id, check_date, health_item, health_value, memo, oper_id from t_rm_vip_health where card_id=@p0 order by check_date desc, flow_id desc", c.Str("card_id"));

        // the birthday discount: once a year, as the flows uploaded after a sale record it
        m["IsTheMembersEnjoyedABirthdayDiscount"] = c => _db.Long("select count(1) from t_vip_birthday_plan_flow where card_id=@p0 and strftime('%Y',oper_date)=strftime('%Y','now','localtime')", c.Str("vipCardId")) > 0;
        m["UploadVipBirthdayPlanFlow"] = c => _db.Tx(() =>
        {
            var t = c.Table("dtFlow");
            foreach (DataRow r in t?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
                if (_db.Long("select count(1) from t_vip_birthday_plan_flow where plan_no=@p0 and flow_no=@p1", r["plan_no"], r["flow_no"]) == 0)
                    _db.Exec("insert into t_vip_birthday_plan_flow(plan_no,card_id,branch_no,flow_no,oper_date) values(@p0,@p1,@p2,@p3,@p4)",
                        r["plan_no"], r["card_id"], r["branch_no"], r["flow_no"], r["oper_date"] is DateTime d ? d : DateTime.Now);
            return t != null;
        });

        m["GetEshop5VipBillFlow"] = c => Bills("a.card_id=@p0 or a.card_no=@p0 or a.mobile=@p0", c);
        m["GetEshop5VipBillFlows"] = c => Bills(Like(c.Str("vipLikeRange")), c);

        // the price the member last paid for the item (0: never bought)
        m["GetLastVipPrice"] = c => _db.Dec("select sale_price from t_rm_saleflow where item_no=@p0 and (card_id=@p1 or card_no=@p1) and sell_way<>'B' order by oper_date desc, flow_no desc limit 1",
            c.Str("item_no"), c.Str("vip_no"));
    }
}
