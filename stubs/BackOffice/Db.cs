// The back office's own database: one SQLite file. Master-data tables have the columns the POS's
// imports read (schema.sql); each carries ts (a change number from one counter, kept by triggers, the
// "rowversion" the POS's breakpoints and ts pages refer to) and ts_time. Deleted keys go to
// t_sys_cm_data_new, which the POS reads back as the "废止数据" package.
using System.Data;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace BackOffice;

public class Db
{
    readonly SqliteConnection _conn;
    public readonly object Lock = new();

    /// <summary>Master-data tables and the key columns a deleted row is logged under (key1, key2, key3).</summary>
    public static readonly Dictionary<string, string[]> Keys = new()
    {
        ["t_sys_system"] = new[] { "sys_var_id" }, ["t_sys_branch_option"] = new[] { "branch_no", "var_id" },
        ["t_sys_pos_status"] = new[] { "branch_no", "pos_id" }, ["t_sys_operator"] = new[] { "oper_id" },
        ["t_rm_saleman"] = new[] { "sale_id" }, ["t_sys_oper_data_grant"] = new[] { "old.oper_id||'|'||old.data_type||'|'||trim(old.data_no)" },
        ["t_bd_branch_info"] = new[] { "branch_no" }, ["t_bd_base_code"] = new[] { "type_no", "code_id" },
        ["t_bd_payment_info"] = new[] { "pay_way" }, ["t_bd_item_cls"] = new[] { "item_clsno" }, ["t_bd_item_brand"] = new[] { "item_brand" },
        ["t_bd_item_info"] = new[] { "item_no" }, ["t_pc_branch_price"] = new[] { "branch_no", "item_no" },
        ["t_bd_item_barcode"] = new[] { "item_no", "item_barcode" }, ["t_rm_plan_master"] = new[] { "plan_no" },
        ["t_rm_plan_rule"] = new[] { "rule_no", "range_flag" }, ["t_rm_plan_detail"] = new[] { "plan_no" },
        ["t_dm_sheet_master"] = new[] { "sheet_no" }, ["t_dm_sheet_detail"] = new[] { "sheet_no" },
        ["t_bd_item_element"] = new[] { "branch_no", "comb_item_no", "item_no" }, ["t_bd_item_print_setup"] = new[] { "item_no" },
        ["t_bd_item_combsplit"] = new[] { "comb_item_no", "item_no" }, ["t_bd_item_combsplit_sup"] = new[] { "comb_item_no", "item_no" },
        ["t_bd_item_match"] = new[] { "match_item_no", "item_no" }, ["t_rm_vip_type"] = new[] { "type_id" },
        ["t_rm_vip_discount"] = new[] { "vip_type" }, ["t_rm_vip_cls_discount"] = new[] { "vip_type" }, ["t_rm_vipday_itemcls"] = new string[0],
        ["t_rm_vip_reference"] = new string[0], ["t_rm_vipscorerule_saleflow"] = new string[0], ["t_rm_vipscorerule_branch"] = new string[0],
        ["t_rm_vipscorerule_detail"] = new string[0], ["t_rm_vipscorerule_master"] = new string[0], ["t_rm_vip_set"] = new string[0],
        ["t_rm_vipscoregift_branch"] = new string[0], ["t_rm_vipscoregift_detail"] = new string[0], ["t_rm_vipscoregift_master"] = new string[0],
        ["t_vip_birthday_plan_master"] = new string[0], ["t_vip_birthday_plan_detail"] = new string[0],
        ["t_rm_vip_speprice_master"] = new string[0], ["t_rm_vip_speprice_detail"] = new string[0],
        ["t_rm_vip_info"] = new[] { "card_id" }, ["t_rm_vip_info_spec_mombaby"] = new[] { "card_id" },
        ["t_rm_vip_plusinfo"] = new[] { "card_id" }, ["t_rm_vip_plus_iteminfo"] = new[] { "item_no" },
        ["t_sys_branch_cashierstyle"] = new string[0], ["t_sys_branch_formatsupport"] = new string[0],
    };

