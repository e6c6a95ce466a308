// PosService.asmx, the branch's paperwork: cash handed in (缴款单, t_rm_payin_*), on-account
// customers and the sales they owe (挂账, t_rm_gzcustomer*), tour groups (guides, agencies,
// narrators, drivers, provinces and the guide and agency classes in t_bd_tour_code by kind;
// receptions and the record sheets of a visit), tax invoices issued for sales, pay ways, and a sale
// looked up again for a return.
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosOffice
{
    readonly Db _db;
    public PosOffice(Db db) { _db = db; }

    static string Short(string branch) => branch.Length > 4 ? branch.Substring(0, 4) : branch;

    // ---- 缴款单 ----
    const string JkDetail = @"select d.row_id, d.casher_id as oper_id, o.oper_name, d.pay_way, p.pay_name, d.par_value, d.rate, d.par_value*d.rate as rmb, d.memo
        from t_rm_payin_detail d left join t_sys_operator o on o.oper_id=d.casher_id left join t_bd_payment_info p on p.pay_way=d.pay_way where d.sheet_no=@p0 order by d.row_id";

    // ---- 挂账 ----
    const string Gz = @"select g.flow_no, 1 as flow_id, g.branch_no, g.temp_cust_no, g.card_id, g.cust_name, g.cust_man, g.cust_addr, g.cust_tel, g.cust_other1, g.cust_other2,
        g.sale_amt, g.pay_amt, g.pay_amt as pay_amount, g.pay_flag, g.oper_id, g.oper_date from t_rm_gzcustomer g";

    // ---- tour groups ----
    const string Guide = @"select g.code_no as guide_no, g.code_name as guide_name, g.parent_no as guide_cls_no, k.code_name as guide_cls_name, g.sex, g.phone, g.branch_no, g.memo,
        g.sale_discount, g.pay_way, ga.agency_no, a.code_name as agency_name
        from t_bd_tour_code g left join t_bd_tour_code k on k.kind='guide_cls' and k.code_no=g.parent_no
        left join t_bd_guide_agency ga on ga.guide_no=g.code_no and ga.is_locate='1' left join t_bd_tour_code a on a.kind='agency' and a.code_no=ga.agency_no where g.kind='guide'";

    const string Agency = @"select a.code_no as agency_no, a.code_name as agency_name, a.parent_no as agency_cls_no, k.code_name as agency_cls_name, a.province_no, p.code_name as province_name,
        a.address, a.company as contact_person, a.phone, a.memo, a.pay_way, a.bank_name, a.bank_address, a.bank_cardno, a.parent_agency
        from t_bd_tour_code a left join t_bd_tour_code k on k.kind='agency_cls' and k.code_no=a.parent_no left join t_bd_tour_code p on p.kind='province' and p.code_no=a.province_no where a.kind='agency'";

    const string Record = @"select r.record_no, r.reception_no, r.agency_no, a.code_name as agency_name, r.person_num, r.narrator_no, n.code_name as narrator_name, r.driver_no, d.code_name as driver_name,
        r.car_number, r.car_type, r.branch_no, r.memo, r.oper_id, r.person_price, r.extract_rate, r.is_extract, r.lostcard_price, r.sale_discount, r.status, r.oper_date
        from t_rm_record r left join t_bd_tour_code a on a.kind='agency' and a.code_no=r.agency_no left join t_bd_tour_code n on n.kind='narrator' and n.code_no=r.narrator_no
        left join t_bd_tour_code d on d.kind='driver' and d.code_no=r.driver_no";

    /// <summary>Codes of one kind a keyword finds, under the names the POS reads (no, name and the rest as they are).</summary>
    DataTable Codes(string kind, string prefix, string keyword, string branch = "", string more = "") =>
        _db.Query("Table", $@"select code_no as {prefix}_no, code_name as {prefix}_name{more} from t_bd_tour_code where kind=@p0 and (@p1='' or code_no like '%'||@p1||'%' or code_name like '%'||@p1||'%' or ifnull(phone,'') like '%'||@p1||'%')
            and (@p2='' or ifnull(branch_no,'') in ('',@p2)) order by code_no", new object[] { kind, keyword ?? "", branch ?? "" });

    bool SaveRecord(Call c, bool isNew)
    {
        var v = new Dictionary<string, object>();
        foreach (var k in new[] { "record_no", "reception_no", "agency_no", "narrator_no", "driver_no", "car_number", "car_type", "branch_no", "memo", "oper_id" }) if (c.X(k) != null) v[k] = c.Str(k);
        foreach (var k in new[] { "person_price", "extract_rate", "lostcard_price", "sale_discount" }) v[k] = c.M(k);
        v["person_num"] = c.I("person_num"); v["is_extract"] = c.I("is_extract");
        if (!isNew) return _db.Update("t_rm_record", v.Where(p => p.Key != "record_no"), "record_no=@p0 and status='0'", c.Str("record_no")) > 0;
        if (_db.Long("select count(1) from t_rm_record where record_no=@p0", c.Str("record_no")) > 0) return false;
        v["status"] = "0"; v["oper_date"] = DateTime.Now;
        return _db.Insert("t_rm_record", v) == 1;
    }

    // ---- tax invoices ----
    const string TaxDto = "ticket_code,ticket_no,ticket_category,sale_flow_no,branch_no,card_id,amount,item_nos,payer,checker,saler_addr,saler_tel,saler_bank,saler_account,memo,oper_id,oper_date,sale_man,printed_times,destroy,destroy_date";

    Arr Tickets(string where, params object[] a) => new("RptTaxTicketMasterDTO", _db.Query("Table", $"select * from t_rpt_tax_ticket_master where {where} order by oper_date", a).Rows.Cast<DataRow>()
        .Select(r => (object)Rec.Of(Db.Fields(r), TaxDto)).ToList());

    const string TicketKey = "(@p0='' or sale_flow_no like '%'||@p0||'%' or ticket_no like '%'||@p0||'%' or ticket_code like '%'||@p0||'%' or card_id=@p0)";

    string Sys(string id) => _db.Str("select ifnull(sys_var_value,'') from t_sys_system where sys_var_id=@p0", id);

    public void Register(Dictionary<string, Handler> m)
    {
        m["GetPayWay"] = c => _db.Query("select pay_way, pay_name, rate, pay_flag, pay_memo from t_bd_payment_info where (@p0='' or pay_way like '%'||@p0||'%' or pay_name like '%'||@p0||'%') order by pay_way", c.Str("keyword"));
        m["GetPayWayByWhere"] = c => _db.Query("Table", $"select pay_way, pay_name, rate, pay_flag, pay_memo, jk_flag from t_bd_payment_info where {(c.Str("where").Trim() == "" ? "1=1" : Db.Where(c.Str("where")))} order by pay_way", new object[0]);
        // money taken in or paid out of the till outside a sale (非交易, sell_way '+' / '-'), kept as its pay flow
        m["SaveFJYBill"] = c => _db.Tx(() =>
        {
            var dt = c.Table("dt");
            if (dt == null || dt.Rows.Count == 0 || _db.Long("select count(1) from t_rm_payflow where flow_no=@p0", Convert.ToString(dt.Rows[0]["flow_no"])) > 0) return false;
            PosOrder.Store(_db, dt, "t_rm_payflow");
            return true;
        });
        m["GetSealFlow"] = c => _db.Query(@"select a.flow_id, a.flow_no, a.item_no, i.item_name, a.source_price, a.sale_price, a.sale_man, a.card_id,
                case when a.sell_way in ('B','D') then -a.sale_qnty else a.sale_qnty end as sale_qnty, case when a.sell_way in ('B','D') then -a.sale_money else a.sale_money end as sale_money,
                a.item_barcode, a.item_sn, a.memo from t_rm_saleflow a left join t_bd_item_info i on i.item_no=a.item_no
                where a.flow_no=@p0 or a.flow_no=(select flow_no from t_rm_payflow where rdm_no=@p0 limit 1) order by a.flow_id", c.Str("flowNO"));
        m["IsExistNo"] = c =>
        {
            string no = c.Str("no"), type = c.Str("type"), branch = c.Str("branch_no");
            return type switch
            {
                "record" => _db.Long("select count(1) from t_rm_record where record_no=@p0", no),
                "reception" => _db.Long("select count(1) from t_rm_reception where reception_no=@p0 and (ifnull(branch_no,'')='' or branch_no=@p1)", no, branch),
                _ => _db.Long("select count(1) from t_bd_tour_code where kind=@p0 and code_no=@p1 and (ifnull(branch_no,'')='' or branch_no=@p2)", type, no, branch),
            } > 0;
        };

        m["SaveJKSheet"] = c => _db.Tx(() =>
        {
            var mst = c.Vals("mst");
            var lines = c.ValsList("detail");
            if (lines.Count == 0) return "";
            string branch = mst.GetValueOrDefault("branch_no") as string ?? "", no = mst.GetValueOrDefault("sheet_no") as string ?? "";
            if (no != "" && _db.Long("select count(1) from t_rm_payin_master where sheet_no=@p0 and approve_flag='1'", no) > 0) return "";
            if (no == "") no = _db.NextNo("JK" + Short(branch), "t_rm_payin_master", "sheet_no");
            _db.Exec("delete from t_rm_payin_master where sheet_no=@p0", no);
            _db.Exec("delete from t_rm_payin_detail where sheet_no=@p0", no);
            decimal D(object v) => decimal.TryParse(v as string, NumberStyles.Any, CultureInfo.InvariantCulture, out var d) ? d : 0;
            mst["sheet_no"] = no; mst["approve_flag"] = "0";
            mst["sheet_amt"] = lines.Sum(d => D(d.GetValueOrDefault("par_value")) * D(d.GetValueOrDefault("rate")));
            _db.Insert("t_rm_payin_master", mst);
            int row = 0;
            foreach (var d in lines) { d["sheet_no"] = no; d["row_id"] = ++row; _db.Insert("t_rm_payin_detail", d); }
            return no;
        });
        m["ApproveJKSheet"] = c => _db.Exec("update t_rm_payin_master set approve_flag='1', confirm_man=@p1, approve_date=@p2 where sheet_no=@p0 and approve_flag='0'", c.Str("sheet_no"), c.Str("oper_id"), DateTime.Now) > 0;
        m["DeleteJKSheet"] = c => _db.Tx(() =>
        {
            if (_db.Exec("delete from t_rm_payin_master where sheet_no=@p0 and approve_flag='0'", c.Str("sheet_no")) == 0) return false;
            _db.Exec("delete from t_rm_payin_detail where sheet_no=@p0", c.Str("sheet_no"));
            return true;
        });
        m["GetJKSheet"] = c =>
        {
            static string To(string d) => d == "" ? "" : d.Length <= 10 ? d + " 23:59:59" : d;
            return _db.Query(@"select m.sheet_no, m.branch_no, m.oper_date, m.payin_date, m.selldate, m.memo, m.oper_id, o.oper_name, m.sheet_amt, m.approve_flag, m.confirm_man, m.approve_date
                    from t_rm_payin_master m left join t_sys_operator o on o.oper_id=m.oper_id
                    where (@p0='' or m.sheet_no like '%'||@p0||'%') and (@p1='' or m.approve_flag=@p1) and (@p2='' or m.selldate>=@p2) and (@p3='' or m.selldate<=@p3) and m.sheet_amt>=@p4
                    and (@p5='' or m.oper_date>=@p5) and (@p6='' or m.oper_date<=@p6) and (@p7='' or m.branch_no=@p7) and (@p8='' or m.oper_id=@p8) order by m.oper_date desc",
                c.Str("sheet_no"), c.Str("approve_flag"), c.Str("sell_sdate"), To(c.Str("sell_edate")), c.M("lowest_amt"), c.Str("oper_sdate"), To(c.Str("oper_edate")), c.Str("branch_no"), c.Str("oper_id"));
        };
        m["GetJKSheetDetail"] = c =>
        {
            var mst = _db.Row("select * from t_rm_payin_master where sheet_no=@p0", c.Str("sheet_no"));
            c.SetOut("detail", _db.Query(JkDetail, c.Str("sheet_no")));
            return Rec.Of(mst, "sheet_no,branch_no,oper_date,payin_date,selldate,memo,oper_id,sheet_amt,approve_flag");
        };

        m["GetGZCustomerNo"] = c => _db.NextNo("GZ" + Short(c.Str("strBranchNo")), "t_rm_gzcustomer_temp", "temp_cust_no");
        m["InsertGZCustomer"] = c =>
        {
            var v = c.Vals("gzcustomer");
            if (_db.Long("select count(1) from t_rm_gzcustomer_temp where temp_cust_no=@p0", v.GetValueOrDefault("temp_cust_no") ?? "") > 0) throw new SoapFault("挂账客户编号已存在");
            v["oper_date"] = DateTime.Now;
            _db.Insert("t_rm_gzcustomer_temp", v);
            return null;
        };
        m["GetGZCustomer"] = c => _db.Query("Table", $"select branch_no, temp_cust_no, cust_name, cust_man, cust_addr, cust_tel, cust_other1, cust_other2 from t_rm_gzcustomer_temp where 1=1 {Db.Where(c.Str("strgzcustomer"))} order by temp_cust_no", new object[0]);
        // a sale put on account: the customer as chosen, the amount from the sale's on-account payments (or its lines)
        m["InsertGZFlow"] = c => _db.Tx(() =>
        {
            var v = c.Vals("gzcustomer");
            string flow = v.GetValueOrDefault("flow_no") as string ?? "";
            var cust = _db.Row("select temp_cust_no, branch_no from t_rm_gzcustomer_temp where cust_name=@p0 and ifnull(cust_tel,'')=ifnull(@p1,'') limit 1", v.GetValueOrDefault("cust_name"), v.GetValueOrDefault("cust_tel"));
            var pay = _db.Row("select branch_no, card_id, oper_id, sum(case when sell_way in ('B','D') then -pay_amount else pay_amount end) as amt from t_rm_payflow where flow_no=@p0 and pay_way in ('GZ','GZH') group by branch_no, card_id, oper_id", flow);
            v["temp_cust_no"] = cust?["temp_cust_no"];
            v["branch_no"] = pay?["branch_no"] ?? cust?["branch_no"] ?? _db.Str("select branch_no from t_rm_saleflow where flow_no=@p0 limit 1", flow);
            v["card_id"] = pay?["card_id"];
            v["oper_id"] = pay?["oper_id"];
            v["sale_amt"] = pay?["amt"] ?? _db.Dec("select ifnull(sum(case when sell_way in ('B','D') then -sale_money else sale_money end),0) from t_rm_saleflow where flow_no=@p0", flow);
            v["pay_amt"] = 0m; v["pay_flag"] = "0"; v["oper_date"] = DateTime.Now;
            _db.Exec("delete from t_rm_gzcustomer where flow_no=@p0", flow);
            _db.Insert("t_rm_gzcustomer", v);
            return (object)null;
        });
        m["GetGZCustomerFlow"] = c => _db.Query("Table", $"select * from ({Gz}) where pay_flag='0' {Db.Where(c.Str("strgzcustomer"))} order by oper_date", new object[0]);
        m["GetGZHCustomer"] = c => _db.Query("Table", $"select * from ({Gz}) where 1=1 {Db.Where(c.Str("strWhere"))} order by oper_date", new object[0]);
        m["GetGZNotPay"] = c => _db.Dec("select ifnull(sum(sale_amt-pay_amt),0) from t_rm_gzcustomer where pay_flag='0' and (temp_cust_no=@p0 or card_id=@p0) and (@p1='' or branch_no=@p1)", c.Str("card_no"), c.Str("branch_no"));
        m["GetGZVipAllAmt"] = c => _db.Dec("select ifnull(sum(sale_amt-pay_amt),0) from t_rm_gzcustomer where pay_flag='0' and (temp_cust_no=@p0 or card_id=@p0)", c.Str("cardID"));
        m["GetGZSaleFlow"] = c =>
        {
            var nos = PosGift.Nos(c.Str("flowNos"));
            return _db.Query("Table", $@"select a.flow_no, a.flow_id, a.item_no, i.item_name, i.item_clsno, i.item_brand, a.sale_qnty, a.sale_price, a.source_price, a.sale_money, a.sale_man
                    from t_rm_saleflow a left join t_bd_item_info i on i.item_no=a.item_no where a.flow_no in ({(nos.Length == 0 ? "null" : PosGift.In(0, nos.Length))}) order by a.flow_no, a.flow_id", nos);
        };
        // money paid back against sales on account: dtGzPay rows (flow_no, pay_amt0)
        m["UpdateGZFlow"] = c => _db.Tx(() =>
        {
            var dt = c.Table("dtGzPay");
            foreach (DataRow r in dt?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                decimal amt = r.Table.Columns.Contains("pay_amt0") && r["pay_amt0"] is not DBNull ? Convert.ToDecimal(r["pay_amt0"], CultureInfo.InvariantCulture) : 0;
                string flow = Convert.ToString(r["flow_no"]);
                if (amt == 0) continue;
                _db.Exec("update t_rm_gzcustomer set pay_amt=pay_amt+@p1 where flow_no=@p0", flow, amt);
                _db.Exec("update t_rm_gzcustomer set pay_flag='1' where flow_no=@p0 and pay_amt>=sale_amt", flow);
                _db.Insert("t_rm_gzcustomer_pay", new Dictionary<string, object> { ["pay_no"] = c.Str("pay_no"), ["flow_no"] = flow, ["pay_amt"] = amt, ["oper_id"] = c.Str("oper_id"), ["oper_date"] = DateTime.Now });
            }
            return (object)null;
        });

        m["GetGuideList"] = c => _db.Query(Guide + " and (@p0='' or g.code_no like '%'||@p0||'%' or g.code_name like '%'||@p0||'%' or g.phone like '%'||@p0||'%') order by g.code_no", c.Str("keyword"));
        m["GetGuideInfoByNo"] = c => _db.Query(Guide + " and g.code_no=@p0", c.Str("guide_no"));
        m["GetGuideClsList"] = c => Codes("guide_cls", "guide_cls", c.Str("keyword"));
        m["ExsitGuide"] = c => _db.Long("select count(1) from t_bd_tour_code where kind='guide' and code_no=@p0", c.Str("guide_no")) > 0;
        m["IsGuideNameRepeat"] = c => _db.Long("select count(1) from t_bd_tour_code where kind='guide' and code_name=@p0", c.Str("keyword")) > 0;
        m["IsGuidePhoneRepeat"] = c => _db.Long("select count(1) from t_bd_tour_code where kind='guide' and phone=@p0", c.Str("keyword")) > 0;
        m["InsertGuide"] = c => _db.Tx(() =>
        {
            string no = c.Str("guideNo");
            if (no == "") no = _db.NextNo("DY", "t_bd_tour_code", "code_no");
            c.SetOut("guideNo", no);
            if (_db.Long("select count(1) from t_bd_tour_code where kind='guide' and code_no=@p0", no) > 0) return false;
            return _db.Insert("t_bd_tour_code", new Dictionary<string, object>
            {
                ["kind"] = "guide", ["code_no"] = no, ["code_name"] = c.Str("guideName"), ["parent_no"] = c.Str("guideClsNo"), ["sex"] = c.Str("sex"), ["branch_no"] = c.Str("branchNo"),
                ["phone"] = c.Str("phone"), ["memo"] = c.Str("memo"), ["oper_id"] = c.Str("operId"), ["bank_name"] = c.Str("bank_name"), ["bank_address"] = c.Str("bank_address"),
                ["bank_cardno"] = c.Str("bank_cardno"), ["sale_discount"] = c.M("sale_discount"), ["pay_way"] = c.Str("pay_way"), ["oper_date"] = DateTime.Now,
            }) == 1;
        });
        m["InsertGuideAgency"] = c => _db.Tx(() =>
        {
            if (c.Str("is_locate") == "1") _db.Exec("update t_bd_guide_agency set is_locate='0' where guide_no=@p0", c.Str("guide_no"));
            _db.Exec("delete from t_bd_guide_agency where guide_no=@p0 and agency_no=@p1", c.Str("guide_no"), c.Str("agency_no"));
            return _db.Exec("insert into t_bd_guide_agency values(@p0,@p1,@p2)", c.Str("guide_no"), c.Str("agency_no"), c.Str("is_locate")) == 1;
        });
        m["GetAgencyList"] = c => _db.Query(Agency + " and (@p0='' or a.code_no like '%'||@p0||'%' or a.code_name like '%'||@p0||'%') and (@p1='0' or ifnull(a.parent_agency,'')='') order by a.code_no",
            c.Str("keyword"), c.B("oneLevel") ? "1" : "0");
        m["GetAgencyClsList"] = c => _db.Query(@"select k.code_no as agency_cls_no, k.code_name as agency_cls_name, k.province_no, p.code_name as province_name from t_bd_tour_code k
                left join t_bd_tour_code p on p.kind='province' and p.code_no=k.province_no where k.kind='agency_cls' and (@p0='' or k.code_no like '%'||@p0||'%' or k.code_name like '%'||@p0||'%') order by k.code_no", c.Str("keyword"));
        m["ExsitAgency"] = c => _db.Long("select count(1) from t_bd_tour_code where kind='agency' and code_no=@p0", c.Str("agency_no")) > 0;
        m["InsertAgency"] = c => _db.Tx(() =>
        {
            if (_db.Long("select count(1) from t_bd_tour_code where kind='agency' and code_no=@p0", c.Str("agencyNo")) > 0) return false;
            return _db.Insert("t_bd_tour_code", new Dictionary<string, object>
            {
                ["kind"] = "agency", ["code_no"] = c.Str("agencyNo"), ["code_name"] = c.Str("agencyName"), ["parent_no"] = c.Str("agencyClsNo"), ["province_no"] = c.Str("provinceNo"),
                ["address"] = c.Str("address"), ["company"] = c.Str("contactPerson"), ["phone"] = c.Str("phone"), ["memo"] = c.Str("memo"), ["oper_id"] = c.Str("operId"),
                ["bank_name"] = c.Str("bank_name"), ["bank_address"] = c.Str("bank_address"), ["bank_cardno"] = c.Str("bank_cardno"), ["pay_way"] = c.Str("pay_way"), ["parent_agency"] = c.Str("parent_agency"), ["oper_date"] = DateTime.Now,
            }) == 1;
        });
        m["GetNarratorList"] = c => Codes("narrator", "narrator", c.Str("keyword"), c.Str("branchNo"), ", sex, phone, company, memo");
        m["GetDriverList"] = c => Codes("driver", "driver", c.Str("keyword"), c.Str("branchNo"), ", sex, phone, company, memo");
        m["GetProvinceList"] = c => Codes("province", "province", c.Str("keyword"));
        m["GetReceptionList"] = c => _db.Query(@"select r.reception_no, r.agency_no, a.code_name as agency_name, r.person_num, r.status, r.oper_date from t_rm_reception r
                left join t_bd_tour_code a on a.kind='agency' and a.code_no=r.agency_no where (@p0='' or r.reception_no like '%'||@p0||'%') and (ifnull(r.branch_no,'')='' or r.branch_no=@p1) and r.status='0' order by r.reception_no",
            c.Str("recepNo"), c.Str("branchNo"));
        m["GetReceptionListByNo"] = c => _db.Query(@"select r.reception_no, r.agency_no, a.code_name as agency_name, r.person_num, r.status, r.oper_date from t_rm_reception r
                left join t_bd_tour_code a on a.kind='agency' and a.code_no=r.agency_no where r.reception_no=@p0 and (ifnull(r.branch_no,'')='' or r.branch_no=@p1)", c.Str("recepNo"), c.Str("branchNo"));
        // a reception that still has a record sheet neither settled nor stopped
        m["CheckReceptionNo"] = c => _db.Long("select count(1) from t_rm_record where reception_no=@p0 and status='0'", c.Str("reception_no")) > 0;
        m["GetRecordNo"] = c => _db.NextNo("JD" + Short(c.Str("branchNo")), "t_rm_record", "record_no");
        m["SaveRecordSheet"] = c => SaveRecord(c, true);
        m["UpdateRecordSheet"] = c => SaveRecord(c, false);
        m["StopRecordSheet"] = c => _db.Exec("update t_rm_record set status='2', oper_id=@p2 where record_no=@p0 and (@p1='' or branch_no=@p1) and status='0'", c.Str("record_no"), c.Str("branch_no"), c.Str("oper_id")) > 0;
        m["GetRecordSheetList"] = c => _db.Query(Record + @" where (@p0='' or r.record_no like '%'||@p0||'%' or r.reception_no like '%'||@p0||'%') and (@p1='' or r.branch_no=@p1) and (@p2='' or date(r.oper_date)=date(@p2))
                order by r.record_no desc", c.Str("keyword"), c.Str("branchNo"), c.Str("operDate"));
        m["GetRecordListWithGuide"] = c => _db.Query($@"select R.*, rg.guide_no, g.code_name as guide_name, rg.other_fee from ({Record}) R join t_rm_record_guide rg on rg.record_no=R.record_no
                left join t_bd_tour_code g on g.kind='guide' and g.code_no=rg.guide_no where R.status='0' and (@p0='' or R.record_no like '%'||@p0||'%' or R.reception_no like '%'||@p0||'%'
                or rg.guide_no like '%'||@p0||'%' or g.code_name like '%'||@p0||'%') and (@p1='' or R.branch_no=@p1) and (@p2='' or date(R.oper_date)=date(@p2)) order by R.record_no desc",
            c.Str("keyword"), c.Str("branchNo"), c.Str("operDate"));
        m["GetRecordGuideByNo"] = c => _db.Query(@"select rg.guide_no, g.code_name as guide_name, rg.other_fee, k.code_name as guide_cls_name, g.phone from t_rm_record_guide rg
                left join t_bd_tour_code g on g.kind='guide' and g.code_no=rg.guide_no left join t_bd_tour_code k on k.kind='guide_cls' and k.code_no=g.parent_no where rg.record_no=@p0", c.Str("record_no"));
        m["InsertRecordGuide"] = c => _db.Exec("insert into t_rm_record_guide values(@p0,@p1,@p2)", c.Str("record_no"), c.Str("guide_no"), c.M("other_fee")) == 1;
        m["DeleteRecordGuide"] = c => _db.Exec("delete from t_rm_record_guide where record_no=@p0 and (@p1='' or guide_no=@p1)", c.Str("record_no"), c.Str("guide_no")) >= 0;

        m["GetTaxTicketSet"] = c => new Rec
        {
            ["tax"] = decimal.TryParse(Sys("tax_ticket_tax"), NumberStyles.Any, CultureInfo.InvariantCulture, out var t) ? t : 0m, ["payer"] = Sys("tax_ticket_payer"), ["checker"] = Sys("tax_ticket_checker"),
            ["saler_bank"] = Sys("tax_ticket_saler_bank"), ["saler_account"] = Sys("tax_ticket_saler_account"), ["saler_addr"] = Sys("tax_ticket_saler_addr"), ["saler_tel"] = Sys("tax_ticket_saler_tel"),
        };
        m["TaxTicketCreate"] = c => _db.Tx(() =>
        {
            foreach (var v in c.ValsList("entity"))
            {
                if (_db.Long("select count(1) from t_rpt_tax_ticket_master where ticket_code=@p0 and ticket_no=@p1", v.GetValueOrDefault("ticket_code") ?? "", v.GetValueOrDefault("ticket_no") ?? "") > 0)
                    throw new SoapFault($"发票{v.GetValueOrDefault("ticket_code")}-{v.GetValueOrDefault("ticket_no")}已存在");
                v["oper_date"] = DateTime.Now; v["printed_times"] = 0; v["destroy"] = "0";
                _db.Insert("t_rpt_tax_ticket_master", v);
            }
            c.SetOut("err", "");
            return true;
        });
        m["TaxTicketCountByFlowNo"] = c => { c.SetOut("err", ""); return (int)_db.Long("select count(1) from t_rpt_tax_ticket_master where sale_flow_no=@p0 and destroy<>'1'", c.Str("flow_no")); };
        m["TaxTicketDestroy"] = c =>
        {
            int n = _db.Exec("update t_rpt_tax_ticket_master set destroy='1', destroy_date=@p1 where sale_flow_no=@p0 and destroy<>'1'", c.Str("flow_no"), DateTime.Now);
            c.SetOut("err", n > 0 ? "" : "无此流水号的发票信息");
            return n > 0;
        };
        m["TaxTicketUpdatePrintTimes"] = c =>
        {
            int n = _db.Exec("update t_rpt_tax_ticket_master set printed_times=ifnull(printed_times,0)+1 where ticket_code=@p0 and ticket_no=@p1", c.Str("ticket_code"), c.Str("ticket_no"));
            c.SetOut("err", n > 0 ? "" : "发票不存在");
            return n > 0;
        };
        m["FindByFlowNo"] = c => Tickets("sale_flow_no=@p0", c.Str("flow_no"));
        m["FindDestroyByKey"] = c => Tickets(TicketKey + " and destroy='1'", c.Str("key"));
        m["FindUnDestroyByKey"] = c => Tickets(TicketKey + " and destroy<>'1'", c.Str("key"));
        m["FindSaleFlow"] = c => _db.Query(@"select a.flow_no, a.flow_id, a.item_no, i.item_name, a.sale_qnty, a.sale_price, a.sale_money, t.tax_no, a.card_id,
                (select p.pay_way from t_rm_payflow p where p.flow_no=a.flow_no and p.pay_way<>'CHG' order by p.flow_id limit 1) as pay_way
                from t_rm_saleflow a left join t_bd_item_info i on i.item_no=a.item_no left join t_bd_item_tax t on t.item_no=a.item_no where a.flow_no=@p0 and a.sell_way not in ('B','D') order by a.flow_id", c.Str("flow_no"));
        m["FindTicketDetail"] = c => _db.Query(@"select a.item_no, i.item_name, a.sale_qnty, a.sale_price, a.sale_money from t_rpt_tax_ticket_master m join t_rm_saleflow a on a.flow_no=m.sale_flow_no
                left join t_bd_item_info i on i.item_no=a.item_no where m.ticket_no=@p0 and ','||m.item_nos||',' like '%,'||a.item_no||',%' order by a.flow_id", c.Str("ticket_no"));
    }
}
