// PosService.asmx, home deliveries (外送): a sale the courier takes out with change (t_rm_salecust_send,
// pay_flag '0' out, '1' the money brought back or the goods sent back).
namespace BackOffice;

public class PosSend
{
    readonly Db _db;
    public PosSend(Db db) { _db = db; }

    public void Register(Dictionary<string, Handler> m)
    {
        m["InsertCSFlow"] = c => _db.Tx(() =>
        {
            var v = c.Vals("send");
            if (string.IsNullOrEmpty(v.GetValueOrDefault("flow_no") as string) || _db.Long("select count(1) from t_rm_salecust_send where flow_no=@p0", v["flow_no"]) > 0) return false;
            v["pay_flag"] = "0";
            return _db.Insert("t_rm_salecust_send", v) == 1;
        });
        m["WsGetSelect"] = c => _db.Query("select * from t_rm_salecust_send where (@p0='' or branch_no=@p0) and flow_no=@p1", c.Str("branch_no"), c.Str("flow_no"));
        m["CusSend_Update"] = c =>
        {
            var v = c.Vals("model");
            return _db.Update("t_rm_salecust_send", v.Where(p => p.Key != "flow_no"), "flow_no=@p0", v.GetValueOrDefault("flow_no") ?? "") > 0;
        };
    }
}
