// PosService.asmx, coupon packs (券包) sold to members: the packs on sale (t_vip_certbags with the
// certificates each holds in t_vip_certbags_detail), the check before a sale (member, pack on sale,
// at most limit_num packs a card) and the sale itself (t_vip_certbags_flow), which issues the pack's
// certificates to the card (t_rm_gift_certificate, send_flow_no = the sale).
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosCertBag
{
    readonly Db _db;
    public PosCertBag(Db db) { _db = db; }

    static int Num(DataRow r) => int.TryParse(Convert.ToString(r["sale_num"], CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out var n) ? n
        : (int)decimal.Parse(Convert.ToString(r["sale_num"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

    /// <summary>Why the packs may not be sold to the card ("" when they may).</summary>
    string Refuse(string card, DataTable lines)
    {
        if (lines == null || lines.Rows.Count == 0) return "没有券包数据";
        var v = _db.Row("select card_status, vip_end_date from t_rm_vip_info where card_id=@p0 or card_no=@p0", card ?? "");
        if (v == null) return "会员卡不存在";
        if (v["card_status"] as string != "0") return "会员卡状态不正常";
        foreach (var g in lines.Rows.Cast<DataRow>().GroupBy(r => Convert.ToString(r["certbags_id"])))
        {
            var b = _db.Row("select certbags_name, limit_num from t_vip_certbags where certbags_id=@p0 and status='1' and begin_date<=@p1 and end_date>=@p1", g.Key, DateTime.Now);
            if (b == null) return $"券包[{g.Key}]不在销售期内";
            long sold = _db.Long("select ifnull(sum(sale_num),0) from t_vip_certbags_flow where certbags_id=@p0 and card_id=@p1", g.Key, card);
            if (b["limit_num"] != null && sold + g.Sum(Num) > Convert.ToInt64(b["limit_num"])) return $"券包[{b["certbags_name"]}]每张卡限购{b["limit_num"]}个";
        }
        return "";
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["GetCertbagsInfoList"] = c => _db.Query(@"select certbags_id, certbags_name, certbags_price, limit_num from t_vip_certbags where status='1' and begin_date<=@p2 and end_date>=@p2
                and (ifnull(branch_no,'')='' or branch_no=@p1) and (@p0='' or certbags_id like '%'||@p0||'%' or certbags_name like '%'||@p0||'%') order by certbags_id", c.Str("certb_id"), c.Str("branchNo"), DateTime.Now);
        m["CertbagFlowValidator"] = c =>
        {
            string why = Refuse(c.Str("card_id"), c.Table("certDetail"));
            c.SetOut("message", why);
            return why == "";
        };
        m["InCertbagFlow"] = c => _db.Tx(() =>
        {
            var lines = c.Table("certDetail");
            string card = c.Str("card_id"), flow = c.Str("flow_no"), why = Refuse(card, lines);
            if (why == "" && _db.Long("select count(1) from t_vip_certbags_flow where flow_no=@p0", flow) > 0) why = "单号已存在";
            c.SetOut("err", why);
            if (why != "") return false;
            int seq = 0;
            foreach (DataRow r in lines.Rows)
            {
                string bag = Convert.ToString(r["certbags_id"]);
                int n = Num(r);
                _db.Exec("insert into t_vip_certbags_flow values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12)", flow, c.Str("branch_no"), card, bag, Convert.ToString(r["certbags_name"]), n,
                    r["certbags_price"], r["sale_amt"], c.Str("pay_way"), c.Str("pay_card"), c.Str("oper_id"), c.Str("sale_man"), DateTime.Now);
                foreach (DataRow d in _db.Query("select gift_type, gift_money, gift_num, valid_days, memo from t_vip_certbags_detail where certbags_id=@p0", bag).Rows)
                    for (int k = 0; k < n * Convert.ToInt32(d["gift_num"]); k++)
                        _db.Exec(@"insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,card_id,begin_date,end_date,send_flow_no,oper_date,cert_code)
                                values(@p0,@p1,@p2,'0',@p3,@p4,@p5,@p6,@p4,@p7)", flow + (++seq).ToString("000", CultureInfo.InvariantCulture), d["gift_type"], d["gift_money"], card,
                            DateTime.Now, DateTime.Today.AddDays(Convert.ToInt32(d["valid_days"]) + 1).AddSeconds(-1), flow, bag);
            }
            return true;
        });
        // the certificates a sale handed out, as the pack receipt prints them and a return of the sale (FrmGiftCertShow) lists them to stop
        m["GetGiftCertInfoBySaleFlowNo"] = c => _db.Query(@"select '0' as cert_flag, case g.status when '0' then case when g.end_date<datetime('now','localtime') then '已过期' else '可用' end
                when '1' then '已使用' else '已终止' end as giftcert_status, g.giftcert_no, g.gift_type, g.gift_type as giftTypeName, g.gift_type as cert_type, g.cert_code, g.gift_money,
                ifnull(d.memo,'') as memo, g.begin_date as startDate, g.end_date as endDate,
                strftime('%Y-%m-%d',g.begin_date)||'至'||strftime('%Y-%m-%d',g.end_date) as giftcert_day, '' as week, 0 as consume_amt, g.card_id
                from t_rm_gift_certificate g left join t_vip_certbags_detail d on d.certbags_id=g.cert_code and d.gift_money=g.gift_money where g.send_flow_no=@p0 order by g.giftcert_no", c.Str("saleFlowNo"));
    }
}
