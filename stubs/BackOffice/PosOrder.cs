// PosService.asmx, customer (cake) orders and deposits: an order is the DataSet the POS sends
// (t_rm_cusorder, t_rm_saleflow, t_rm_payflow); its lines and payments also go into the back
// office's sales, and pick-up, cancel and return change its status
// ('0' open, '1' picked up, '2' cancelled, '3' returned). Deposits are t_rm_salespe_info rows
// (pay_flag '0' open, '1' used, '2' paid back).
using System.Data;

namespace BackOffice;

public class PosOrder
{
    readonly Db _db;
    public PosOrder(Db db) { _db = db; }

    static object V(DataRow r, string col) => r.Table.Columns.Contains(col) && r[col] is not DBNull ? r[col] : null;

    /// <summary>Copies the columns a DataTable shares with a sales table into it.</summary>
    public static void Store(Db db, DataTable dt, string table)
    {
        if (dt == null) return;
        var have = db.Query($"select * from {table} where 0=1").Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var cols = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(have.Contains).ToList();
        if (cols.Count == 0) return;
        foreach (DataRow r in dt.Rows)
        {
            if (table == "t_rm_saleflow") db.Exec("delete from t_rm_saleflow where flow_no=@p0 and flow_id=@p1", V(r, "flow_no"), V(r, "flow_id"));
            if (table == "t_rm_payflow") db.Exec("delete from t_rm_payflow where flow_no=@p0 and flow_id=@p1 and pay_way=@p2", V(r, "flow_no"), V(r, "flow_id"), V(r, "pay_way"));
            db.Exec($"insert into {table}({string.Join(",", cols)}) values({string.Join(",", cols.Select((c, i) => "@p" + i))})", cols.Select(c => V(r, c)).ToArray());
        }
    }

    static string Xml(DataSet ds)
    {
        var sw = new StringWriter();
        ds.WriteXml(sw, XmlWriteMode.WriteSchema);
        return sw.ToString();
    }

    bool SaveOrder(DataSet ds, bool amountOnly)
    {
        var order = ds?.Tables["t_rm_cusorder"];
        if (order == null || order.Rows.Count == 0) return false;
        var o = order.Rows[0];
        // the POS sends its t_rm_cusorder object (CusNo, CusOrdAmt, OrdDate ...); the order's number is on its lines
        var line = new[] { "t_rm_payflow", "t_rm_saleflow" }.Select(t => ds.Tables[t]).FirstOrDefault(t => t != null && t.Rows.Count > 0)?.Rows[0];
        foreach (var (col, from) in new[] { ("flow_no", "order_flow_no"), ("cust_no", "CusNo"), ("cust_name", "CusName"), ("cust_tel", "CusTel"), ("cust_addr", "CusAddr"),
                     ("order_amt", "CusOrdAmt"), ("sale_amt", "SaleAmount"), ("out_date", "OrdDate"), ("memo", "Memo"), ("oldTradeNo", "TradeNo") })
        {
            if (!order.Columns.Contains(col)) order.Columns.Add(col, order.Columns.Contains(from) ? order.Columns[from].DataType : typeof(string));
            if (o[col] is DBNull or "") o[col] = V(o, from) ?? (col == "flow_no" && line != null ? V(line, "flow_no") : null) ?? DBNull.Value;
        }
        string flow = V(o, "flow_no") as string ?? V(o, "sheet_no") as string ?? "";
        if (flow == "") return false;
        return _db.Tx(() =>
        {
            var pay = ds.Tables["t_rm_payflow"];
            var p0 = pay != null && pay.Rows.Count > 0 ? pay.Rows[0] : null;
            if (!amountOnly || _db.Long("select count(1) from bo_cus_order where flow_no=@p0", flow) == 0)
            {
                _db.Exec("delete from bo_cus_order where flow_no=@p0", flow);
                _db.Exec("insert into bo_cus_order(flow_no,branch_no,status,order_amt,out_date,pay_way,pay_card,oper_id,data,oper_date) values(@p0,@p1,'0',@p2,@p3,@p4,@p5,@p6,@p7,@p8)",
                    flow, V(o, "branch_no") ?? (p0 == null ? null : V(p0, "branch_no")), V(o, "order_amt") ?? V(o, "sale_amt") ?? 0m, V(o, "out_date"),
                    p0 == null ? null : V(p0, "pay_way"), p0 == null ? null : V(p0, "pay_card"), V(o, "oper_id"), Xml(ds), DateTime.Now);
            }
            else
            {
                // a further payment on the order: its DataSet keeps the new payment rows too
                var old = new DataSet();
                old.ReadXml(new StringReader(_db.Str("select data from bo_cus_order where flow_no=@p0", flow)));
                if (pay != null && old.Tables.Contains("t_rm_payflow")) old.Tables["t_rm_payflow"].Merge(pay, false, MissingSchemaAction.Ignore);
                _db.Exec("update bo_cus_order set data=@p1 where flow_no=@p0", flow, Xml(old));
            }
            Store(_db, ds.Tables["t_rm_saleflow"], "t_rm_saleflow");
            Store(_db, pay, "t_rm_payflow");
            return true;
        });
    }