    public Db(string file, string baseDir)
    {
        bool fresh = !File.Exists(file);
        _conn = new SqliteConnection("Data Source=" + file);
        _conn.Open();
        _conn.CreateFunction("pos_enc", (string s) => PosCrypt.Encrypt(s));
        // the SQL Server functions the POS writes into the where-clauses it sends (strwhere; isnull: see Where)
        _conn.CreateFunction("left", (string s, long n) => s == null ? null : s.Substring(0, (int)Math.Min(n, s.Length)));
        _conn.CreateFunction("len", (string s) => (long)(s ?? "").TrimEnd().Length);
        _conn.CreateFunction("getdate", () => Now());
        Exec(File.ReadAllText(Path.Combine(baseDir, "schema.sql")));
        Exec("create table if not exists bo_seq(v integer not null); insert into bo_seq select 0 where not exists (select 1 from bo_seq);");
        foreach (var (t, keys) in Keys)
        {
            string k(int i) => i >= keys.Length ? "''" : keys[i].Contains("old.") ? keys[i] : "old." + keys[i];
            Exec($@"create trigger if not exists trg_{t}_i after insert on {t} begin update bo_seq set v=v+1;
                      update {t} set ts=(select v from bo_seq), ts_time=datetime('now','localtime') where rowid=new.rowid; end;
                    create trigger if not exists trg_{t}_u after update on {t} when new.ts=old.ts begin update bo_seq set v=v+1;
                      update {t} set ts=(select v from bo_seq), ts_time=datetime('now','localtime') where rowid=new.rowid; end;
                    create trigger if not exists trg_{t}_d after delete on {t} begin update bo_seq set v=v+1;
                      insert into t_sys_cm_data_new(com_table,key1,key2,key3,ts,ts_time) values('{t}',{k(0)},{k(1)},{k(2)},(select v from bo_seq),datetime('now','localtime')); end;");
        }
        if (fresh) Exec(File.ReadAllText(Path.Combine(baseDir, "seed.sql")));
    }

    SqliteCommand Cmd(string sql, object[] args)
    {
        var cmd = _conn.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++)
            cmd.Parameters.AddWithValue("@p" + i, args[i] switch
            {
                null => DBNull.Value,
                DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                bool b => b ? "1" : "0",
                char ch => ch.ToString(),
                _ => args[i]
            });
        return cmd;
    }

