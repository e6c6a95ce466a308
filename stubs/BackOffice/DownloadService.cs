// DownloadService.asmx: the master-data packages FrmDataExchange fetches. Each GetZip* call builds a
// SQLite file with the tables the matching PosDal Import* reads, plus the bookkeeping tables those
// imports read (t_sys_cm_breakpoint: bk_flow/bk_datetime; t_sys_cm_ts: bk_ts; t_sys_cm_data: keys
// deleted since the breakpoint), zips it with the POS's zip password and answers its file name:
// "{md5 of the zip}{branch}_{pos}_{tag}.zip" for the breakpoint calls (without the md5 for the item,
// branch-price and member packages, which the POS fetches by the name as given), and for the ts-paged *_New
// calls "{branch}_{pos}_{n}_{ts of the page's last row}_{tag}.zip" without the md5, the last page
// carrying the maxTs asked for. The zip holds one entry, the name with ".db" for ".zip".
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

namespace BackOffice;

public class DownloadService
{
    const string ZipPassword = "<zip-password>";   // the POS downloads (FrmDataExchange, FrmUpdatePrice, ThreadDataCheck) unzip with it
    const int PageRows = 5000;
    readonly Db _db;
    readonly string _zipDir;
    static int _pageNo;

    public DownloadService(Db db, string zipDir) { _db = db; _zipDir = zipDir; }

