using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 数据访问 父类
    /// 管理数据库连接字符串，管理与数据库间的链接；
    /// </summary>
    public class DalBase : IDisposable
    {
        /// <summary>
        /// Helper bound to item.db. dbOpen gives it a connection string and opens it with OpenLite.
        /// It then runs every item-side CREATE, probe and upgrade statement, and it also serves
        /// IsExistColumn for the "item" flag. It is created with the instance and never reassigned
        /// in this class, so the null checks in the error handlers always find an object.
        /// </summary>
        private SqlLiteHelper _dbPosItem = new SqlLiteHelper();

        ///<summary>
        ///获取POS系统本地数据库的SQLiteHelper类
        ///</summary>
        public SqlLiteHelper dbPosItem
        {
            // Hands out the same helper instance that dbOpen configures. It is open only between a
            // successful dbOpen and the next dbClose or Dispose, and all callers share that one
            // open handle.
            get { return _dbPosItem; }
        }

        /// <summary>
        /// Plain ADO.NET connection to sale.db. It is opened with Open and used through new
        /// SQLiteCommand objects, and every sale-side CREATE and upgrade statement is executed on
        /// it. dbClose and both error handlers check its State before closing it, so it is never
        /// closed twice.
        /// </summary>
        private SQLiteConnection _dbPosSale = new SQLiteConnection();

        ///<summary>
        ///获取POS系统本地销售数据库的连接
        ///</summary>
        public SQLiteConnection dbPosSale
        {
            // Returns the live sale.db connection. dbOpen opens it and dbClose closes it, and
            // between those calls every caller works on this one shared connection.
            get { return _dbPosSale; }
        }

        /// <summary>
        /// Second handle on sale.db, used only while dbOpen runs. IsExistColumn reads sale-side
        /// table info through it while _dbPosSale does the writing. dbOpen closes it once the sale
        /// upgrade list has run, so dbClose has nothing to close on it.
        /// </summary>
        SqlLiteHelper _dbSale = new SqlLiteHelper();
        /// <summary>
        /// Helper for salelog.db. It is opened last in dbOpen and holds only the operator-log table
        /// created at the end of opening.
        /// </summary>
        SqlLiteHelper _dbPosSaleLog = new SqlLiteHelper();

        ///<summary>
        ///获取POS系统本地数据库的SQLiteHelper类
        ///</summary>
        public SqlLiteHelper dbPosSaleLog
        {
            // Returns the log-store helper. dbOpen opens it after every item and sale step has
            // finished, and dbClose closes it.
            get { return _dbPosSaleLog; }
        }

        /// <summary>
        /// Each path is the startup folder plus a backslash and a fixed file name, so the three
        /// stores always sit beside the executable. The same strings feed the File.Exists tests,
        /// the Data Source values and the error text that tells the user which file to delete. The
        /// item path is the one named when an item table cannot be created.
        /// </summary>
        string _dbPosItemFileName = Application.StartupPath + "\\item.db";
        string _dbPosSaleFileName = Application.StartupPath + "\\sale.db";
        /// <summary>
        /// The operator log is kept in its own file. The t_rm_operator_log table created there is
        /// therefore a separate table from the one of the same name in sale.db.
        /// </summary>
        string _dbPosSaleLogFileName = Application.StartupPath + "\\salelog.db";

        public void Dispose()
        {
            // Disposal only closes the handles through dbClose. The helper and connection objects
            // stay referenced and validatyDict keeps its cached column lists, so calling dbOpen
            // again on the same instance reuses those cached answers instead of rereading the
            // schema.
            dbClose();
        }

        /// <summary>
        /// 打开数据库
        /// </summary>
        public bool dbOpen()
        {
            // Everything here runs in a fixed order. First the file checks and connection strings,
            // then item.db and the sale helper are opened, item tables and item upgrades follow,
            // then the raw sale connection is opened for sale tables and sale upgrades, the sale
            // helper is closed, and the log store comes last. Inner catches turn SQLite errors
            // into plain Exceptions. The outer Exception handler catches those again, closes every
            // handle and wraps the message once more.
            try
            {
                //资料库是否须要创建
                bool dbItemNeedCreate = false;
                // These flags record which files were absent when dbOpen began. Only the item and
                // sale flags change a connection string below.
                bool dbSaleNeedCreate = false;
                bool dbSaleLogNeedCreate = false;

                // Presence is sampled before any connection opens, because opening a SQLite
                // connection can create the file, and a later test would then always find it.
                // Example: on a first start with no item.db, dbItemNeedCreate is true, so only the
                // item connection string below gains NewDatabase=True.
                dbItemNeedCreate = !File.Exists(_dbPosItemFileName);
                dbSaleNeedCreate = !File.Exists(_dbPosSaleFileName);
                dbSaleLogNeedCreate = !File.Exists(_dbPosSaleLogFileName);

                // These locals are reused by every statement that follows. strSql holds the
                // current statement, strSqls holds the text returned by sqlite_master probes and
                // lookups, and cmd is rebound to a fresh SQLiteCommand for each sale-side
                // statement.
                string strSql = null;
                string strSqls = null;
                SQLiteCommand cmd = null;

                // Plain form of the item connection string for a file that already exists. When
                // the file was absent, the next block replaces the whole string rather than
                // appending to it, so exactly one form is in effect when OpenLite runs.
                _dbPosItem.ConnectionString = "Data Source=" + _dbPosItemFileName + ";Emulator=True;Encoding=UTF8;";
                if (dbItemNeedCreate)
                {
                    _dbPosItem.ConnectionString = "Data Source=" + _dbPosItemFileName + ";NewDatabase=True;Emulator=True;Encoding=UTF8;";
                }


                // The sale helper follows the same two-form rule as the item helper, keyed on
                // whether sale.db existed at the start of the call.
                _dbSale.ConnectionString = "Data Source=" + _dbPosSaleFileName + ";Emulator=True;Encoding=UTF8;";
                if (dbSaleNeedCreate)
                {
                    _dbSale.ConnectionString = "Data Source=" + _dbPosSaleFileName + ";NewDatabase=True;Emulator=True;Encoding=UTF8;";
                }

                // Here the NewDatabase value comes from bool.ToString, which yields "True" or
                // "False". An absent sale.db gives NewDatabase=True and an existing one gives
                // NewDatabase=False, so the raw connection agrees with the choice made for _dbSale
                // on the same file.
                _dbPosSale.ConnectionString = "Data Source=" + _dbPosSaleFileName + ";NewDatabase=" + dbSaleNeedCreate.ToString() + ";Emulator=True;Encoding=UTF8;";

                // The log helper always receives the plain form of its connection string, whether
                // or not salelog.db was present.
                _dbPosSaleLog.ConnectionString = "Data Source=" + _dbPosSaleLogFileName + ";Emulator=True;Encoding=UTF8;";
                // An earlier dbOpen on this instance may have left the raw sale connection open.
                // Closing it here means the Open call after the item section starts from the
                // Closed state.
                if (_dbPosSale.State != System.Data.ConnectionState.Closed)
                { _dbPosSale.Close(); }


                // Opening order matters. item.db is opened first because every statement up to the
                // sale section uses it. The sale helper is opened now because IsExistColumn reads
                // sale-side table info through it before the helper is closed near the end.
                _dbPosItem.OpenLite();
                _dbSale.OpenLite();

                // Every item.db table is created in this block. Because each CREATE uses IF NOT
                // EXISTS, an existing file keeps its old definition. A column added to one of
                // these texts therefore appears only in newly created files, and older files get
                // it through the sqlite_master probes or the upgrade list. Any SQLiteException
                // raised here becomes an Exception whose message names item.db for deletion.
                try
                {
                    // Operators keyed by oper_id. The text columns use collate nocase, so
                    // comparisons ignore letter case. Example: "ab01" and "AB01" count as the same
                    // key, and inserting the second after the first violates the primary key.
                    strSql = @"CREATE TABLE if not exists t_sys_operator(
                            oper_id varchar(6) NOT NULL  collate nocase,
                            oper_name varchar(10) NOT NULL  collate nocase,
                            oper_pw varchar(50) NULL  collate nocase,
                            oper_status varchar(4) NULL DEFAULT (0)  collate nocase,
                            oper_type varchar(4) NULL  collate nocase,
                            last_time datetime NULL collate nocase,
                            output_rate numeric(3, 2) NULL DEFAULT (1),
                            branch_no varchar(8) NULL collate nocase,
                            cashier_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            data_grant varchar(1) NULL DEFAULT (0) collate nocase,
                            confirm_pw varchar(10) NULL collate nocase,
                            cashier_grant varchar(30) NULL collate nocase,
                            limit_discount numeric(3, 2) NULL DEFAULT (1) collate nocase,
                            save_discount numeric(3, 2) NULL DEFAULT (1) collate nocase,
                            contral_center varchar(1) NULL DEFAULT (0) collate nocase,
                            price_grant varchar(10) NULL DEFAULT (11111) collate nocase,
                            cashier_dct_one numeric(16, 4) NULL DEFAULT (0) collate nocase,
                            cashier_dct_all numeric(16, 4) NULL DEFAULT (0) collate nocase,
                            area_no varchar(6) NULL collate nocase,
                            discount_rate numeric(4, 2) NULL collate nocase,
                            member_salesperson varchar(1) NULL collate nocase,
                         CONSTRAINT PK_T_SYS_OPERATOR PRIMARY KEY (oper_id)
                        ) ";
                    // Runs the operator CREATE on item.db. If the table already exists nothing
                    // changes, so member_salesperson is then handled by the probe that follows.
                    _dbPosItem.ExecuteSql(strSql);

                    //开机不是十分核心的操作，须加快速度
                    strSql = "select sql from sqlite_master where tbl_name='t_sys_operator' and type='table'";
                    // sqlite_master stores the CREATE text of each table, and SQLite appends to
                    // that text whenever ADD COLUMN succeeds, so searching the text shows whether
                    // a column exists. The table was created just above, so this query returns a
                    // row and ToString has a value to work on.
                    strSqls = _dbPosItem.GetObjectSingle(strSql).ToString();
                    // Contains is an ordinal, case-sensitive substring test, so a probe name also
                    // matches any longer column name that includes it. The ALTER runs only on
                    // files whose stored text lacks member_salesperson. On every later start the
                    // name is found and the ALTER is skipped.
                    if (!strSqls.Contains("member_salesperson"))
                    {
                        strSql = "alter table t_sys_operator add member_salesperson varchar(1) NULL";
                        _dbPosItem.ExecuteSql(strSql);
                    }

                    // Promotion rules keyed by the pair (rule_no, range_flag). t_rm_plan_master
                    // below carries the same two columns, both declared NOT NULL.
                    strSql = @"create table if not exists t_rm_plan_rule(
                            rule_no varchar(2) NOT NULL collate nocase,
                            range_flag varchar(1) NOT NULL collate nocase,
                            rule_describe varchar(200) NOT NULL collate nocase,
                            rule_condition varchar(100) NULL collate nocase,
                            rule_result varchar(100) NOT NULL collate nocase,
                            plu_flag varchar(1) NOT NULL collate nocase,
                            constraint PK_T_RM_PLAN_RULE primary key(rule_no,range_flag)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Plan headers keyed by plan_no. begin_date, end_date, week, oper_date,
                    // approve_flag, rule_no and range_flag are all NOT NULL, so any insert that
                    // omits one of them is rejected.
                    strSql = @"create table if not exists t_rm_plan_master(
                            plan_no varchar(20) NOT NULL collate nocase,
                            plan_name varchar(50) NOT NULL collate nocase,
                            plan_memo varchar(200) NOT NULL collate nocase,
                            begin_date datetime NOT NULL,
                            end_date datetime NOT NULL,
                            week varchar(7) NOT NULL collate nocase,
                            vip_type varchar(6) NULL collate nocase,
                            oper_date datetime NOT NULL,
                            oper_man varchar(6) NULL collate nocase,
                            confirm_date datetime NULL,
                            confirm_man varchar(6) NULL collate nocase,
                            stop_date datetime NULL,
                            stop_man varchar(6) NULL collate nocase,
                            approve_flag varchar(1) NOT NULL collate nocase,
                            rule_no varchar(2) NOT NULL collate nocase,
                            range_flag varchar(1) NOT NULL collate nocase,
                            constraint PK_T_RM_PLAN_MASTER primary key(plan_no)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Plan parameters keyed by (plan_no, row_id, rule_para). One plan can
                    // therefore hold several rows, and each row several parameters, with rule_val
                    // nullable.
                    strSql = @"create table if not exists t_rm_plan_detail(
                            plan_no varchar(20) NOT NULL collate nocase,
                            row_id numeric(14, 0) NOT NULL collate nocase,
                            rule_para varchar(10) NOT NULL collate nocase,
                            rule_val varchar(50) NULL collate nocase,
                            constraint PK_T_RM_PLAN_MASTER primary key(plan_no,row_id,rule_para)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Sheet headers keyed by sheet_no. start_date, end_date, oper_date,
                    // approve_flag and audit_status are required for every row.
                    strSql = @"create table if not exists t_dm_sheet_master(
                            sheet_no varchar(20) NOT NULL collate nocase,
                            branch_no varchar(8) NULL collate nocase,
                            trans_no varchar(2) NOT NULL collate nocase,
                            start_date datetime NOT NULL,
                            end_date datetime NOT NULL,
                            vip_type varchar(3) NULL collate nocase,
                            oper_date datetime NOT NULL,
                            oper_man varchar(6) NULL collate nocase,
                            confirm_date datetime NULL,
                            confirm_man varchar(6) NULL collate nocase,
                            memo nvarchar(100) NULL collate nocase,
                            approve_flag varchar(1) NOT NULL collate nocase,
                            audit_status varchar(1) NOT NULL collate nocase,
                            constraint PK_T_DM_SHEET_MASTER primary key(sheet_no)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Sheet lines keyed by flow_id alone, so a flow_id cannot repeat even across
                    // different sheets. sheet_no is nullable and is not part of the key.
                    strSql = @"create table if not exists t_dm_sheet_detail(
                            flow_id numeric(14, 0) NOT NULL collate nocase,
                            row_id numeric(16, 4) NULL collate nocase,
                            sheet_no varchar(20) NULL collate nocase,
                            item_no varchar(40) NULL collate nocase,
                            spec_saleprice numeric(16, 4) NULL collate nocase,
                            limit_qty numeric(16, 4) NULL collate nocase,
                            rate_flag char(1) NOT NULL collate nocase,
                            sup_rate numeric(16, 4) NULL collate nocase,
                            pre_saleqty numeric(16, 4) NULL collate nocase,
                            sub_amt numeric(16, 4) NULL collate nocase,
                            real_qty numeric(16, 4) NULL collate nocase,
                            constraint PK_T_DM_SHEET_DETAIL primary key(flow_id)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // flow_id is declared int, and SQLite makes a primary key the rowid alias only
                    // when its type is spelled INTEGER. This flow_id is therefore an ordinary
                    // keyed column that is not numbered automatically on insert.
                    strSql = @"create table if not exists t_sys_error_info(
                           flow_id int, 
                           error_no varchar(20),
                           error_info varchar(255),
                           constraint pk_t_sys_error_info primary key(flow_id))";
                    _dbPosItem.ExecuteSql(strSql);


                    // Payment methods keyed by (pay_way, pay_flag), so one pay_way can appear once
                    // for each pay_flag value. Defaults such as rate 1 and default_amt 0 apply
                    // only when an insert leaves those columns out.
                    strSql = @"CREATE TABLE if not exists t_bd_payment_info(
                                pay_way varchar(3) NOT NULL collate nocase,
                                pay_flag varchar(1) NOT NULL DEFAULT (0) collate nocase,
                                pay_name varchar(20) NOT NULL collate nocase,
                                rate numeric(10, 4) NULL DEFAULT (1),
                                default_amt numeric(16, 4) NULL DEFAULT (0),
                                acc_flag varchar(1) NULL collate nocase,
                                jf_flag varchar(1) NULL collate nocase,
                                pay_memo varchar(30) NULL collate nocase,
                             CONSTRAINT PK_T_BD_PAYMENT_INFO PRIMARY KEY (pay_way,pay_flag)
                            ) ";
                    _dbPosItem.ExecuteSql(strSql);


                    // flow_id is INTEGER PRIMARY KEY, which makes it the rowid alias. An insert
                    // that omits it gets the next number automatically, unlike the int key of
                    // t_sys_error_info.
                    strSql = @"CREATE TABLE if not exists t_sys_pos_status(
                                flow_id integer PRIMARY KEY not null,
                                branch_no varchar(8) NOT NULL collate nocase,
                                pos_id varchar(4) NULL collate nocase,
                                pos_mac varchar(20) NULL collate nocase,
                                pos_desc varchar(20) NULL collate nocase,
                                pos_store varchar(6) NULL collate nocase,
                                host_ip varchar(20) NULL collate nocase,
                                host_name varchar(20) NULL collate nocase,
                                oper_date varchar(8) NOT NULL collate nocase,
                                amount numeric(16, 4) NULL DEFAULT (0),
                                order_qty decimal(6, 0) NULL DEFAULT (0),
                                last_time datetime NULL,
                                last_cashier varchar(10) NULL collate nocase,
                                status varchar(1) NULL DEFAULT (0) collate nocase,
                                other varchar(20) NULL collate nocase
                             )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Sales staff keyed by sale_id only. branch_no is required but is not part of
                    // the key, so one sale_id cannot be registered under two branches.
                    strSql = @"create table if not exists t_rm_saleman (
                                            branch_no varchar(8) not null collate nocase,
                                            sale_id varchar(6) collate nocase,
                                            sale_name varchar(12) collate nocase,
                                            sale_status varchar(1) collate nocase,
                                            memo varchar(20) collate nocase,
                                            return_rate numeric(5,4) default(0),
                                            sale_duty varchar(4),
                                            sale_duty_rate numeric(5,4) default(0),
                                            constraint pk_t_rm_saleman primary key(sale_id) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Function entries keyed by func_id. The rename block near the end of this try
                    // rewrites func_name values stored in this table.
                    strSql = @"create table if not exists t_rm_function (
                            func_id	varchar(4) not null collate nocase,
                            func_name varchar(20) collate nocase,
                            func_udname varchar(20) collate nocase,
                            pos_key	varchar(10) collate nocase,
                            flag	varchar(1) collate nocase,
                            type	varchar(1) collate nocase,
                            memo	varchar(255) collate nocase,
                            constraint pk_t_rm_function primary key(func_id) )";
                    _dbPosItem.ExecuteSql(strSql);

                    // Extra function rows keyed by row_no. is_show is a one-character text column
                    // with case-insensitive comparison.
                    strSql = @"create table if not exists t_rm_function_other (
                            row_no	int not null collate nocase,
                            fun_name varchar(50) collate nocase,
                            is_show varchar(1) collate nocase,                           
                            constraint pk_t_rm_function primary key(row_no) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // System settings stored as one row per sys_var_id with a text value. SQLite
                    // does not enforce varchar lengths, so the declared 20 and 40 only describe
                    // the intent and never truncate or reject values.
                    strSql = @"create table if not exists t_sys_system (
                                    sys_var_id varchar(20) not NULL collate nocase,
                                    sys_var_value varchar(40) collate nocase,
                                    constraint pk_t_sys_system primary key(sys_var_id) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Branch options use the same id and value layout. var_value has no collation
                    // clause, so comparisons on it are case-sensitive, while comparisons on var_id
                    // are not.
                    strSql = @"create table if not exists t_sys_branch_option (
                                    var_id varchar(24) not NULL collate nocase,
                                    var_value varchar(100),
                                    constraint pk_t_sys_branch_option primary key(var_id) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Code lists keyed by (type_no, code_id): the same code_id can exist once
                    // under each type_no.
                    strSql = @"create table if not exists t_bd_base_code (
                            type_no	varchar(2) not null collate nocase,
                            code_id	varchar(4) not null collate nocase,
                            code_name varchar(30) collate nocase,
                            english_name varchar(30) collate nocase,
                            code_type varchar(20) collate nocase,
                            memo varchar(255) collate nocase,
                            constraint pk_t_bd_base_code primary key(type_no,code_id) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Branch master keyed by branch_no. branch_header is NOT NULL with default
                    // '0000'. The upgrade list repeats that default when adding the column to
                    // older files, because SQLite only accepts ADD COLUMN for a NOT NULL column
                    // that also has a non-null default.
                    strSql = @"CREATE TABLE if not exists t_bd_branch_info(
                            branch_no varchar(8) NOT NULL collate nocase,
                            branch_name varchar(30) NOT NULL collate nocase,
                            branch_man varchar(16) NULL collate nocase,
                            property varchar(1) NULL collate nocase,
                            branch_clsno varchar(6) NULL collate nocase,
                            address varchar(40) NULL collate nocase,
                            zip varchar(10) NULL collate nocase,
                            branch_email varchar(40) NULL collate nocase,
                            branch_tel varchar(18) NULL collate nocase,
                            branch_fax varchar(18) NULL collate nocase,
                            area numeric(10, 2) NULL,
                            display_flag varchar(1) NOT NULL DEFAULT (1) collate nocase,
                            trade_type varchar(1) NULL DEFAULT (1) collate nocase,
                            account varchar(1) NULL DEFAULT (0) collate nocase,
                            indep_bal varchar(1) NULL DEFAULT (0) collate nocase,
                            dc_no varchar(8) NULL collate nocase,
                            com_date_up datetime NULL,
                            com_date_down datetime NULL,
                            com_oper_up varchar(6) NULL collate nocase,
                            com_oper_down varchar(6) NULL collate nocase,
                            pi_limited numeric(18, 2) NULL,
                            dec_rate numeric(18, 4) NULL DEFAULT (0),
                            price_ratio numeric(18, 4) NULL,
                            price_option varchar(1) NULL collate nocase,
                            vip_flag varchar(1) NULL collate nocase,
                            vip_quota numeric(16, 4) NULL collate nocase,
                            vip_type varchar(1) NULL DEFAULT (0) collate nocase,
                            acc_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            query_local_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            operator_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            zbtg_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            com_init varchar(1) NULL DEFAULT (0) collate nocase,
                            init_date datetime NULL,
                            com_grant varchar(1) NULL DEFAULT (1) collate nocase,
                            sysBranch_no varchar(4) NULL collate nocase,
                            branch_up varchar(8) NULL collate nocase,
                            branch_header varchar(6) not null default('0000') collate nocase,
                            branch_zno varchar(200) null collate nocase,
                         CONSTRAINT [PK_T_BD_BRANCH_INFO] PRIMARY KEY (branch_no)
                        ) ";
                    _dbPosItem.ExecuteSql(strSql);

                    // Item categories keyed by item_clsno. item_order is not in this text, so new
                    // and old files alike get it from the upgrade list. There it is added with
                    // default 9999, which every existing category row then reads.
                    strSql = @"create table if not exists t_bd_item_cls(
                               item_clsno varchar(20) not NULL collate nocase,
                               item_clsname varchar(20)  collate nocase, 
                               item_flag varchar(1)  collate nocase,
                               cls_parent varchar(12)  collate nocase,
                               display_flag varchar(1)  collate nocase,
                               return_rate numeric(5,4) default(0),
                               comp_rate numeric(16,4) default(1),
                               constraint pk_t_bd_item_cls primary key(item_clsno) 
                               )";
                    _dbPosItem.ExecuteSql(strSql);


                    // This CREATE declares item_no as char(20). On each pass that completes
                    // without error, the rebuild below drops the table and recreates it from sql2
                    // with item_no as varchar(20), so the stored definition ends up being sql2's.
                    strSql = @"CREATE TABLE IF NOT EXISTS t_bd_item_print_setup(

	                                item_no char(20) NOT NULL collate nocase,
	                                Label_print char(1) NULL collate nocase,
	                                Kitchen_print1 char(1) NULL collate nocase,
	                                Kitchen_print2 char(1) NULL collate nocase,
	                                Kitchen_print3 char(1) NULL collate nocase,
	                                Kitchen_print4 char(1) NULL collate nocase,
                                 CONSTRAINT PK_t_bd_item_print_setup PRIMARY KEY(item_no)
                                ) ";
                    _dbPosItem.ExecuteSql(strSql);


                    //表字段顺序修正
                    string sql1 = "CREATE TEMPORARY TABLE IF NOT EXISTS temp_t_bd_item_print_setup(  " +
                                    @"item_no varchar(20) NOT NULL collate nocase,
	                                Label_print char(1) NULL collate nocase,
	                                Kitchen_print1 char(1) NULL collate nocase,
	                                Kitchen_print2 char(1) NULL collate nocase,
	                                Kitchen_print3 char(1) NULL collate nocase,
	                                Kitchen_print4 char(1) NULL collate nocase,
                                 CONSTRAINT PK_t_bd_item_print_setup PRIMARY KEY(item_no)
                                )";

                    // Permanent definition used when the table is recreated. It must keep the same
                    // six columns in the same order as the temporary table, because rows are
                    // copied both ways with SELECT *.
                    string sql2 = @"CREATE TABLE IF NOT EXISTS t_bd_item_print_setup(
                                    item_no varchar(20) NOT NULL collate nocase,
	                                Label_print char(1) NULL collate nocase,
	                                Kitchen_print1 char(1) NULL collate nocase,
	                                Kitchen_print2 char(1) NULL collate nocase,
	                                Kitchen_print3 char(1) NULL collate nocase,
	                                Kitchen_print4 char(1) NULL collate nocase,
                                 CONSTRAINT PK_t_bd_item_print_setup PRIMARY KEY(item_no)
                                ) ";
                    // INSERT ... SELECT * matches columns by position, not by name. Adding,
                    // removing or reordering a column in only one of sql1 and sql2 would make
                    // these copies fail or put values into the wrong columns.
                    string sql3 = "INSERT INTO temp_t_bd_item_print_setup SELECT * FROM t_bd_item_print_setup";
                    string sql4 = "DROP TABLE t_bd_item_print_setup";
                    string sql5 = "INSERT INTO t_bd_item_print_setup SELECT * FROM temp_t_bd_item_print_setup";
                    string sql6 = "DROP TABLE temp_t_bd_item_print_setup";

                    // Rebuild order: create the temporary copy, fill it, drop the real table,
                    // recreate it, copy the rows back, then drop the copy. Copying before the drop
                    // keeps the rows. The drop must come before the recreate, since IF NOT EXISTS
                    // would otherwise leave the old definition in place. The temporary table
                    // exists only on this connection.
                    try
                    {
                        _dbPosItem.ExecuteSql(sql1);
                        _dbPosItem.ExecuteSql(sql3);
                        _dbPosItem.ExecuteSql(sql4);
                        _dbPosItem.ExecuteSql(sql2);
                        _dbPosItem.ExecuteSql(sql5);
                        _dbPosItem.ExecuteSql(sql6);
                    }
                    catch (Exception)
                    {
                        // Any failure in the rebuild shows a message box asking the user to exit
                        // and retry. Opening then goes on with the remaining tables instead of
                        // throwing, so dbOpen can still return true after this message.
                        MessageBox.Show("创建前台数据库异常，请退出重试！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Item master keyed by item_no, with case-insensitive text columns, so an item
                    // number entered in either case finds the same row. Some columns here, such as
                    // day_clean, stock_type and item_englishname, are also in the upgrade list.
                    // For a new file those checks find them present and queue nothing.
                    strSql = @"CREATE TABLE if not exists t_bd_item_info(
                            item_no varchar(40) NOT NULL collate nocase,
                            item_subno varchar(30) NOT NULL DEFAULT (0) collate nocase,
                            item_name varchar(60) NULL collate nocase,
                            item_subname varchar(60) NULL collate nocase,
                            item_clsno varchar(20) collate nocase,
                            item_brand varchar(20) collate nocase,
                            item_brandname varchar(20) NULL collate nocase,
                            unit_no varchar(4) NULL collate nocase,
                            item_size varchar(20) NULL collate nocase,
                            price numeric(16, 4) NOT NULL DEFAULT (0),
                            base_price numeric(16, 4) NOT NULL DEFAULT (0),
                            sale_price numeric(16, 4) NULL DEFAULT (0),
                            vip_price numeric(16, 4) NULL DEFAULT (0),
                            combine_sta varchar(1) NOT NULL DEFAULT (0) collate nocase,
                            measure_flag varchar(1) NULL collate nocase,
                            status varchar(1) NOT NULL DEFAULT (1) collate nocase,
                            sale_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            display_flag varchar(1) NULL DEFAULT (1) collate nocase,
                            po_cycle smallint NULL DEFAULT (0),
                            so_cycle smallint NULL DEFAULT (0),
                            automin_flag varchar(1) NULL DEFAULT (1) collate nocase,
                            en_gift varchar(1) NULL DEFAULT (0) collate nocase,
                            change_price varchar(1) NULL DEFAULT (0) collate nocase,
                            en_dis varchar(1) NULL DEFAULT (0) collate nocase,
                            branch_price varchar(1) NULL DEFAULT (0) collate nocase,
                            item_com varchar(1) NULL DEFAULT (0) collate nocase,
                            purchase_tax numeric(4, 2) NULL DEFAULT (0.17),
                            sale_tax numeric(4, 2) NULL DEFAULT (0.17),
                            purchase_spec numeric(8, 2) NULL DEFAULT (1),
                            shipment_spec numeric(8, 2) NULL DEFAULT (1),
                            item_supcust varchar(60) NULL collate nocase,
                            main_supcust varchar(8) NULL DEFAULT (0) collate nocase,
                            item_sup_flag varchar(1) NULL collate nocase,
                            sup_rate numeric(16, 4) NULL,
                            item_stock varchar(1) NULL DEFAULT (0),
                            build_date datetime NULL,
                            abc varchar(1),
                            item_rem varchar(10) NULL collate nocase,
                            sale_min_price numeric(16, 4) NULL DEFAULT (0),
                            vip_acc_flag varchar(1) NULL collate nocase,
                            vip_acc_num numeric(16, 4) NULL,
                            dpfm_type varchar(1) NULL DEFAULT (0),
                            return_rate numeric(16, 4) NULL,
                            scheme_price numeric(16, 4) NULL DEFAULT (0),
                            vip_price2 numeric(16, 4) NULL,
                            vip_price3 numeric(16, 4) NULL,
                            vip_price4 numeric(16, 4) NULL,
                            vip_price5 numeric(16, 4) NULL,
                            valid_days numeric(16, 4) NULL,
                            product_area varchar(18) NULL collate nocase,
                            memo varchar(200) NULL collate nocase,
                            base_price1 numeric(16, 4) NULL,
                            base_price2 numeric(16, 4) NULL,
                            base_price3 numeric(16, 4) NULL,
                            base_price4 numeric(16, 4) NULL,
                            base_price5 numeric(16, 4) NULL,
                            base_price6 numeric(16, 4) NULL,
                            base_price7 numeric(16, 4) NULL,
                            base_price8 numeric(16, 4) NULL,
                            base_sn_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            stock_type varchar(40) NULL collate nocase,
                            day_clean char(1) NULL,
                            item_englishname varchar(200) NULL collate nocase,
                            CONSTRAINT PK_T_BD_ITEM_INFO PRIMARY KEY (item_no)
                        )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Stock keyed by (item_no, branch_no, item_barcode), so one item can hold a
                    // separate quantity and separate dates per barcode in each branch.
                    strSql = @"create table if not exists t_im_barcode_stock(
                                    item_no      varchar(40) not NULL collate nocase,
                                    branch_no      varchar(6) not NULL collate nocase,
                                    item_barcode varchar(40) not NULL collate nocase,
                                    stock_qty numeric(16, 4) null,
                                    valid_date datetime NULL,
                                    produce_date datetime NULL,
                                    constraint pk_t_im_barcode_stock primary key(item_no,branch_no,item_barcode) )";
                    _dbPosItem.ExecuteSql(strSql);

                    // Additional barcodes per item. The pair key lets one item list many barcodes
                    // while each item and barcode pair appears only once.
                    strSql = @"create table if not exists t_bd_item_barcode(
                                    item_no      varchar(40) not NULL collate nocase,
                                    item_barcode varchar(40) not NULL collate nocase,
                                    constraint pk_t_bd_item_barcode primary key(item_no,item_barcode) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Branch-level prices keyed by (branch_no, item_no). Each price column
                    // defaults to 0 when omitted. vip_price2 to vip_price5 are in this text for
                    // new files and are queued by the upgrade list for files that lack them.
                    strSql = @"create table if not exists t_pc_branch_price (
                                    branch_no  varchar(8) not NULL collate nocase,
                                    item_no    varchar(40) not NULL collate nocase,
                                    price      numeric(16,4) default(0),
                                    base_price numeric(16,4) default(0),
                                    sale_price numeric(16,4) default(0),
                                    vip_price  numeric(16,4) default(0),
                                    scheme_price numeric(16,4) default(0),
                                    vip_price2  numeric(16,4) default(0),
                                    vip_price3  numeric(16,4) default(0),
                                    vip_price4  numeric(16,4) default(0),
                                    vip_price5  numeric(16,4) default(0),
                                    price_list  varchar(20)  collate nocase,
                                    sale_flag   varchar(1)  collate nocase,
                                    constraint pk_t_pc_branch_price primary key(branch_no,item_no) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Component lines keyed by (comb_item_no, item_no). memo and sort_no are in
                    // this text for new files and are added to older files by the upgrade list.
                    strSql = @"create table if not exists t_bd_item_combsplit (
                             comb_item_no varchar(40) not NULL collate nocase,
                             item_no varchar(40) not NULL collate nocase,
                             item_qty numeric(16,4),
    			             relation_px varchar(1)  collate nocase,
                             memo [varchar](20) NULL,
                             sort_no smallint NULL,
                             constraint pk_t_bd_item_combsplit primary key(comb_item_no,item_no) )";
                    _dbPosItem.ExecuteSql(strSql);


                    strSql = @" CREATE TABLE if not exists t_bd_item_combsplit_sup (
                            item_no_sub varchar(20),
                            comb_item_no char(20),
                            item_no char(20),
                            item_qty numeric(16, 4)  NULL,
                            memo varchar(20)   NULL,
                            relation_px char(1) NULL,
                            sort_no smallint NULL,
                            add_price numeric(16, 4) NULL,
                            constraint PK_t_bd_item_combsplit_sup primary key (item_no_sub,comb_item_no,item_no)
                            ) ";
                    // This CREATE runs inside its own empty catch. An error here is discarded
                    // without a message, and the remaining item tables are still created.
                    try
                    {
                        _dbPosItem.ExecuteSql(strSql);
                    }
                    catch { }

                    // Component lists keyed by (branch_no, comb_item_no, item_no), so the same
                    // combination can have different parts and quantities in each branch.
                    strSql = @"create table if not exists t_bd_item_element (
                             branch_no varchar(8)  NOT NULL collate nocase,
                             comb_item_no varchar(40)  NOT NULL collate nocase,
                             item_no varchar(40)  NOT NULL collate nocase,
                             item_qty numeric(16,4),
                             memo varchar(200) collate nocase,
    			             relation_px varchar(1) collate nocase,
                             constraint pk_t_bd_item_element primary key(branch_no,comb_item_no,item_no) )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Member types keyed by type_id. branch_clsno is in this text, and the upgrade
                    // list also queues it as NOT NULL DEFAULT 'ALL' for files that lack it, which
                    // gives existing rows the value 'ALL'.
                    strSql = @"create table if not exists t_rm_vip_type (
                            type_id                        varchar(2)                     not NULL collate nocase,
                            type_name                      varchar(30)                    NULL collate nocase,
                            sale_way                       varchar(1)                     NULL collate nocase,
                            branch_clsno                   varchar(3)                     NULL collate nocase,
                            discount                       numeric(5,4)                   null,
                            oper_id                        varchar(6)                     NULL collate nocase,
                            oper_date                      datetime                       null,
                            acc_flag                       varchar(1)                     NULL collate nocase,
                            acc_amt                        numeric(16,4)                  null,
                            sale_amt                       numeric(16,4)                  null,
                            limit_times                    numeric(16)                    null,
                            card_type                      varchar(40)                    NULL collate nocase,
                            ic_type                        varchar(40)                    NULL collate nocase,
                            saving_flag                    varchar(1)                     NULL collate nocase,
                            memo                           varchar(60)                    NULL collate nocase,
                            price_type                     integer                        null,
                            item_flag                      varchar(1)                     NULL collate nocase,
                            update_acc                     numeric(16,4)                  null,
                            update_amt                     numeric(16,4)                  null,
                            CONSTRAINT PK_T_RM_VIP_TYPE PRIMARY KEY (type_id)
                             )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Discount tiers keyed by (vip_type, acc_num): each member type holds one
                    // acc_disc per acc_num value.
                    strSql = @"create table if not exists t_rm_vip_discount (
                            vip_type                       varchar(2)                     not NULL collate nocase,
                            acc_num                        numeric(6)                     not null,
                            acc_disc                       numeric(3,2),
                            CONSTRAINT PK_T_RM_VIP_DISCOUNT PRIMARY KEY (vip_type,acc_num)
                     )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Category discounts keyed by (vip_type, cls_no): one discount per category
                    // for each member type.
                    strSql = @"create table if not exists t_rm_vip_cls_discount (
                            vip_type                       varchar(10)                     not NULL collate nocase,
                            cls_no                         varchar(10)                     not NULL collate nocase,
                            cls_name                       varchar(50)                       collate nocase,
                            discount                       numeric(3,2),
                            CONSTRAINT PK_T_RM_VIP_CLS_DISCOUNT PRIMARY KEY (vip_type,cls_no)
                     )";
                    _dbPosItem.ExecuteSql(strSql);


                    // One discount per item category, keyed by item_clsno. The numeric(9,4)
                    // declaration sets column affinity only and does not round stored values.
                    strSql = @"create table if not exists t_rm_vipday_itemcls (
                            item_clsno                     varchar(20)                     not NULL collate nocase,
                            discount                       numeric(9,4),
                            CONSTRAINT PK_T_RM_VIPDAY_ITEMCLS PRIMARY KEY (item_clsno)
                     )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Uses the id and value shape of t_sys_system, but keeps one set of settings
                    // per vip_type through the (vip_type, sys_var_id) key.
                    strSql = @"CREATE TABLE if not exists t_rm_vip_reference(
	                        vip_type varchar(2) NOT NULL collate nocase,
	                        sys_var_id varchar(20) NOT NULL collate nocase,
	                        sys_var_name varchar(40) NULL collate nocase,
	                        sys_var_value varchar(80) NULL collate nocase,
	                        memo varchar(60) NULL collate nocase,
                         CONSTRAINT pk_t_rm_vip_reference PRIMARY KEY 
                        (
	                        vip_type,
	                        sys_var_id
                        ))";
                    _dbPosItem.ExecuteSql(strSql);


                    // The score-rule tables are tied together by sheet_no. Master rows are keyed
                    // by sheet_no, detail rows by (sheet_no, var_code) and branch rows by
                    // (sheet_no, branch_no). This sale-flow table is keyed by (flow_no, item_no)
                    // and holds sheet_no as a plain nullable column.
                    strSql = @"CREATE TABLE if not exists t_rm_vipscorerule_saleflow(
	                        flow_no varchar(20) NOT NULL collate nocase,
	                        item_no varchar(40) NOT NULL collate nocase,
	                        sheet_no nvarchar(20) NULL collate nocase,
	                        var_value numeric(14,2) NULL,
                         CONSTRAINT PK_t_rm_vipscorerule_saleflow PRIMARY KEY 
                        (
	                        flow_no,
	                        item_no
                        ))";
                    _dbPosItem.ExecuteSql(strSql);

                    strSql = @"CREATE TABLE if not exists t_rm_vipscorerule_branch(
	                        sheet_no varchar(20) NOT NULL collate nocase,
	                        branch_no varchar(8) NOT NULL collate nocase,
                         CONSTRAINT PK_t_rm_vipscorerule_branch PRIMARY KEY 
                        (
	                        sheet_no ,
	                        branch_no 
                        ))";
                    _dbPosItem.ExecuteSql(strSql);

                    strSql = @"CREATE TABLE if not exists t_rm_vipscorerule_detail(
	                        sheet_no nvarchar(20) NOT NULL collate nocase,
	                        var_code varchar(40) NOT NULL collate nocase,
	                        var_value numeric(14, 2) NULL,
                         CONSTRAINT PK_t_rm_vipscorerule_detail PRIMARY KEY  
                        (
	                        sheet_no ,
	                        var_code 
                        ))";
                    _dbPosItem.ExecuteSql(strSql);


                    // Score-rule headers. Apart from sheet_no, every column is nullable, so a
                    // header can be stored before its dates or approval are known.
                    strSql = @"CREATE TABLE if not exists t_rm_vipscorerule_master(
	                        sheet_no varchar(20) NOT NULL collate nocase,
	                        sheet_memo varchar(200) NULL collate nocase,
	                        begin_date datetime NULL,
	                        end_date datetime NULL,
	                        vip_type varchar(6) NULL collate nocase,
	                        oper_date datetime NULL,
	                        oper_man varchar(6) NULL collate nocase,
	                        confirm_date datetime NULL,
	                        confirm_man varchar(6) NULL collate nocase,
	                        stop_date datetime NULL,
	                        stop_man varchar(6) NULL collate nocase,
	                        range_flag varchar(1) NULL collate nocase,
	                        approve_flag varchar(1) NULL collate nocase,
	                        oper_branch varchar(8) NULL collate nocase,
                         CONSTRAINT PK_t_rm_vipscorerule_master PRIMARY KEY  
                        (
	                        sheet_no 
                        ))";
                    _dbPosItem.ExecuteSql(strSql);


                    // Keyed by (vip_type, jf_type, vip_item_cls), so one row exists for each type,
                    // jf_type value and category. low_amt and high_amt are nullable.
                    strSql = @"CREATE TABLE if not exists t_rm_vip_set(
	                        vip_type varchar(2) NOT NULL collate nocase,
	                        jf_type char(1) NOT NULL,
	                        vip_item_cls varchar(20) NOT NULL collate nocase,
	                        low_amt numeric(16, 4) NULL,
	                        high_amt numeric(16, 4) NULL,
	                        vip_amt numeric(16, 4) NULL,
	                        vip_num int NULL,
	                        memo varchar(40) NULL collate nocase,
                         CONSTRAINT PK_T_RM_VIP_SET PRIMARY KEY 
                        (
	                        vip_type ,
	                        jf_type ,
	                        vip_item_cls 
                        ))";
                    _dbPosItem.ExecuteSql(strSql);


                    // The score-gift tables mirror the score-rule layout. Branch rows are keyed by
                    // (sheet_no, branch_no), detail rows by (sheet_no, var_code) and master rows
                    // by sheet_no, and gift_type is the one required master column besides the
                    // key.
                    strSql = @"CREATE TABLE if not exists t_rm_vipscoregift_branch(
	                        sheet_no varchar(20) NOT NULL collate nocase,
	                        branch_no varchar(8) NOT NULL collate nocase,
                         CONSTRAINT PK_t_rm_vipscoregift_branch PRIMARY KEY  
                        (
	                        sheet_no ,
	                        branch_no 
                        ))";
                    _dbPosItem.ExecuteSql(strSql);

                    strSql = @"CREATE TABLE if not exists t_rm_vipscoregift_detail(
	                        sheet_no nvarchar(20) NOT NULL collate nocase,
	                        var_code varchar(40) NOT NULL collate nocase,
                         CONSTRAINT PK_t_rm_vipscoregift_detail PRIMARY KEY  
                        (
	                        sheet_no ,
	                        var_code 
                        ))";
                    _dbPosItem.ExecuteSql(strSql);

                    strSql = @"CREATE TABLE if not exists t_rm_vipscoregift_master(
	                        sheet_no varchar(20) NOT NULL collate nocase,
	                        sheet_memo varchar(200) NULL collate nocase,
	                        begin_date datetime NULL,
	                        end_date datetime NULL,
	                        vip_type varchar(6) NULL collate nocase,
	                        buy_amt decimal(14, 2) NULL,
	                        gift_score decimal(14, 2) NULL,
	                        oper_date datetime NULL,
	                        oper_man varchar(6) NULL collate nocase,
	                        confirm_date datetime NULL,
	                        confirm_man varchar(6) NULL collate nocase,
	                        stop_date datetime NULL,
	                        stop_man varchar(6) NULL collate nocase,
	                        range_flag varchar(1) NULL collate nocase,
	                        approve_flag varchar(1) NULL collate nocase,
	                        oper_branch varchar(8) NULL collate nocase,
	                        gift_type varchar(1) NOT NULL collate nocase,
                         CONSTRAINT PK_t_rm_vipscoregift_master PRIMARY KEY  
                        (
	                        sheet_no
                        ))";
                    _dbPosItem.ExecuteSql(strSql);


                    // Member cards keyed by card_id. card_no is required but is not declared
                    // unique, so the database itself allows two cards with the same card_no.
                    strSql = @"create table if not exists t_rm_vip_info (
                            card_id                        varchar(20)                     not NULL collate nocase,
                            card_no                        varchar(20)                     not NULL collate nocase,
                            card_type                      varchar(2)                     NULL collate nocase,
                            vip_name                       varchar(8)                     NULL collate nocase,
                            vip_sex                        varchar(2)                     NULL collate nocase,
                            vip_tel                        varchar(20)                    NULL collate nocase,
                            mobile                         varchar(20)                    NULL collate nocase,
                            vip_email                      varchar(30)                    NULL collate nocase,
                            social_id                      varchar(18)                    NULL collate nocase,
                            bth_flag                       varchar(1)                     NULL collate nocase,
                            birthday                       datetime                       null,
                            vip_add                        varchar(80)                    NULL collate nocase,
                            vip_zip                        varchar(10)                    NULL collate nocase,
                            vip_tax                        numeric(12,2)                 null,
                            vip_start_date                 datetime                       null,
                            vip_end_date                   datetime                       null,
                            sav_start_date                 datetime                       null,
                            sav_end_date                   datetime                       null,
                            use_num                        int                       null,
                            save_amt                       numeric(12,2)                 null,
                            residual_amt                   varchar(40)                    NULL collate nocase,
                            consum_amt                     numeric(12,2)                 null,
                            consum_count                   int                       null,
                            card_status                    varchar(1)                     NULL collate nocase,
                            now_acc_num                    numeric(10,2)                 null,
                            acc_num                        numeric(10,2)                 null,
                            dec_num                        numeric(10,2)                 null,
                            branch_no                      varchar(6)                     NULL collate nocase,
                            oper_date                      datetime                       null,
                            pass                           varchar(40)                    NULL collate nocase,
                            father_card                    varchar(20)                    NULL collate nocase,
                            item_amt                       numeric(12,2)                 null,
                            source_card_id                 varchar(20)                    NULL collate nocase,
                            marriage                       varchar(20)                    NULL collate nocase,
                            duty                           varchar(20)                    NULL collate nocase,
                            degree                         varchar(20)                    NULL collate nocase,
                            vip_credentials                varchar(1)                     NULL collate nocase,
                            vip_work                       varchar(1)                     NULL collate nocase,
                            vip_intent                     varchar(1)                     NULL collate nocase,
                            photo                          varchar(128)                    NULL collate nocase,
                            picture_type                   varchar(4)                    NULL collate nocase,
                            vip_add1                       varchar(128)                   NULL collate nocase,
                            memo                           varchar(60)                    NULL collate nocase,
                            vip_add2                       varchar(128)                   NULL collate nocase,
                            vip_spec_date1                 datetime                       null,
                            vip_spec_date2                 datetime                       null,
                            vip_spec_date3                 datetime                       null,
                            oper_id                        varchar(6)                     NULL collate nocase,
                            modify_date                    datetime                       null,
                            com_flag                       varchar(1)                     NULL collate nocase,
                            homeplace                      varchar(20)                    NULL collate nocase,
                            reg_place                      varchar(20)                    NULL collate nocase,
                            live_place                     varchar(20)                    NULL collate nocase,
                            vip_zjm                        varchar(10)                    NULL collate nocase,
                            company varchar(40)            NULL collate nocase,
                            favor varchar(50)              NULL collate nocase,
                            CONSTRAINT PK_T_RM_VIP_INFO PRIMARY KEY (card_id)
                           )";
                    _dbPosItem.ExecuteSql(strSql);

                    strSql = "select sql from sqlite_master where tbl_name='t_rm_vip_info' and type='table'";
                    // One read of the stored CREATE text serves the vip_zjm, isKZ and openid
                    // checks. The text is not reread between the ALTERs, which does not matter
                    // because each probe looks for a different name.
                    strSqls = _dbPosItem.GetObjectSingle(strSql).ToString();
                    if (!strSqls.Contains("vip_zjm"))
                    {
                        strSql = @"alter table t_rm_vip_info add vip_zjm varchar(10) NULL";
                        _dbPosItem.ExecuteSql(strSql);
                    }

                    // The name is searched with exact case. The stored text records it as written
                    // in the ALTER, "isKZ", so later starts find it and skip the ALTER.
                    if (!strSqls.Contains("isKZ"))
                    {
                        strSql = "alter table t_rm_vip_info add isKZ varchar(1) NULL collate nocase";
                        _dbPosItem.ExecuteSql(strSql);
                    }


                    // openid follows the same rule: it is added once, and on later starts the
                    // stored text already contains the name.
                    if (!strSqls.Contains("openid"))
                    {
                        strSql = "alter table t_rm_vip_info add openid varchar(60) NULL collate nocase";
                        _dbPosItem.ExecuteSql(strSql);
                    }



                    // One profile row per card_id. mother_name, pre_birthdate and birth_flag are
                    // not in this text and come only from the upgrade list, for new and old files
                    // alike.
                    strSql = @"CREATE TABLE if not exists t_rm_vip_info_spec_mombaby(
	                           card_id varchar(20) NULL collate nocase,
	                           baby_name nvarchar(50) NULL collate nocase,
	                           baby_zjm varchar(100) NULL collate nocase,
	                           baby_sex [varchar](1) NULL collate nocase,
	                           baby_birthday datetime NULL,
	                           diaper_brand nvarchar(100) NULL collate nocase,
	                           first_milk nvarchar(100) NULL collate nocase,
	                           second_milk nvarchar(100) NULL collate nocase,
	                           third_milk nvarchar(100) NULL collate nocase,
                               CONSTRAINT PK_T_RM_VIP_INFO_SPEC_MOMBABY PRIMARY KEY (card_id)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // flowid INTEGER PRIMARY KEY is the rowid alias, so each printer row gets an
                    // id automatically. dev_name, dev_std and port_type are the only required
                    // columns.
                    strSql = @"create table if not exists t_sys_pos_printer (
                            flowid        INTEGER primary key NOT NULL,
                            dev_name      varchar(60) not NULL collate nocase,
                            dev_std       smallint    not null,
                            port_type     varchar(3)  not NULL collate nocase,
                            baudrate      numeric(8)  null,
                            parity        varchar(1)  NULL collate nocase,
                            databit       smallint null,
                            stopbit       smallint null,
                            flag_dtr      smallint null,
                            flag_rts      smallint null,
                            printer_hz    varchar(1)  NULL collate nocase,
                            printer_type  integer  null,
                            printer_delay integer  null,
                            printer_init  varchar(40) NULL collate nocase,
                            printer_big   varchar(40) NULL collate nocase,
                            printer_cut   varchar(40) null  collate nocase)";
                    _dbPosItem.ExecuteSql(strSql);


                    // Uses the same automatic flowid key as the printer table. disp_light defaults
                    // to 0 when an insert omits it, and every other setting is nullable.
                    strSql = @"create table if not exists t_sys_pos_display (
                                flowid      INTEGER primary key NOT NULL,
                                dev_name    varchar(60) not NULL collate nocase,
                                dev_std     smallint  not null,
                                port_type   varchar(3) not NULL collate nocase,
                                baudrate    numeric(8) null,
                                parity      varchar(1) NULL collate nocase,
                                databit     smallint null,
                                stopbit     smallint null,
                                flag_dtr    smallint null,
                                flag_rts    smallint null,
                                disp_lines  smallint null,
                                disp_lang   varchar(4) NULL collate nocase,
                                disp_length smallint null,
                                init_cmd    varchar(30) NULL collate nocase,
                                disp_cmd_10 varchar(30) NULL collate nocase,
                                disp_cmd_11 varchar(30) NULL collate nocase,
                                disp_cmd_12 varchar(30) NULL collate nocase,
                                disp_cmd_20 varchar(30) NULL collate nocase,
                                disp_cmd_21 varchar(30) NULL collate nocase,
                                disp_cmd_22 varchar(30) NULL collate nocase,
                                disp_light  smallint default(0),
                                disp_black  varchar(40) NULL collate nocase,
                                disp_price  varchar(40) NULL collate nocase,
                                disp_total  varchar(40) NULL collate nocase,
                                disp_paid   varchar(40) NULL collate nocase,
                                disp_chge   varchar(40) NULL collate nocase,
                                func_sound  smallint null,
                                sound_cmd1  varchar(40) NULL collate nocase,
                                sound_cmd2  varchar(40) NULL collate nocase,
                                sound_cmd3  varchar(40) null  collate nocase
                                )";
                    _dbPosItem.ExecuteSql(strSql);


                    // One key entry per item_no, with plu_key a one-character case-insensitive
                    // code.
                    strSql = @"create table if not exists t_sys_plukey (
                            item_no varchar(20) not NULL collate nocase,
                            item_name varchar(50) NULL collate nocase,
                            plu_key varchar(1) NULL collate nocase,
                            memo varchar(50) NULL collate nocase,
                            constraint pk_t_sys_plukey primary key(item_no)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // item_no is the only NOT NULL column and the primary key. Bracketed names are
                    // quoted identifiers in SQLite, so [flow] and flow name the same column in
                    // queries.
                    strSql = @"CREATE TABLE if not exists t_rm_balance (
                            [flow] varchar(6)      NULL  collate nocase,
                            [partno] varchar(6)    NULL  collate nocase,
                            [id] varchar(6)        NULL  collate nocase,
                            [item_no] varchar(13)  NOT NULL  collate nocase,
                            [weighing] varchar(1)  NULL  collate nocase,
                            [usedate] varchar(3)  NULL  collate nocase,
                            [bartype] varchar(2)  NULL  collate nocase,
                            [unit] varchar(1)  NULL  collate nocase,
                            [tare] decimal(14, 4) NULL ,
                            [packtype] varchar(1)  NULL  collate nocase,
                            [packweight] decimal(14, 4) NULL ,
                            [packerror] varchar(2)  NULL  collate nocase,
                            [account] varchar(10)  NULL  collate nocase,
                            [other1] varchar(10)  NULL  collate nocase,
                            [other2] varchar(10)  NULL  collate nocase,
                            [other3] varchar(10)  NULL  collate nocase,
                            [other4] varchar(10)  NULL  collate nocase,
                            [other5] varchar(10)  NULL  collate nocase,
                            [other6] varchar(10)  NULL  collate nocase,
                            [other7] varchar(10)  NULL  collate nocase,
                            [other8] varchar(10)  NULL  collate nocase,
                            constraint pk_t_sys_plukey primary key(item_no)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // flow_id INTEGER PRIMARY KEY numbers messages automatically. msg_subject,
                    // msg_type, msg_flag and oper_id are required for every row.
                    strSql = @"create table if not exists t_sys_mailmsg_info (
                            flow_id       INTEGER  primary key NOT NULL,
                            msg_from      varchar(6) NULL collate nocase,
                            msg_branch    varchar(512) NULL collate nocase,
                            msg_oper      varchar(512) NULL collate nocase,
                            msg_subject   varchar(30) not NULL collate nocase,
                            msg_detail    varchar(1024) NULL collate nocase,
                            msg_type      varchar(1) not NULL collate nocase,
                            msg_flag      varchar(1) not NULL collate nocase,
                            oper_id       varchar(4) not NULL collate nocase,
                            oper_date     datetime null,
                            com_flag      varchar(1) null )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Brands keyed by item_brand. return_rate and comp_rate are nullable here,
                    // unlike the defaulted rates in t_bd_item_cls.
                    strSql = @"create table if not exists t_bd_item_brand (
                        item_brand varchar(20) not NULL collate nocase,
                        item_brandname varchar(20) NULL collate nocase,
                        item_flag varchar(1) NULL collate nocase,
                        brand_parent varchar(6) NULL collate nocase,
                        display_flag varchar(1) NULL collate nocase,
                        return_rate numeric(5, 4) null,
                        comp_rate numeric(16, 4) null,
                        trans_flag varchar(1) NULL collate nocase,
                        constraint pk_t_bd_item_brand primary key(item_brand)
                        )";
                    _dbPosItem.ExecuteSql(strSql);

                    // Data grants keyed by (oper_id, data_type, data_no), so each operator has at
                    // most one grant row per data item.
                    strSql = @"create table if not exists t_sys_oper_data_grant (
                        oper_id varchar(6) NOT NULL collate nocase,
	                    data_type char(1) NOT NULL collate nocase,
	                    data_no char(6) NOT NULL collate nocase,
                        data_grant char(1) NOT NULL collate nocase,
	                    other varchar(20) NULL collate nocase,
                        constraint pk_t_bd_item_brand primary key(oper_id,data_type,data_no)
                        )";
                    _dbPosItem.ExecuteSql(strSql);


                    // flow_id is a text primary key, so rows are not numbered automatically and
                    // inserts supply the id themselves.
                    strSql = @"create table if not exists  t_rm_function_diy (
                               flow_id varchar(3) not NULL collate nocase,
                               func_id varchar(20) not NULL collate nocase,
                               func_name varchar(20)   NULL collate nocase,
                               pos_key varchar(20)   NULL collate nocase,
                               flag varchar(3)   NULL collate nocase,
                               memo varchar(40)   NULL collate nocase,
                               type varchar(3)   NULL collate nocase,
                             constraint pk_t_rm_function_diy primary key (flow_id)
                                           )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Keyed by (branch_no, item_no), so one item can have a separate entry per
                    // branch. For files whose table lacks branch_no, the upgrade list adds it with
                    // default '' to meet its NOT NULL rule.
                    strSql = @"create table if not exists t_sys_plukey_item (
                             branch_no varchar(6) not NULL collate nocase,
                            item_no varchar(20) not NULL collate nocase,
                            item_name varchar(50) NULL collate nocase,
                            memo varchar(50) NULL collate nocase,
                            constraint pk_t_sys_plukey_item primary key(branch_no,item_no)
                            )";
                    _dbPosItem.ExecuteSql(strSql);


                    // com_no is a numeric primary key, not an INTEGER rowid alias, so every insert
                    // supplies it. key2 defaults to an empty string when omitted.
                    strSql = @"CREATE table if not exists t_sys_cm_datapic(
		                            com_no numeric(16,0) not null,
		                            com_table varchar(50) not NULL collate nocase,
		                            change_type char(1) not NULL collate nocase,
		                            key1 varchar(60) not NULL collate nocase,
		                            key2 varchar(60) DEFAULT '' collate nocase,
		                            item_picture varchar(255) collate nocase,
		                            update_date	datetime,
		                            CONSTRAINT PK_sys_cm_datapic PRIMARY KEY(com_no)	
	                                )";
                    _dbPosItem.ExecuteSql(strSql);


                    // plan_no carries its PRIMARY KEY on the column itself. Almost every other
                    // column is NOT NULL, including branch_no and the numeric limits.
                    strSql = @"Create Table if not exists t_vip_birthday_plan_master(
                                plan_no VARCHAR(20) PRIMARY KEY,
                                plan_name NVARCHAR(50) NOT NULL collate nocase,
                                plan_memo NVARCHAR(200) NOT NULL collate nocase,
                                begin_date DATETIME NOT NULL,
                                end_date DATETIME NOT NULL,
                                weeks VARCHAR(7) NOT NULL collate nocase,
                                vip_type VARCHAR(6) NOT NULL collate nocase,
                                oper_date DATETIME NOT NULL,
                                oper_man  VARCHAR(60) NOT NULL,
                                confirm_date DATETIME NULL,
                                confirm_man VARCHAR(6) NULL,
                                stop_date DATETIME NULL ,
                                stop_man VARCHAR(6) NULL,
                                approve_flag INT NOT NULL,
                                plan_type INT NOT NULL,
                                day_type INT NOT NULL,
                                discount_value NUMERIC(16,4) NOT NULL,
                                max_num  NUMERIC(16,4) NOT NULL,
                                branch_no varchar(8) not null collate nocase
                                )";
                    _dbPosItem.ExecuteSql(strSql);

                    // Detail rows keyed by (plan_no, code_no). plan_type is repeated here beside
                    // the master's plan_type column.
                    strSql = @"Create Table if not exists t_vip_birthday_plan_detail(
                                plan_no VARCHAR(20) NOT NULL,
                                plan_type INT NOT NULL,
                                code_no VARCHAR(40) NOT NULL,
                                CONSTRAINT PK_vip_birthday_plan_detai PRIMARY KEY(plan_no,code_no)	
                                )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Special-price sheets keyed by sheet_no. The three limit quantities are NOT
                    // NULL with no default, so every insert must supply them.
                    strSql = @"Create Table if not exists t_rm_vip_speprice_master(
                                sheet_no VARCHAR(20) PRIMARY KEY,
                                sheet_memo NVARCHAR(200) NOT NULL collate nocase,
                                begin_date DATETIME NOT NULL,
                                end_date DATETIME NOT NULL,
                                vip_type VARCHAR(6) NOT NULL collate nocase,
                                oper_date DATETIME NOT NULL,
                                oper_man  VARCHAR(60) NOT NULL,
                                confirm_date DATETIME NULL,
                                confirm_man VARCHAR(6) NULL,
                                stop_date DATETIME NULL ,
                                stop_man VARCHAR(6) NULL,
                                approve_flag INT NOT NULL,
                                model_type INT NOT NULL,
                                total_limit_qty  NUMERIC(16,4) NOT NULL,
                                vip_limit_qty  NUMERIC(16,4) NOT NULL,
                                day_limit_qty  NUMERIC(16,4) NOT NULL,
                                branch_no varchar(8) not null collate nocase
                                )";
                    _dbPosItem.ExecuteSql(strSql);

                    // Sheet items keyed by (sheet_no, item_no), so an item appears at most once
                    // per sheet, with its own price and quantity.
                    strSql = @"Create Table if not exists t_rm_vip_speprice_detail(
                                sheet_no VARCHAR(20) NOT NULL,
                                item_no VARCHAR(40) NOT NULL,
                                sale_price NUMERIC(16,4) NOT NULL,
                                vip_sheet_qty NUMERIC(16,4) NOT NULL,
                                CONSTRAINT PK_t_rm_vip_speprice_detail PRIMARY KEY(sheet_no,item_no)	
                                )";
                    _dbPosItem.ExecuteSql(strSql);

                    // The text after -- is an SQL line comment, which SQLite ignores up to the
                    // line break. The statement stays valid because the comma comes before the
                    // comment. The key is (branch_no, style_no).
                    strSql = @"create Table if not exists t_sys_branch_cashierstyle(
                                branch_no varchar(8) not null collate nocase,
                                style_no INT,--0：标准风格1：称重风格2：轻餐饮风格
                                oper_id varchar(6) NOT NULL,
                                oper_date DATETIME NOT NULL,
                                 CONSTRAINT PK_sys_branch_cashierstyle PRIMARY KEY(branch_no,style_no)	
                                )";
                    _dbPosItem.ExecuteSql(strSql);


                    // Uses the same inline-comment pattern as the style table. The key (branch_no,
                    // format_no) allows one row per feature number in each branch.
                    strSql = @"CREATE TABLE if not exists t_sys_branch_formatsupport(
                                branch_no varchar(8) not null collate nocase,
                                format_no INT ,--0：厨打功能1：称重功能2：微订单功能3：税控发票打印功能
                                oper_id varchar(6) NOT NULL,
                                oper_date DATETIME NOT NULL,
                                CONSTRAINT PK_sys_branch_formatsupport PRIMARY KEY(branch_no,format_no)
                                )";
                    _dbPosItem.ExecuteSql(strSql);


                    // This table has no primary key, so repeated rows for the same sheet_no and
                    // item_no are accepted.
                    strSql = @"Create Table if not exists t_rm_vip_plus_iteminfo (
                                sheet_no		VARCHAR(20)		 null,
                                item_no		    varchar(20),
                                plus_price      NUMERIC(16,4),
                                start_date	    datetime,
                                end_date		datetime
                                )";
                    _dbPosItem.ExecuteSql(strSql);

                    strSql = @"create table if not exists t_bd_item_match(
                          item_no varchar(20) not null,
                          match_item_no varchar(20) not null,
                          memo varchar(50) null,
                          constraint t_bd_item_match primary key (item_no,match_item_no) )";
                    // Created inside its own empty catch, like t_bd_item_combsplit_sup. ch_message
                    // is added afterwards only through the upgrade list.
                    try
                    {
                        _dbPosItem.ExecuteSql(strSql);
                    }
                    catch { }

                    // No primary key: flow_id is a plain numeric column. Uniqueness of rows is
                    // therefore not enforced by the database.
                    strSql = @"Create Table if not exists t_rm_vip_plusinfo (
                                flow_id		    NUMERIC(16,0) ,
                                plus_no		    VARCHAR(4)		 null,
                                card_id		    varchar(20),
                                start_date	    datetime,
                                end_date		datetime,
                                stop_flag		char(1),
                                stop_date		datetime,
                                last_date		datetime,
                                tip_flag		char(1)
                                )";
                    _dbPosItem.ExecuteSql(strSql);
                    strSql = @"select sql from sqlite_master where tbl_name='t_rm_vip_plusinfo' and type='table'";
                    // Uses the same stored-text probe as for t_sys_operator. limit_consume is
                    // added once, and on later starts the text contains it.
                    strSqls = _dbPosItem.GetObjectSingle(strSql).ToString();
                    if (!strSqls.Contains("limit_consume"))
                    {
                        strSql = @"alter table t_rm_vip_plusinfo add  limit_consume NUMERIC(16,4)  NULL";
                        _dbPosItem.ExecuteSql(strSql);
                    }



                    // Four lookups rename function captions stored under the old wording,
                    // "customer order" and "customer pickup", to "cake order" and "cake pickup",
                    // in t_rm_function_diy and in t_rm_function. An update runs only when its
                    // probe comes back as "1", which needs a row still carrying the old caption.
                    // After the first successful pass all four probes find nothing.
                    strSql = string.Format(@"select 1 from t_rm_function_diy where func_name = '客户订货'");
                    strSqls = SIString.TryStr(_dbPosItem.GetObjectSingle(strSql));
                    if (strSqls == "1")
                    {
                        strSql = @"update t_rm_function_diy set func_name = '蛋糕订货' where func_name = '客户订货' ";
                        _dbPosItem.ExecuteSql(strSql);
                    }

                    strSql = string.Format(@"select 1 from t_rm_function_diy where func_name = '客户取货'");
                    strSqls = SIString.TryStr(_dbPosItem.GetObjectSingle(strSql));
                    if (strSqls == "1")
                    {
                        strSql = @"update t_rm_function_diy set func_name = '蛋糕取货' where func_name = '客户取货' ";
                        _dbPosItem.ExecuteSql(strSql);
                    }

                    strSql = string.Format(@"select 1 from t_rm_function where func_name = '客户订货'");
                    strSqls = SIString.TryStr(_dbPosItem.GetObjectSingle(strSql));
                    if (strSqls == "1")
                    {
                        strSql = @"update t_rm_function set func_name = '蛋糕订货' where func_name = '客户订货' ";
                        _dbPosItem.ExecuteSql(strSql);
                    }

                    strSql = string.Format(@"select 1 from t_rm_function where func_name = '客户取货'");
                    strSqls = SIString.TryStr(_dbPosItem.GetObjectSingle(strSql));
                    if (strSqls == "1")
                    {
                        strSql = @"update t_rm_function set func_name = '蛋糕取货' where func_name = '客户取货' ";
                        _dbPosItem.ExecuteSql(strSql);
                    }


                   
                    // Layout lines keyed by (line, line_id). area_no is required but is not in the
                    // key, so two areas cannot both define the same line and line_id. Text columns
                    // default to empty strings, and line_center defaults to '1'.
                    strSql = @" create table if not exists t_rm_setup_tax(  area_no int not null,
                                                        line int not null,
                                                        line_num int  default 1,
                                                        line_id int not null, 
                                                        line_name char(20) not null default '',
                                                        line_property char(10) not null default '',
                                                        line_describe char(50) not null default '',
                                                        line_length int not null default 0,
                                                        line_center char(1) not null default '1',
                                                        constraint pk_t_rm_setup_tax primary key(line, line_id))  ";
                    _dbPosItem.ExecuteSql(strSql);

                }
                catch (SQLiteException e)
                {
                    // Wraps the SQLite error together with the item.db path the user is told to
                    // delete. Because the new exception is a plain Exception, the outer
                    // SQLiteException handler does not take it. The general handler closes the
                    // handles and wraps the message again.
                    throw new Exception("本地资料库创建表失败！\r\n" + e.Message + "\r\n请退出程序删除文件：" + this._dbPosItemFileName + "后再试！");
                }



                #region 执行数据库升级，添加字段

                // Statements are collected first and run afterwards. Every IsExistColumn call
                // therefore sees the schema as it stood before any statement in the list ran,
                // which is also what the per-table cache holds.
                List<string> cmdlist = new List<string>();

               
                if (!IsExistColumn("item", "t_bd_item_info", "vip_price3"))
                {
                    cmdlist.Add("alter table t_bd_item_info add vip_price3 numeric(16,4) default(0)");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "vip_price4"))
                {
                    cmdlist.Add("alter table t_bd_item_info add vip_price4 numeric(16,4) default(0)");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "vip_price5"))
                {
                    cmdlist.Add("alter table t_bd_item_info add vip_price5 numeric(16,4) default(0)");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "day_clean"))
                {
                    cmdlist.Add("alter table t_bd_item_info add day_clean char(1) null");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "cm_flag"))
                {
                    cmdlist.Add("alter table t_bd_item_info add cm_flag char(1) null");
                }
                if (!IsExistColumn("item", "t_bd_item_match", "ch_message"))
                {
                    cmdlist.Add("alter table t_bd_item_match add ch_message char(1) null");
                }

                if (!IsExistColumn("item", "t_bd_item_combsplit", "memo"))
                {
                    cmdlist.Add("alter table t_bd_item_combsplit add memo varchar(20) NULL");
                }

                if (!IsExistColumn("item", "t_bd_item_combsplit", "sort_no"))
                {
                    cmdlist.Add("alter table t_bd_item_combsplit add sort_no smallint NULL");
                }

                //价格表市 维护会员价格2~5等

                if (!IsExistColumn("item", "t_pc_branch_price", "vip_price2"))
                {
                    cmdlist.Add("alter table t_pc_branch_price add vip_price2 numeric(16,4) default(0)");
                }
                if (!IsExistColumn("item", "t_pc_branch_price", "vip_price3"))
                {
                    cmdlist.Add("alter table t_pc_branch_price add vip_price3 numeric(16,4) default(0)");
                }
                if (!IsExistColumn("item", "t_pc_branch_price", "vip_price4"))
                {
                    cmdlist.Add("alter table t_pc_branch_price add vip_price4 numeric(16,4) default(0)");
                }
                if (!IsExistColumn("item", "t_pc_branch_price", "vip_price5"))
                {
                    cmdlist.Add("alter table t_pc_branch_price add vip_price5 numeric(16,4) default(0)");
                }


                if (!IsExistColumn("item", "t_bd_item_info", "valid_days"))
                {
                    cmdlist.Add("alter table t_bd_item_info add valid_days numeric(16,4) NULL ");
                }


                if (!IsExistColumn("item", "t_bd_item_info", "homeplace"))
                {
                    cmdlist.Add("alter table t_rm_vip_info add homeplace varchar(20) null collate nocase");
                }
                if (!IsExistColumn("item", "t_rm_vip_info", "reg_place"))
                {
                    cmdlist.Add("alter table t_rm_vip_info add reg_place varchar(20) null collate nocase");
                }
                if (!IsExistColumn("item", "t_rm_vip_info", "live_place"))
                {
                    cmdlist.Add("alter table t_rm_vip_info add live_place varchar(20) null collate nocase");
                }
                if (!IsExistColumn("item", "t_rm_vip_info", "company"))
                {
                    cmdlist.Add("alter table t_rm_vip_info add company varchar(40) null collate nocase");
                }
                if (!IsExistColumn("item", "t_rm_vip_info", "favor"))
                {
                    cmdlist.Add("alter table t_rm_vip_info add favor varchar(50) null collate nocase");
                }
                if (!IsExistColumn("item", "t_rm_vip_info", "change_amt"))
                {
                    cmdlist.Add("alter table t_rm_vip_info add change_amt numeric(16,4) default(0) ");
                }

                if (!IsExistColumn("item", "t_rm_vip_info_spec_mombaby", "mother_name"))
                {
                    cmdlist.Add("alter table t_rm_vip_info_spec_mombaby add mother_name varchar(50) null collate nocase ");
                }
                if (!IsExistColumn("item", "t_rm_vip_info_spec_mombaby", "pre_birthdate"))
                {
                    cmdlist.Add("alter table t_rm_vip_info_spec_mombaby add pre_birthdate datetime ");
                }

                if (!IsExistColumn("item", "t_rm_vip_info_spec_mombaby", "birth_flag"))
                {
                    cmdlist.Add("alter table t_rm_vip_info_spec_mombaby add birth_flag varchar(1) null collate nocase ");
                }

                // SQLite accepts ALTER TABLE both with and without the COLUMN keyword, so the
                // mixed spellings in this list behave the same.
                if (!IsExistColumn("item", "t_bd_item_info", "stock_type"))
                {
                    cmdlist.Add("alter table t_bd_item_info add column stock_type varchar(40) null collate nocase ");
                }

                if (!IsExistColumn("item", "t_bd_branch_info", "branch_header"))
                {
                    // The default '0000' is required, because SQLite accepts a NOT NULL column in
                    // ADD COLUMN only with a non-null default. Every existing branch row reads
                    // '0000' afterwards.
                    cmdlist.Add("alter table t_bd_branch_info add column branch_header varchar(6) not null default('0000') collate nocase ");
                }
                if (!IsExistColumn("item", "t_bd_branch_info", "branch_zno"))
                {
                    cmdlist.Add("alter table t_bd_branch_info add column branch_zno varchar(200) null collate nocase ");
                }
                if (!IsExistColumn("item", "t_rm_vip_type", "branch_clsno"))
                {
                    // The same NOT NULL rule applies here. Existing member-type rows receive 'ALL'
                    // as branch_clsno through the default.
                    cmdlist.Add("ALTER TABLE t_rm_vip_type add branch_clsno varchar(3) NOT NULL DEFAULT 'ALL' collate nocase ");
                }
                if (!IsExistColumn("item", "t_rm_vip_info", "sale_id"))
                {
                    cmdlist.Add("ALTER TABLE t_rm_vip_info add sale_id varchar(6)  NULL collate nocase ");
                }
                if (!IsExistColumn("item", "t_rm_vip_info", "GWQAmt"))
                {
                    cmdlist.Add("ALTER TABLE t_rm_vip_info add GWQAmt numeric(16,4) default(0) ");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "pro_code1"))
                {
                    // The empty-string default meets the NOT NULL requirement for item rows
                    // already in the table. pro_code2 to pro_code6 follow the same pattern.
                    cmdlist.Add("ALTER TABLE t_bd_item_info add pro_code1 varchar(6) NOT NULL DEFAULT '' collate nocase ");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "pro_code2"))
                {
                    cmdlist.Add("ALTER TABLE t_bd_item_info add pro_code2 varchar(6) NOT NULL DEFAULT '' collate nocase ");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "pro_code3"))
                {
                    cmdlist.Add("ALTER TABLE t_bd_item_info add pro_code3 varchar(6) NOT NULL DEFAULT '' collate nocase ");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "pro_code4"))
                {
                    cmdlist.Add("ALTER TABLE t_bd_item_info add pro_code4 varchar(6) NOT NULL DEFAULT '' collate nocase ");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "pro_code5"))
                {
                    cmdlist.Add("ALTER TABLE t_bd_item_info add pro_code5 varchar(6) NOT NULL DEFAULT '' collate nocase ");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "pro_code6"))
                {
                    cmdlist.Add("ALTER TABLE t_bd_item_info add pro_code6 varchar(6) NOT NULL DEFAULT '' collate nocase ");
                }
                if (!IsExistColumn("item", "t_bd_item_info", "item_englishname"))
                {
                    cmdlist.Add("ALTER TABLE t_bd_item_info add item_englishname varchar(200) NULL collate nocase ");
                }

                // Adds branch_no with an empty-string default for files whose table predates the
                // branch column. Existing rows then carry '' as their branch.
                if (!IsExistColumn("item", "t_sys_plukey_item", "branch_no"))
                {
                    cmdlist.Add("alter table t_sys_plukey_item add branch_no varchar(6) not null DEFAULT '' collate nocase ");
                }

                //同步老POS的调价单功能表路添加nocase
                if (IsExistColumn("item", "t_bd_item_info", "item_subno"))
                {
                    cmdlist.Add(" alter table t_bd_item_info modify column item_subno varchar(30) NOT NULL DEFAULT (0) collate nocase ");
                }
                if (IsExistColumn("item", "t_bd_item_info", "item_no"))
                {
                    cmdlist.Add(" alter table t_bd_item_info modify column item_no varchar(40) NOT NULL collate nocase ");
                }
                if (IsExistColumn("item", "t_bd_item_info", "item_clsno"))
                {
                    cmdlist.Add(" alter table t_bd_item_info modify column item_clsno varchar(20) collate nocase ");
                }
                if (IsExistColumn("item", "t_bd_item_info", "item_brand"))
                {
                    cmdlist.Add(" alter table t_bd_item_info modify column item_brand varchar(20) collate nocase ");
                }


                if (IsExistColumn("item", "t_rm_vip_info", "card_id"))
                {
                    cmdlist.Add(" alter table t_rm_vip_info modify column card_id varchar(20) not NULL collate nocase");
                }
                if (IsExistColumn("item", "t_rm_vip_info", "card_no"))
                {
                    cmdlist.Add(" alter table t_rm_vip_info modify column card_no varchar(20) not NULL collate nocase");
                }
                if (IsExistColumn("item", "t_rm_vip_info", "card_type"))
                {
                    cmdlist.Add(" alter table t_rm_vip_info modify column card_type varchar(2) NULL collate nocase");
                }
                cmdlist.Add(" alter table t_rm_function modify column func_id varchar(10) collate nocase ");

                if (!IsExistColumn("item", "t_rm_vip_info", "face_id"))
                {
                    cmdlist.Add("alter table t_rm_vip_info add face_id varchar(50) null collate nocase");
                }
                if (!IsExistColumn("item", "t_rm_plan_master", "other_para"))
                {
                    // other_para is added with the text default '0', which rows already in the
                    // table read from then on.
                    cmdlist.Add("alter table t_rm_plan_master add other_para nvarchar(10) default('0') ");
                }

                if (!IsExistColumn("item", "t_rm_plan_master", "no_check"))
                {
                    cmdlist.Add("alter table t_rm_plan_master add no_check varchar(1) null  collate nocase ");
                }

                if (!IsExistColumn("item", "t_bd_payment_info", "open_drawer_flag"))
                {
                    cmdlist.Add("alter table t_bd_payment_info add column open_drawer_flag varchar(1) null  collate nocase ");
                }

                if (IsExistColumn("item", "t_dm_sheet_master", "vip_type"))
                {
                    cmdlist.Add(" alter table t_dm_sheet_master modify column vip_type varchar(100) NULL collate nocase ");
                }

                if (!IsExistColumn("item", "t_bd_item_cls", "item_order"))
                {
                    // Existing categories take 9999 as item_order through the default, since new
                    // and old files alike receive this column from this ALTER.
                    cmdlist.Add("alter table t_bd_item_cls add item_order int default(9999) ");
                }
                // These index statements are queued on every start without a check, because IF NOT
                // EXISTS turns a repeat into a no-op. The indexes cover the category, brand,
                // sub-number, item_rem and combine_sta columns of the item table and pos_id of the
                // status table.
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_bd_item_info_item_clsno ON t_bd_item_info (item_clsno)"); //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_bd_item_info_item_brand ON t_bd_item_info (item_brand)"); //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_bd_item_info_item_subno ON t_bd_item_info (item_subno)"); //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_bd_item_info_item_rem ON t_bd_item_info (item_rem) ");     //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_bd_item_info_combinesta ON t_bd_item_info (combine_sta) "); //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_sys_pos_status_pos_id ON t_sys_pos_status (pos_id) ");     //创建索引

                // Statements run one at a time, each inside an empty catch, so one failing
                // statement does not stop the rest and no error is reported. A column whose ALTER
                // failed is found absent again on the next start and queued once more.
                for (int i = 0; i < cmdlist.Count; i++)
                {
                    try
                    {
                        _dbPosItem.ExecuteSql(cmdlist[i]);
                    }
                    catch { }
                }

                #endregion


                // The raw sale connection is opened only after all item work. An error in the item
                // section therefore leaves it closed, and the handlers still close it if an error
                // arrives later.
                _dbPosSale.Open();


                // Every sale.db table is created in this block through SQLiteCommand on the raw
                // connection. A SQLiteException here becomes an Exception naming sale.db.
                try
                {

                    // Keyed by (flow_no, flow_id), so each line within one flow_no needs its own
                    // flow_id. cav_flag defaults to '0' and item_flag to '1' when omitted.
                    strSql = @"create table if not exists t_cav_saleflow(
                            flow_id integer,
                            flow_no varchar(20)  collate nocase,
                            branch_no varchar(6)  collate nocase,
                            item_no varchar(20)  collate nocase,
                            source_price numeric(15,4) default(0),
                            sale_price numeric(15,4) default(0),
                            sale_qnty numeric(15,4) default(0),
                            sale_money numeric(16,4) default(0),
                            sell_way varchar(1)  collate nocase,
                            oper_id varchar(6)  collate nocase,
                            sale_man varchar(4)  collate nocase,
                            counter_no varchar(4)  collate nocase,
                            oper_date datetime,
                            shift_no varchar(18)  collate nocase,
                            spec_flag varchar(4) default('')  collate nocase,
                            pref_amt numeric(12,2) default(0),
                            in_price numeric(15,4) default(0),
                            posid varchar(4) default('')  collate nocase,
                            item_name varchar(60)  collate nocase,
                            item_flag varchar(1) default(1)  collate nocase,
                            measure_type varchar(1)  collate nocase,
                            combine_sta varchar(1)  collate nocase,
                            item_subno varchar(30)  collate nocase,
                            item_clsno varchar(20)  collate nocase,
                            item_brand varchar(20)  collate nocase,
                            item_status varchar(1)  collate nocase,
                            item_stock varchar(1)  collate nocase,
                            vip_price numeric(15,2),
                            allowdiscount varchar(1)  collate nocase,
                            allowchgprice varchar(1)  collate nocase,
                            pro_flag varchar(1) default (0)  collate nocase,
                            specpriceflowno numeric(16),
                            dec_acc numeric(12,2) default(0),
                            plan_no varchar(20) NULL collate nocase  collate nocase,
                            memo varchar(40) NULL collate nocase,
                            item_sn varchar(50) NULL collate nocase,
                            stock_type varchar(40) NULL collate nocase,
                            item_barcode varchar(40) NULL collate nocase,
                            produce_date datetime null,
                            valid_date datetime null,   
                            card_id varchar(20) null  collate nocase,
                            card_no varchar(20) null  collate nocase,
                            item_subname varchar(60) null  collate nocase,
                            vip_acc numeric(16,4) null default (0),
                            cav_flag varchar(1) null default (0)  collate nocase,
                            constraint pk_t_cav_saleflow primary key(flow_no,flow_id)
                         )";
                    // cmd is rebound to a new command on the raw sale connection for each
                    // statement, and ExecuteNonQuery runs the CREATE at once.
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();

                    // Uses the same (flow_no, flow_id) key as the line table above. coin_rate
                    // defaults to 1 and upcert_flag to '1' when omitted.
                    strSql = @"create table if not exists t_cav_payflow(
                            flow_id integer,
                            flow_no varchar(20) collate nocase,
                            sale_amount numeric(16,2) default(0),
                            branch_no varchar(6) collate nocase,
                            pay_way varchar(3) collate nocase,
                            sell_way varchar(1) collate nocase,
                            card_id varchar(20)  NULL collate nocase,
                            card_no varchar(20)  NULL collate nocase,
                            vip_no varchar(20) collate nocase,
                            coin_no varchar(3) collate nocase,
                            coin_rate numeric(5,4) default(1),
                            pay_amount numeric(16,2) default(0),
                            oper_date datetime,
                            oper_id varchar(6) collate nocase,
                            counter_no varchar(4) collate nocase,
                            cashier_no varchar(4)  NULL collate nocase,
                            sale_man varchar(4) collate nocase,
                            memo varchar(200) collate nocase,
                            voucher_no varchar(20) collate nocase,
                            shift_no varchar(18) collate nocase,
                            posid varchar(4) collate nocase,
                            pay_name varchar(40) collate nocase,
                            convert_amt numeric(15,2) default(0),
                            chg_amt numeric(15,2) default(0),
                            pay_card varchar(20) collate nocase,
                            other1 varchar(200) null collate nocase,
                            rdm_no varchar(30) null collate nocase, 
                            upcert_flag varchar(1) null default (1)  collate nocase,
                            cav_flag varchar(1) null default (0)  collate nocase,             
                            constraint pk_t_cav_payflow primary key(flow_no,flow_id)
                            )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // One row per flow_no. vip_discount defaults to 0. iskz is added only by the
                    // upgrade list for tables that lack it.
                    strSql = @"create table if not exists t_rm_hungbill(
                            flow_no varchar(20)  collate nocase,
                            counter_no varchar(20)  collate nocase,
                            sale_man varchar(20)  collate nocase,
                            vip_mode varchar(1)  collate nocase,
                            vip_cardid varchar(20)  collate nocase,
                            vip_saleway varchar(1)  collate nocase,
                            vip_discount numeric(5,4) default(0),
                            constraint pk_t_rm_hungbill primary key(flow_no))";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // Keyed by (flow_no, flow_id), like the t_cav tables. The suit, parent_flowid,
                    // add_price and barcodetype columns are absent here and come from the upgrade
                    // list.
                    strSql = @"create table if not exists t_rm_hungflow(
                            flow_id integer,
                            flow_no varchar(18)  collate nocase,
                            branch_no varchar(6)  collate nocase,
                            item_no varchar(20)  collate nocase,
                            source_price numeric(15,4) default(0),
                            sale_price numeric(15,4) default(0),
                            sale_qnty numeric(15,4) default(0),
                            sale_money numeric(16,4) default(0),
                            sell_way varchar(1)  collate nocase,
                            oper_id varchar(6)  collate nocase,
                            sale_man varchar(4)  collate nocase,
                            counter_no varchar(4)  collate nocase,
                            oper_date datetime,
                            shift_no varchar(9)  collate nocase,
                            spec_flag varchar(4) default('')  collate nocase,
                            pref_amt numeric(12,2) default(0),
                            in_price numeric(15,4) default(0),
                            posid varchar(4) default('')  collate nocase,
                            item_name varchar(60)  collate nocase,
                            item_subname varchar(60)  collate nocase,
                            item_flag varchar(1) default(1)  collate nocase,
                            measure_type varchar(1)  collate nocase,
                            combine_sta varchar(1)  collate nocase,
                            item_subno varchar(30)  collate nocase,
                            item_clsno varchar(20)  collate nocase,
                            item_brand varchar(20)  collate nocase,
                            item_status varchar(1)  collate nocase,
                            item_stock varchar(1) collate nocase,
                            vip_price numeric(15,2),
                            allowdiscount varchar(1)  collate nocase,
                            allowchgprice varchar(1)  collate nocase,
                            pro_flag varchar(1) default (0)  collate nocase,
                            specpriceflowno numeric(16),
                            dec_acc numeric(12,2) default(0),  
                            stock_type varchar(40) NULL collate nocase,
                            item_barcode varchar(40) NULL collate nocase,
                            produce_date datetime null,
                            valid_date datetime null,        
                            memo varchar(50) NULL ,
                            maf_add_price numeric(16,4) null default 0,                                
                            maf_price_memo varchar(60) NULL ,      
                            constraint pk_t_cur_saleflow primary key(flow_no,flow_id) )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();




                    // com_no INTEGER PRIMARY KEY AUTOINCREMENT gives each row an increasing id.
                    // Because of AUTOINCREMENT, SQLite never reuses the id of a deleted row and
                    // tracks the highest value in sqlite_sequence. flow_no and flow_id carry no
                    // unique constraint here.
                    strSql = @"create table if not exists t_rm_saleflow (
                            com_no               integer primary key autoincrement,
                            flow_no              varchar(20)          not NULL collate nocase,
                            flow_id              numeric(3)           not null,
                            branch_no            varchar(6)           not NULL collate nocase,
                            item_no              varchar(20)          NULL collate nocase,
                            sale_qnty            numeric(16,4)        null default 0,
                            source_price         numeric(16,4)        null default 0,
                            sale_price           numeric(16,4)        null default 0,
                            discount             numeric(8,4)         null default 0,
                            sale_money           numeric(16,4)        null default 0,
                            sell_way             varchar(1)              null default 'A',
                            oper_id              varchar(6)           NULL collate nocase,
                            sale_man             varchar(6)           NULL collate nocase,
                            sale_rate            numeric(8,4)         null default 0,
                            oper_date            datetime             null,
                            shift_no             varchar(18)          NULL collate nocase,
                            item_flag            varchar(1)              null default '0' collate nocase,
                            spec_flag            varchar(10)          null default '' collate nocase,
                            pref_amt             numeric(16,4)        null default 0,
                            vip_price            numeric(16,4)        null,
                            in_price             numeric(16,4)        null default 0,
                            cost_price           numeric(16,4)        null default 0,
                            acc_num              numeric(16,4)        null,
                            dec_rate             numeric(8,4)         null,
                            card_id              varchar(20)          NULL collate nocase,
                            card_no              varchar(20)          NULL collate nocase,
                            pro_id               integer                  null,
                            com_flag             varchar(1)              null default '0',
                            plan_no              varchar(20)          NULL collate nocase,
                            memo                 varchar(40)          NULL collate nocase,
                            item_sn              varchar(50)          NULL collate nocase,
                            item_barcode         varchar(40)          NULL collate nocase,
                            produce_date         datetime             null,
                            valid_date           datetime             null,
                            maf_price_memo       varchar(60)          null,
                            maf_add_price         numeric(16,4) null default 0,
                            suit_flag char (1) NULL ,
                            suit_no SMALLINT NULL ,
                            suit_item_no VARCHAR(20) NULL ,
                            giftcert_no          varchar(20)          null collate nocase
                            )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();



                    // Uses the same AUTOINCREMENT com_no as the sale lines. coin_no defaults to
                    // 'RMB' and sell_way to 'A' when an insert omits them, and oper_id is
                    // required.
                    strSql = @"create table if not exists t_rm_payflow(
                            com_no               integer primary key autoincrement,
                            flow_no              varchar(20)          not NULL collate nocase,
                            flow_id              numeric(3)           not null,
                            branch_no            varchar(6)           not NULL collate nocase,
                            sell_way             varchar(1)              not null default 'A',
                            sale_amount          numeric(16,4)        null default 0,
                            pay_way              varchar(3)           NULL collate nocase,
                            pay_card             varchar(20)          NULL collate nocase,
                            coin_no              varchar(3)           not null default 'RMB',
                            coin_rate            numeric(10,4)        null,
                            pay_amount           numeric(16,4)        null default 0,
                            card_id              varchar(20)          NULL collate nocase,
                            card_no              varchar(20)          NULL collate nocase,
                            oper_date            datetime             null,
                            oper_id              varchar(6)           not NULL collate nocase,
                            counter_no           varchar(4)           NULL collate nocase,
                            sale_man             varchar(6)           NULL collate nocase,
                            cashier_no           varchar(4)           NULL collate nocase,
                            memo                 varchar(200)          NULL collate nocase,
                            voucher_no           varchar(30)          NULL collate nocase,
                            shift_no             varchar(18)          NULL collate nocase,
                            pay_flag             varchar(1)           null default '0' collate nocase,
                            com_flag             varchar(1)           null default '0' collate nocase,
                            other1               varchar(200)         null collate nocase,
                            rdm_no               varchar(30)       null collate nocase
                            )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    if (cmd != null)
                    { cmd.ExecuteNonQuery(); }

                    //物品租赁/保管流水（PosDal.SaveRentProjectFlow、LendReturn）
                    strSql = @"create table if not exists t_is_lend_flow(
                            flow_no varchar(20) not NULL collate nocase, branch_no varchar(6) NULL collate nocase, status varchar(1) null default '0',
                            trans_no varchar(20) NULL collate nocase, c_name varchar(40) NULL, c_address varchar(100) NULL, c_tel varchar(20) NULL,
                            memo varchar(200) NULL, oper_date datetime null, oper_id varchar(6) NULL collate nocase, sale_qty numeric(16,4) null,
                            rent_price numeric(16,4) null, rent_amt numeric(16,4) null, cost_price numeric(16,4) null, cost_amt numeric(16,4) null,
                            com_flag varchar(1) null default '0')";
                    // This table has no primary key, so the same flow_no can be written more than
                    // once. status and com_flag default to '0'.
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();

                    // Carries the same columns as t_rm_payflow plus a pay_card declared 60 wide
                    // and the upcert_flag, kz_no and record_no columns. t_rm_payflow gains those
                    // three only through the upgrade list.
                    strSql = @"create table if not exists t_rm_payflow_error(
                            com_no               integer primary key autoincrement,
                            flow_no              varchar(20)          not NULL collate nocase,
                            flow_id              numeric(3)           not null,
                            branch_no            varchar(6)           not NULL collate nocase,
                            sell_way             varchar(1)              not null default 'A',
                            sale_amount          numeric(16,4)        null default 0,
                            pay_way              varchar(3)           NULL collate nocase,
                            pay_card             varchar(60)          NULL collate nocase,
                            coin_no              varchar(3)           not null default 'RMB',
                            coin_rate            numeric(10,4)        null,
                            pay_amount           numeric(16,4)        null default 0,
                            card_id              varchar(20)          NULL collate nocase,
                            card_no              varchar(20)          NULL collate nocase,
                            oper_date            datetime             null,
                            oper_id              varchar(6)           not NULL collate nocase,
                            counter_no           varchar(4)           NULL collate nocase,
                            sale_man             varchar(6)           NULL collate nocase,
                            cashier_no           varchar(4)           NULL collate nocase,
                            memo                 varchar(200)          NULL collate nocase,
                            voucher_no           varchar(30)          NULL collate nocase,
                            shift_no             varchar(18)          NULL collate nocase,
                            pay_flag             varchar(1)           null default '0' collate nocase,
                            com_flag             varchar(1)           null default '0' collate nocase,
                            other1               varchar(200)         null collate nocase,
                            rdm_no               varchar(30)       null collate nocase,
                            upcert_flag varchar(1) null default (1)  collate nocase,
                            kz_no varchar(100) null default(''),
                            record_no varchar(16) null
                            )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    if (cmd != null)
                    { cmd.ExecuteNonQuery(); }


                    // flow_no here is an AUTOINCREMENT integer, not a text flow number.
                    // cashier_no, oper_type and oper_date are required, and money defaults to 0.
                    strSql = @"create table if not exists t_rm_operator_log (
                            flow_no              integer primary key autoincrement,
                            oper_date            datetime             not null,
                            sheet_no             varchar(20)          NULL collate nocase,
                            item_no              varchar(20)          NULL collate nocase,
                            cashier_no           varchar(4)           not NULL collate nocase,
                            oper_type            varchar(3)           not NULL collate nocase,
                            money                numeric(16,4)        not null default 0,
                            shift                varchar(9)              NULL collate nocase,
                            vip_id               varchar(20)          NULL collate nocase,
                            card_no              varchar(20)          NULL collate nocase,
                            cash_no              varchar(6)           NULL collate nocase,
                            price                numeric(16,4)        null,
                            process              varchar(1)              NULL collate nocase,
                            com_flag             varchar(1)              null default '0',
                            memo                 varchar(200)         NULL collate nocase,
                            award_grant          varchar(6)           NULL collate nocase,
                            branch_no            varchar(6)           null collate nocase
                            )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // flow_id is an AUTOINCREMENT key. com_flag defaults to '0' for new log rows.
                    strSql = @"create table if not exists t_rm_log (
                            flow_id	integer primary key autoincrement,
                            shift_no varchar(9)  collate nocase,
                            cashier_id varchar(4)  collate nocase,
                            cashier_name varchar(20)  collate nocase,
                            oper_date datetime,
                            cash_no varchar(2)  collate nocase,
                            flow_no varchar(18)  collate nocase,
                            record_type varchar(10)  collate nocase,
                            record_descrip varchar(128)  collate nocase,
                            other1 varchar(20)  collate nocase,
                            com_flag varchar(1) default('0')  collate nocase
                            )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // Keyed by (oper_date, cashier_id), with oper_date stored as 10-character text
                    // rather than datetime. There is one counter row per cashier for each date
                    // string.
                    strSql = @"create table if not exists t_rm_opendrawer_number (
                            oper_date varchar(10) collate nocase,
                            cashier_id varchar(6) collate nocase,
                            number int,
                            constraint pk_t_rm_opendrawer_number primary key(oper_date, cashier_id)
                            )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // One breakpoint row per (branch_no, pos_id, com_table). bk_sheetno, bk_date,
                    // bk_datetime and bk_flow are all nullable.
                    strSql = @"CREATE TABLE if not exists t_sys_cm_breakpoint
                                ( branch_no   varchar(8)   not NULL collate nocase,
                                pos_id      varchar(4)   not NULL collate nocase,
                                com_table   varchar(40)  not NULL collate nocase,
                                bk_sheetno  varchar(40)  NULL collate nocase,
                                bk_date     varchar(10)  NULL collate nocase,
                                bk_datetime datetime     null,
                                bk_flow     decimal(16)  null,
                                constraint PK_T_SYS_CM_BREAKPOINT primary key  (branch_no, pos_id, com_table))";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // One stored bk_ts text per com_table.
                    strSql = @"CREATE TABLE if not exists t_sys_cm_ts
                                ( com_table   varchar(40)  not null, 
                                bk_ts  varchar(40)  null,
                                constraint PK_T_SYS_CM_TS primary key (com_table))";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // This table has no key, so repeated rows for a card or flow are accepted.
                    // use_num is numeric with a collation that applies only to text comparisons.
                    strSql = @"CREATE TABLE if not exists t_rm_vip_acclist
                    (
                        flow_no   varchar(20)   NULL collate nocase,
                        card_id   varchar(20)   NULL collate nocase,
                        acc_num    numeric(16,2) NULL,
                        dec_num    numeric(16,2) NULL,
                        cur_num    numeric(16,2) NULL,
                        residual_amt numeric(16,2) NULL,
                        use_num numeric(16,2) NULL collate nocase,
                        oper_date datetime null
                    )";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();


                    // flow_id is AUTOINCREMENT. sale_amt and hand_amt default to 0 and com_flag to
                    // '0'.
                    strSql = @"create table if not exists t_rm_pos_account 
                   (flow_id integer primary key autoincrement,
                   branch_no  char(6)  not NULL collate nocase,
                   pos_no  char(4)  not NULL collate nocase,
                   cashier_id  char(4)  not NULL collate nocase,
                   oper_date  datetime NULL ,
                   start_time  datetime NULL ,
                   end_time  datetime NULL ,
                   sale_amt  numeric(16,4) null default (0),
                   hand_amt  numeric(16,4) null default (0),
                   com_flag  char(1)  null default ('0'))";
                    cmd = new SQLiteCommand(strSql, _dbPosSale);
                    cmd.ExecuteNonQuery();

                }
                catch (SQLiteException e)
                {
                    // Applies the same wrapping as the item block, but names sale.db as the file
                    // to delete.
                    throw new Exception("本地资料库创建表失败！\r\n" + e.Message + "\r\n请退出程序删除文件：" + this._dbPosSaleFileName + "后再试！");
                }


               
                #region 执行数据库升级，添加字段

                // The list is reused for sale statements. Clear drops the item entries already
                // executed so they are not replayed on the sale connection.
                cmdlist.Clear();

                // Sale-side checks pass "sale", so IsExistColumn reads table info through _dbSale,
                // which is still open at this point. It is closed only after this list has been
                // built and run.
                if (!IsExistColumn("sale", "t_rm_saleflow", "maf_price_memo"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add maf_price_memo varchar(60) null");
                }

                if (!IsExistColumn("sale", "t_rm_saleflow", "maf_add_price"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add maf_add_price numeric(16,4) null default (0)");
                }

                if (!IsExistColumn("sale", "t_rm_hungflow", "memo"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add memo varchar(60) null");
                }

                if (!IsExistColumn("sale", "t_rm_hungflow", "maf_price_memo"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add maf_price_memo varchar(60) null");
                }

                if (!IsExistColumn("sale", "t_rm_hungflow", "maf_add_price"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add maf_add_price numeric(16,4) null default (0)");
                }

                if (!IsExistColumn("sale", "t_rm_hungflow", "suit_flag"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add suit_flag char(1)");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "suit_no"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add suit_no int null ");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "suit_item_no"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add suit_item_no varchar(20) null");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "parent_flowid"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add parent_flowid int null default (0)");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "suit_item_qty"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add suit_item_qty   numeric(16,4) null default (0) ");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "add_price"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add add_price   numeric(16,4) null default (0) ");
                }



                // Once a check is answered from the cache, repeated checks for the same column
                // give the same answer within this call, because the cache is not refreshed while
                // the list is built.
                if (!IsExistColumn("sale", "t_rm_saleflow", "add_price"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add add_price numeric(16,4) null default (0) ");
                }

                if (!IsExistColumn("sale", "t_rm_saleflow", "suit_flag"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add suit_flag char(1)");
                }
                if (!IsExistColumn("sale", "t_rm_saleflow", "suit_no"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add suit_no int null ");
                }
                if (!IsExistColumn("sale", "t_rm_saleflow", "suit_item_no"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add suit_item_no varchar(20) null");
                }
                if (!IsExistColumn("sale", "t_rm_saleflow", "parent_flowid"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add parent_flowid int null default (0)");
                }
                if (!IsExistColumn("sale", "t_rm_saleflow", "suit_item_qty"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add suit_item_qty   numeric(16,4) null default (0) ");
                }


                if (!IsExistColumn("sale", "t_rm_saleflow", "add_price"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add add_price   numeric(16,4) null default (0) ");
                }


                if (!IsExistColumn("sale", "t_rm_saleflow", "add_price"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add add_price numeric(16,4) null default (0) ");
                }

                if (!IsExistColumn("sale", "t_cur_saleflow", "suit_flag"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add suit_flag char(1)");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "suit_no"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add suit_no int null ");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "suit_item_no"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add suit_item_no varchar(20) null");
                }

                if (!IsExistColumn("sale", "t_cur_saleflow", "maf_price_memo"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add maf_price_memo varchar(60) collate nocase");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "maf_add_price"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add maf_add_price numeric(16,4) null default (0)");
                }

                if (!IsExistColumn("sale", "t_rm_saleflow", "memo"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add memo varchar(40) collate nocase");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "memo"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add memo varchar(40) collate nocase");
                }
                if (!IsExistColumn("sale", "t_rm_saleflow", "item_sn"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add item_sn varchar(50) collate nocase");
                }

                if (!IsExistColumn("sale", "t_rm_saleflow", "giftcert_no"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add giftcert_no varchar(20)  collate nocase");
                }

                if (!IsExistColumn("sale", "t_cur_saleflow", "item_sn"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add item_sn varchar(50)  collate nocase");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "card_id"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add card_id varchar(20) null  collate nocase ");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "card_no"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add card_no varchar(20) null  collate nocase ");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "item_subname"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add item_subname varchar(60) null  collate nocase ");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "stock_type"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add column stock_type varchar(40) null  collate nocase ");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "item_barcode"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add column item_barcode varchar(40) null  collate nocase ");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "produce_date"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add column produce_date datetime null ");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "valid_date"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add column valid_date datetime null ");
                }

                if (!IsExistColumn("sale", "t_cur_payflow", "pay_card"))
                {
                    cmdlist.Add("alter table t_cur_payflow add pay_card varchar(20) null  collate nocase ");
                }

                if (!IsExistColumn("sale", "t_rm_saleflow", "vip_acc"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add vip_acc numeric(16,4) null default (0)");
                }
                if (!IsExistColumn("sale", "t_cur_saleflow", "vip_acc"))
                {
                    cmdlist.Add("alter table t_cur_saleflow add vip_acc numeric(16,4) null default (0)");
                }
                if (!IsExistColumn("sale", "t_rm_vip_acclist", "vip_acc"))
                {
                    cmdlist.Add("alter table t_rm_vip_acclist add vip_acc numeric(16,4) null default (0)");
                }
                if (!IsExistColumn("sale", "t_rm_vip_acclist", "vip_acc"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add plan_no varchar(20)  collate nocase ");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "en_gift"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add en_gift varchar(1)  collate nocase");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "stock_type"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add column stock_type varchar(40) null  collate nocase");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "item_barcode"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add column item_barcode varchar(40) null  collate nocase");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "produce_date"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add column produce_date datetime null ");
                }
                if (!IsExistColumn("sale", "t_rm_hungflow", "valid_date"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add column valid_date datetime null ");
                }


                if (!IsExistColumn("sale", "t_rm_hungflow", "barcodetype"))
                {
                    cmdlist.Add("alter table t_rm_hungflow add column barcodetype varchar(50) collate nocase ");
                }


                if (!IsExistColumn("sale", "t_cur_payflow", "upcert_flag"))
                {
                    cmdlist.Add("alter table t_cur_payflow add upcert_flag varchar(1) null default (1)  collate nocase");
                }

                if (!IsExistColumn("sale", "t_rm_payflow", "upcert_flag"))
                {
                    cmdlist.Add("alter table t_rm_payflow add upcert_flag varchar(1) null default (1)  collate nocase");
                }

                if (IsExistColumn("sale", "t_rm_payflow", "voucher_no"))
                {
                    cmdlist.Add("alter table t_rm_payflow modify column voucher_no varchar(30) null  collate nocase");
                }
                cmdlist.Add("alter table t_cur_payflow modify column memo varchar(200) null  collate nocase");
                if (!IsExistColumn("sale", "t_cur_payflow", "other1"))
                {
                    cmdlist.Add("alter table t_cur_payflow add column other1 varchar(200) null  collate nocase");
                }
                cmdlist.Add("alter table t_rm_payflow modify column memo varchar(200) null  collate nocase");
                if (!IsExistColumn("sale", "t_rm_payflow", "other1"))
                {
                    cmdlist.Add("alter table t_rm_payflow add column other1 varchar(200) null  collate nocase");
                }

                if (!IsExistColumn("sale", "t_cur_payflow", "rdm_no"))
                {
                    cmdlist.Add("alter table t_cur_payflow add column rdm_no varchar(30) null  collate nocase");
                }

                if (!IsExistColumn("sale", "t_rm_payflow", "rdm_no"))
                {
                    cmdlist.Add("alter table t_rm_payflow add column rdm_no varchar(30) null  collate nocase");
                }

                if (!IsExistColumn("sale", "t_rm_hungbill", "iskz"))
                {
                    cmdlist.Add("alter table t_rm_hungbill add iskz varchar(1) null default(0)  collate nocase");
                }


                //扩张sqlite数据资料库t_cav_payflow表字段
                cmdlist.Add("alter table t_cav_payflow modify column pay_card varchar(60) null collate nocase");
                cmdlist.Add("alter table t_cur_payflow modify column pay_card varchar(60) null collate nocase");
                cmdlist.Add("alter table t_rm_payflow modify column pay_card varchar(60) null collate nocase");


                // kz_flag is added with default '1', so existing sale lines read '1' afterwards.
                if (!IsExistColumn("sale", "t_rm_saleflow", "kz_flag"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add kz_flag varchar(1) null default (1) ");
                }

                if (!IsExistColumn("sale", "t_rm_saleflow", "update_date"))
                {
                    cmdlist.Add("alter table t_rm_saleflow add update_date datetime null ");
                }

                // kz_no is added with an empty-string default for existing payment rows.
                if (!IsExistColumn("sale", "t_rm_payflow", "kz_no"))
                {
                    cmdlist.Add("alter table t_rm_payflow add kz_no varchar(100) null default('') ");
                }
                // These two ALTERs are queued without a column check. Once record_no exists they
                // raise a duplicate-column error, which the loop's empty catch absorbs.
                cmdlist.Add("alter table t_rm_payflow add record_no varchar(16) null ");
                cmdlist.Add("alter table t_rm_saleflow add record_no varchar(16) null ");
                // Index statements on flow_no and sell_way for the sale and payment tables. IF NOT
                // EXISTS makes them no-ops after the first successful start.
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_rm_payflow_flow_no ON t_rm_payflow (flow_no)"); //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_rm_saleflow_flow_no ON t_rm_saleflow (flow_no)"); //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_rm_payflow_sell_way ON t_rm_payflow (sell_way)"); //创建索引
                cmdlist.Add(" CREATE INDEX IF NOT EXISTS idx_rm_saleflow_sell_way ON t_rm_saleflow (sell_way)"); //创建索引

                // Runs on the raw sale connection with a new command per statement, each in its
                // own try. Failures are silent and later statements still run, as in the item
                // loop.
                for (int i = 0; i < cmdlist.Count; i++)
                {
                    try
                    {
                        cmd = new SQLiteCommand(cmdlist[i], _dbPosSale);
                        cmd.ExecuteNonQuery();
                    }
                    catch { }
                }

                #endregion

                // The sale helper is closed only now, after every sale-side IsExistColumn call has
                // read through it. Closing it earlier would make those reads fail, and
                // IsExistColumn would then report every sale column absent.
                if (_dbSale != null)
                { _dbSale.CloseLite(); }



                // The log store is opened last, after the sale helper has been closed.
                _dbPosSaleLog.OpenLite();

                try
                {

                    // This t_rm_operator_log lives in salelog.db and is separate from the table of
                    // the same name in sale.db. It declares no collations, so its text comparisons
                    // are case-sensitive.
                    strSql = @"create table if not exists t_rm_operator_log (
                            flow_no              integer primary key autoincrement,
                            oper_date            datetime             not null,
                            sheet_no             varchar(20)          null,
                            item_no              varchar(20)          null,
                            cashier_no           varchar(4)           not null,
                            oper_type            varchar(3)           not null,
                            money                numeric(16,4)        not null default 0,
                            shift                varchar(9)              null,
                            vip_id               varchar(20)          null,
                            card_no              varchar(20)          null,
                            cash_no              varchar(6)           null,
                            price                numeric(16,4)        null,
                            process              varchar(1)              null,
                            com_flag             varchar(1)              null default '0',
                            memo                 varchar(200)         null,
                            award_grant          varchar(6)           null,
                            branch_no            varchar(6)           null
                            )";
                    _dbPosSaleLog.ExecuteSql(strSql);

                }
                catch (SQLiteException e)
                {
                    // Applies the same wrapping as the other inner handlers, but names salelog.db.
                    throw new Exception("本地资料库创建操作日志失败！\r\n" + e.Message + "\r\n请退出程序删除文件：" + this._dbPosSaleLogFileName + "后再试！");
                }

            }
            catch (SQLiteException e)
            {
                // This handler sees only a SQLiteException raised outside the inner try blocks,
                // since the inner handlers turn theirs into plain Exceptions. It closes all four
                // handles and rethrows the cause inside a generic message.
                if (_dbPosItem != null) { _dbPosItem.CloseLite(); }
                if (_dbSale != null) { _dbSale.CloseLite(); }
                if (_dbPosSale != null && _dbPosSale.State != ConnectionState.Closed) { _dbPosSale.Close(); }
                if (_dbPosSaleLog != null) { _dbPosSaleLog.CloseLite(); }

                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n" + e.Message);
            }
            catch (Exception e)
            {
                // Handles every other failure, including the messages wrapped by the inner
                // catches. Example: if creating t_rm_saleflow fails, the caller sees this generic
                // text, then the inner text naming sale.db, then the SQLite message.
                _dbPosItem.CloseLite();
                _dbSale.CloseLite();

                if (_dbPosSale.State != ConnectionState.Closed) { _dbPosSale.Close(); }
                if (_dbPosSaleLog != null) { _dbPosSaleLog.CloseLite(); }

                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n" + e.Message);
            }

            // Success is reported only by returning true. Every failure leaves by an exception, so
            // this method never returns false.
            return true;
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void dbClose()
        {
            // Closes the item helper, then the raw sale connection if its State is not Closed,
            // then the log helper. _dbSale is left alone because dbOpen closes it before
            // returning.
            _dbPosItem.CloseLite();

            if (_dbPosSale.State != ConnectionState.Closed)
            { _dbPosSale.Close(); }

            _dbPosSaleLog.CloseLite();
        }


        public void Chang2OffLine()
        {
        }

        public bool Change2OnLine()
        {
            return false;
        }

        /// <summary>
        /// 字典集合，保存表结构数据，用于后续判断某字段是否存在
        /// </summary>
        Dictionary<string, DataTable> validatyDict = new Dictionary<string, DataTable>();

        /// <summary>
        /// 判断某表是否存在某字段
        /// </summary>
        /// <param name="dbFlag">库标识</param>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">字段名</param>
        /// <returns>返回true=存在</returns>
        private bool IsExistColumn(string dbFlag, string tableName, string columnName)
        {
            // The result stays false unless a matching column row is found, so each early exit and
            // each error means "not present".
            bool result = false;
            try
            {
                string sql = string.Format(@"PRAGMA table_info({0})", tableName);
                DataTable dt = null;

                // Only the flags "item" and "sale" are served. Any other flag returns false at
                // once without touching the cache.
                if (dbFlag.Equals("item") || dbFlag.Equals("sale"))
                {
                    // The cache is keyed by table name alone and filled on the first request. It
                    // is then reused for every later question about that table for the life of the
                    // instance, and nothing in this class clears it. The item and sale checks in
                    // dbOpen ask about different table names, so their entries do not mix.
                    if (!validatyDict.Keys.Contains(tableName))
                    {
                        if (dbFlag.Equals("item"))
                        {
                            dt = _dbPosItem.GetData(sql);
                            // The entry is added only after GetData has returned. If the read
                            // throws, nothing is cached and the next call for that table reads
                            // again.
                            validatyDict.Add(tableName, dt);
                        }
                        else if (dbFlag.Equals("sale"))
                        {
                            // Sale-side info is read through _dbSale, which must still be open
                            // here. dbOpen calls this before closing that helper.
                            dt = _dbSale.GetData(sql);
                            validatyDict.Add(tableName, dt);
                        }
                    }
                }
                else
                {
                    return false;
                }

                // Any row whose name equals columnName gives true. Equals is ordinal and
                // case-sensitive, so asking for "ISKZ" when the column is stored as "iskz" gives
                // false, even though SQLite matches column names without regard to case.
                result = validatyDict[tableName].Rows.OfType<DataRow>().Any(r => r["name"].ToString().Equals(columnName));
            }
            catch (Exception)
            {
                // Any error while reading or matching gives false. A failed read therefore looks
                // the same as an absent column, and dbOpen then queues an ALTER for it.
                result = false;
            }
            return result;
        }



    }
}
