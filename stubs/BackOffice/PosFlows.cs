// PosService.asmx: sale and pay flows looked up again, held (PDJ) sales and small lookups.
// The sales are the ones the back office holds (t_rm_saleflow / t_rm_payflow, as PosSale reads them; returns carry the
// original flow in memo); pre-sale orders are t_rm_pdj_saleflow, rentals t_is_lend_flow (PosGoods).
using System.Data;

namespace BackOffice;

public class PosFlows
{
    readonly Db _db;
    public PosFlows(Db db) { _db = db; }

    const string SaleCols = @"a.*, b.item_name, b.item_subno, b.unit_no, b.item_size, b.item_clsno, b.item_brand, b.combine_sta, b.measure_flag as measure_type, b.item_stock, b.stock_type";

    DataTable Sales(string where, params object[] a) =>
        _db.Query("t_rm_saleflow", $"select {SaleCols} from t_rm_saleflow a left join t_bd_item_info b on b.item_no=a.item_no where {where} order by a.flow_no, a.flow_id", a);

    /// <summary>The sheets of a list parameter as @p{from}.. placeholders ("null" when empty) and their values.</summary>
    static (string In, object[] Vals) Nos(Call c, string name, int from)
    {
        var nos = c.List(name).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => (object)x.Trim()).Distinct().ToArray();
        return (nos.Length == 0 ? "null" : PosGift.In(from, nos.Length), nos);
    }

    /// <summary>A returned rental item (租赁归还): the deposit paid back as a return pay flow, the lending closed.</summary>
    bool LendReturn(Call c)
    {
        string flow = c.Str("flowNo"), oldFlow = c.Str("oldFlowNo"), trans = c.Str("transNo"), branch = c.Str("branchNo");
        return _db.Tx(() =>
        {
            if (flow != "" && _db.Long("select count(1) from t_rm_payflow where flow_no=@p0 and branch_no=@p1", flow, branch) > 0) return true;   // sent again
            if (flow == "" || _db.Long("select count(1) from t_is_lend_flow where flow_no=@p0 and trans_no=@p1 and status='0'", oldFlow, trans) == 0) return false;
            decimal.TryParse(c.Str("payAmt"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal amt);
            _db.Exec(@"insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,sale_man,cashier_no,com_flag)
                values(@p0,1,@p1,@p2,@p3,@p4,'B',@p4,1,@p2,@p5,@p6,@p7,@p8,@p6,'1')", flow, c.Str("cardId"), amt, branch, c.Str("payType"), DateTime.Now, c.Str("cashierNo"), c.Str("memo"), c.Str("saleId"));
            _db.Exec("update t_is_lend_flow set status='1' where flow_no=@p0 and trans_no=@p1 and status='0'", oldFlow, trans);
            return true;
        });
    }

    public void Register(Dictionary<string, Handler> m)
    {
        // member special prices: what was bought on the sheets now valid for the card's type (all cards: the sheet's total limit counts them all)
        m["GetOldSaleFlowNew"] = c => _db.Query(@"select f.sheet_no, f.card_id, f.item_no, f.qty, f.sale_date from t_rm_vip_speprice_saleflow f join t_rm_vip_speprice_master m on m.sheet_no=f.sheet_no
                where (m.vip_type=@p0 or m.vip_type='ALL') and date('now','localtime') between date(m.begin_date) and date(m.end_date) order by f.sale_date", c.Str("vipType"));
        // what the receipt was paid, change left out (PosDal.GetSheetAllPayAmt asks when its own sale.db has none)
        m["GetSaleFlowByAmount"] = c => _db.Dec("select ifnull(sum(pay_amount),0) from t_rm_payflow where flow_no=@p0 and pay_way<>'CHG'", c.Str("flowNo"));
        // a KeZhi member's sales (for storing goods): the typed mobile, card id or card number
        m["GetSaleFlowByKZVips"] = c => Sales(@"(@p0='' or a.branch_no=@p0) and (a.card_id=@p1 or a.card_no=@p1 or a.card_id in (select card_id from t_rm_vip_info where mobile=@p1 or card_no=@p1))
                and a.oper_date>=@p2 and a.oper_date<date(@p3,'+1 day')", c.Str("branch_no"), c.Str("mobile"), c.Str("startDate"), c.Str("endDate"));
        m["GetSaleFlowGatherWeb"] = c => _db.Query("select item_no, sum(sale_qnty) as sale_qnty, sum(sale_money) as sale_money from t_rm_saleflow where (@p0='' or branch_no=@p0) and flow_no=upper(@p1) group by item_no",
            c.Str("branchNo"), c.Str("flowNo"));
        // the whole back office's net sales and number of receipts over the days (either order of the two dates)
        m["GetHistorySaleAmtAndSaleCount"] = c => _db.Query(@"select ifnull(sum(case when sell_way='B' then -sale_money else sale_money end),0) as saleamt, count(distinct flow_no) as salecount
                from t_rm_saleflow where oper_date>=min(@p0,@p1) and oper_date<date(max(@p0,@p1),'+1 day')", c.Str("startDate"), c.Str("endDate"));
        m["GetPayFlowDetails"] = c => _db.Query("t_rm_payflow", @"select a.*, p.pay_name from t_rm_payflow a left join t_bd_payment_info p on p.pay_way=a.pay_way
                where (@p0='' or a.branch_no=@p0) and a.flow_no=@p1 order by a.flow_id", new object[] { c.Str("branchNo"), c.Str("flowNo") });
        // an online payment's trade number already booked (the POS keeps it in memo or other1)
        m["IsExistEvmetorPayFlowNo"] = c => c.Str("value").Trim() != ""
            && _db.Long("select count(1) from t_rm_payflow where memo like '%'||@p0||'%' or other1 like '%'||@p0||'%'", c.Str("value").Trim()) > 0;
        // the serial was sold (on the source receipt when one is given) and not returned since
        m["IsExistItemSnForReturn"] = c => _db.Long(@"select (select count(1) from t_rm_saleflow where item_no=@p0 and item_sn=@p1 and sell_way<>'B' and (@p2='' or flow_no=@p2))
                - (select count(1) from t_rm_saleflow where item_no=@p0 and item_sn=@p1 and sell_way='B' and (@p2='' or memo=@p2))", c.Str("itemNo"), c.Str("snNo"), c.Str("returnSrcFlowNo")) > 0;
        // a face-pay id (WeChat or Alipay) bound to another member (face_id, as GetCardIdByJsfID reads it)
        m["IsExistJsfID"] = c => _db.Long("select count(1) from t_rm_vip_info where ifnull(face_id,'')<>'' and face_id in (@p0,@p1) and card_id<>@p2",
            c.Str("wx_id").Trim(), c.Str("ali_id").Trim(), c.Str("card_id").Trim()) > 0;
        // a tour record sheet that has sales on it
        m["IsConsume"] = c => _db.Long("select (select count(1) from t_rm_saleflow where record_no=@p0) + (select count(1) from t_rm_payflow where record_no=@p0)", c.Str("record_no")) > 0;

        // pre-sale orders (预售单): open ones of the branch (branch_no comes as '0001%') in the dates, by order, flow, card or mobile
        m["GetPdjSaleflow"] = c => _db.Query(@"select f.flow_id, f.voucher_no, f.card_id, i.item_name, f.item_no, f.sale_qnty, f.sale_price,
                case f.is_saleprice when '1' then '是' else '否' end as is_saleprice, case f.is_giv when '1' then '是' else '否' end as is_giv, f.sale_man, f.flow_no, f.sell_way, f.oper_date
                from t_rm_pdj_saleflow f left join t_bd_item_info i on i.item_no=f.item_no
                where f.flag='0' and f.branch_no like @p0 and f.oper_date>=@p2 and f.oper_date<=@p3
                and (@p1='' or f.voucher_no=@p1 or f.flow_no=@p1 or f.card_id=@p1 or f.card_id in (select card_id from t_rm_vip_info where mobile=@p1 or card_no=@p1))
                order by f.oper_date desc, f.voucher_no, f.flow_id", c.Str("branch_no"), c.Str("number"), c.T("beginDate"), c.T("endDate"));
        m["DelPdjSaleflow"] = c =>
        {
            var (inList, nos) = Nos(c, "voucherNoList", 0);
            return _db.Exec($"delete from t_rm_pdj_saleflow where flag='0' and voucher_no in ({inList})", nos);
        };

        // stored goods of the receipt that were returned (returns against it, of items it stored)
        m["GetPosLuggageJTHByFlowNo"] = c => _db.Query(@"select a.flow_no, a.memo as src_flow_no, a.item_no, a.item_barcode, a.sale_qnty as limit_qty, a.sale_price from t_rm_saleflow a
                where a.sell_way='B' and a.memo=@p0 and exists (select 1 from t_rm_luggage l where l.flow_no=@p0 and l.item_no=a.item_no) order by a.flow_no, a.flow_id", c.Str("flow_no"));
        // "1" once the back office has taken Alipay / WeChat payments, as the POS guesses offline from its pay logs
        m["GetPayMethodValidity"] = c => _db.Long(@"select count(1) from t_rm_payflow a left join t_bd_payment_info p on p.pay_way=a.pay_way
                where a.pay_way in ('ZFB','WXF') or p.pay_name like '%支付宝%' or p.pay_name like '%微信%'") > 0 ? "1" : "0";
        m["LendReturn"] = c => LendReturn(c);
    }
}
