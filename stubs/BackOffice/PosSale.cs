// PosService.asmx, the sales the back office holds (t_rm_saleflow / t_rm_payflow: what reached it
// with orders and deposits and whatever the uploader put there) for returns against a receipt, bill
// and member look-ups, and item look-ups from the master data.
using System.Data;

namespace BackOffice;

public class PosSale
{
    readonly Db _db;
    public PosSale(Db db) { _db = db; }

    const string SaleCols = @"a.*, b.item_name, b.item_subno, b.unit_no, b.item_size, b.item_clsno, b.item_brand, b.combine_sta, b.measure_flag as measure_type, b.item_stock, b.stock_type";

    DataTable Sales(string where, params object[] a) =>
        _db.Query("t_rm_saleflow", $"select {SaleCols} from t_rm_saleflow a left join t_bd_item_info b on b.item_no=a.item_no where {where} order by a.flow_no, a.flow_id", a);

    DataTable Pays(string where, params object[] a) =>
        _db.Query("t_rm_payflow", $"select a.*, p.pay_name from t_rm_payflow a left join t_bd_payment_info p on p.pay_way=a.pay_way where {where} order by a.flow_no, a.flow_id", a);

    const string ByFlow = "(@p0='' or a.branch_no=@p0) and a.flow_no=@p1";

    /// <summary>Names of the codes in a list ('a','b' or a,b), joined by ','.</summary>
    public static string Names(Db db, string col, string table, string key, string items)
    {
        var nos = (items ?? "").Split(',').Select(x => x.Trim().Trim('\'')).Where(x => x != "").ToArray();
        if (nos.Length == 0) return "";
        return string.Join(",", db.Query("Table", $"select {col} from {table} where {key} in ({string.Join(",", nos.Select((x, i) => "@p" + i))})", nos).Rows.Cast<DataRow>().Select(r => r[0]));
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["GetListSaleFlow"] = c => Sales(ByFlow, c.Str("storeNo"), c.Str("flowNo"));
        m["GetListPayFlow"] = c => Pays(ByFlow, c.Str("storeNo"), c.Str("flowNo"));
        m["GetPayFlow"] = c => Pays("a.flow_no=@p0", c.Str("flowNO"));
        m["GetSaleFlowByFlow"] = c => Sales("a.flow_no=@p0", c.Str("flow_no"));
        m["GetSaleFlowInfo"] = c => Sales(ByFlow, c.Str("branchNo"), c.Str("flowNo"));
        m["GetListRetSaleFlow"] = c => Sales(ByFlow + " and a.sell_way='B'", c.Str("storeNo"), c.Str("flowNo"));
        m["GetReturnPay"] = c => Pays(ByFlow, c.Str("branchNo"), c.Str("flowNo"));
        m["GetReturnSaleFlow"] = c => Sales(ByFlow, c.Str("branchNo"), c.Str("flowNo"));
        // lines of a receipt with what has already been returned against it (returns carry the original flow in memo)
        m["GetSaleReturnList"] = c => _db.Query("t_rm_saleflow", $@"select {SaleCols}, ifnull((select sum(r.sale_qnty) from t_rm_saleflow r where r.sell_way='B' and r.memo=a.flow_no and r.item_no=a.item_no),0) as ret_qnty
                from t_rm_saleflow a left join t_bd_item_info b on b.item_no=a.item_no where {ByFlow} and a.sell_way<>'B' order by a.flow_id", new object[] { c.Str("storeNo"), c.Str("flowNo") });
        m["GetSaleReturnedList"] = c => Sales("(@p0='' or a.branch_no=@p0) and a.sell_way='B' and a.memo=@p1", c.Str("storeNo"), c.Str("flowNo"));
        m["ExistPayFlowno"] = c => _db.Long("select count(1) from t_rm_payflow where flow_no=@p0 and (@p1='' or pay_way=@p1)", c.Str("flow_no"), c.Str("pay_way")) > 0;
        m["GetVipLastFlow"] = c => Sales("a.flow_no=(select max(flow_no) from t_rm_saleflow where card_id=@p0)", c.Str("cardID"));
        m["GetVipUsualGoods"] = c => _db.Query("select a.item_no, b.item_name, sum(a.sale_qnty) as sale_qnty, count(distinct a.flow_no) as sale_count from t_rm_saleflow a left join t_bd_item_info b on b.item_no=a.item_no where a.card_id=@p0 group by a.item_no, b.item_name order by sale_count desc limit 20", c.Str("cardID"));
        m["GetVipUsualBrand"] = c => _db.Query("select b.item_brand, b.item_brandname, sum(a.sale_qnty) as sale_qnty, count(distinct a.flow_no) as sale_count from t_rm_saleflow a join t_bd_item_info b on b.item_no=a.item_no where a.card_id=@p0 group by b.item_brand, b.item_brandname order by sale_count desc limit 20", c.Str("cardID"));
        m["GetSaleFlowByVips"] = c => Sales("(@p0='' or a.branch_no=@p0) and a.card_id=@p1 and a.oper_date>=@p2 and a.oper_date<date(@p3,'+1 day')", c.Str("branch_no"), c.Str("card_id"), c.Str("startDate"), c.Str("endDate"));
        // the item's net sold quantity at the branch today
        m["GetItemDaysum"] = c => _db.Dec("select ifnull(sum(case when sell_way='B' then -sale_qnty else sale_qnty end),0) from t_rm_saleflow where branch_no=@p0 and item_no=@p1 and date(oper_date)=date('now','localtime')", c.Str("branchNo"), c.Str("itemNo"));
        m["GetItemBarCodeInfo"] = c => _db.Query("select a.item_no, b.item_barcode, a.item_name, a.unit_no, a.item_size, ifnull(p.sale_price,a.sale_price) as sale_price, ifnull(p.vip_price,a.vip_price) as vip_price, @p2 as branch_no from t_bd_item_info a left join t_bd_item_barcode b on b.item_no=a.item_no left join t_pc_branch_price p on p.item_no=a.item_no and p.branch_no=@p2 where (@p0='' or a.item_no=@p0) and (@p1='' or b.item_barcode like @p1||'%')",
            c.Str("itemNo"), c.Str("itemBarCode"), c.Str("branchNo"));
        m["GetItemNames"] = c => Names(_db, "item_name", "t_bd_item_info", "item_no", c.Str("items"));
        m["GetItemClassNames"] = c => Names(_db, "item_clsname", "t_bd_item_cls", "item_clsno", c.Str("items"));
        m["GetItemBrandNames"] = c => Names(_db, "item_brandname", "t_bd_item_brand", "item_brand", c.Str("items"));
        // best sellers of the last days from the sales held here
        m["UpdateCXItem"] = c => _db.Query("select a.item_no, b.item_name, '' as memo from t_rm_saleflow a join t_bd_item_info b on b.item_no=a.item_no where a.oper_date>=date('now','-30 day') and a.sell_way<>'B' group by a.item_no, b.item_name order by sum(a.sale_qnty) desc limit 20");
        m["GetCXItem"] = c => _db.Query($"select a.item_no, b.item_name, sum(a.sale_qnty) as sale_qnty from t_rm_saleflow a join t_bd_item_info b on b.item_no=a.item_no where a.branch_no=@p0 and a.oper_date>=date('now','-{Math.Max(1, c.I("days"))} day') and a.sell_way<>'B' group by a.item_no, b.item_name order by sale_qnty desc limit {Math.Max(1, c.I("topN"))}", c.Str("branchNo"));
    }
}