    public static string Hex(long v) => "0x" + v.ToString("X16");
    public static long FromHex(string s)
    {
        if (string.IsNullOrEmpty(s)) return 0;
        s = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? s.Substring(2) : s;
        return long.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long v) ? v : 0;
    }

    /// <summary>Tables that carry a branch_no the package is cut to.</summary>
    static readonly HashSet<string> ByBranch = new() { "t_sys_branch_option", "t_sys_pos_status", "t_pc_branch_price", "t_bd_item_element", "t_sys_branch_cashierstyle", "t_sys_branch_formatsupport" };

    class Part { public string Table, Where = "1=1"; public object[] Args = new object[0]; }

    class Pkg
    {
        public readonly List<Part> Parts = new();
        public readonly List<string[]> CmData = new();
        public long BkFlow;
        public long BkTs;
        public DateTime BkTime = DateTime.Now;
        public Pkg Add(string table, string where = "1=1", params object[] args) { Parts.Add(new Part { Table = table, Where = where, Args = args }); return this; }
    }

    string BranchCut(string table, string where, string branch, ref object[] args)
    {
        if (!ByBranch.Contains(table)) return where;
        args = args.Append(branch).ToArray();
        return $"({where}) and branch_no=@p{args.Length - 1}";
    }

    /// <summary>Whole tables the import deletes and refills when the package holds rows for them.</summary>
    Pkg Whole(string branch, bool isGetAll, long bp, params string[] tables)
    {
        var p = new Pkg { BkFlow = _db.Seq(), BkTs = _db.Seq() };
        bool changed = isGetAll || bp <= 0 || tables.Any(t => _db.Long($"select count(1) from {t} where ts>@p0", bp) > 0);
        foreach (var t in tables) p.Add(t, changed ? "1=1" : "0=1");
        return p;
    }

    /// <summary>Tables the import updates key by key: changed rows, and the keys deleted since bp.</summary>
    Pkg Keyed(string branch, bool isGetAll, long bp, params string[] tables)
    {
        var p = new Pkg { BkFlow = _db.Seq(), BkTs = _db.Seq() };
        bool full = isGetAll || bp <= 0;
        foreach (var t in tables)
        {
            p.Add(t, full ? "1=1" : "ts>@p0", full ? new object[0] : new object[] { bp });
            if (!full)
                foreach (DataRow r in _db.Query("select key1,key2,key3 from t_sys_cm_data_new where com_table=@p0 and ts>@p1 order by ts", t, bp).Rows)
                    p.CmData.Add(new[] { r[0] as string, r[1] as string, r[2] as string });
        }
        return p;
    }

    /// <summary>Tables kept by date: rows changed after lastChangeDt.</summary>
    Pkg Dated(bool isGetAll, DateTime lastChangeDt, params string[] tables)
    {
        var p = new Pkg { BkFlow = _db.Seq(), BkTs = _db.Seq() };
        foreach (var t in tables)
            if (isGetAll) p.Add(t); else p.Add(t, "ts_time>@p0", lastChangeDt);
        return p;
    }

    /// <summary>One ts page of a table: rows with minTs &lt; ts &lt;= maxTs, at most PageRows.</summary>
    (Pkg pkg, long pageTs) Page(string branch, string table, string minTs, string maxTs)
    {
        long min = FromHex(minTs), max = FromHex(maxTs);
        object[] a = { min, max };
        string where = BranchCut(table, "ts>@p0 and ts<=@p1", branch, ref a);
        long n = _db.Long($"select count(1) from {table} where {where}", a);
        long pageTs = n > PageRows ? _db.Long($"select ts from {table} where {where} order by ts limit 1 offset {PageRows - 1}", a) : max;
        var p = new Pkg { BkFlow = pageTs, BkTs = pageTs };
        p.Add(table, "ts>@p0 and ts<=@p1", min, pageTs);
        return (p, pageTs);
    }

    string Named(string branch, string pos, string tag, Pkg p)
    {
        string name = $"{branch}_{pos}_{tag}";
        byte[] zip = Build(name, branch, pos, p);
        // FrmDataExchange and ThreadDataCheck fetch the item and member packages by the name as given (no md5); the
        // branch prices keep it, as FrmUpdatePrice strips it (those two take their paged package, GetZipBranchPrice_Ts)
        return (NoMd5.Contains(tag) ? "" : Convert.ToHexString(MD5.HashData(zip)).ToLowerInvariant()) + name + ".zip";
    }

    static readonly HashSet<string> NoMd5 = new() { "t_bd_item_info", "t_rm_vip_info" };

    string Paged(string branch, string pos, string tag, Pkg p, long pageTs)
    {
        string name = $"{branch}_{pos}_{Interlocked.Increment(ref _pageNo)}_{Hex(pageTs)}_{tag}";
        Build(name, branch, pos, p);
        return name + ".zip";
    }

    byte[] Build(string name, string branch, string pos, Pkg p)
    {
        string dbFile = Path.Combine(_zipDir, name + ".db"), zipFile = Path.Combine(_zipDir, name + ".zip");
        lock (_db.Lock)
        {
            File.Delete(dbFile);
            _db.Attach(dbFile);
            try
            {
                var made = new HashSet<string>();
                foreach (var part in p.Parts)
                {
                    if (made.Add(part.Table))
                        _db.Exec(System.Text.RegularExpressions.Regex.Replace(_db.TableSql(part.Table),
                            @"^create table\s+(if not exists\s+)?""?" + part.Table + @"""?", "create table pkg." + part.Table, System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                    object[] args = part.Args;
                    string where = BranchCut(part.Table, part.Where, branch, ref args);
                    _db.Exec($"insert into pkg.{part.Table} select * from main.{part.Table} where {where} order by ts", args);
                }
                if (made.Contains("t_rm_vip_info"))   // item.db keeps the balance encrypted, in 1/10000 yuan
                    _db.Exec("update pkg.t_rm_vip_info set residual_amt=pos_enc(cast(cast(round(ifnull(residual_amt,0)*10000) as integer) as text))");
                _db.Exec(@"create table pkg.t_sys_cm_breakpoint(branch_no varchar(8), pos_id varchar(4), com_table varchar(40), bk_sheetno varchar(40), bk_date varchar(10), bk_datetime datetime, bk_flow decimal(16));
                           create table pkg.t_sys_cm_ts(com_table varchar(40), bk_ts varchar(40));
                           create table pkg.t_sys_cm_data(key1 varchar(200), key2 varchar(60), key3 varchar(60));");
                foreach (var t in made)
                {
                    _db.Exec("insert into pkg.t_sys_cm_breakpoint values(@p0,@p1,@p2,null,@p3,@p4,@p5)", branch, pos, t, p.BkTime.ToString("yyyy-MM-dd"), p.BkTime, p.BkFlow);
                    _db.Exec("insert into pkg.t_sys_cm_ts values(@p0,@p1)", t, Hex(p.BkTs));
                }
                foreach (var k in p.CmData) _db.Exec("insert into pkg.t_sys_cm_data values(@p0,@p1,@p2)", k[0], k[1], k[2]);
            }
            finally { _db.Detach(); }
        }
        using (var fs = File.Create(zipFile))
        using (var zs = new ZipOutputStream(fs) { Password = ZipPassword })
        {
            zs.PutNextEntry(new ZipEntry(name + ".db") { DateTime = DateTime.Now });
            using (var src = File.OpenRead(dbFile)) src.CopyTo(zs);
            zs.CloseEntry();
        }
        File.Delete(dbFile);
        return File.ReadAllBytes(zipFile);
    }

    string MaxTs(string table) => Hex(_db.Long($"select ifnull(max(ts),0) from {table}"));

    static readonly string[] VipTypeTables = { "t_rm_vip_type", "t_rm_vip_discount", "t_rm_vip_cls_discount", "t_rm_vipday_itemcls", "t_rm_vip_reference",
        "t_rm_vipscorerule_saleflow", "t_rm_vipscorerule_branch", "t_rm_vipscorerule_detail", "t_rm_vipscorerule_master", "t_rm_vip_set",
        "t_rm_vipscoregift_branch", "t_rm_vipscoregift_detail", "t_rm_vipscoregift_master" };

    public void Register(Dictionary<string, Handler> m)
    {
        string B(Call c) => c.Str("branchNo");
        string P(Call c) => c.Str("posId");
        void Z(string name, string tag, Func<Call, Pkg> make) => m[name] = c => Named(B(c), P(c), tag, make(c));

        Z("GetZipSysParam", "t_sys_system", c => Whole(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_sys_system", "t_sys_branch_option"));
        Z("GetZipPosInfo", "t_sys_pos_status", c => Whole(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_sys_pos_status"));
        Z("GetZipCashierInfo", "t_sys_operator", c => Whole(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_sys_operator", "t_rm_saleman", "t_sys_oper_data_grant"));
        Z("GetZipBranchInfo", "t_bd_branch_info", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_branch_info"));
        Z("GetZipBaseCode", "t_bd_base_code", c => Whole(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_base_code"));
        Z("GetZipPayMentInfo", "t_bd_payment_info", c => Whole(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_payment_info"));
        Z("GetZipItemCls", "t_bd_item_cls", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_cls").Add("t_bd_item_brand"));
        Z("GetZipItemInfo", "t_bd_item_info", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_info"));
        Z("GetZipItemBarCode", "t_bd_item_barcode", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_barcode"));
        Z("GetZipItemElement", "t_bd_item_element", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_element"));
        Z("GetZipItemKitchenPrintInfo", "t_bd_item_print_setup", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_print_setup"));
        Z("GetZipItemComb", "t_bd_item_combsplit", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_combsplit"));
        Z("GetZipItemCombSup", "t_bd_item_combsplit_sup", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_combsplit_sup"));
        Z("GetZipItemMatch", "t_bd_item_match", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_bd_item_match"));
        Z("GetZipVipTypeInfo", "t_rm_vip_type", c => Whole(B(c), c.B("isGetAll"), c.L("breakPoint"), VipTypeTables));
        Z("GetZipVipInfo", "t_rm_vip_info", c => Keyed(B(c), c.B("isGetAll"), c.L("breakPoint"), "t_rm_vip_info", "t_rm_vip_info_spec_mombaby"));
        Z("GetZipBranchPrice", "t_pc_branch_price", c => Dated(c.B("isGetAll"), c.T("lastChangeDt"), "t_pc_branch_price"));
        Z("GetZipVipBirthdayPlan", "t_vip_birthday_plan_master", c => Dated(c.B("isGetAll"), c.T("lastChangeDt"), "t_vip_birthday_plan_master", "t_vip_birthday_plan_detail"));
        Z("GetZipVipSpecPrice", "t_rm_vip_speprice_master", c => Dated(c.B("isGetAll"), c.T("lastChangeDt"), "t_rm_vip_speprice_master", "t_rm_vip_speprice_detail"));
        Z("GetSysBranchCashierStyle", "t_sys_branch_cashierstyle", c => Dated(c.B("isGetAll"), c.T("lastChangeDt"), "t_sys_branch_cashierstyle"));
        Z("GetSysBranchFormatSupport", "t_sys_branch_formatsupport", c => Dated(c.B("isGetAll"), c.T("lastChangeDt"), "t_sys_branch_formatsupport"));
        Z("GetZipPromotionInfo", "t_rm_plan_master", c =>
        {
            bool full = c.B("isGetAll") || c.L("breakPoint") <= 0;
            // PosDal's two-argument ImportPromotionRule (PosDal.ImportOperGrantAndVipPlus.cs) replaces the rules and the DM sheets whole
            var p = new Pkg { BkFlow = _db.Seq(), BkTs = _db.Seq() }.Add("t_rm_plan_rule").Add("t_dm_sheet_master").Add("t_dm_sheet_detail");
            return full ? p.Add("t_rm_plan_master").Add("t_rm_plan_detail")
                : p.Add("t_rm_plan_master", "ts>@p0", c.L("breakPoint")).Add("t_rm_plan_detail", "plan_no in (select plan_no from t_rm_plan_master where ts>@p0)", c.L("breakPoint"));
        });

        // ts-paged packages: one table (with its details) from minTs up to maxTs
        void Pg(string name, string table, Action<Pkg, long, long> more = null) => m[name] = c =>
        {
            var (p, pageTs) = Page(B(c), table, c.S("minTs"), c.S("maxTs"));
            more?.Invoke(p, FromHex(c.S("minTs")), pageTs);
            return Paged(B(c), P(c), table, p, pageTs);
        };
        Pg("GetZipItemInfo_New", "t_bd_item_info");
        Pg("GetZipVipInfo_New", "t_rm_vip_info");
        Pg("GetZipVipPlusInfo", "t_rm_vip_plusinfo");
        Pg("GetZipVipPlusPrice", "t_rm_vip_plus_iteminfo");
        Pg("GetOper_Data_Grant", "t_sys_oper_data_grant");
        Pg("GetCM_Data_New", "t_sys_cm_data_new");
        Pg("GetZipBranchPrice_Ts", "t_pc_branch_price");
        Pg("GetZipPromotionInfo_New", "t_rm_plan_master", (p, min, max) =>
            p.Add("t_rm_plan_rule").Add("t_rm_plan_detail", "plan_no in (select plan_no from t_rm_plan_master where ts>@p0 and ts<=@p1)", min, max));
        Pg("GetZipDMPromotionInfo", "t_dm_sheet_master", (p, min, max) =>
            p.Add("t_dm_sheet_detail", "sheet_no in (select sheet_no from t_dm_sheet_master where ts>@p0 and ts<=@p1)", min, max));

        // item pictures changed after the till's com_no (PosDal.GetItemDataPic); bk_flow is the last com_no sent
        Z("GetDataPic", "t_sys_cm_datapic", c => new Pkg { BkFlow = _db.Long("select ifnull(max(com_no),0) from t_sys_cm_datapic"), BkTs = _db.Seq() }.Add("t_sys_cm_datapic", "com_no>@p0", c.L("comNo")));

        m["GetMaxTS"] = c => MaxTs(c.Str("tableName"));
        // the ts to start a table's ts pages from, for a POS that has only a date breakpoint
        m["GetMinTs"] = c => Hex(_db.Long($"select ifnull((select min(ts)-1 from {c.Str("tableName")} where ts_time>@p0),(select ifnull(max(ts),0) from {c.Str("tableName")}))", c.T("lastChangeDt")));
        // a POS without a ts breakpoint for the table starts from the ts it was given
        m["GetDataTransIniTs"] = c => c.Str("minTs");
        m["GetBreakPoint"] = c => MaxTs(c.Str("tableName")) + "," + _db.Str($"select ifnull(max(ts_time),@p0) from {c.Str("tableName")}", Db.Now());
        // whether keys of the table were deleted after the POS's breakpoint (those go by GetZipX with t_sys_cm_data)
        m["IsCmData"] = c => c.L("breakPoint") >= 0 && _db.Long("select count(1) from t_sys_cm_data_new where com_table=@p0 and ts>@p1", c.Str("tableName"), c.L("breakPoint")) > 0;
        m["GetAddDownDataNum"] = c =>
        {
            long n = 0;
            foreach (var bp in c.List("breakPoints"))
            {
                var a = (bp ?? "").Split(',');
                if (a.Length < 2 || !Db.Keys.ContainsKey(a[0]) || !long.TryParse(a[1], out long flow)) continue;
                n += _db.Long($"select count(1) from {a[0]} where ts>@p0", flow)
                   + _db.Long("select count(1) from t_sys_cm_data_new where com_table=@p0 and ts>@p1", a[0], flow);
            }
            return n;
        };
        m["GetCheckValue"] = c => new Rec
        {
            ["chkCount"] = _db.Long("select (select count(1) from t_bd_item_info)+(select count(1) from t_pc_branch_price where branch_no=@p0)+(select count(1) from t_rm_plan_master)", c.Str("branchNo")),
            ["chkAvg"] = _db.Dec("select ifnull(avg(sale_price),0)/2 from t_pc_branch_price where branch_no=@p0", c.Str("branchNo")),
        };
        // no monitor-style whole-database package is kept
        m["GetMonDataZipInfo"] = c => "";
        // second-screen adverts and pictures: the files the back office holds for a type/branch (GetBFFilesInfo, GetFileListByPic: SiteFiles)
        m["GetComnoInfo"] = c => _db.Str("select ifnull(max(com_no),'') from bo_ad_file where type=@p0", c.Str("type"));
        m["GetComnoInfoOther"] = c => _db.Str("select ifnull(max(com_no),'') from bo_ad_file where type=@p0 and branch_no in (@p1,'ALL')", c.Str("type"), c.Str("branchNo"));
        m["GetBFNameInfoOther"] = c => string.Join("&", _db.Query("select file_name from bo_ad_file where type=@p0 and branch_no in (@p1,'ALL')", c.Str("type"), c.Str("branchNo")).Rows.Cast<DataRow>().Select(r => r[0]));
    }
}
