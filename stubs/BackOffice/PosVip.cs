// PosService.asmx, members: look-ups by card, phone, name or face (the columns the POS's own
// offline look-ups in PosDal return), new and changed members, points, and stored value: top-ups,
// reversals, payments from the card and their refunds, each kept in t_rm_vip_savflow with the
// balance before and after, the card balance in t_rm_vip_info.residual_amt (yuan).
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosVip
{
    readonly Db _db;
    public PosVip(Db db) { _db = db; }

    const string Cols = @"b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount, a.card_id, a.card_no, a.card_type, a.use_num, a.consum_count,
        a.acc_num, a.dec_num, (ifnull(a.acc_num,0)-ifnull(a.dec_num,0))*1.0 as now_acc_num, a.vip_start_date, a.vip_name, a.card_status, a.bth_flag, a.birthday,
        a.vip_end_date, a.vip_tel, a.company, a.memo, printf('%.2f', ifnull(a.residual_amt,0)) as residual_amt, a.pass as card_pass, a.mobile, a.favor,
        a.social_id, b.acc_flag, b.item_flag, a.vip_add, a.GWQAmt, a.change_amt, a.sav_start_date, a.sav_end_date, a.homeplace, a.reg_place, a.live_place,
        a.sale_id, '0' as vip_creditamt, a.isKZ, a.face_id, a.branch_no, a.openid, a.vip_sex, a.consum_amt, a.save_amt";

    static string FlagWhere(int vipFlag) => vipFlag switch
    {
        1 => " and a.vip_start_date<=datetime('now','localtime') and a.vip_end_date>=datetime('now','localtime') and b.acc_flag='1'",
        2 => " and b.saving_flag='1' and a.sav_start_date<=datetime('now','localtime') and a.sav_end_date>=datetime('now','localtime')",
        3 => " and b.item_flag='1'",
        _ => ""
    };

    static string AreaWhere(bool byArea) => byArea ? " and (b.branch_clsno='ALL' or b.branch_clsno in (select substr(branch_clsno,1,2) from t_bd_branch_info where branch_no=@p1))" : "";

    /// <summary>The member look-up every variant shares; match is a condition on a over @p0 (the text) and @p1 (the branch).</summary>
    DataTable Vips(string match, string text, string branch, bool byArea, int vipFlag, string dctType, bool onlyValid, int limit = 0)
    {
        string sql = $"select {Cols} from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type) where ({match})"
                   + (onlyValid ? " and a.card_status not in ('2','3')" : "") + AreaWhere(byArea) + FlagWhere(vipFlag) + (limit > 0 ? $" limit {limit}" : "");
        var dt = _db.Query("Table", sql, new object[] { text ?? "", branch ?? "" });
        if (!string.IsNullOrEmpty(dctType))   // the accumulated-spend discount step, as PosDal.GetSingleVipCard does it
            foreach (DataRow r in dt.Rows)
            {
                decimal spent = Convert.ToDecimal(dctType == "0" ? r["now_acc_num"] : r["acc_num"] is DBNull ? 0m : r["acc_num"]);
                var disc = _db.Scalar("select acc_disc from t_rm_vip_discount where vip_type=@p0 and acc_num<=@p1 order by acc_num desc limit 1", r["card_type"], spent);
                if (disc != null && r["discount"] is decimal d && Convert.ToDecimal(disc) < d) r["discount"] = Convert.ToDecimal(disc);
            }
        dt.AcceptChanges();
        return dt;
    }

    static string Like(string range, bool isLike)
    {
        if (!isLike) return "a.card_id=@p0 or a.card_no=@p0 or a.mobile=@p0";
        string[] cols = { "a.card_id", "a.card_no", "a.mobile", "a.vip_tel", "a.vip_name", "a.vip_zjm", "a.social_id" };
        var f = (range ?? "").Split('|');
        var on = cols.Where((c, i) => i < f.Length && f[i] == "1").Select(c => c + " like '%'||@p0||'%'").ToList();
        return on.Count == 0 ? "a.mobile like '%'||@p0||'%'" : string.Join(" or ", on);
    }

    /// <summary>The end of a date window, taken in: a bare date takes in its whole day.</summary>
    static DateTime Upto(DateTime end) => end.TimeOfDay == TimeSpan.Zero ? end.AddDays(1) : end.AddSeconds(1);

    public decimal Balance(string card) => _db.Dec("select ifnull(residual_amt,0) from t_rm_vip_info where card_id=@p0", card);

    public string CardOf(string cardIdOrNo) => _db.Str("select card_id from t_rm_vip_info where card_id=@p0 or card_no=@p0 order by card_id=@p0 desc limit 1", cardIdOrNo);

    /// <summary>Moves stored value: delta is added to the balance; the flow is logged with the balance before and after.</summary>
    public decimal Move(string card, decimal delta, string type, string branch, string flowNo, string oper, string payWay = "", string payCard = "",
        decimal payAmt = 0, decimal sendAmt = 0, string memo = "", string saleMan = "", string shift = "", string voucher = "")
    {
        decimal before = Balance(card), after = before + delta;
        _db.Exec("update t_rm_vip_info set residual_amt=@p1, save_amt=ifnull(save_amt,0)+@p2 where card_id=@p0", card, after.ToString("0.00", CultureInfo.InvariantCulture), delta > 0 && type == "充值" ? delta : 0m);
        _db.Exec(@"insert into t_rm_vip_savflow(card_id,card_no,branch_no,flow_no,oper_type,pay_way,pay_card,add_amt,send_amt,pay_amt,before_amt,after_amt,oper_id,sale_man,shift_no,voucher_no,memo,oper_date)
                   select card_id,card_no,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16 from t_rm_vip_info where card_id=@p0",
            card, branch, flowNo, type, payWay, payCard, delta, sendAmt, payAmt, before, after, oper, saleMan, shift, voucher, memo, DateTime.Now);
        return after;
    }

    /// <summary>Checks a card before paying from it; "" when it may pay amt.</summary>
    string CanPay(string card, string password, decimal amt, bool checkPass)
    {
        var v = _db.Row(@"select a.pass, a.use_num, a.card_status, ifnull(a.residual_amt,0) as bal from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type)
                          where a.card_id=@p0 and b.saving_flag='1' and a.sav_start_date<=datetime('now','localtime') and a.sav_end_date>=datetime('now','localtime')", card);
        if (v == null || (v["card_status"] as string ?? "0") != "0") return "储值卡不存在或者有效期不对";
        if (checkPass && (v["pass"] as string ?? "") != (password ?? "")) return "储值卡密码错误";
        if (v["use_num"] != null && Convert.ToInt64(v["use_num"]) <= 0) return "已达到限制的消费次数,不能再消费";
        if (Convert.ToDecimal(v["bal"], CultureInfo.InvariantCulture) < amt) return "储值卡余额不足";
        return "";
    }

    string Pay(Call c, int sign)
    {
        string card = CardOf(c.Str("cardNo"));
        decimal amt = Math.Abs(c.M("payAmt"));
        return _db.Tx(() =>
        {
            if (sign < 0)
            {
                string why = CanPay(card, c.S("password"), amt, true);
                if (why != "") { c.SetOut("remainAmt", Balance(card)); return why; }
                _db.Exec("update t_rm_vip_info set use_num=use_num-1, consum_amt=ifnull(consum_amt,0)+@p1, consum_count=ifnull(consum_count,0)+1 where card_id=@p0 and use_num is not null", card, amt);
            }
            else if (card == "") { c.SetOut("remainAmt", 0m); return "储值卡不存在或者有效期不对"; }
            else if (_db.Long("select count(1) from t_rm_vip_savflow where card_id=@p0 and flow_no=@p1 and oper_type='消费' and status='0'", card, c.Str("flowNo")) == 0
                     && c.Method == "SavPayBackFun4SC")
            { c.SetOut("remainAmt", Balance(card)); return "该单据没有储值卡付款记录"; }
            decimal after = Move(card, sign * amt, sign < 0 ? "消费" : "退款", c.Str("operCashId"), c.Str("flowNo"), c.Str("cashierNo"), "SAV", c.Str("payCardNum"), amt, 0, c.Str("memo"), voucher: c.Str("voucherNo"));
            if (c.Method == "SavPayBackFun4SC") _db.Exec("update t_rm_vip_savflow set status='1' where card_id=@p0 and flow_no=@p1 and oper_type='消费'", card, c.Str("flowNo"));
            c.SetOut("remainAmt", after);
            return "";
        });
    }

    /// <summary>Answers as the POS reads SendVipInfo/UpdateSendVipInfo (FrmMakeVipCard, FrmInputVip): 0 saved, 1 the card id is taken
    /// (on an edit: not there), 2 the mobile is registered to another member, 3 the father card is missing, 4 the ID document is registered, 6 no member type.</summary>
    int SaveVip(Dictionary<string, string> v, bool isNew)
    {
        if (!v.TryGetValue("card_id", out string card) || string.IsNullOrEmpty(card)) return 1;
        bool exists = _db.Long("select count(1) from t_rm_vip_info where card_id=@p0", card) > 0;
        if (isNew == exists) return 1;
        string F(string k) => v.GetValueOrDefault(k) ?? "";
        bool Taken(string col) => F(col) != "" && _db.Long($"select count(1) from t_rm_vip_info where {col}=@p0 and card_id<>@p1", F(col), card) > 0;
        if (Taken("mobile")) return 2;
        if (F("father_card") != "" && _db.Long("select count(1) from t_rm_vip_info where card_id=@p0", F("father_card")) == 0) return 3;
        if (Taken("social_id")) return 4;
        if (isNew && F("card_type") == "") return 6;
        string[] cols = { "card_no", "card_type", "vip_name", "vip_sex", "mobile", "vip_tel", "vip_email", "vip_add", "vip_zip", "vip_zjm", "social_id", "birthday",
            "bth_flag", "vip_start_date", "vip_end_date", "sav_start_date", "sav_end_date", "pass", "father_card", "source_card_id", "sale_id", "branch_no",
            "oper_id", "memo", "face_id", "use_num", "card_status" };
        var set = cols.Where(v.ContainsKey).ToList();
        object Val(string col)
        {
            string s = v[col];
            if (col == "card_status" && int.TryParse(s, out int ch)) return ((char)ch).ToString();   // char travels as its number
            return col.EndsWith("date") || col == "birthday" ? (string.IsNullOrEmpty(s) ? null : DateTime.Parse(s, CultureInfo.InvariantCulture)) : s;
        }
        var args = new List<object> { card };
        args.AddRange(set.Select(Val));
        if (isNew)
        {
            var all = new List<string> { "card_id" };
            all.AddRange(set);
            void Def(string col, object val) { if (!all.Contains(col)) { all.Add(col); args.Add(val); } }
            Def("card_status", "0"); Def("residual_amt", "0.00"); Def("acc_num", 0); Def("dec_num", 0); Def("now_acc_num", 0); Def("consum_count", 0); Def("oper_date", DateTime.Now);
            return _db.Exec($"insert into t_rm_vip_info({string.Join(",", all)}) values({string.Join(",", all.Select((x, i) => "@p" + i))})", args.ToArray()) > 0 ? 0 : 1;
        }
        return _db.Exec($"update t_rm_vip_info set {string.Join(",", set.Select((s, i) => $"{s}=@p{i + 1}"))}, modify_date=@p{set.Count + 1} where card_id=@p0", args.Append(DateTime.Now).ToArray()) > 0 ? 0 : 1;
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["GetSingleVipCard"] = c => Vips("a.card_id=@p0", c.Str("cardNo"), c.Str("branchNo"), c.B("isVipManageByArea"), c.I("vipFlag"), c.Str("vipAccDctType"), true);
        m["GetSingleAllVipCard"] = c => Vips("a.card_id=@p0", c.Str("cardNo"), c.Str("branchNo"), c.B("isVipManageByArea"), c.I("vipFlag"), c.Str("vipAccDctType"), false);
        m["GetSingleAllVipCardOther"] = c => Vips(c.B("cardN") ? "a.card_no=@p0" : "a.card_id=@p0 or a.card_no=@p0 or a.mobile=@p0", c.Str("cardNo"), c.Str("branchNo"), c.B("isVipManageByArea"), c.I("vipFlag"), c.Str("vipAccDctType"), false);
        m["GetSingleVipCardOther"] = c => Vips(c.B("cardN") ? "a.card_no=@p0" : "a.card_id=@p0 or a.card_no=@p0 or a.mobile=@p0", c.Str("cardNo"), c.Str("branchNo"), c.B("isVipManageByArea"), 0, c.Str("vipAccDctType"), true);
        m["GetSingleVipCardOtherAlone"] = m["GetSingleVipCardOther"];
        m["GetSingleAllVipCardOnlyFaceId"] = c => Vips("a.face_id=@p0", c.Str("faceId"), c.Str("branchNo"), c.B("isVipManageByArea"), c.I("vipFlag"), c.Str("vipAccDctType"), false);
        m["GetSingleVipById"] = c => Vips("a.card_id=@p0", c.Str("cardNo"), "", false, 0, "", false);
        m["GetListVipCard"] = c => Vips(Like(c.Str("vipLikeRange"), c.B("isVipLike")), c.Str("cardNo"), c.Str("branchNo"), c.B("isVipManageByArea"), c.I("vipFlag"), c.Str("vipAccDctType"), true, c.B("isAll") ? 0 : 20);
        m["GetListVipCardAlone"] = m["GetListVipCard"];
        m["GetListVipCardNotStatus"] = c => Vips(Like(c.Str("vipLikeRange"), c.B("isVipLike")), c.Str("cardNo"), c.Str("branchNo"), false, c.I("vipFlag"), c.Str("vipAccDctType"), false, 20);
        m["GetListVipCardForBranch"] = c => _db.Str("select branch_no from t_rm_vip_info where card_id=@p0", c.Str("cardId"));
        m["CheckVipCardId"] = c => _db.Long("select count(1) from t_rm_vip_info where card_id=@p0", c.Str("cardId")) > 0;
        m["CheckVipExistByCardNo"] = c => (int)_db.Long("select count(1) from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type) where (a.card_id=@p0 or a.card_no=@p0)" + (c.B("isSav") ? " and b.saving_flag='1'" : ""), c.Str("cardNo"));
        m["CheckVipExistByOther"] = c => (int)_db.Long("select count(1) from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type) where (a.mobile=@p0 or a.vip_tel=@p0 or a.social_id=@p0)" + (c.B("isSav") ? " and b.saving_flag='1'" : ""), c.Str("strInput"));
        m["FaceCardId"] = c => _db.Str("select card_id from t_rm_vip_info where face_id=@p0 limit 1", c.Str("Faceid"));
        m["GetOneVipComflag"] = c => _db.Str("select com_flag from t_rm_vip_info where card_id=@p0", c.Str("cardId"));
        // a type pays points by tiers (multiaccamt_flag 1) once t_rm_vip_multiacc holds tiers for it, else at one rate; against the points still held (quota_type '')
        m["GetVipTypeInfo"] = c => _db.Query("select *, case when exists(select 1 from t_rm_vip_multiacc x where x.vip_type=t_rm_vip_type.type_id) then '1' else '0' end as multiaccamt_flag, '' as quota_type from t_rm_vip_type where (@p0='' or type_id=@p0)", c.Str("strType"));
        m["CheckVipTypeIsValid"] = c => _db.Long("select count(1) from t_rm_vip_type b where type_id=@p0" + AreaWhere(c.B("isVipManageByArea")), c.Str("typeId"), c.Str("branchNo")) > 0;
        m["CheckVipTypeIsValidByCardId"] = c => _db.Long("select count(1) from t_rm_vip_info a join t_rm_vip_type b on trim(b.type_id)=trim(a.card_type) where a.card_id=@p0" + AreaWhere(c.B("isVipManageByArea")), c.Str("cardId"), c.Str("branchNo")) > 0;
        m["SendVipInfo"] = c => SaveVip(c.Obj("mod"), true);
        m["UpdateSendVipInfo"] = c => SaveVip(c.Obj("mod"), false);
        m["VipBranch"] = c => _db.Str("select branch_no from t_rm_vip_info where card_id=@p0", c.Obj("mod").GetValueOrDefault("card_id"));
        // as ServerBll.ChangeVipInfo documents it: 0 changed, 1 the old card is not there, 3 not saved (the new card is already held)
        m["ChangeCard"] = c => _db.Tx(() =>
        {
            if (_db.Long("select count(1) from t_rm_vip_info where card_id=@p0", c.Str("oldCard")) == 0) return 1;
            if (_db.Long("select count(1) from t_rm_vip_info where card_id=@p0 or card_no=@p0", c.Str("newCard")) > 0) return 3;
            _db.Exec("update t_rm_vip_info set card_id=@p1, card_no=@p1, oper_id=@p2, modify_date=@p3 where card_id=@p0", c.Str("oldCard"), c.Str("newCard"), c.Str("operId"), DateTime.Now);
            _db.Exec("update t_rm_vip_savflow set card_id=@p1 where card_id=@p0", c.Str("oldCard"), c.Str("newCard"));
            return 0;
        });
        m["AddScore"] = c => _db.Exec("update t_rm_vip_info set acc_num=ifnull(acc_num,0)+@p1, now_acc_num=ifnull(now_acc_num,0)+@p1 where card_id=@p0", c.Obj("model").GetValueOrDefault("card_id"), c.M("addScore"));
        // points paid or taken off: remainAcc is the card's point balance the till saw, decNum the points used (negative: given back)
        m["UpdateVipInfo"] = c => _db.Exec("update t_rm_vip_info set dec_num=ifnull(dec_num,0)+@p2, now_acc_num=@p1-@p2, memo=ifnull(@p3,memo), modify_date=@p4 where card_id=@p0",
            c.Str("cardId"), c.M("remainAcc"), c.M("decNum"), c.S("memo"), DateTime.Now) > 0;
        m["UpdateVipChangeAmt"] = c =>
        {
            var before = _db.Dec("select ifnull(change_amt,0) from t_rm_vip_info where card_id=@p0", c.Str("cardId"));
            c.SetOut("before_amt", (double)before);
            return _db.Exec("update t_rm_vip_info set change_amt=ifnull(change_amt,0)+@p1 where card_id=@p0", c.Str("cardId"), c.M("payAmt")) > 0;
        };

        // stored value
        m["SavePayFun"] = c => Pay(c, -1);
        m["SavePayBackFun"] = c => Pay(c, 1);
        m["SavPayBackFun4SC"] = c => Pay(c, 1);
        m["CheckSavPay"] = c => _db.Long("select count(1) from t_rm_vip_savflow where flow_no=@p0 and (card_id=@p1 or card_no=@p1) and oper_type='消费' and abs(pay_amt-@p2)<0.005 and status='0'",
            c.Str("flowNo"), c.Str("saveCard"), Math.Abs(c.M("savePayAmt"))) > 0;
        m["SavCardAddAmtSPayNew"] = c => _db.Tx(() =>
        {
            string card = CardOf(c.Str("cardId"));
            if (card == "") return false;
            Move(card, c.M("addAmt"), "充值", c.Str("storeNo"), c.Str("sheetNo"), c.Str("cashierNO"), c.Str("payType"), c.Str("payCardNum"), c.M("payAmt"),
                decimal.TryParse(c.Str("sendAmt"), NumberStyles.Any, CultureInfo.InvariantCulture, out var s) ? s : 0, c.Str("memoType"), c.Str("saleId"), c.Str("shiftNumber"));
            _db.Exec("update t_rm_vip_info set acc_num=ifnull(acc_num,0)+@p1, now_acc_num=ifnull(now_acc_num,0)+@p1 where card_id=@p0", card, c.M("addAcc"));
            return true;
        });
        m["SavCardAddAmtByParam"] = c => _db.Tx(() =>
        {
            var d = c.Obj("savDto");
            decimal D(string k) => decimal.TryParse(d.GetValueOrDefault(k), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : 0;
            string card = CardOf(d.GetValueOrDefault("cardId"));
            if (card == "") return false;
            Move(card, D("addAmt"), "充值", d.GetValueOrDefault("branchNo"), d.GetValueOrDefault("flowNO"), d.GetValueOrDefault("cashierNO"), d.GetValueOrDefault("payType"),
                d.GetValueOrDefault("payCardNum"), D("payAmt"), D("sendAmt"), d.GetValueOrDefault("memoType"), d.GetValueOrDefault("saleId"), d.GetValueOrDefault("shiftNumber"));
            _db.Exec("update t_rm_vip_info set acc_num=ifnull(acc_num,0)+@p1, now_acc_num=ifnull(now_acc_num,0)+@p1 where card_id=@p0", card, D("addAcc"));
            return true;
        });
        // a top-up taken back: the amount added comes off again
        m["SavCardInverseAmt"] = c => _db.Tx(() =>
        {
            string card = CardOf(c.Str("cardId"));
            if (card == "" || Balance(card) < Math.Abs(c.M("addAmt"))) return false;
            Move(card, -Math.Abs(c.M("addAmt")), "冲正", c.Str("storeNo"), c.Str("sheetNo"), c.Str("cashierNO"), c.Str("payType"), c.Str("payCardNum"), -Math.Abs(c.M("payAmt")), 0, c.Str("memoType"), c.Str("saleId"), c.Str("shiftNumber"), c.Str("voucherNo"));
            _db.Exec("update t_rm_vip_info set acc_num=ifnull(acc_num,0)-@p1, now_acc_num=ifnull(now_acc_num,0)-@p1 where card_id=@p0", card, c.M("addAcc"));
            if (c.Str("voucherNo") != "") _db.Exec("update t_rm_vip_savflow set status='1' where flow_no=@p0 and card_id=@p1 and oper_type='充值'", c.Str("voucherNo"), card);
            return true;
        });
        // the card's top-ups not yet reversed, as the reversal form (FrmNewSavCardReverse) lists them: topped up (consum_amt) and paid (real_amt), how,
        // the pay trade's number (other: the top-up memo after '#'), what may be reversed (avai_amt); stored value here is never special (specsav_flag '0')
        m["GetReversibleSavList"] = c => _db.Query(@"select s.flow_no, s.card_id, s.add_amt as consum_amt, s.pay_amt as real_amt, s.pay_way, ifnull(p.pay_name,s.pay_way) as pay_name, s.oper_date as ope_date,
                '0' as specsav_flag, '' as specsav_desc, case when instr(ifnull(s.memo,''),'#')>0 then substr(s.memo,instr(s.memo,'#')+1) else '' end as other, s.oper_type as oper_des,
                s.add_amt as avai_amt, '' as check_flag, '' as check_items
                from t_rm_vip_savflow s left join t_bd_payment_info p on p.pay_way=s.pay_way where s.card_id=@p0 and s.oper_type='充值' and s.status='0' and s.add_amt>0 order by s.oper_date desc",
            CardOf(c.Str("cardId")));
        // goods returned that were paid from the card: the amount goes back onto it; answers the new balance
        m["SavCardRerutnAddAmt"] = c => _db.Tx(() =>
        {
            string card = CardOf(c.Str("cardId"));
            if (card == "") { c.SetOut("mess", "储值卡不存在或者有效期不对"); return -1m; }
            decimal after = Move(card, Math.Abs(c.M("addAmt")), "退款", c.Str("branchNo"), c.Str("flowNO"), c.Str("cashierN0"), "SAV", c.Str("payCardNum"), Math.Abs(c.M("addAmt")));
            c.SetOut("mess", "");
            return after;
        });
        m["SavCardUpdatePass"] = c =>
        {
            string card = CardOf(c.Str("cardId") == "" ? c.Str("cardNo") : c.Str("cardId"));
            if (_db.Str("select ifnull(pass,'') from t_rm_vip_info where card_id=@p0", card) != c.Str("oldPass")) { c.SetOut("mess", "原密码错误"); return false; }
            c.SetOut("mess", "");
            return _db.Exec("update t_rm_vip_info set pass=@p1 where card_id=@p0", card, c.Str("newPass")) > 0;
        };
        m["SavCardNewUpdatePass"] = c =>
        {
            int n = _db.Exec("update t_rm_vip_info set pass=@p1 where card_id=@p0", CardOf(c.Str("cardId") == "" ? c.Str("cardNo") : c.Str("cardId")), c.Str("newPass"));
            c.SetOut("mess", n > 0 ? "" : "储值卡不存在");
            return n > 0;
        };
        // the flow grid's columns (FrmSavFlowQuery): ope_date, consum_amt (the amount of the bill), oper_des, vip_name
        m["GetSavFlowQuery"] = c => _db.Query(@"select s.flow_id,s.card_id,s.card_no,s.branch_no,s.flow_no,s.oper_type,s.pay_way,s.pay_amt,s.add_amt,s.send_amt,s.before_amt,s.after_amt,s.oper_id,s.oper_date,s.memo,
                s.oper_date as ope_date, s.add_amt as consum_amt, s.oper_type as oper_des, v.vip_name
                from t_rm_vip_savflow s left join t_rm_vip_info v on v.card_id=s.card_id where s.oper_date>=@p0 and s.oper_date<@p1 and (@p2='' or s.card_id=@p2 or s.card_no=@p2) and (@p3='' or s.flow_no=@p3) and (@p4='' or s.branch_no=@p4) order by s.oper_date",
            c.T("beginDate"), Upto(c.T("endDate")), c.Str("card_id"), c.Str("flow_no"), c.Str("branch_no"));
        // one row: sav_amt, what the branch topped up (less reversals) in the window, as the top-up grant check reads it
        m["GetSavAmt"] = c => _db.Query(@"select ifnull(sum(add_amt),0) as sav_amt from t_rm_vip_savflow
                where branch_no=@p0 and oper_type in ('充值','冲正') and oper_date>=@p1 and oper_date<@p2", c.Str("branchNo"), c.T("BeginDate"), Upto(c.T("EndDate")));
        // the member's gift items still to take; with the member's gifts on input (GetVipGiftInfo, only the tables that hold rows)
        DataTable GiftGoods(string card) => _db.Query("GetVipGiftGoodsInfo", @"select g.flow_id, g.card_id, g.item_no, i.item_name, g.gift_nums, g.begin_date, g.end_date
            from t_rm_vip_gift_goods g left join t_bd_item_info i on i.item_no=g.item_no where g.card_id=@p0 and g.status='0'
            and (g.begin_date is null or date(g.begin_date)<=date('now','localtime')) and (g.end_date is null or date(g.end_date)>=date('now','localtime'))", new object[] { CardOf(card) });
        m["GetVipGiftGoodsInfo"] = c => GiftGoods(c.Str("cardId"));
        m["GetVipGiftInfo"] = c =>
        {
            var ds = new DataSet();
            var goods = GiftGoods(c.Str("cardId"));
            if (goods.Rows.Count > 0) ds.Tables.Add(goods);
            // the member's certificates still usable, when the till notices them (isNoticeGiftInfo), as its member-entry list reads them;
            // the table comes even when empty, for the till adds the member's online vouchers to it ("from" 线上)
            if (c.B("isNoticeGiftInfo"))
                ds.Tables.Add(_db.Query("GetVipGiftCertInfo", @"select '0' as cert_flag, g.giftcert_no, ifnull(t.cert_name,'') as giftTypeName, g.gift_type, g.cert_code, g.gift_money,
                    ifnull(t.memo,'') as memo, strftime('%Y-%m-%d',g.begin_date) as startDate, strftime('%Y-%m-%d',g.end_date) as endDate, '' as ""from""
                    from t_rm_gift_certificate g left join t_rm_cert_type t on t.cert_code=g.cert_code where g.card_id=@p0 and g.status<>'1'
                    and (g.end_date is null or date(g.end_date)>=date('now','localtime')) order by g.begin_date, g.giftcert_no", new object[] { CardOf(c.Str("cardId")) }));
            return ds;
        };
        m["UpdateVipGiftGoodsStatus"] = c =>
        {
            foreach (string id in c.Str("gift_flowids").Split(',').Select(x => x.Trim(' ', '\'')).Where(x => x != ""))
                _db.Exec("update t_rm_vip_gift_goods set status='1', take_branch=@p1, take_oper=@p2, take_date=@p3 where flow_id=@p0 and status='0'", id, c.Str("branchNo"), c.Str("cashierNo"), DateTime.Now);
            return null;
        };
        m["InsertVipAccList"] = c => _db.Exec("update t_rm_vip_info set acc_num=ifnull(acc_num,0)+@p1, now_acc_num=ifnull(now_acc_num,0)+@p1 where card_id=@p0", c.Str("card_id"), c.M("acc_num")) > 0;
    }
}