    public int Exec(string sql, params object[] args) { lock (Lock) using (var c = Cmd(sql, args)) return c.ExecuteNonQuery(); }
    public object Scalar(string sql, params object[] args) { lock (Lock) using (var c = Cmd(sql, args)) { var v = c.ExecuteScalar(); return v is DBNull ? null : v; } }
    public string Str(string sql, params object[] args) => Convert.ToString(Scalar(sql, args), CultureInfo.InvariantCulture) ?? "";
    public long Long(string sql, params object[] args) { var v = Scalar(sql, args); return v == null ? 0 : Convert.ToInt64(v, CultureInfo.InvariantCulture); }
    /// <summary>A number from a cell or a sent text (invariant culture); null, DBNull or text that isn't one → 0.</summary>
    public static decimal Num(object v) => v switch
    {
        null or DBNull => 0,
        string s => decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var d) ? d : 0,
        _ => Convert.ToDecimal(v, CultureInfo.InvariantCulture)
    };

    public decimal Dec(string sql, params object[] args) { var v = Scalar(sql, args); return v == null || v as string == "" ? 0 : Convert.ToDecimal(v, CultureInfo.InvariantCulture); }
    public long Seq() => Long("select v from bo_seq");

    /// <summary>Runs several statements as one unit.</summary>
    public T Tx<T>(Func<T> work)
    {
        lock (Lock)
        {
            Exec("begin");
            try { var r = work(); Exec("commit"); return r; }
            catch { Exec("rollback"); throw; }
        }
    }

    /// <summary>A query as a DataTable whose column types follow the declared SQL types (numeric →
    /// decimal, datetime → DateTime, int → Int32) the way the real server's answers carry them.</summary>
    public DataTable Query(string sql, params object[] args) => Query("Table", sql, args);

    public DataTable Query(string name, string sql, object[] args)
    {
        var dt = new DataTable(name);
        lock (Lock)
        using (var c = Cmd(sql, args))
        using (var r = c.ExecuteReader())
        {
            var rows = new List<object[]>();
            while (r.Read()) { var a = new object[r.FieldCount]; r.GetValues(a); rows.Add(a); }
            for (int i = 0; i < r.FieldCount; i++)
            {
                string decl = (r.GetDataTypeName(i) ?? "").ToUpperInvariant();
                var vals = rows.Select(x => x[i]).Where(x => x is not DBNull).ToList();
                Type t = decl.Contains("INT") ? (decl.Contains("BIG") ? typeof(long) : typeof(int))
                    : decl.Contains("NUM") || decl.Contains("DEC") || decl.Contains("MONEY") || decl.Contains("REAL") || decl.Contains("FLOA") || decl.Contains("DOUB") ? typeof(decimal)
                    : decl.Contains("DATE") || decl.Contains("TIME") ? typeof(DateTime)
                    : decl.Contains("CHAR") || decl.Contains("TEXT") || decl.Contains("CLOB") ? typeof(string)
                    : vals.Count > 0 && vals.All(v => v is long) ? typeof(long)
                    : vals.Count > 0 && vals.All(v => v is long || v is double) ? typeof(decimal)
                    : typeof(string);
                string col = r.GetName(i);
                while (dt.Columns.Contains(col)) col += "1";
                dt.Columns.Add(col, t);
            }
            foreach (var a in rows) dt.Rows.Add(a.Select((v, i) => Conv(v, dt.Columns[i].DataType)).ToArray());
        }
        dt.AcceptChanges();
        return dt;
    }

    static object Conv(object v, Type t)
    {
        if (v is DBNull || v == null) return DBNull.Value;
        var ci = CultureInfo.InvariantCulture;
        try
        {
            if (t == typeof(string)) return v is double d ? d.ToString(ci) : Convert.ToString(v, ci);
            if (t == typeof(DateTime)) return v is string s ? (string.IsNullOrWhiteSpace(s) ? DBNull.Value : DateTime.Parse(s, ci)) : DBNull.Value;
            if (v is string s2 && string.IsNullOrWhiteSpace(s2)) return DBNull.Value;
            return Convert.ChangeType(v, t, ci);
        }
        catch (FormatException) { return DBNull.Value; }
    }

    public Dictionary<string, object> Row(string sql, params object[] args)
    {
        var dt = Query(sql, args);
        return dt.Rows.Count == 0 ? null : Fields(dt.Rows[0]);
    }

    /// <summary>Every row of the query, each by its column names (as Row).</summary>
    public List<Dictionary<string, object>> Rows(string sql, params object[] args) => Query(sql, args).Rows.Cast<DataRow>().Select(Fields).ToList();

    /// <summary>A row by its column names, DBNull as null.</summary>
    public static Dictionary<string, object> Fields(DataRow r) => r.Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c] is DBNull ? null : r[c]);

    public static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

    /// <summary>Attaches a new package database file as "pkg" for DownloadService to fill.</summary>
    public void Attach(string file) => Exec("attach database @p0 as pkg", file);
    public void Detach() => Exec("detach database pkg");
    readonly Dictionary<string, HashSet<string>> _cols = new();

    public HashSet<string> Columns(string table)
    {
        lock (Lock)
            if (!_cols.TryGetValue(table, out var set))
                _cols[table] = set = Query($"select * from {table} where 0=1").Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToHashSet(StringComparer.OrdinalIgnoreCase);
        return _cols[table];
    }

    /// <summary>Inserts the values whose names are columns of the table; the rest are left out.</summary>
    public int Insert(string table, IEnumerable<KeyValuePair<string, object>> values)
    {
        var have = Columns(table);
        var v = values.Where(p => have.Contains(p.Key)).GroupBy(p => p.Key, StringComparer.OrdinalIgnoreCase).Select(g => g.Last()).ToList();
        return Exec($"insert into {table}({string.Join(",", v.Select(p => p.Key))}) values({string.Join(",", v.Select((p, i) => "@p" + i))})", v.Select(p => p.Value).ToArray());
    }

    /// <summary>Updates the named columns of the rows matching where (its parameters come first).</summary>
    public int Update(string table, IEnumerable<KeyValuePair<string, object>> values, string where, params object[] whereArgs)
    {
        var have = Columns(table);
        var v = values.Where(p => have.Contains(p.Key)).ToList();
        if (v.Count == 0) return 0;
        return Exec($"update {table} set {string.Join(",", v.Select((p, i) => $"{p.Key}=@p{whereArgs.Length + i}"))} where {where}", whereArgs.Concat(v.Select(p => p.Value)).ToArray());
    }

    /// <summary>The next sheet number prefix + yyMMdd + 4 digits among the values of col.</summary>
    public string NextNo(string prefix, string table, string col)
    {
        string head = prefix + DateTime.Today.ToString("yyMMdd", CultureInfo.InvariantCulture);
        string max = Str($"select ifnull(max({col}),'') from {table} where {col} like @p0||'%' and length({col})=length(@p0)+4", head);
        return head + ((max == "" ? 0 : int.Parse(max.Substring(head.Length), CultureInfo.InvariantCulture)) + 1).ToString("0000", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A where-clause the POS sends, in SQL Server words: isnull( is a keyword to SQLite, ifnull( does the same; a date
    /// the POS wrote in its culture's short form ('2026/12/1 0:00:00', '12/1/2026 6:00:00 PM'), which SQL Server reads
    /// as a date, is compared by SQLite as text, so it is written as the dates are kept (yyyy-MM-dd HH:mm:ss).
    /// </summary>
    public static string Where(string sql) => System.Text.RegularExpressions.Regex.Replace(
        System.Text.RegularExpressions.Regex.Replace(sql ?? "", @"\bisnull\s*\(", "ifnull(", System.Text.RegularExpressions.RegexOptions.IgnoreCase),
        @"'(\d{1,4}/\d{1,2}/\d{1,4}( \d{1,2}:\d{2}(:\d{2})?( [AP]M)?)?)'",
        d => DateTime.TryParse(d.Groups[1].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? "'" + t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" : d.Value);

    public string TableSql(string table) => Str("select sql from main.sqlite_master where type='table' and name=@p0", table);
}
