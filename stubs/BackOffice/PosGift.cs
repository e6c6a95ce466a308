// PosService.asmx, gift certificates and shopping vouchers: issuing (SaveGiftCertNo), checking,
// using at the till and undoing that, and the members' voucher balance (GWQAmt).
// status: '0' issued, '1' used, '2' handed out with a sale.
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosGift
{
    readonly Db _db;
    public PosGift(Db db) { _db = db; }

    /// <summary>The POS sends certificate lists as 'a','b' (quoted for an SQL IN list) or a,b; here they become values.</summary>
    public static string[] Nos(string list) => (list ?? "").Split(',').Select(x => x.Trim().Trim('\'').Replace("''", "'")).Where(x => x != "").ToArray();

    public static string In(int from, int n) => string.Join(",", Enumerable.Range(from, n).Select(i => "@p" + i));

    const string Cols = "giftcert_no, gift_type, gift_money, status, branchlist, datatype, datalist, cert_code, card_id, begin_date, end_date, send_flow_no, use_flow_no, use_branch, use_oper, use_date, oper_date";

    DataTable Certs(string list, string extra = "", params object[] more)
    {
        var nos = Nos(list);
        if (nos.Length == 0) return _db.Query($"select {Cols} from t_rm_gift_certificate where 0=1");
        return _db.Query("Table", $"select {Cols} from t_rm_gift_certificate where giftcert_no in ({In(more.Length, nos.Length)}){extra}", more.Concat(nos).ToArray());
    }

    int SetStatus(string list, string status, string set = "", params object[] more)
    {
        var nos = Nos(list);
        if (nos.Length == 0) return 0;
        var args = new object[] { status }.Concat(more).Concat(nos).ToArray();
        return _db.Exec($"update t_rm_gift_certificate set status=@p0{set} where giftcert_no in ({In(1 + more.Length, nos.Length)})", args);
    }

    /// <summary>Why a certificate may not be used now ("" when it may).</summary>
    string CheckUse(Dictionary<string, object> g, string branch, string card)
    {
        if (g == null) return "券号不存在";
        if ((g["status"] as string) == "1") return "该券已使用";
        var now = DateTime.Now;
        if (g["begin_date"] is DateTime b && b > now || g["end_date"] is DateTime e && e.Date < now.Date) return "该券不在有效期内";
        string branches = g["branchlist"] as string ?? "";
        if (branches != "" && branches != "ALL" && !branches.Split(',').Contains(branch)) return "该券不能在本门店使用";
        string owner = g["card_id"] as string ?? "";
        if (owner != "" && card != "" && owner != card) return "该券不属于当前会员";
        return "";
    }

    Rec Dto(Dictionary<string, object> g) => g == null ? null : new Rec
    {
        ["giftcert_no"] = g["giftcert_no"], ["gift_type"] = g["gift_type"], ["gift_money"] = g["gift_money"] ?? 0m, ["status"] = g["status"],
        ["branchlist"] = g["branchlist"], ["datatype"] = g["datatype"], ["datalist"] = g["datalist"], ["cert_code"] = g["cert_code"], ["card_id"] = g["card_id"],
    };

    Dictionary<string, object> One(string no) => _db.Row($"select {Cols} from t_rm_gift_certificate where giftcert_no=@p0", no);

    public void Register(Dictionary<string, Handler> m)
    {
        m["IsExistGiftCertNo"] = c => Certs(c.Str("giftCertNos"));
        // the coupon slip printed with a sale also reads the type's memo, kind (cert_type '2' a discount), validity, days of use ("1,2,") and minimum spend
        m["GetGiftCertInfo"] = c =>
        {
            var nos = Nos(c.Str("strGiftCertNo"));
            var dt = _db.Query("Table", $@"select g.*, ifnull(t.memo,'') as memo, ifnull(t.gift_type,g.gift_type) as cert_type, strftime('%Y-%m-%d',g.begin_date)||'至'||strftime('%Y-%m-%d',g.end_date) as giftcert_day,
                ifnull(t.week,'1111111') as week, ifnull(t.consume_amt,0) as consume_amt from (select {Cols} from t_rm_gift_certificate where giftcert_no in ({In(0, nos.Length)})) g
                left join t_rm_cert_type t on t.cert_code=g.cert_code", nos);
            foreach (DataRow r in dt.Rows)
                r["week"] = string.Concat(Enumerable.Range(0, 7).Where(i => (r["week"] as string ?? "").Length > i && ((string)r["week"])[i] == '1').Select(i => (i + 1) + ","));
            dt.AcceptChanges();
            return dt;
        };
        m["GetGiftCertInfoList"] = c => _db.Query($"select {Cols} from t_rm_gift_certificate where (@p0='' or send_flow_no=@p0 or use_flow_no=@p0) and (@p1='' or card_id=@p1)", c.Str("flowNo"), c.Str("cardId"));
        // the return (FunKeyTOT) and FrmGiftCertShow pick the certificates still usable by giftcert_status '可用'
        m["GetGiftCertInfoBySaleFlowNo"] = c => _db.Query($"select {Cols}, case when status='1' then '已使用' when end_date is not null and date(end_date)<date('now','localtime') then '已过期' else '可用' end as giftcert_status from t_rm_gift_certificate where send_flow_no=@p0", c.Str("saleFlowNo"));
        m["GetVipGiftCertInfo"] = c => _db.Query($"select {Cols} from t_rm_gift_certificate where card_id=@p0 and status<>'1' and (end_date is null or date(end_date)>=date('now','localtime'))", c.Str("cardId"));
        // the member's certificates not yet used, as the voucher window's list (FrmGiftCertShowNew) reads them: unticked, the type's name and memo, the validity as dates
        m["GetVipGiftCertInfoNew"] = c => _db.Query(@"select '0' as cert_flag, g.giftcert_no, ifnull(t.cert_name,'') as giftTypeName, g.gift_type, g.cert_code, g.gift_money, ifnull(t.memo,'') as memo,
                strftime('%Y-%m-%d',g.begin_date) as startDate, strftime('%Y-%m-%d',g.end_date) as endDate
                from t_rm_gift_certificate g left join t_rm_cert_type t on t.cert_code=g.cert_code where g.card_id=@p0 and g.status<>'1' order by g.begin_date, g.giftcert_no", c.Str("cardId"));
        // records "no|cert_code|card_id|amount|cert_type|branch|start|end|cashier" joined by ','
        m["SaveGiftCertNo"] = c => _db.Tx(() =>
        {
            int n = 0;
            foreach (var rec in (c.Str("strSave")).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var f = rec.Split('|');
                if (f.Length < 9 || _db.Long("select count(1) from t_rm_gift_certificate where giftcert_no=@p0", f[0]) > 0) return 0;
                DateTime? D(string s) => DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : null;
                n += _db.Exec("insert into t_rm_gift_certificate(giftcert_no,cert_code,card_id,gift_money,gift_type,branchlist,begin_date,end_date,use_oper,status,oper_date) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,'0',@p9)",
                    f[0], f[1], f[2], decimal.TryParse(f[3], NumberStyles.Any, CultureInfo.InvariantCulture, out var a) ? a : 0m, f[4], "", D(f[6]), D(f[7]), f[8], DateTime.Now);
            }
            return n;
        });
        m["DeleteGiftCertNo"] = c => { var nos = Nos(c.Str("strDel")); return nos.Length == 0 ? 0 : _db.Exec($"delete from t_rm_gift_certificate where status<>'1' and giftcert_no in ({In(0, nos.Length)})", nos); };
        m["CanalGiftTempNo"] = c => _db.Exec("delete from t_rm_gift_certificate where send_flow_no=@p0 and status<>'1'", c.Str("flowNo")) >= 0;
        m["UpdateGiftCertStatus"] = c => SetStatus(c.Str("strGiftCerts"), c.Str("status"));
        m["UpdateGiftCertSendFlow"] = c => { SetStatus(c.Str("strGiftCertNo"), "2", ", send_flow_no=@p1", c.Str("sendFlowNo")); return null; };
        // only a voucher that may still be used: the till takes any certificate it is given as valid
        m["GetGiftInfo"] = c => { var g = One(c.Str("giftNo")); return g == null || (g["status"] as string) == "1" ? null : Dto(g); };
        // a certificate still usable, with its type's limits of use, the use branches and the goods it is limited to, in the tables the voucher list checks
        m["GetGiftInfoDataSet"] = c =>
        {
            var ds = new DataSet();
            var g = Certs(c.Str("giftNo"), " and status<>'1' and (end_date is null or date(end_date)>=date('now','localtime'))");
            g.TableName = "GetGiftInfo";
            var code = new object[] { g.Rows.Count > 0 ? Convert.ToString(g.Rows[0]["cert_code"]) : "" };
            ds.Tables.Add(g);
            ds.Tables.Add(_db.Query("GetCertBaseInfo", @"select cert_code, ifnull(week,'1111111') as week, ifnull(limituse_day,0) as limituse_day, ifnull(limit_use_num,0) as limit_use_num, ifnull(limit_usebranch,'0') as limit_usebranch,
                ifnull(limit_goods,'0') as limit_goods, ifnull(limit_goodstype,'') as limit_goodstype, ifnull(consume_amt,0) as consume_amt from t_rm_cert_type where cert_code=@p0", code));
            ds.Tables.Add(_db.Query("GetCertUseBranch", "select cert_code, branch_no from t_rm_cert_usebranch where cert_code=@p0", code));
            ds.Tables.Add(_db.Query("GetCertLimitGoods", "select cert_code, code_id from t_rm_cert_limitgoods where cert_code=@p0", code));
            return ds;
        };
        m["GiftCertL"] = c =>
        {
            var g = One(c.Str("gift_no"));
            string why = CheckUse(g, c.Str("branch_no"), c.Str("card_id"));
            if (why == "" && c.Str("gift_type") != "" && (g["gift_type"] as string ?? "") != c.Str("gift_type")) why = "券类型不符";
            c.SetOut("Msg", why);
            return why == "" ? Certs(c.Str("gift_no")) : null;
        };
        m["UpdateGiftCert"] = c => _db.Tx(() =>
        {
            foreach (var no in Nos(c.Str("giftNos")))
                if (CheckUse(One(no), c.Str("branchNo"), "") != "") return false;
            SetStatus(c.Str("giftNos"), "1", ", use_flow_no=@p1, use_branch=@p2, use_oper=@p3, use_date=@p4", c.Str("flowNo"), c.Str("branchNo"), c.Str("payOper"), DateTime.Now);
            return true;
        });
        m["UpdateGiftInfo"] = c => _db.Tx(() =>
        {
            var g = One(c.Str("giftcertNo"));
            if (CheckUse(g, c.Str("branchNo"), c.B("isCertUse") ? c.Str("useCardID") : "") != "") return false;
            return _db.Exec("update t_rm_gift_certificate set status='1', use_flow_no=@p1, use_branch=@p2, use_oper=@p3, use_date=@p4, card_id=case when ifnull(card_id,'')='' then @p5 else card_id end where giftcert_no=@p0",
                c.Str("giftcertNo"), c.Str("flowNo"), c.Str("branchNo"), c.Str("payOper"), DateTime.Now, c.Str("useCardID")) > 0;
        });
        m["UpdateGiftInfoRoball"] = c => _db.Exec("update t_rm_gift_certificate set status='0', use_flow_no=null, use_branch=null, use_date=null where giftcert_no=@p0 and use_flow_no=@p1", c.Str("giftcertNo"), c.Str("flowNo")) > 0;
        m["GetSendedGiftNum"] = c => (int)_db.Long("select count(1) from t_rm_gift_certificate where cert_code=@p0", c.Str("certCode"));
        m["GetMemberGotCertNums"] = c => (int)_db.Long("select count(1) from t_rm_gift_certificate where card_id=@p0 and cert_code=@p1 and date(oper_date)=date('now','localtime')", c.Str("card_id"), c.Str("certCode"));
        m["GetMemberGotCertNumsForAll"] = c => (int)_db.Long("select count(1) from t_rm_gift_certificate where card_id=@p0 and cert_code=@p1", c.Str("card_id"), c.Str("certCode"));
        m["GetMemberUsedCertNums"] = c => (int)_db.Long("select count(1) from t_rm_gift_certificate where card_id=@p0 and cert_code=@p1 and status='1'", c.Str("card_id"), c.Str("certCode"));

        // the member's voucher balance (GWQAmt): paid with, and given with a sale
        m["LGQPay"] = c => _db.Exec("update t_rm_vip_info set GWQAmt=ifnull(GWQAmt,0)-@p1 where card_id=@p0 and ifnull(GWQAmt,0)>=@p1", c.Str("card_id"), c.M("GWQAmt")) > 0;
        m["PaySendGWQAmt"] = c => _db.Exec("update t_rm_vip_info set GWQAmt=ifnull(GWQAmt,0)+@p1 where card_id=@p0", c.Str("cardId"), c.M("sendGWQAmt")) > 0;
    }
}
