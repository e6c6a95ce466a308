// PosService.asmx, the rest the POS polls or looks up often: branch stock (the counted stock less
// what was sold since), member faces and mother-and-baby details, PLUS cards, notices, and cash-up
// figures from the sales held here.
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosMore
{
    readonly Db _db;
    public PosMore(Db db) { _db = db; }

    public decimal Stock(string branch, string item, string barcode = null) => _db.Dec(@"select ifnull(sum(s.stock_qty),0) - ifnull((select sum(case when f.sell_way='B' then -f.sale_qnty else f.sale_qnty end)
            from t_rm_saleflow f where f.branch_no=@p0 and f.item_no=@p1 and f.oper_date>=ifnull((select min(oper_date) from t_im_branch_stock where branch_no=@p0 and item_no=@p1),'')),0)
            from t_im_branch_stock s where s.branch_no=@p0 and s.item_no=@p1 and (@p2 is null or ifnull(s.item_barcode,'') in ('',@p2))", branch, item, barcode);

    static readonly (string Dto, string Col)[] Mombaby =
    {
        ("CardId", "card_id"), ("BabyName", "baby_name"), ("BabySex", "baby_sex"), ("BabyBirthday", "baby_birthday"), ("BirthFlag", "birth_flag"),
        ("PreBirthDate", "pre_birthdate"), ("BabyZJM", "baby_zjm"), ("MotherName", "mother_name"), ("FirstMilkBrand", "first_milk"),
        ("SecondMilkBrand", "second_milk"), ("ThirdMilkBrand", "third_milk"), ("DiaperBrand", "diaper_brand"),
    };

    bool SaveMombaby(Call c, bool isNew)
    {
        var s = c.Obj("spec");
        string card = s.GetValueOrDefault("CardId") ?? "";
        bool exists = _db.Long("select count(1) from t_rm_vip_info_spec_mombaby where card_id=@p0", card) > 0;
        if (card == "" || isNew == exists || _db.Long("select count(1) from t_rm_vip_info where card_id=@p0", card) == 0)
        {
            c.SetOut("err", card == "" ? "会员卡号为空" : isNew && exists ? "该会员的母婴信息已存在" : "会员不存在");
            return false;
        }
        var pairs = Mombaby.Where(p => p.Dto != "CardId" && s.ContainsKey(p.Dto)).ToList();
        object V(string dto) => dto.Contains("Birth") && dto.EndsWith("day") || dto == "PreBirthDate"
            ? (DateTime.TryParse(s[dto], CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : null) : s[dto];
        var args = new List<object> { card };
        args.AddRange(pairs.Select(p => V(p.Dto)));
        if (isNew) _db.Exec($"insert into t_rm_vip_info_spec_mombaby(card_id{string.Concat(pairs.Select(p => "," + p.Col))}) values(@p0{string.Concat(pairs.Select((p, i) => ",@p" + (i + 1)))})", args.ToArray());
        else _db.Exec($"update t_rm_vip_info_spec_mombaby set {string.Join(",", pairs.Select((p, i) => $"{p.Col}=@p{i + 1}"))} where card_id=@p0", args.ToArray());
        c.SetOut("err", "");
        return true;
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["GetItemStockQty"] = c => Stock(c.Str("branchNo"), c.Str("itemNo"));
        m["GetItemBarcodeStockQty"] = c => Stock(c.Str("branchNo"), c.Str("itemNo"), c.Str("barcode"));
        m["GetStockQuery"] = c => _db.Query(@"select a.item_no, a.item_subno, a.item_name, a.unit_no, a.item_size, a.item_clsno, a.item_brand, s.branch_no, s.stock_qty
                from t_bd_item_info a join t_im_branch_stock s on s.item_no=a.item_no
                where (@p0='' or a.item_no like '%'||@p0||'%') and (@p1='' or a.item_subno=@p1) and (@p2='' or s.branch_no=@p2) and (@p3='' or a.item_clsno like @p3||'%') and (@p4='' or a.item_brand=@p4)",
            c.Str("itemNo"), c.Str("subNo"), c.Str("branchNO"), c.Str("clsNo"), c.Str("ppNo"));
        // F6 stock query: items of a store location matching a key (code, own code, name, mnemonic, barcode), at the branch's price
        m["GetItemStockQueryByKey"] = c =>
        {
            var dt = _db.Query(@"select a.item_no, a.item_subno, a.item_rem, a.item_name, ifnull(p.sale_price,a.sale_price) as sale_price, ifnull(p.vip_price,a.vip_price) as vip_price,
                    ifnull(p.price,a.price) as price, ifnull(p.base_price,a.base_price) as base_price, a.item_subname, a.item_clsno, a.item_size, a.product_area, a.main_supcust, a.unit_no,
                    a.pro_code5, a.pro_code6, 0.0 as stock_qty
                from t_bd_item_info a left join t_pc_branch_price p on p.item_no=a.item_no and p.branch_no=substr(@p0,1,4)
                where @p1='' or a.item_no like '%'||@p1||'%' or a.item_subno=@p1 or a.item_name like '%'||@p1||'%' or ifnull(a.item_rem,'') like @p1||'%'
                   or exists(select 1 from t_bd_item_barcode b where b.item_no=a.item_no and b.item_barcode=@p1) order by a.item_no", c.Str("stockNo"), c.Str("keyQuery"));
            foreach (DataRow r in dt.Rows) r["stock_qty"] = Stock(c.Str("stockNo"), r["item_no"] as string);
            return dt;
        };
        // promotion plans running in a period, one row a plan and item (an item plan's ITEM1, or the items of a class plan's CLS1)
        m["GetPromotionPlanQuery"] = c => _db.Query(@"select m.plan_no, m.approve_flag, m.plan_name, m.plan_memo as plan_desc, r.rule_describe, m.begin_date, m.end_date, null as begin_time, null as end_time,
                    i.item_no, i.item_name, i.item_subno, i.item_clsno, c.item_clsname, i.item_brand, i.item_brandname,
                    case when r.rule_result like '%*R1' then d.r1 end as rate, null as amt, d.t1 as qty, null as ex_amt, d.t2 as 'limit', d.row_id as group_no, i.sale_price,
                    case when r.rule_result like '%=R1' then d.r1 end as plan_price
                from t_rm_plan_master m join t_rm_plan_rule r on r.rule_no=m.rule_no and r.range_flag=m.range_flag
                join (select plan_no, row_id, max(case when rule_para='ITEM1' then rule_val end) as item1, max(case when rule_para='CLS1' then rule_val end) as cls1,
                        max(case when rule_para='R1' then rule_val end) as r1, max(case when rule_para='T1' then rule_val end) as t1, max(case when rule_para='T2' then rule_val end) as t2
                      from t_rm_plan_detail group by plan_no, row_id) d on d.plan_no=m.plan_no
                join t_bd_item_info i on i.item_no=d.item1 or i.item_clsno=d.cls1 left join t_bd_item_cls c on c.item_clsno=i.item_clsno
                where m.begin_date<=@p1 and m.end_date>=@p0 and (@p2='' or m.plan_no like '%'||@p2||'%') and (@p3='' or i.item_no=@p3)
                order by m.plan_no, i.item_no", c.T("beginDate"), c.T("endDate"), c.Str("plan_no"), c.Str("item_no"));
        m["GetItemSupSaleWay"] = c => _db.Str("select ifnull(item_sup_flag,'') from t_bd_item_info where item_no=@p0", c.Str("itemNo"));
        m["IsExistItemSn"] = c => _db.Long("select count(1) from t_rm_saleflow where item_no=@p0 and item_sn=@p1 and sell_way<>'B'", c.Str("itemNo"), c.Str("snNo")) > 0;

        m["BindFaceId"] = c => _db.Exec("update t_rm_vip_info set face_id=@p1 where card_id=@p0 or (@p0='' and mobile=@p2)", c.Str("cardId"), c.B("isBind") ? c.Str("faceId") : null, c.Str("mobile")) > 0;
        m["GetCardIdByJsfID"] = c => _db.Str("select card_id from t_rm_vip_info where face_id=@p0 limit 1", c.Str("jsf_id"));
        m["FaceCardId_ex"] = c => _db.Str("select card_id from t_rm_vip_info where face_id=@p0 and (@p1='' or card_id<>@p1) limit 1", c.Str("faceId"), c.Str("cardId"));
        m["GetMombabySpecInfo"] = c =>
        {
            var r = _db.Row("select * from t_rm_vip_info_spec_mombaby where card_id=@p0", c.Str("vipCardId"));
            if (r == null) return null;
            var rec = new Rec();
            foreach (var (dto, col) in Mombaby) rec[dto] = r.GetValueOrDefault(col);
            return rec;
        };
        m["InsertMombabySpecInfo"] = c => SaveMombaby(c, true);
        m["UpdateMombabySpecInfo"] = c => SaveMombaby(c, false);
        m["GetVipPlusInfo"] = c => _db.Query("select * from t_rm_vip_plusinfo where card_id=@p0 order by start_date desc", c.Str("cardId"));
        m["GetVipRemainNum"] = c => _db.Dec("select ifnull(acc_num,0)-ifnull(dec_num,0) from t_rm_vip_info where card_id=@p0", c.Str("cardID"));   // the points still held

        // notices for the branch or the operator
        const string Mail = "from t_sys_mailmsg_info where (ifnull(msg_branch,'')='' or ','||msg_branch||',' like '%,'||@p0||',%') and (ifnull(msg_oper,'')='' or ','||msg_oper||',' like '%,'||@p1||',%') and msg_flag='0'";
        m["CheckNewMailMsg"] = c => _db.Long("select count(1) " + Mail, c.Str("branchNo"), c.Str("msgOper")) > 0;
        m["NewCheckNewMailMsg"] = c => (int)_db.Long("select count(1) " + Mail, c.Str("branchNo"), c.Str("msgOper"));
        m["GetMailMsgInfo"] = c => _db.Query("select * " + Mail + " order by oper_date desc", c.Str("branchNo"), c.Str("msgOper"));

        // cash-up: what a cashier took per pay way in a period
        m["GetPayCash"] = c =>
        {
            var ds = new DataSet();
            ds.Tables.Add(_db.Query("PayCash", @"select a.pay_way, p.pay_name, sum(case when a.sell_way='B' then -a.pay_amount else a.pay_amount end) as pay_amount, count(distinct a.flow_no) as bill_count
                    from t_rm_payflow a left join t_bd_payment_info p on p.pay_way=a.pay_way where a.branch_no=@p0 and (@p1='' or a.oper_id=@p1) and a.oper_date>=@p2 and a.oper_date<=@p3 group by a.pay_way, p.pay_name",
                new object[] { c.Str("branchNo"), c.Str("cashierId"), c.T("dtFrom"), c.T("dtTo") }));
            return ds;
        };
    }
}
