// Stands in for the 店播 (store-play) cloud API the POS's 店播券 windows (FrmStorePlayPay, FrmStorePlayPayNew,
// through StorePlayFaceMarager) call at {storeplaybaseurl}/api/external/coupon/…, POST:
// - synchro/faceId, form faceId=…: a synchro record of the member with that face (its id and the member's
//   device go back with use) and the member's unused coupons;
// - use, JSON {id, deviceId, couponRecordIdList, itemList}: uses the coupons of that synchro's member;
//   one already used is refused, and the whole request with it;
// - refund, form couponRecordIdList=…&couponRecordIdList=…&: gives used coupons back, usable again.
// Answers {code (200: done), msg, errorMsg, data}. Members, their coupons and the synchro records are its
// own tables (dbq_*). It answers under /storeplay/ on the back office's listener, so storeplaybaseurl is
// http://127.0.0.1:{port}/storeplay. The POS calls no other 店播 path (memberInfo/synchro, coupon/synchro
// and shop are named in StorePlayFaceMarager, but nothing calls them), so none is answered.
using System.Collections.Specialized;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

namespace BackOffice;

public class StorePlay : OutsideServer
{
    public StorePlay(Db db) : base(db, "/storeplay/api/external/coupon/") { }

    static string Reply(int code, string msg, object data = null) =>
        JsonSerializer.Serialize(new { code, msg, errorMsg = code == 200 ? "" : msg, data }, WeChatStore.Json);

    protected override string Answer(string method, string path, NameValueCollection query, string body, string authority) =>
        path.Substring("/storeplay/api/external/coupon/".Length) switch
        {
            "synchro/faceId" => Synchro(HttpUtility.ParseQueryString(body)["faceId"] ?? ""),
            "use" => Use(JsonNode.Parse(body) as JsonObject ?? new JsonObject()),
            "refund" => Refund((HttpUtility.ParseQueryString(body).GetValues("couponRecordIdList") ?? new string[0]).Select(long.Parse).ToList()),
            _ => null
        };

    string Synchro(string faceId) => Db.Tx(() =>
    {
        var m = Db.Row("select * from dbq_member where face_id=@p0", faceId);
        if (m == null) return Reply(404, "会员不存在");
        Db.Exec("insert into dbq_sync(face_id,device_id,sync_time) values (@p0,@p1,@p2)", faceId, m["device_id"], Db.Now());
        var coupons = Db.Rows("select id, coupon_id as couponId, product_id as productId, product_name as productName, price, item_no as itemNo, item_subno as itemSubno, remarks " +
            "from dbq_coupon_record where face_id=@p0 and status='0' order by id", faceId);
        foreach (var c in coupons) c["setFlagList"] = new string[0];
        return Reply(200, "success", new { id = Db.Long("select last_insert_rowid()"), deviceId = m["device_id"], phone = m["phone"], setFlagList = new string[0], couponRecordList = coupons });
    });

    string Use(JsonObject req)
    {
        long id = (long?)req["id"] ?? 0, device = (long?)req["deviceId"] ?? 0;
        var ids = (req["couponRecordIdList"] as JsonArray ?? new JsonArray()).Select(n => (long)n).ToList();
        return Tx(() =>
        {
            string face = Db.Str("select face_id from dbq_sync where id=@p0 and device_id=@p1", id, device);
            if (face == "") return Reply(400, "同步记录不存在");
            if (ids.Count == 0) return Reply(400, "未选择优惠券");
            foreach (long c in ids)
                if (Db.Exec("update dbq_coupon_record set status='1', sync_id=@p2, use_time=@p3 where id=@p0 and face_id=@p1 and status='0'", c, face, id, Db.Now()) != 1)
                    throw new Refused("优惠券" + c + "不可用");
            return Reply(200, "success");
        });
    }

    string Refund(List<long> ids) => Tx(() =>
    {
        if (ids.Count == 0) return Reply(400, "未指定优惠券");
        foreach (long c in ids)
            if (Db.Exec("update dbq_coupon_record set status='0', refund_time=@p1 where id=@p0 and status='1'", c, Db.Now()) != 1)
                throw new Refused("优惠券" + c + "未使用");
        return Reply(200, "success");
    });

    /// <summary>A request refused part-way: its changes are rolled back.</summary>
    class Refused(string message) : Exception(message);

    string Tx(Func<string> work)
    {
        try { return Db.Tx(work); }
        catch (Refused e) { return Reply(400, e.Message); }
    }
}
