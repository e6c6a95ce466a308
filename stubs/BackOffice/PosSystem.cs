// PosService.asmx, start and system jobs: connection test, server clock, system values, POS
// registration and login, flow numbers from the sales the back office holds, POS settings and key
// layouts the POS uploads, and the licence calls, which always refuse.
using System.Data;
using System.Globalization;
using System.Text;
using System.Xml;

namespace BackOffice;

public class PosSystem
{
    readonly Db _db;
    public PosSystem(Db db) { _db = db; }

    static string Hw(string mac) => mac == null ? "" : mac.Length > 32 ? mac.Substring(32) : mac;   // the POS sends a per-run GUID + the machine's MAC

    long CheckPos(Call c)
    {
        string branch = c.Str("branchNo"), pos = c.Str("posId"), mac = Hw(c.Str("posMac"));
        var row = _db.Row("select pos_mac from t_sys_pos_status where branch_no=@p0 and pos_id=@p1", branch, pos);
        if (row == null) { c.SetOut("retMsg", $"门店[{branch}]的POS机号[{pos}]在后台未登记，请重新设置POS机号"); return -1; }
        string bound = row["pos_mac"] as string ?? "";
        if (bound != "" && mac != "" && bound != mac) { c.SetOut("retMsg", $"POS机号[{pos}]已被其他电脑[{bound}]使用"); return 0; }
        if (bound == "" && mac != "") _db.Exec("update t_sys_pos_status set pos_mac=@p2 where branch_no=@p0 and pos_id=@p1", branch, pos, mac);
        c.SetOut("retMsg", "");
        return 1;
    }

    static string TableXml(DataTable dt)
    {
        if (string.IsNullOrEmpty(dt.TableName)) dt.TableName = "Table";
        var sw = new StringWriter();
        dt.WriteXml(sw, XmlWriteMode.WriteSchema);
        return sw.ToString();
    }

    static DataTable XmlTable(string xml)
    {
        var dt = new DataTable();
        if (!string.IsNullOrEmpty(xml)) dt.ReadXml(new StringReader(xml));
        return dt;
    }

    bool SaveKeys(string kind, string branch, DataTable dt)
    {
        if (dt == null) return false;
        _db.Tx(() =>
        {
            _db.Exec("delete from bo_pos_keys where kind=@p0 and branch_no=@p1", kind, branch);
            return _db.Exec("insert into bo_pos_keys values(@p0,@p1,@p2,@p3)", kind, branch, TableXml(dt), DateTime.Now);
        });
        return true;
    }

    DataTable Keys(string kind, string branch) => XmlTable(_db.Str("select data from bo_pos_keys where kind=@p0 and branch_no=@p1", kind, branch));

    bool SaveSetting(string branch, string pos, int type, byte[] data, string oper) => _db.Tx(() =>
    {
        _db.Exec("delete from bo_pos_setting where branch_no=@p0 and pos_id=@p1 and set_type=@p2", branch, pos, type);
        return _db.Exec("insert into bo_pos_setting values(@p0,@p1,@p2,@p3,@p4,@p5)", branch, pos, type, oper, data, DateTime.Now) == 1;
    });

    byte[] Setting(string where, params object[] a) => _db.Scalar($"select data from bo_pos_setting where {where} order by oper_date desc limit 1", a) as byte[];

