// PosService.asmx: goods lookups, online-score stock, batches and rent/VAS projects.
// Stock is PosMore's: the rows of t_im_branch_stock (a count, then signed movements) less what was sold since the first;
// goods leaving or coming back here are written there as movements. Batches are item_barcode values (t_bd_item_batch
// holds their dates).
using System.Data;
using System.Globalization;

namespace BackOffice;

public class PosGoods
{
    readonly Db _db;
    readonly PosMore _more;
    public PosGoods(Db db) { _db = db; _more = new PosMore(db); }

    /// <summary>Goods in (+) or out (-) of a branch's stock.</summary>
    void Move(string branch, string item, decimal qty, string barcode = null)
    {
        if (qty != 0) _db.Exec("insert into t_im_branch_stock(branch_no,item_no,item_barcode,stock_qty,oper_date) values(@p0,@p1,@p2,@p3,@p4)", branch, item, barcode ?? "", qty, DateTime.Now);
    }

    static string Txt(DataRow r, string col) => r.Table.Columns.Contains(col) ? Convert.ToString(r[col], CultureInfo.InvariantCulture)?.Trim() ?? "" : "";

    /// <summary>Points taken off (+) or given back (-) to a card; false when it has too few.</summary>
    bool Points(string card, decimal used)
    {
        if (used == 0) return true;
        if (used > 0 && _db.Dec("select ifnull(acc_num,0)-ifnull(dec_num,0) from t_rm_vip_info where card_id=@p0", card) < used) return false;
        return _db.Exec("update t_rm_vip_info set dec_num=ifnull(dec_num,0)+@p1, now_acc_num=ifnull(now_acc_num,0)-@p1 where card_id=@p0", card, used) > 0;
    }

