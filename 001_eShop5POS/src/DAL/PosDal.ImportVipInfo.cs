/*
 * Copies member records, mother-and-baby details and deletion controls from a downloaded SQLite
 * file into the local POS database held by dbPosItem. Each method opens the file through a
 * SqlLiteHelper for reading only and begins one transaction on dbPosItem.Conn. Every delete and
 * insert goes through that transaction, so a failure rolls the import back and the exception is
 * rethrown. Where isAll is used, true means a full load that empties or overwrites the local
 * tables, and false means an incremental load that first removes only the local rows the download
 * replaces. Breakpoint updates against the downloaded file follow the data work, and the file
 * connection is closed in finally whatever happens.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region 会员信息
        #region 下发会员信息，特殊处理逻辑
        /// <summary>
        /// 下发会员信息，特殊处理逻辑
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isAll"></param>
        /// <param name="breakpoint"></param>
        public void ImportVipInfo(string sqliteFile, bool isAll, string breakpoint)
        {
            #region 计算变量
            // Row count of the downloaded table being copied. It is reused for the member table
            // and then the mother-and-baby table, and sets how many pages the copy loops run.
            int count = 0;
            #endregion
            // Reads come from the downloaded file through this helper. Writes go to dbPosItem, a
            // different connection, which is why ids have to be copied across through temp tables
            // below.
            SqlLiteHelper sqliteItem = new SqlLiteHelper();
            // Stays null until the transaction begins, and is set back to null right after commit.
            // The catch block relies on this to roll back only work that has not been committed.
            SQLiteTransaction sqliteTrans = null;
            string sql = string.Empty;
            try
            {
                #region 连接SQLite
                // The connection string is built from the file path, so each call can read a
                // different download.
                sqliteItem.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteItem.OpenLite();
                // The transaction belongs to the POS connection, not to the file helper. Only
                // writes passed with sqliteTrans take part in it. Reads from the file are outside
                // it and are never rolled back.
                sqliteTrans = dbPosItem.Conn.BeginTransaction();
                #endregion
                //<<BEGIN>>一般会员档案处理
                if (isAll)
                {
                    #region 清空当前数据表
                    // A full load empties the local member table first, so afterwards it holds
                    // only what the download contains.
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info ", null);
                    #endregion
                }
                else
                {
                    #region 处理本地已存在的会员
                    //删除本地存在的会员信息
                    DataTable dbPosDt = sqliteItem.GetData("select card_id from t_rm_vip_info");
                    // The ids read from the download have to be in the POS database before a
                    // single delete ... in (select ...) can match them, so they are copied into
                    // this temp table on the POS connection.
                    dbPosItem.ExecuteSql(sqliteTrans, "CREATE TEMPORARY TABLE temp_t_rm_vip_info(card_id varchar(40));  ", null);
                    //向temp临时表里面插入本地会员编号
                    DataRowCollection drc = dbPosDt.Rows;
                    // Every card_id in the download becomes one insert. For 3 downloaded members
                    // that is 3 inserts and then one delete.
                    foreach (DataRow dr in drc)
                    {
                        // The id is trimmed before it is stored, so a downloaded value of "A01 "
                        // matches a local "A01". A local id that carries its own spaces would not
                        // match.
                        SQLiteParameter[] sps = new SQLiteParameter[]{
                            new SQLiteParameter("@card_id",dr[0].ToString().Trim())
                        };
                        // Insert or ignore lets a card_id that appears twice in the download go
                        // through without failing the import.
                        dbPosItem.ExecuteSql(sqliteTrans, "insert or ignore into temp_t_rm_vip_info (card_id) values (@card_id) ", sps);
                    }
                    //将temp_t_rm_vip_info则单据存在的会员删除
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info where card_id in (select card_id from temp_t_rm_vip_info) ", null);
                    // The temp table is dropped inside the same transaction. CREATE TEMPORARY
                    // TABLE has no IF NOT EXISTS here, so a leftover table on this connection
                    // would make the next create fail, and ImportCM_Data_New creates a table of
                    // the same name with a different column.
                    dbPosItem.ExecuteSql(sqliteTrans, "DROP TABLE temp_t_rm_vip_info  ;  ", null);
                    #endregion
                }
                // Query the paging helper runs against the downloaded file, one page at a time.
                sql = "select * from t_rm_vip_info";
                // The count comes from the download, not from the local table, because it sets how
                // many rows must be read.
                count = sqliteItem.GetSingle("select count(*) from t_rm_vip_info ");
                int pageSize = 10000;
                // Ceiling division. With 25000 rows, 25000 % 10000 is 5000, so 2 + 1 = 3 pages.
                // With exactly 20000 rows it is 2 pages. With 0 rows it is 0 pages and the loop is
                // skipped.
                int maxPage = count % pageSize == 0 ? count / pageSize : count / pageSize + 1;
                StringBuilder sb = new StringBuilder();
                // The column list and the @ names must stay in step with the parameter array built
                // for each row. Under insert or ignore, a row that breaks a table constraint is
                // skipped without an error. On an incremental load, matching card_ids were already
                // deleted, so the downloaded row takes their place.
                sb.Append("insert or ignore into t_rm_vip_info (card_id,card_no,card_type,vip_name,vip_sex,vip_tel,mobile,vip_email,social_id,bth_flag,birthday, ");
                sb.Append("vip_add,vip_zip,vip_tax,vip_start_date,vip_end_date,sav_start_date,sav_end_date,use_num,save_amt,residual_amt,consum_amt,consum_count,");
                sb.Append("card_status,now_acc_num,acc_num,dec_num,branch_no,oper_date,pass,homeplace,reg_place,live_place,company,favor,memo,change_amt,sale_id,vip_zjm,isKZ,face_id,openid)");
                sb.Append(" values (@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_tel,@mobile,@vip_email,@social_id,@bth_flag,@birthday, ");
                sb.Append("@vip_add,@vip_zip,@vip_tax,@vip_start_date,@vip_end_date,@sav_start_date,@sav_end_date,@use_num,@save_amt,@residual_amt,@consum_amt,@consum_count,");
                sb.Append("@card_status,@now_acc_num,@acc_num,@dec_num,@branch_no,@oper_date,@pass,@homeplace,@reg_place,@live_place,@company,@favor,@memo,@change_amt,@sale_id,@vip_zjm,@isKZ,@face_id,@openid)");
                for (int i = 0; i < maxPage; i++)
                {
                    // Offset of the first row on page i. Pages 0, 1 and 2 start at 0, 10000 and
                    // 20000.
                    int fromRow = i * pageSize;
                    // The query has no ORDER BY. The pages depend on the file returning rows in
                    // the same order on each paged read.
                    DataTable dt = sqliteItem.FindByPaging(sql, fromRow, pageSize);
                    DataRowCollection drc = dt.Rows;
                    foreach (DataRow dr in drc)
                    {
                        // Each value is read by column name from the downloaded row. If the file
                        // lacks one of these columns, the DataRow indexer throws, and the whole
                        // import is rolled back.
                        SQLiteParameter[] items = {
				                    new SQLiteParameter("@card_id",dr["card_id"])
                                    , new SQLiteParameter("@card_no",dr["card_no"])
                                    ,new SQLiteParameter("@card_type",dr["card_type"])
                                    ,new SQLiteParameter("@vip_name",dr["vip_name"])
                                    ,new SQLiteParameter("@vip_sex",dr["vip_sex"])
                                    ,new SQLiteParameter("@vip_tel",dr["vip_tel"])
                                    ,new SQLiteParameter("@mobile",dr["mobile"])
                                    ,new SQLiteParameter("@vip_email",dr["vip_email"])
                                    ,new SQLiteParameter("@social_id",dr["social_id"])
                                    ,new SQLiteParameter("@bth_flag",dr["bth_flag"])
                                    ,new SQLiteParameter("@birthday",dr["birthday"])
                                    ,new SQLiteParameter("@vip_add",dr["vip_add"])
                                    ,new SQLiteParameter("@vip_zip",dr["vip_zip"])
                                    ,new SQLiteParameter("@vip_tax",dr["vip_tax"])
                                    ,new SQLiteParameter("@vip_start_date",dr["vip_start_date"])
                                    ,new SQLiteParameter("@vip_end_date",dr["vip_end_date"])
                                    ,new SQLiteParameter("@sav_start_date",dr["sav_start_date"])
                                    ,new SQLiteParameter("@sav_end_date",dr["sav_end_date"])
                                    ,new SQLiteParameter("@use_num",dr["use_num"])
                                    ,new SQLiteParameter("@save_amt",dr["save_amt"])
                                    ,new SQLiteParameter("@residual_amt",dr["residual_amt"])
                                    ,new SQLiteParameter("@consum_amt",dr["consum_amt"])
                                    ,new SQLiteParameter("@consum_count",dr["consum_count"])
                                    ,new SQLiteParameter("@card_status",dr["card_status"])
                                    ,new SQLiteParameter("@now_acc_num",dr["now_acc_num"])
                                    ,new SQLiteParameter("@acc_num",dr["acc_num"])
                                    ,new SQLiteParameter("@dec_num",dr["dec_num"])
                                    ,new SQLiteParameter("@branch_no",dr["branch_no"])
                                    ,new SQLiteParameter("@oper_date",dr["oper_date"])
                                    ,new SQLiteParameter("@pass",dr["pass"])
                                    ,new SQLiteParameter("@homeplace",dr["homeplace"])
                                    ,new SQLiteParameter("@reg_place",dr["reg_place"])
                                    ,new SQLiteParameter("@live_place",dr["live_place"])
                                    ,new SQLiteParameter("@company",dr["company"])
                                    ,new SQLiteParameter("@favor",dr["favor"])
                                    ,new SQLiteParameter("@memo",dr["memo"])
                                    ,new SQLiteParameter("@change_amt",dr["change_amt"])
                                    ,new SQLiteParameter("@sale_id",dr["sale_id"])
                                    ,new SQLiteParameter("@vip_zjm",dr["vip_zjm"])
                                    ,new SQLiteParameter("@isKZ",dr["isKZ"])
                                    ,new SQLiteParameter("@face_id",dr["face_id"])
                                    ,new SQLiteParameter("@openid",dr["openid"])
                            };
                        // Each row is its own statement in the open transaction. Nothing becomes
                        // visible to other connections until the commit below.
                        dbPosItem.ExecuteSql(sqliteTrans, sb.ToString(), items);
                    }
                    // Each page table is disposed before the next page is read, so only one page
                    // of rows is held at a time.
                    if (dt != null) { dt.Dispose(); }
                }
                //<<END>>
                #region 特殊孕婴常规
                //<<BEGIN>>特殊孕婴处理
                if (isAll)
                {
                    #region 清空当前数据表
                    // A full load empties the local mother-and-baby table as well.
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info_spec_mombaby ", null);
                    #endregion
                }
                else
                {
                    #region  孕婴详细数据
                    // On an incremental load the local table is emptied as a whole only when the
                    // download has at least one row. An empty download leaves the local rows as
                    // they are. This differs from the member table, where only the matching
                    // card_ids are removed.
                    SQLiteDataReader sqlreader = sqliteItem.QueryReader("select 1 from t_rm_vip_info_spec_mombaby");
                    if (sqlreader != null && sqlreader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info_spec_mombaby", null);
                    }
                    #endregion
                }
                // The mother-and-baby table goes through the same paging and insert steps as the
                // member table above.
                sql = "select * from t_rm_vip_info_spec_mombaby";
                //整体处理记录量，记录数循环
                count = sqliteItem.GetSingle("select count(*) from t_rm_vip_info_spec_mombaby ");
                pageSize = 10000;
                // Same ceiling division as above. For example, 10001 rows give 2 pages.
                maxPage = count % pageSize == 0 ? count / pageSize : count / pageSize + 1;
                StringBuilder sb1 = new StringBuilder();
                // Twelve columns, each filled by the parameter of the same name built for each row
                // below.
                sb1.Append("insert or ignore into t_rm_vip_info_spec_mombaby (card_id,baby_name,baby_zjm,baby_sex,baby_birthday,diaper_brand,first_milk,second_milk,third_milk,mother_name,pre_birthdate,birth_flag)");
                sb1.Append(" values(@card_id,@baby_name,@baby_zjm,@baby_sex,@baby_birthday,@diaper_brand,@first_milk,@second_milk,@third_milk,@mother_name,@pre_birthdate,@birth_flag)");
                for (int i = 0; i < maxPage; i++)
                {
                    int fromRow = i * pageSize;
                    DataTable dt = sqliteItem.FindByPaging(sql, fromRow, pageSize);
                    DataRowCollection drc = dt.Rows;
                    foreach (DataRow dr in drc)
                    {
                        // Values are taken by column name from the downloaded row. A missing
                        // column throws, and the import is rolled back.
                        SQLiteParameter[] items = {
				                    new SQLiteParameter("@card_id",dr["card_id"])
                                    ,new SQLiteParameter("@baby_name",dr["baby_name"])
                                    ,new SQLiteParameter("@baby_zjm",dr["baby_zjm"])
                                    ,new SQLiteParameter("@baby_sex",dr["baby_sex"])
                                    ,new SQLiteParameter("@baby_birthday",dr["baby_birthday"])
                                    ,new SQLiteParameter("@diaper_brand",dr["diaper_brand"])
                                    ,new SQLiteParameter("@first_milk",dr["first_milk"])
                                    ,new SQLiteParameter("@second_milk",dr["second_milk"])
                                    ,new SQLiteParameter("@third_milk",dr["third_milk"])
                                    ,new SQLiteParameter("@mother_name",dr["mother_name"])
                                    ,new SQLiteParameter("@pre_birthdate",dr["pre_birthdate"])
                                    ,new SQLiteParameter("@birth_flag",dr["birth_flag"])
                            };
                        dbPosItem.ExecuteSql(sqliteTrans, sb1.ToString(), items);
                    }
                    // Frees the page table before the next page is read.
                    if (dt != null) { dt.Dispose(); }
                }
                #endregion

                // Both tables are committed together, so a failure anywhere above leaves neither
                // of them changed.
                sqliteTrans.Commit();
                // Cleared so that an exception from the breakpoint updates below does not try to
                // roll back a transaction that is already committed.
                sqliteTrans = null;
                // Breakpoints for both tables are recorded only after the data is committed. If a
                // breakpoint update fails, the copied data stays and the exception still reaches
                // the caller.
                UpdateSpecialBreakPoint("t_rm_vip_info", sqliteItem);
                UpdateSpecialBreakPoint("t_rm_vip_info_spec_mombaby", sqliteItem);

                // The caller's breakpoint value is written for both tables only when one is given.
                // A null or empty value skips this step.
                if (!string.IsNullOrEmpty(breakpoint))
                {
                    UpdateBreakPoint_New("t_rm_vip_info", breakpoint, sqliteItem);
                    UpdateBreakPoint_New("t_rm_vip_info_spec_mombaby", breakpoint, sqliteItem);
                }
            }
            catch (Exception ex)
            {
                #region 事物操作
                // A null transaction means either that the failure came before it began or that it
                // was already committed.
                if (sqliteTrans != null)
                {
                    sqliteTrans.Rollback();
                }
                // The exception is passed on to the caller after rollback, so the caller sees that
                // the import failed.
                throw ex;
                #endregion
            }
            finally
            {
                // Runs on success and on failure. It closes the downloaded file connection and
                // leaves the POS connection open.
                sqliteItem.CloseLite();
            }
        }

        /// <summary>
        /// Copies the member table only, reading the whole downloaded table in one query instead of
        /// in pages. Each row is written through one reused command with insert or replace. Rows
        /// that report no effect are logged, and the load continues past them. After commit it
        /// records the breakpoint and logs the local and downloaded row counts.
        /// </summary>
        public void ImportVipInfo_New(string sqliteFile, bool isAll)
        {
            #region 变量
            //记录受影响记录数
            int t_sqliteResult = 0;
            #endregion

            #region 连接SQLite
            // Reads from the downloaded file go through this helper. Writes go through dbPosItem
            // inside sqliteTrans.
            SqlLiteHelper sqliteITem = new SqlLiteHelper();
            SQLiteTransaction sqliteTrans = null;
            string sql = string.Empty;
            try
            {
                sqliteITem.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteITem.OpenLite();
                // All deletes and the insert-or-replace statements below join this transaction on
                // the POS connection.
                sqliteTrans = dbPosItem.Conn.BeginTransaction();
            #endregion
                #region 删除单据相关会员业务操作
                // Only incremental loads delete local copies of downloaded members. In a full
                // load, "insert or replace" below refreshes the existing rows.
                if (!isAll)
                {
                    #region 处理本地已存在的会员
                    //删除本地存在的会员信息
                    DataTable dbPosDt = sqliteITem.GetData("select card_id from t_rm_vip_info");
                    // The downloaded ids are copied into a temp table on the POS connection, so
                    // one delete can match them there.
                    dbPosItem.ExecuteSql(sqliteTrans, "CREATE TEMPORARY TABLE temp_t_rm_vip_info(card_id varchar(40));  ", null);
                    //向temp临时表里面插入本地会员编号
                    DataRowCollection drc = dbPosDt.Rows;
                    foreach (DataRow dr in drc)
                    {
                        SQLiteParameter[] sps = new SQLiteParameter[]{
                            new SQLiteParameter("@card_id",dr[0].ToString().Trim())
                        };
                        // Ids are trimmed, and a repeated id in the download is ignored instead of
                        // failing.
                        dbPosItem.ExecuteSql(sqliteTrans, "insert or ignore into temp_t_rm_vip_info (card_id) values (@card_id) ", sps);
                    }
                    //将temp_t_rm_vip_info则单据存在的会员删除
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info where card_id in (select card_id from temp_t_rm_vip_info) ", null);
                    // Dropped so that later calls on this connection, including ImportCM_Data_New
                    // with its own temp_t_rm_vip_info, can create the table again.
                    dbPosItem.ExecuteSql(sqliteTrans, "DROP TABLE temp_t_rm_vip_info  ;  ", null);
                    #endregion
                }
                #endregion
            #region 会员数据
                sql = "select * from t_rm_vip_info";
                // The whole downloaded table is held in memory at once, so memory use grows with
                // the size of the download.
                DataTable sqliteRMVginfo = sqliteITem.GetData(sql);
                DataRowCollection sqliteRMVginfodc = sqliteRMVginfo.Rows;
                // With no downloaded rows, nothing is written, but the transaction still commits
                // and the breakpoint is still updated.
                if (sqliteRMVginfodc.Count > 0)
                {
                    #region 会员数量>0
                    #region sqlite insert_fix语句预处理
                    // Insert or replace removes any local row that conflicts on a unique key and
                    // writes the downloaded one. This is how a full load refreshes members without
                    // deleting first.
                    StringBuilder sqliteSqlStr_t_rm_info = new StringBuilder();
                    sqliteSqlStr_t_rm_info.Append("insert or replace into t_rm_vip_info (card_id,card_no,card_type,vip_name,vip_sex,vip_tel,mobile,vip_email,social_id,bth_flag,birthday, ");
                    sqliteSqlStr_t_rm_info.Append("vip_add,vip_zip,vip_tax,vip_start_date,vip_end_date,sav_start_date,sav_end_date,use_num,save_amt,residual_amt,consum_amt,consum_count,");
                    sqliteSqlStr_t_rm_info.Append("card_status,now_acc_num,acc_num,dec_num,branch_no,oper_date,pass,homeplace,reg_place,live_place,company,favor,memo,change_amt,sale_id,vip_zjm,isKZ,face_id,openid)");
                    sqliteSqlStr_t_rm_info.Append(" values (@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_tel,@mobile,@vip_email,@social_id,@bth_flag,@birthday, ");
                    sqliteSqlStr_t_rm_info.Append("@vip_add,@vip_zip,@vip_tax,@vip_start_date,@vip_end_date,@sav_start_date,@sav_end_date,@use_num,@save_amt,@residual_amt,@consum_amt,@consum_count,");
                    sqliteSqlStr_t_rm_info.Append("@card_status,@now_acc_num,@acc_num,@dec_num,@branch_no,@oper_date,@pass,@homeplace,@reg_place,@live_place,@company,@favor,@memo,@change_amt,@sale_id,@vip_zjm,@isKZ,@face_id,@openid)");

                    // One command serves every row. It is bound to the POS connection and the open
                    // transaction, and the using block disposes it after the last row.
                    using (SQLiteCommand sqliteCommand_t_rm_info = new SQLiteCommand(null, dbPosItem.Conn))
                    {
                        // Without this, the command would run outside sqliteTrans, and a rollback
                        // would not undo its writes.
                        sqliteCommand_t_rm_info.Transaction = sqliteTrans;
                        sqliteCommand_t_rm_info.CommandText = sqliteSqlStr_t_rm_info.ToString();
                    #endregion
                        #region 迁移 t_rm_vip_info
                        foreach (DataRow dr in sqliteRMVginfodc)
                        {
                            // The same command is reused for every row, so the previous row's
                            // parameters must be removed. Otherwise a second set of the same names
                            // would be added.
                            sqliteCommand_t_rm_info.Parameters.Clear();
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@card_id", dr["card_id"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@card_no", dr["card_no"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@card_type", dr["card_type"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_name", dr["vip_name"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_sex", dr["vip_sex"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_tel", dr["vip_tel"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@mobile", dr["mobile"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_email", dr["vip_email"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@social_id", dr["social_id"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@bth_flag", dr["bth_flag"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@birthday", dr["birthday"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_add", dr["vip_add"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_zip", dr["vip_zip"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_tax", dr["vip_tax"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_start_date", dr["vip_start_date"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_end_date", dr["vip_end_date"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@sav_start_date", dr["sav_start_date"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@sav_end_date", dr["sav_end_date"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@use_num", dr["use_num"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@save_amt", dr["save_amt"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@residual_amt", dr["residual_amt"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@consum_amt", dr["consum_amt"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@consum_count", dr["consum_count"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@card_status", dr["card_status"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@now_acc_num", dr["now_acc_num"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@acc_num", dr["acc_num"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@dec_num", dr["dec_num"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@branch_no", dr["branch_no"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@oper_date", dr["oper_date"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@pass", dr["pass"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@homeplace", dr["homeplace"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@reg_place", dr["reg_place"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@live_place", dr["live_place"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@company", dr["company"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@favor", dr["favor"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@memo", dr["memo"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@change_amt", dr["change_amt"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@sale_id", dr["sale_id"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@vip_zjm", dr["vip_zjm"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@isKZ", dr["isKZ"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@face_id", dr["face_id"]));
                            sqliteCommand_t_rm_info.Parameters.Add(new SQLiteParameter("@openid", dr["openid"]));
                            // "insert or replace" overwrites a row with the same card_id, so a row
                            // written counts at least 1. Fewer is logged below, while the load
                            // continues.
                            t_sqliteResult = sqliteCommand_t_rm_info.ExecuteNonQuery();
                            if (t_sqliteResult < 1)
                            {
                                // The row is only logged. The loop goes on and the transaction is
                                // still committed.
                                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：会员信息表处理 {0} 结果(res={1})", dr.ItemArray, t_sqliteResult));
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                #region dt释放
                // Releases the downloaded rows once they have been written.
                if (sqliteRMVginfo != null) { sqliteRMVginfo.Dispose(); }
                #endregion
            #endregion

                #region sqliteTrans提交 & 更改当前事物
                // Commits the deletes and inserts together. The transaction is then cleared so the
                // catch block will not roll back committed work.
                sqliteTrans.Commit();
                sqliteTrans = null;
                #endregion

                // Recorded after commit. A failure here propagates to the caller, but the
                // committed rows stay.
                UpdateBreakPoint_New("t_rm_vip_info", sqliteITem);

                // Logs the local total and the downloaded total side by side. This runs after
                // commit, so a failure here does not undo the import.
                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：下载会员信息表 总量({0})当前下载({1})", dbPosItem.GetObjectSingle("select count(1) as cnt from t_rm_vip_info"), sqliteITem.GetObjectSingle("select count(1) as cnt from t_rm_vip_info")));
            }
            catch (Exception ex)
            {
                #region 事物操作
                // Rolls back only when the failure came after the transaction began and before
                // commit.
                if (sqliteTrans != null)
                {
                    sqliteTrans.Rollback();
                }
                throw ex;
                #endregion
            }
            finally
            {
                // Closes the downloaded file whether the import succeeded or not.
                sqliteITem.CloseLite();
            }
        }

        /// <summary>
        /// Copies only the mother-and-baby table in pages of 10000, inside one POS transaction,
        /// then records its breakpoint. It follows the same steps as the second half of
        /// ImportVipInfo.
        /// </summary>
        public void ImportVipInfoSpecMombaby_New(string sqliteFile, bool isAll)
        {
            #region SQLite连接，事物，语句
            // Reads go to the downloaded file through this helper. Writes go to dbPosItem inside
            // sqliteTrans.
            SqlLiteHelper sqliteITem = new SqlLiteHelper();
            SQLiteTransaction sqliteTrans = null;
            string sql = string.Empty;
            #endregion
            try
            {
                sqliteITem.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteITem.OpenLite();
                // Every delete and insert below joins this transaction on the POS connection.
                sqliteTrans = dbPosItem.Conn.BeginTransaction();

                #region 孕婴详细数据
                // On an incremental load the local table is emptied only when the download has at
                // least one row, so an empty download keeps the existing local data.
                if (!isAll)
                {
                    SQLiteDataReader sqlreader = sqliteITem.QueryReader("select 1 from t_rm_vip_info_spec_mombaby");
                    if (sqlreader != null && sqlreader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info_spec_mombaby", null);
                    }
                }
                else
                {
                    // A full load always empties the local table before copying.
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info_spec_mombaby ", null);
                }

                sql = "select * from t_rm_vip_info_spec_mombaby";
                //整体处理记录量，记录数循环
                string t_rm_vip_info_spec_mombabycount = "select count(*) from t_rm_vip_info_spec_mombaby ";
                // Counted in the downloaded file, because this count sets how many pages are read
                // from it.
                int t_rm_vip_info_spec_mombabyCount = sqliteITem.GetSingle(t_rm_vip_info_spec_mombabycount);
                int t_rm_vip_info_spec_mombabyPageSize = 10000;
                // Ceiling division. For 15000 rows, 15000 % 10000 is 5000, so 1 + 1 = 2 pages. For
                // 0 rows the loop does not run.
                int t_rm_vip_info_spec_mombabyMaxPage = t_rm_vip_info_spec_mombabyCount % t_rm_vip_info_spec_mombabyPageSize == 0 ? t_rm_vip_info_spec_mombabyCount / t_rm_vip_info_spec_mombabyPageSize : t_rm_vip_info_spec_mombabyCount / t_rm_vip_info_spec_mombabyPageSize + 1;

                StringBuilder sb1 = new StringBuilder();
                // Insert or ignore skips, without error, a row that breaks a constraint on the
                // local table. It does not stop the page.
                sb1.Append("insert or ignore into t_rm_vip_info_spec_mombaby (card_id,baby_name,baby_zjm,baby_sex,baby_birthday,diaper_brand,first_milk,second_milk,third_milk,mother_name,pre_birthdate,birth_flag)");
                sb1.Append(" values(@card_id,@baby_name,@baby_zjm,@baby_sex,@baby_birthday,@diaper_brand,@first_milk,@second_milk,@third_milk,@mother_name,@pre_birthdate,@birth_flag)");
                for (int i = 0; i < t_rm_vip_info_spec_mombabyMaxPage; i++)
                {
                    // Offset of page i. Page 1 starts at 10000.
                    int fromRow = i * t_rm_vip_info_spec_mombabyPageSize;
                    // There is no ORDER BY in the paged query, so the pages rely on the file
                    // keeping a stable row order between reads.
                    DataTable dt = sqliteITem.FindByPaging(sql, fromRow, t_rm_vip_info_spec_mombabyPageSize);
                    DataRowCollection drc = dt.Rows;
                    foreach (DataRow dr in drc)
                    {
                        SQLiteParameter[] items = {
				                    new SQLiteParameter("@card_id",dr["card_id"])
                                    ,new SQLiteParameter("@baby_name",dr["baby_name"])
                                    ,new SQLiteParameter("@baby_zjm",dr["baby_zjm"])
                                    ,new SQLiteParameter("@baby_sex",dr["baby_sex"])
                                    ,new SQLiteParameter("@baby_birthday",dr["baby_birthday"])
                                    ,new SQLiteParameter("@diaper_brand",dr["diaper_brand"])
                                    ,new SQLiteParameter("@first_milk",dr["first_milk"])
                                    ,new SQLiteParameter("@second_milk",dr["second_milk"])
                                    ,new SQLiteParameter("@third_milk",dr["third_milk"])
                                    ,new SQLiteParameter("@mother_name",dr["mother_name"])
                                    ,new SQLiteParameter("@pre_birthdate",dr["pre_birthdate"])
                                    ,new SQLiteParameter("@birth_flag",dr["birth_flag"])
                            };
                        // Each row is a separate insert in the open transaction, and becomes
                        // visible only after commit.
                        dbPosItem.ExecuteSql(sqliteTrans, sb1.ToString(), items);
                    }
                    // Frees the page before the next one is read.
                    if (dt != null) { dt.Dispose(); }
                }
                #endregion

                // Commits the delete and all inserts together, then clears the transaction so the
                // catch block does not roll back committed work.
                sqliteTrans.Commit();
                sqliteTrans = null;
                // Recorded only after a successful commit. A failure here still propagates to the
                // caller.
                UpdateBreakPoint_New("t_rm_vip_info_spec_mombaby", sqliteITem);

            }
            catch (Exception ex)
            {
                #region 事物操作
                // A null transaction means nothing is left to undo.
                if (sqliteTrans != null)
                {
                    sqliteTrans.Rollback();
                }
                throw ex;
                #endregion
            }
            finally
            {
                // Closes the downloaded file on every path.
                sqliteITem.CloseLite();
            }
        }
        /// <summary>
        /// 会员控制信息
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isAll"></param>
        public void ImportCM_Data_New(string sqliteFile, bool isAll)
        {
            // Reads deletion controls from the downloaded file and removes the listed rows from
            // five local tables inside one POS transaction. The isAll flag is not used.
            SqlLiteHelper sqliteITem = new SqlLiteHelper();
            SQLiteTransaction sqliteTrans = null;
            string sql = string.Empty;
            try
            {
                #region 连接SQLite
                sqliteITem.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteITem.OpenLite();
                // The temp tables, deletes and drops below all run in this transaction on the POS
                // connection.
                sqliteTrans = dbPosItem.Conn.BeginTransaction();
                #endregion

                #region 会员控制信息
                // Each control row names a target table in com_table and the key to delete in
                // key1.
                sql = "select * from t_sys_cm_data_new";
                DataTable sqliteCMData = sqliteITem.GetData(sql);
                // With no control rows, no temp tables are created and the breakpoint is left
                // unchanged, but the empty transaction still commits.
                if (sqliteCMData != null && sqliteCMData.Rows.Count > 0)
                {
                    int count = sqliteCMData.Rows.Count;
                    #region 处理会员控制信息
                    // One temp table per target table. The keys come from the downloaded file but
                    // have to be in the POS database before the deletes can match them.
                    dbPosItem.ExecuteSql(sqliteTrans, "CREATE TEMPORARY TABLE temp_t_bd_item_info(key1 varchar(50));  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "CREATE TEMPORARY TABLE temp_t_rm_vip_info(key1 varchar(50));  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "CREATE TEMPORARY TABLE temp_t_rm_vip_info_spec_mombaby(key1 varchar(50));  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "CREATE TEMPORARY TABLE temp_t_sys_oper_data_grant(key1 varchar(50));  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "CREATE TEMPORARY TABLE temp_tr_rm_vip_plus_iteminfo(key1 varchar(50));  ", null);
                    //向temp临时表里面插入controlstring
                    for (int i = 0; i < count; i++)
                    {
                        // Rows are processed in file order. Order does not affect the result,
                        // because all deletes run after every key has been collected.
                        DataRow dr = sqliteCMData.Rows[i];
                        // Matched exactly against the case labels below. A com_table value that
                        // matches none of them is skipped without error.
                        string tableName = dr["com_table"].ToString();
                        // The key is trimmed before it is stored, so it matches local keys that
                        // have no surrounding spaces.
                        string controlString = SIString.TryStr(dr["key1"]);
                        SQLiteParameter[] sps = new SQLiteParameter[]{
                            new SQLiteParameter("@key1",controlString.ToString().Trim())
                        };

                        // Routes each key to the temp table of its target. Insert or ignore means
                        // a key listed twice is stored once.
                        switch (tableName)
                        {
                            case "t_bd_item_info":
                                dbPosItem.ExecuteSql(sqliteTrans, "insert or ignore into temp_t_bd_item_info (key1) values (@key1) ", sps);
                                break;
                            case "t_rm_vip_info":
                                dbPosItem.ExecuteSql(sqliteTrans, "insert or ignore into temp_t_rm_vip_info (key1) values (@key1) ", sps);
                                break;
                            case "t_rm_vip_info_spec_mombaby":
                                dbPosItem.ExecuteSql(sqliteTrans, "insert or ignore into temp_t_rm_vip_info_spec_mombaby (key1) values (@key1) ", sps);
                                break;
                            case "t_sys_oper_data_grant":
                                dbPosItem.ExecuteSql(sqliteTrans, "insert or ignore into temp_t_sys_oper_data_grant (key1) values (@key1) ", sps);
                                break;
                            case "t_rm_vip_plus_iteminfo":
                                // The temp table keeps the name temp_tr_rm_vip_plus_iteminfo. The
                                // delete and drop for t_rm_vip_plus_iteminfo below use that same
                                // name.
                                dbPosItem.ExecuteSql(sqliteTrans, "insert or ignore into temp_tr_rm_vip_plus_iteminfo (key1) values (@key1) ", sps);
                                break;
                        }

                    }
                    //将临时表中存在的记录删除
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_bd_item_info where item_no in (select key1 from temp_t_bd_item_info) ", null);
                    // Member and mother-and-baby rows are matched on card_id.
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info where card_id in (select key1 from temp_t_rm_vip_info) ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_info_spec_mombaby where card_id in (select key1 from temp_t_rm_vip_info_spec_mombaby) ", null);
                    // Rows of this table are matched on a composite key built as oper_id, a pipe,
                    // data_type, a pipe, then data_no with spaces trimmed. For example, oper_id
                    // 1001, data_type X and data_no " 7 " give 1001|X|7, and key1 has to be
                    // written the same way.
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_sys_oper_data_grant where oper_id||'|'||data_type||'|'||trim(data_no) in (select key1 from temp_t_sys_oper_data_grant) ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "delete from t_rm_vip_plus_iteminfo where item_no in (select key1 from temp_tr_rm_vip_plus_iteminfo) ", null);
                    // All five temp tables are dropped, so the next call on this connection can
                    // create them again. temp_t_rm_vip_info is also created by the member imports,
                    // with a different column.
                    dbPosItem.ExecuteSql(sqliteTrans, "DROP TABLE temp_t_bd_item_info  ;  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "DROP TABLE temp_t_rm_vip_info  ;  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "DROP TABLE temp_t_rm_vip_info_spec_mombaby  ;  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "DROP TABLE temp_t_sys_oper_data_grant  ;  ", null);
                    dbPosItem.ExecuteSql(sqliteTrans, "DROP TABLE temp_tr_rm_vip_plus_iteminfo  ;  ", null);

                    #endregion
                    // Runs before the commit below. A failure here rolls back the deletes.
                    UpdateBreakPoint_New("t_sys_cm_data_new", sqliteITem);
                }
                // Releases the control rows whether or not any were found.
                if (sqliteCMData != null) { sqliteCMData.Dispose(); }
                #endregion

                // Commits the deletes from all five tables together, then clears the transaction
                // so the catch block will not roll back committed work.
                sqliteTrans.Commit();
                sqliteTrans = null;
            }
            catch (Exception ex)
            {
                #region 事物操作
                // Rolls back every delete when the failure came before commit.
                if (sqliteTrans != null)
                {
                    sqliteTrans.Rollback();
                }
                throw ex;
                #endregion
            }
            finally
            {
                // Closes the downloaded file whether the deletes succeeded or failed.
                sqliteITem.CloseLite();
            }
        }
        #endregion
        #endregion
    }
}