    /// <summary>The highest 5-digit flow sequence of a POS today ({branch}{pos}{yyMMdd}nnnnn), as the POS's own GetFlowNoByMax reads sale.db.</summary>
    int MaxFlowSeq(string branch, string pos)
    {
        string head = (branch.Length > 4 ? branch.Substring(0, 4) : branch) + (pos.Length > 4 ? pos.Substring(0, 4) : pos) + DateTime.Today.ToString("yyMMdd");
        string s = _db.Str(@"select max(id) from (select substr(max(flow_no),-5) as id from t_rm_payflow where flow_no like @p0||'%' and not flow_no like '%T'
                               union select substr(substr(max(flow_no),-6),1,5) from t_rm_payflow where flow_no like @p0||'%' and flow_no like '%T')", head);
        return int.TryParse(s, out int n) ? n : 0;
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["TestConnection"] = c => _db.Long("select 1") == 1;
        m["GetServerTime"] = c => DateTime.Now;
        m["GetDicSerTime"] = c =>
        {
            // SysTime: the server clock; BillTime: the latest sale the back office holds (the clock check warns when it lies ahead)
            var dt = new DataTable("DicSerTime");
            dt.Columns.Add("name"); dt.Columns.Add("value");
            string now = Db.Now();
            dt.Rows.Add("SysTime", now);
            dt.Rows.Add("BillTime", _db.Str("select ifnull(max(oper_date),@p0) from t_rm_payflow", now));
            return dt;
        };
        m["GetSystemValue"] = c => _db.Str("select sys_var_value from t_sys_system where sys_var_id=@p0", c.Str("systemId"));
        m["GetDBSystemValue"] = c =>
        {
            var v = _db.Scalar("select sys_var_value from t_sys_system where sys_var_id=@p0", c.Str("systemId"));
            return v == null ? c.Str("strSystemValue") : Convert.ToString(v, CultureInfo.InvariantCulture);
        };
        m["PosLogin"] = c =>
        {
            string branch = c.Str("branchNo"), pos = c.Str("posId"), oper = c.Str("operId");
            if (_db.Long("select count(1) from t_sys_operator where oper_id=@p0 and ifnull(oper_status,'0')<>'1'", oper) == 0) return false;
            _db.Exec("insert into bo_pos_login values(@p0,@p1,@p2,@p3,@p4)", branch, pos, oper, c.Str("client_version"), DateTime.Now);
            return _db.Exec("update t_sys_pos_status set last_time=@p2, last_cashier=@p3 where branch_no=@p0 and pos_id=@p1", branch, pos, DateTime.Now, oper) > 0;
        };
        m["CheckPosInfo"] = c => CheckPos(c);
        m["CheckPosInfoByEvmetorWeb"] = c => CheckPos(c);
        m["UpdatePosMac"] = c => _db.Exec("update t_sys_pos_status set pos_mac=@p2 where branch_no=@p0 and pos_id=@p1", c.Str("branchNo"), c.Str("posId"), Hw(c.Str("posMac"))) > 0;
        m["UpdatePosMacByEvmetorWeb"] = m["UpdatePosMac"];
        m["GetMacAddr"] = c => _db.Query("select branch_no,pos_id,pos_mac,pos_desc,last_time,last_cashier from t_sys_pos_status where branch_no=@p0 and pos_id=@p1 and ifnull(pos_mac,'') in ('',@p2)", c.Str("branchNo"), c.Str("posId"), Hw(c.Str("macAddr")));
        m["GetOtherPosMac"] = c => _db.Str("select pos_mac from t_sys_pos_status where pos_id=@p0 and ifnull(pos_mac,'')<>'' and pos_mac<>@p1 limit 1", c.Str("posId"), Hw(c.Str("posMac")));
        m["GetPosList"] = c => _db.Query("select branch_no,pos_id,pos_desc,pos_store,pos_mac,status from t_sys_pos_status order by branch_no,pos_id");
        m["GetPosInfoList"] = c => _db.Query("select branch_no,pos_id,pos_desc,pos_store,pos_mac,host_ip,host_name,last_time,last_cashier,status from t_sys_pos_status where pos_id like '%'||@p0||'%' order by branch_no,pos_id", c.Str("posId"));
        m["GetBranchList"] = c => _db.Query("select branch_no,branch_name,branch_clsno,property,trade_type,address,branch_tel from t_bd_branch_info order by branch_no");
        m["IsCloseStore"] = c => _db.Str("select display_flag from t_bd_branch_info where branch_no=@p0", c.Str("storeNo")) == "0";
        // the branch's prices are kept in t_pc_branch_price already; nothing is waiting to be applied
        m["UpdateBranchPrice"] = c => null;
        m["GetFlowNoByMax"] = c => MaxFlowSeq(c.Str("branch_no"), c.Str("pos_id"));
        m["GetMaxSaleflow"] = c => _db.Str("select ifnull(max(flow_no),'') from t_rm_payflow where branch_no=@p0 and substr(flow_no,length(@p0)+1,length(@p1))=@p1", c.Str("branchNO"), c.Str("PosID"));
        m["GetFlowNo"] = c => c.B("bf")
            ? _db.Str("select flow_no from t_rm_payflow where rdm_no=@p0 limit 1", c.Str("rdmNo"))
            : _db.Str("select case ifnull(rdm_no,'') when '' then flow_no else rdm_no end from t_rm_payflow where flow_no=@p0 limit 1", c.Str("rdmNo"));
        m["GetFlowBranchNo"] = c => _db.Str("select branch_no from t_rm_payflow where flow_no=@p0 limit 1", c.Str("voucher_no"));
        m["GetHistoryFlowNo"] = c =>
        {
            bool max = c.B("bMaxOrMin");
            string flow = c.Str("flowNo");
            return _db.Str($"select ifnull({(max ? "max" : "min")}(flow_no),'') from t_rm_payflow where branch_no=@p0" + (flow == "" ? "" : $" and flow_no {(max ? "<" : ">")} @p1"), c.Str("branchNo").Trim(), flow);
        };
        m["GetBillSaleAmt"] = c => _db.Dec("select ifnull(sum(sale_money),0) from t_rm_saleflow where branch_no=@p0 and flow_no=@p1", c.Str("branchNo"), c.Str("flowNo"));
        m["SetCashierPwd"] = c => _db.Exec("update t_sys_operator set oper_pw=@p1 where oper_id=@p0", c.Str("cashierId"), c.Str("nPwd"));
        m["GetSysCardPwd"] = c => _db.Str("select sys_var_value from t_sys_system where sys_var_id='sys_card_pwd'");
        m["CheckSaleManIsValid"] = c => _db.Long("select count(1) from t_rm_saleman where sale_id=@p0 and (branch_no=@p1 or ifnull(branch_no,'')='') and ifnull(sale_status,'0')='0'", c.Str("saleId"), c.Str("branchNo")) > 0;

        m["UploadPosSetting"] = c => SaveSetting(c.Str("branchNO"), c.Str("posID"), c.I("setType"), Convert.FromBase64String(c.Str("bytes")), "");
        m["UploadPosSettings"] = c => SaveSetting(c.Str("branchNO"), c.Str("posID"), c.I("setType"), Convert.FromBase64String(c.Str("bytes")), c.Str("oper_id"));
        m["GetPosSetting"] = c => Setting("set_type=@p0", c.I("setType"));
        m["GetPosSettings"] = c => Setting("branch_no=@p0 and pos_id=@p1", c.Str("branchNo"), c.Str("posId"));
        m["UploadPosFuncKey"] = c => SaveKeys("func", "", c.Table("dt"));
        m["UploadPosFuncKeys"] = c => SaveKeys("func", c.Str("banchNo"), c.Table("dt"));
        m["UploadPosPluKey"] = c => SaveKeys("plu", "", c.Table("dt"));
        m["UploadPosPluKeys"] = c => SaveKeys("plu", c.Str("branchNo"), c.Table("dt"));
        m["GetPosFuncKey"] = c => Keys("func", "");
        m["GetPosFuncKeys"] = c => Keys("func", c.Str("branchNo"));
        m["GetPosPluKey"] = c => Keys("plu", "");
        m["GetPosPluKeys"] = c => Keys("plu", c.Str("BranchNo"));
        // no program updates are published here
        m["GetPosVersionByFramework"] = c => "";

        // Licence and module-licence calls: this stand-in grants nothing.
        m["LockRegisterV2"] = c => throw new SoapFault("没有可用的注册授权");
        m["GetLicenseV"] = c => "";
        m["KZFunCheck"] = c => false;
        foreach (var f in new[] { "FunCheck18", "FunCheck23", "FunCheck31" })
            m[f] = c => { c.SetOut("message", "该功能模块未授权"); return false; };
    }
}