    bool SetStatus(string oldFlow, string status, string newFlow, object outDate = null) =>
        _db.Exec("update bo_cus_order set status=@p1, new_flow_no=@p2, out_date=ifnull(@p3,out_date) where flow_no=@p0 and status='0'", oldFlow, status, newFlow, outDate) > 0;

    public void Register(Dictionary<string, Handler> m)
    {
        m["SavePosCusOrder"] = c => SaveOrder(c.Set("ds"), false);
        m["SavePosCusAmt"] = c => SaveOrder(c.Set("ds"), true);
        m["GetPosCusOrder"] = c =>
        {
            // one row per order line with the order's head columns, as FrmCusOrderDetail shows them
            var result = new DataTable("t_rm_cusorder");
            // the columns FrmCusOrderDetail reads are there even when no order is open
            foreach (var col in new[] { "flow_no", "flow_id", "item_name", "pay_way", "pay_card", "card_id", "card_no", "cust_no", "cust_name", "cust_addr", "cust_tel", "order_amt", "out_date", "oldTradeNo", "oper_date",
                         "item_barcode", "item_stock", "stock_type", "source_price", "sale_price", "sale_qnty", "sale_money", "sale_man", "item_no", "branch_no", "Sheet_flag_text" })
                result.Columns.Add(col);
            foreach (DataRow h in _db.Query("select flow_no,status,data from bo_cus_order where (branch_no=@p1 or ifnull(branch_no,'')='') and status='0' and (@p0='' or flow_no like '%'||@p0||'%' or data like '%'||@p0||'%') order by oper_date desc",
                         c.Str("flow_no"), c.Str("branchNo")).Rows)
            {
                var ds = new DataSet();
                ds.ReadXml(new StringReader((string)h["data"]));
                var head = ds.Tables["t_rm_cusorder"].Rows[0];
                var lines = ds.Tables.Contains("t_rm_saleflow") && ds.Tables["t_rm_saleflow"].Rows.Count > 0 ? ds.Tables["t_rm_saleflow"].Rows.Cast<DataRow>().ToList() : new List<DataRow> { null };
                var pay = ds.Tables.Contains("t_rm_payflow") && ds.Tables["t_rm_payflow"].Rows.Count > 0 ? ds.Tables["t_rm_payflow"].Rows[0] : null;
                foreach (var line in lines)
                {
                    var r = result.NewRow();
                    void Put(string col, object v) { if (!result.Columns.Contains(col)) result.Columns.Add(col); r[col] = v ?? DBNull.Value; }
                    foreach (DataColumn col in head.Table.Columns) Put(col.ColumnName, V(head, col.ColumnName));
                    if (line != null) foreach (DataColumn col in line.Table.Columns) if (!head.Table.Columns.Contains(col.ColumnName) || col.ColumnName == "flow_id") Put(col.ColumnName, V(line, col.ColumnName));
                    if (line != null && line.Table.Columns.Contains("item_saleflag")) Put("sale_flag", V(line, "item_saleflag"));   // the POS's line object names it so
                    if (line != null && (!result.Columns.Contains("item_name") || r["item_name"] is DBNull))
                        Put("item_name", _db.Str("select item_name from t_bd_item_info where item_no=@p0", V(line, "item_no")));
                    foreach (var col in new[] { "pay_way", "pay_card", "card_id", "card_no" }) if (!result.Columns.Contains(col) || r[col] is DBNull) Put(col, pay == null ? null : V(pay, col));
                    foreach (var col in new[] { "cust_no", "cust_name", "cust_addr", "cust_tel", "order_amt", "out_date", "oldTradeNo", "oper_date", "item_barcode", "item_stock", "stock_type", "source_price", "sale_price", "sale_qnty", "sale_money", "sale_man", "item_no", "branch_no" })
                        if (!result.Columns.Contains(col)) Put(col, null);
                    Put("Sheet_flag_text", "线下订单");   // 订单来源: orders taken at a till
                    result.Rows.Add(r);
                }
            }
            return result;
        };
        m["UpdateCusOrder"] = c => SetStatus(c.Str("oldFlowNo"), "1", c.Str("newFlowNo"), c.T("outDate"));
        m["UpdateCusOrderForCancel"] = c => SetStatus(c.Str("oldFlowNo"), "2", c.Str("newFlowNo"), c.T("outDate"));
        m["ReturnPosCusOrder"] = c => SetStatus(c.Str("oldFlowNo"), "3", c.Str("newFlowNo"));
        m["ReturnPosCusOrderWithPayWay"] = c =>
        {
            c.SetOut("payWay", _db.Str("select ifnull(pay_way,'') from bo_cus_order where flow_no=@p0", c.Str("oldFlowNo")));
            return SetStatus(c.Str("oldFlowNo"), "3", c.Str("newFlowNo"));
        };

        // deposits
        m["SaveDepositCollect"] = c => _db.Tx(() =>
        {
            var s = c.Obj("salespe");
            string flow = s.GetValueOrDefault("flow_no") ?? "";
            if (flow == "") return false;
            if (s.GetValueOrDefault("pay_way") == "RDJ")   // paying a deposit back
            {
                if (_db.Exec("update t_rm_salespe_info set pay_flag='2', pay_oper=@p1, pay_date=@p2 where flow_no=@p0 and pay_flag='0'", flow, s.GetValueOrDefault("oper_id"), DateTime.Now) == 0) return false;
            }
            else
            {
                if (_db.Long("select count(1) from t_rm_salespe_info where flow_no=@p0", flow) > 0) return false;
                string[] cols = { "flow_no", "branch_no", "temp_cust_no", "cust_name", "cust_man", "cust_addr", "cust_tel", "cust_other1", "cust_other2", "sale_amt", "pay_way", "oper_id", "oper_date", "com_flag" };
                _db.Exec($"insert into t_rm_salespe_info({string.Join(",", cols)},pay_flag) values({string.Join(",", cols.Select((x, i) => "@p" + i))},'0')",
                    cols.Select(k => (object)(k == "oper_date" ? Db.Now() : s.GetValueOrDefault(k))).ToArray());
            }
            Store(_db, c.Table("dt"), "t_rm_payflow");
            return true;
        });
        // a keyword of the number, customer number, name or phone (FrmDepositQuery's hint); as its grid reads it, with the
        // amount paid back (ret_amt) and the collecting payment's rdm_no
        m["GetDepositQuery"] = c => _db.Query(@"select flow_no,branch_no,temp_cust_no,cust_name,cust_man,cust_addr,cust_tel,cust_other1,cust_other2,sale_amt,pay_way,oper_id,oper_date,pay_flag,pay_no,pay_amt,pay_oper,pay_date,
                case pay_flag when '2' then sale_amt else 0 end as ret_amt, (select p.rdm_no from t_rm_payflow p where p.flow_no=s.flow_no limit 1) as rdm_no
                from t_rm_salespe_info s where branch_no=@p0 and (flow_no like '%'||@p1||'%' or temp_cust_no like '%'||@p1||'%' or cust_name like '%'||@p1||'%' or cust_tel like '%'||@p1||'%') and (@p2<>'DJ' or pay_flag='0') order by oper_date desc", c.Str("branch_no"), c.Str("flow_no"), c.Str("state"));
        m["UpdateDepositStatus"] = c => _db.Exec("update t_rm_salespe_info set pay_flag='1', pay_no=@p1, pay_amt=@p2, pay_oper=@p3, pay_date=@p4 where flow_no=@p0 and pay_flag='0'",
            c.Str("sheetno"), c.Str("payno"), c.M("payamount"), c.Str("operid"), DateTime.Now) > 0;
        m["IsMorePayToOrder"] = c => _db.Long("select count(1) from t_rm_payflow where flow_no=@p0", c.Str("flow_no")) > 1;
    }
}