    /// <summary>The lines of an array parameter (t_is_lend_flow[], t_rm_payflow_is[]): member name → text.</summary>
    static decimal D(Dictionary<string, string> o, string k) => decimal.TryParse(o.GetValueOrDefault(k), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : 0;

    public void Register(Dictionary<string, Handler> m)
    {
        // whether a table (t_pc_branch_price: the branch's prices) changed or lost rows after the till's date breakpoint
        m["CheckPrice"] = c =>
        {
            string t = c.Str("tableName");
            if (!Db.Keys.ContainsKey(t)) return false;
            bool byBranch = _db.Columns(t).Contains("branch_no");
            return _db.Long($"select count(1) from {t} where ts_time>@p0 and (@p1='' or {(byBranch ? "branch_no=@p1" : "1=1")})", c.T("date"), c.Str("branchNo")) > 0
                || _db.Long("select count(1) from t_sys_cm_data_new where com_table=@p0 and ts_time>@p1", t, c.T("date")) > 0;
        };

        // the top-up offered at payment (小额储值) from the recharge promotions (t_rm_vip_saveset): with isSavePlan the smallest
        // top-up covering the amount due, with its gift; else the amount due itself, with the gift of the best promotion it reaches.
        // Answers the promotion's flow_id ("" none); save_amt/send_amt always go back, the proxy reads both.
        m["GetBsetSmallReserve"] = c =>
        {
            decimal due = c.M("payAmt");
            string branch = c.Str("branch_no");
            const string Valid = @"from t_rm_vip_saveset where ifnull(status,'1')='1' and ifnull(vip_type,'') in ('',@p0) and ifnull(branch_no,'') in ('','ALL',@p1,substr(@p1,1,4))
                and ifnull(begin_date,'')<=@p2 and (ifnull(end_date,'')='' or end_date>=@p3) and start_amt>0";
            var args = new object[] { c.Str("vip_type"), branch, DateTime.Now, DateTime.Today.ToString("yyyy-MM-dd"), Math.Ceiling(due) };
            var plan = due <= 0 ? null : c.B("isSavePlan")
                ? _db.Row($"select flow_id, start_amt as save_amt, send_amt {Valid} and start_amt>=@p4 order by start_amt, send_amt desc limit 1", args)
                : _db.Row($"select flow_id, @p4 as save_amt, send_amt {Valid} and start_amt<=@p4 order by start_amt desc, send_amt desc limit 1", args);
            c.SetOut("save_amt", plan == null ? c.M("save_amt") : Convert.ToDecimal(plan["save_amt"], CultureInfo.InvariantCulture));
            c.SetOut("send_amt", plan == null ? c.M("send_amt") : Convert.ToDecimal(plan["send_amt"] ?? 0m, CultureInfo.InvariantCulture));
            return plan == null ? "" : Convert.ToString(plan["flow_id"], CultureInfo.InvariantCulture);
        };

        m["UpdateComFlag"] = c => _db.Exec("update t_rm_vip_info set com_flag='1', modify_date=@p1 where card_id=@p0", c.Str("cardId"), DateTime.Now) > 0;   // the card is issued

        // batches of an item at a store location, earliest expiry first; blEmpty: batches without stock too
        m["GetItemBarCodeInfoValidDate"] = c =>
        {
            var dt = _db.Query(@"select b.item_no, b.item_barcode, i.item_name, i.unit_no, i.item_size, b.produce_date, b.valid_date, @p2 as branch_no, 0.0 as stock_qty
                from t_bd_item_batch b join t_bd_item_info i on i.item_no=b.item_no
                where b.item_no=@p0 and (@p1='' or b.item_barcode=@p1) and b.valid_date is not null order by b.valid_date, b.item_barcode", c.Str("itemNo"), c.Str("itemBarCode"), c.Str("branchNo"));
            foreach (DataRow r in dt.Rows)
            {
                r["stock_qty"] = _more.Stock(c.Str("branchNo"), (string)r["item_no"], (string)r["item_barcode"]);
                if (r["produce_date"] is DBNull) r["produce_date"] = r["valid_date"];   // the POS reads both as dates
            }
            if (!c.B("blEmpty")) foreach (var r in dt.Rows.Cast<DataRow>().Where(r => (decimal)r["stock_qty"] <= 0).ToList()) dt.Rows.Remove(r);
            dt.AcceptChanges();
            return dt;
        };

        // online points orders: the lines still to hand over (item_no may be the item's code or a barcode)
        m["OLScoreItembarcode"] = c => _db.Query(@"select o.flow_no, o.flow_id, o.item_no, i.item_name, i.unit_no, o.item_barcode, o.sale_qnty, o.score, o.card_id
            from t_rm_olscore_order o left join t_bd_item_info i on i.item_no=o.item_no
            where o.flow_no=@p0 and o.status='0' and (@p1='' or o.item_no=@p1 or o.item_barcode=@p1 or exists(select 1 from t_bd_item_barcode x where x.item_no=o.item_no and x.item_barcode=@p1))
            order by o.flow_id", c.Str("oLScoreFlowNo"), c.Str("item_no"));
        // handing them over (isSend) takes the goods off the branch's stock and the points off the card; false puts them back
        m["OLScoreUpdateStock"] = c =>
        {
            var dt = c.Table("dt");
            if (dt == null || dt.Rows.Count == 0) return false;
            bool send = c.B("isSend");
            string branch = c.Str("branchNo");
            return _db.Tx(() =>
            {
                int n = 0;
                foreach (DataRow r in dt.Rows)
                {
                    var line = _db.Row("select rowid as id, item_no, sale_qnty, branch_no from t_rm_olscore_order where flow_no=@p0 and item_no=@p1 and status=@p2 and (@p3='' or flow_id=@p3) limit 1",
                        Txt(r, "flow_no"), Txt(r, "item_no"), send ? "0" : "1", Txt(r, "flow_id"));
                    if (line == null) continue;
                    string at = send ? branch : line["branch_no"] as string ?? branch;
                    Move(at, (string)line["item_no"], send ? -Convert.ToDecimal(line["sale_qnty"] ?? 0m) : Convert.ToDecimal(line["sale_qnty"] ?? 0m));
                    _db.Exec("update t_rm_olscore_order set status=@p1, branch_no=@p2, oper_id=@p3, send_date=@p4 where rowid=@p0",
                        line["id"], send ? "1" : "0", send ? branch : null, send ? c.Str("operId") : null, send ? DateTime.Now : null);
                    n++;
                }
                if (n == 0) return false;
                if (!Points(c.Str("card_id"), send ? c.M("adAcc") : -c.M("adAcc"))) throw new SoapFault("会员积分不足");
                return true;
            });
        };

        // rentals (物品租赁): what a branch can still lend, the open lendings of a sheet, and lending
        m["GetRentProject"] = c => _db.Query(@"select row_number() over(order by i.trans_no) as rn, i.trans_no, i.trans_name, '0' as num,
                ifnull(i.qty,0)-ifnull((select sum(f.sale_qty) from t_is_lend_flow f where f.trans_no=i.trans_no and f.branch_no=@p0 and f.status='0'),0) as qty,
                cast(ifnull(i.cost_amt,0) as text) as cost_price, '0' as cost_amt, cast(ifnull(i.rent_amt,0) as text) as rent_price, '0' as rent_amt, '0' as amt
            from t_is_lend_info i where ifnull(i.branch_no,'') in ('',@p0,substr(@p0,1,4)) order by i.trans_no", c.Str("branchNo"));
        m["GetRentProjectByFlowNo"] = c => _db.Query(@"select row_number() over(order by f.trans_no) as rn, f.trans_no, i.trans_name, f.sale_qty, f.cost_price, f.cost_amt, f.flow_no
            from t_is_lend_flow f left join (select distinct trans_no, trans_name from t_is_lend_info) i on i.trans_no=f.trans_no
            where f.status='0' and (@p0='' or f.flow_no=@p0) and (@p1='' or f.c_name in (select vip_name from t_rm_vip_info where card_no=@p1))
            order by f.trans_no", c.Str("flowNo"), c.Str("card_no"));
        // the rent (LRT) and the deposit (LCA) of each item go to the pay flow; a sheet sent again is not written twice
        m["SaveRentProjectFlow"] = c =>
        {
            var list = c.Objs("list");
            string branch = c.Str("branchNo"), flowNo = c.Str("flowNo");
            if (list.Count == 0) return false;
            return _db.Tx(() =>
            {
                if (_db.Long("select count(1) from t_is_lend_flow where flow_no=@p0 and branch_no=@p1", flowNo, branch) > 0) return true;
                int id = 0;
                foreach (var o in list)
                {
                    string trans = o.GetValueOrDefault("trans_no") ?? "";
                    decimal free = _db.Dec(@"select ifnull(sum(qty),0)-ifnull((select sum(sale_qty) from t_is_lend_flow where trans_no=@p0 and branch_no=@p1 and status='0'),0)
                        from t_is_lend_info where trans_no=@p0 and ifnull(branch_no,'') in ('',@p1,substr(@p1,1,4))", trans, branch);
                    if (D(o, "sale_qty") <= 0 || D(o, "sale_qty") > free) throw new SoapFault("租赁数量超过可租数量：" + trans);
                    foreach (var (way, amt) in new[] { ("LRT", D(o, "rent_amt")), ("LCA", D(o, "cost_amt")) })
                        if (amt > 0)
                            _db.Exec(@"insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,sale_man,cashier_no,com_flag)
                                values(@p0,@p1,@p2,@p3,@p4,@p5,'A',@p5,1,@p3,@p6,@p7,@p8,@p9,@p7,'1')", flowNo, ++id, c.Str("cardId"), amt, branch, way, DateTime.Now, c.Str("cashierNo"), c.Str("memo"), c.Str("saleId"));
                    _db.Exec(@"insert into t_is_lend_flow(flow_no,branch_no,status,trans_no,c_name,c_address,c_tel,memo,oper_date,oper_id,sale_qty,rent_price,rent_amt,cost_price,cost_amt,com_flag)
                        values(@p0,@p1,'0',@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,'1')", o.GetValueOrDefault("flow_no") ?? flowNo, branch, trans, o.GetValueOrDefault("c_name"),
                        o.GetValueOrDefault("c_address"), o.GetValueOrDefault("c_tel"), o.GetValueOrDefault("memo"), DateTime.Now, o.GetValueOrDefault("oper_id") ?? c.Str("cashierNo"),
                        D(o, "sale_qty"), D(o, "rent_price"), D(o, "rent_amt"), D(o, "cost_price"), D(o, "cost_amt"));
                }
                return true;
            });
        };

        // value-added services (增值服务) of a service type, and their sale: one pay flow and the lines sold
        m["GetVASProject"] = c => _db.Query(@"select trans_no as Trans_no, trans_name as Trans_name, df_price as Df_Price, '0' as num, '0' as amt, '付款' as pay,
                row_number() over(order by trans_no) as rn
            from t_is_payment_detail where upper(pay_way)=upper(@p0) and ifnull(branch_no,'') in ('',@p1,substr(@p1,1,4)) order by trans_no", c.Str("payWay"), c.Str("branchNo"));
        m["SaveVASProjectFlow"] = c =>
        {
            var list = c.Objs("list");
            string branch = c.Str("branchNo"), flowNo = c.Str("flowNo");
            if (list.Count == 0 || flowNo == "") return false;
            return _db.Tx(() =>
            {
                if (_db.Long("select count(1) from t_rm_payflow_is where flow_no=@p0 and branch_no=@p1", flowNo, branch) > 0) return true;
                decimal amt = decimal.TryParse(c.Str("payAmt"), NumberStyles.Any, CultureInfo.InvariantCulture, out var a) ? a : list.Sum(o => D(o, "price") * D(o, "sale_qty"));
                _db.Exec(@"insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,sale_man,pay_flag,com_flag)
                    values(@p0,1,@p1,@p2,@p3,@p4,'A',@p4,1,@p2,@p5,@p6,@p7,@p8,'1','1')", flowNo, c.Str("cardId"), amt, branch, c.Str("payType"), DateTime.Now, c.Str("cashierNo"), c.Str("memo") + "(增值服务)", c.Str("saleId"));
                foreach (var o in list)
                    _db.Exec(@"insert into t_rm_payflow_is(flow_no,branch_no,trans_no,c_name,c_tel,c_address,memo,oper_date,pay_way,oper_id,sale_qty,price,com_flag)
                        values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,'1')", flowNo, branch, o.GetValueOrDefault("trans_no"), o.GetValueOrDefault("c_name"), o.GetValueOrDefault("c_tel"),
                        o.GetValueOrDefault("C_address"), o.GetValueOrDefault("memo"), DateTime.Now, o.GetValueOrDefault("pay_way") ?? c.Str("payType"), o.GetValueOrDefault("oper_id") ?? c.Str("cashierNo"),
                        D(o, "sale_qty"), D(o, "price"));
                return true;
            });
        };
    }
}
