// PosService.asmx, the requisitions (要货单, trans_no DY) a till writes for its branch: the sheet
// (t_pm_sheet_master, approve_flag '0' open, '1' approved) and its items (t_pm_sheet_detail). Open
// sheets can be changed or deleted; an approved one only looked at.
using System.Data;
using System.Globalization;
using System.Xml.Serialization;

namespace BackOffice;

public class PosDmSheet
{
    readonly Db _db;
    public PosDmSheet(Db db) { _db = db; }

    const string Detail = @"select d.item_no, i.item_subno, i.item_name, i.unit_no, d.real_qty from t_pm_sheet_detail d
        left join t_bd_item_info i on i.item_no=d.item_no where d.sheet_no=@p0 order by d.flow_id";

    /// <summary>The sheet's items, sent inside the t_pm_sheet_master object (its sheet_detail DataTable).</summary>
    static DataTable Lines(Call c, string param)
    {
        var e = c.X(param)?.Elements().FirstOrDefault(x => x.Name.LocalName == "sheet_detail");
        var dt = new DataTable();
        if (e == null || !e.HasElements) return dt;
        using var r = e.CreateReader();
        r.MoveToContent();
        ((IXmlSerializable)dt).ReadXml(r);
        return dt;
    }

    void SaveLines(string no, DataTable lines)
    {
        _db.Exec("delete from t_pm_sheet_detail where sheet_no=@p0", no);
        int row = 0;
        foreach (DataRow d in lines.Rows)
            _db.Exec("insert into t_pm_sheet_detail(sheet_no,flow_id,item_no,real_qty) values(@p0,@p1,@p2,@p3)", no, ++row, Convert.ToString(d["item_no"]),
                decimal.TryParse(Convert.ToString(d["real_qty"], CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out var q) ? q : 0m);
    }

    public void Register(Dictionary<string, Handler> m)
    {
        m["AddDYSheet"] = c => _db.Tx(() =>
        {
            var v = c.Vals("model");
            var lines = Lines(c, "model");
            if (lines.Rows.Count == 0) return "";
            string branch = v.GetValueOrDefault("branch_no") as string ?? "";
            string no = _db.NextNo("DY" + (branch.Length > 4 ? branch.Substring(0, 4) : branch), "t_pm_sheet_master", "sheet_no");
            _db.Exec("insert into t_pm_sheet_master(sheet_no,trans_no,branch_no,oper_id,oper_date,approve_flag,memo) values(@p0,'DY',@p1,@p2,@p3,'0',@p4)",
                no, branch, v.GetValueOrDefault("oper_id"), DateTime.Now, v.GetValueOrDefault("memo"));
            SaveLines(no, lines);
            return no;
        });
        m["UpDYSheet"] = c => _db.Tx(() =>
        {
            var v = c.Vals("mod");
            string no = v.GetValueOrDefault("sheet_no") as string ?? "";
            if (_db.Exec("update t_pm_sheet_master set memo=@p1, oper_id=@p2, oper_date=@p3 where sheet_no=@p0 and approve_flag='0'", no, v.GetValueOrDefault("memo"), v.GetValueOrDefault("oper_id"), DateTime.Now) == 0) return 0;
            SaveLines(no, Lines(c, "mod"));
            return 1;
        });
        // Status: -1 every sheet, 0 open, 1 approved
        m["GetSheetList"] = c => _db.Query(@"select sheet_no, branch_no, oper_date, approve_flag, oper_id, memo, confirm_man, approve_date from t_pm_sheet_master
                where trans_no=@p0 and branch_no=@p1 and (@p2='' or sheet_no like '%'||@p2||'%') and (@p3<0 or approve_flag=cast(@p3 as text)) and oper_date>=@p4 and oper_date<=@p5 order by sheet_no desc",
            c.Str("TransNO"), c.Str("BranchNO"), c.Str("SheetNO"), c.I("Status"), c.T("StartDate"), c.T("EndDate"));
        m["GetDYSheet"] = c =>
        {
            c.SetOut("DetailList", _db.Query(Detail, c.Str("SheetNO")));
            return Rec.Of(_db.Row("select * from t_pm_sheet_master where sheet_no=@p0", c.Str("SheetNO")), "sheet_no,trans_no,branch_no,oper_id,oper_date,approve_flag,memo");
        };
        m["DelSheet"] = c => _db.Tx(() =>
        {
            if (_db.Exec("delete from t_pm_sheet_master where trans_no=@p0 and sheet_no=@p1 and approve_flag='0'", c.Str("TransNO"), c.Str("SheetNO")) == 0) return 0;
            return _db.Exec("delete from t_pm_sheet_detail where sheet_no=@p0", c.Str("SheetNO")) >= 0 ? 1 : 0;
        });
        m["ApproveSheet"] = c => _db.Exec("update t_pm_sheet_master set approve_flag='1', confirm_man=@p2, approve_date=@p3 where trans_no=@p0 and sheet_no=@p1 and approve_flag='0'",
            c.Str("TransNO"), c.Str("SheetNO"), c.Str("OperID"), DateTime.Now);
    }
}
