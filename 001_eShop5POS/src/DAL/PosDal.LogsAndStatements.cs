/*
 * Deletes old rows from the local SQLite sale and log databases, writes single log rows, and
 * builds the sales and payment summaries behind a cashier's statement. The insert and lookup
 * methods each run one parameterised command on dbPosSale and pass any exception back to the
 * caller. The statement methods share one step: when RetailGlobal.IsModifyAccTime is false, they
 * move the start of the range to the cashier's latest t_rm_pos_account time. They then run grouped
 * queries over dbPosSale and match the rows in memory against item data loaded from dbPosItem.
 * GetPayCash places several named summary tables, in a fixed order, into one DataSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using Newtonsoft.Json;
using eShop5POS.MODEL;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region Delete流水记录
        /// <summary>
        /// 按日期删除零售的流水日志
        /// </summary>
        /// <param name="beforeDay">多少日期前</param>
        /// <returns></returns>
        public bool DeleteFlowLog(int beforeDay)
        {
            // Two stages, each in its own try block. The first clears the sale database inside a
            // transaction and the second clears the log database. Either failure returns false,
            // and a failure in the first stage means the second never runs.
            try
            {
                // Each delete removes rows whose calendar date falls before today minus beforeDay
                // days, and SQLite's date('now') works in UTC. Example: beforeDay = 7 on the 20th
                // gives a cutoff of the 13th, so rows dated the 12th or earlier are deleted.
                List<string> sqlList = new List<string>();
                // In the first four tables only rows with com_flag = '1' are removed, so rows
                // without that flag stay however old they are.
                sqlList.Add(string.Format(@"delete from t_rm_saleflow WHERE com_flag = '1' AND date(oper_date) < date('now','-{0} day') ", beforeDay));
                sqlList.Add(string.Format(@"delete from t_rm_payflow WHERE com_flag = '1' AND date(oper_date) < date('now','-{0} day') ", beforeDay));
                sqlList.Add(string.Format(@"delete from t_rm_operator_log WHERE com_flag = '1' AND date(oper_date) < date('now','-{0} day') ", beforeDay));
                sqlList.Add(string.Format(@"delete from t_rm_pos_account WHERE com_flag = '1' AND date(oper_date) < date('now','-{0} day') ", beforeDay));
                // This table is purged by age alone, with no com_flag condition.
                sqlList.Add(string.Format(@"delete from t_rm_vip_acclist WHERE date(oper_date) < date('now','-{0} day') ", beforeDay));
                // SQLite transactions apply to the whole connection, so the five deletes commit
                // together. If any of them throws, disposing the uncommitted transaction rolls all
                // of them back before the catch returns false.
                using (SQLiteTransaction txn = dbPosSale.BeginTransaction())//开启事务
                {
                foreach (string strsql in sqlList)
                {
                    SQLiteCommand cmd = new SQLiteCommand(strsql, dbPosSale);
                    cmd.ExecuteNonQuery();
                }
                // Reached only after all five deletes have succeeded.
                txn.Commit();//提交事务
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded, so the caller only learns that the operation failed.
                return false;
            }
            try
            {
                // The copy of the operator log in dbPosSaleLog is purged by age only, without the
                // com_flag filter, through that object's own ExecuteSql helper and outside any
                // transaction.
                dbPosSaleLog.ExecuteSql(string.Format(@"delete from t_rm_operator_log WHERE  date(oper_date) < date('now','-{0} day') ", beforeDay));
            }
            catch (Exception ex)
            {
                return false;
            }
            // True only when both stages completed.
            return true;
        }
        #endregion

        #region insert操作日志record

        /// <summary>
        /// 查询当前数据库operator_log里是否存在			
        /// </summary>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        public String ExistsLosLog(String branchNO)
        {
            // Sorting by oper_date descending with limit 1 yields the newest LOS entry for the
            // branch, or no row at all.
            string strsql = @"select oper_date from t_rm_operator_log where oper_type='LOS' and branch_no=@branch_no order by oper_date desc limit 1 ";
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strsql, dbPosSale);
                SQLiteParameter parameterOper_type = cmd.CreateParameter();
                parameterOper_type.ParameterName = "@branch_no";
                parameterOper_type.Value = branchNO;
                cmd.Parameters.Add(parameterOper_type);
               // When no row matches, ExecuteScalar returns null, so the result in that case is
               // whatever SIString.TryStr makes of null.
               return SIString.TryStr(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                // Rethrows to the caller, whereas DeleteFlowLog turns exceptions into a false
                // result.
                throw ex;
            }
        }
        /// <summary>
        /// Inserts one t_rm_operator_log row into dbPosSale from twelve properties of the model and
        /// returns the row count reported by ExecuteNonQuery, which is 1 for a successful single
        /// insert.
        /// </summary>
        public int AddLosLog(t_rm_operator_log retailLog)
        {
            // The column list, the VALUES placeholders and the parameter names below must match
            // one another by name. Adding a column means changing all three.
            string strsql = "INSERT INTO t_rm_operator_log (oper_type, oper_date, cashier_no, money, memo, shift, process, sheet_no, item_no, price,branch_no,cash_no) VALUES (@oper_type, @oper_date, @cashier_no, @money, @memo, @shift, @process, @sheet_no, @item_no, @price,@branch_no,@cash_no) ";
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strsql, dbPosSale);

                SQLiteParameter parameterOper_type = cmd.CreateParameter();
                parameterOper_type.ParameterName = "@oper_type";
                parameterOper_type.Value = retailLog.Oper_type;

                SQLiteParameter parameterOper_date = cmd.CreateParameter();
                parameterOper_date.ParameterName = "@oper_date";
                parameterOper_date.Value = retailLog.Oper_date;

                SQLiteParameter parameterCashier_no = cmd.CreateParameter();
                parameterCashier_no.ParameterName = "@cashier_no";
                parameterCashier_no.Value = retailLog.Cashier_no;

                SQLiteParameter parameterMoney = cmd.CreateParameter();
                parameterMoney.ParameterName = "@money";
                parameterMoney.Value = retailLog.Money;

                SQLiteParameter parameterMemo = cmd.CreateParameter();
                parameterMemo.ParameterName = "@memo";
                parameterMemo.Value = retailLog.Memo;

                SQLiteParameter parameterShift = cmd.CreateParameter();
                parameterShift.ParameterName = "@shift";
                parameterShift.Value = retailLog.Shift;

                SQLiteParameter parameterProcess = cmd.CreateParameter();
                parameterProcess.ParameterName = "@process";
                parameterProcess.Value = retailLog.Process;

                SQLiteParameter parameterSheet_no = cmd.CreateParameter();
                parameterSheet_no.ParameterName = "@sheet_no";
                parameterSheet_no.Value = retailLog.Sheet_no;

                SQLiteParameter parameterItem_no = cmd.CreateParameter();
                parameterItem_no.ParameterName = "@item_no";
                parameterItem_no.Value = retailLog.Item_no;

                SQLiteParameter parameterPrice = cmd.CreateParameter();
                parameterPrice.ParameterName = "@price";
                parameterPrice.Value = retailLog.Price;
                //2014-09-17 增加两个字段 branch_no  cash_no
                SQLiteParameter parameterBranch_No = cmd.CreateParameter();
                parameterBranch_No.ParameterName = "@branch_no";
                parameterBranch_No.Value = retailLog.Branch_No;

                SQLiteParameter parameterCash_no = cmd.CreateParameter();
                parameterCash_no.ParameterName = "@cash_no";
                parameterCash_no.Value = retailLog.Cash_no;

                // Parameters are matched to placeholders by name, so the order in which they are
                // added does not matter.
                cmd.Parameters.Add(parameterOper_type);
                cmd.Parameters.Add(parameterOper_date);
                cmd.Parameters.Add(parameterCashier_no);
                cmd.Parameters.Add(parameterMoney);
                cmd.Parameters.Add(parameterMemo);
                cmd.Parameters.Add(parameterShift);
                cmd.Parameters.Add(parameterProcess);
                cmd.Parameters.Add(parameterSheet_no);
                cmd.Parameters.Add(parameterItem_no);
                cmd.Parameters.Add(parameterPrice);
                cmd.Parameters.Add(parameterBranch_No);
                cmd.Parameters.Add(parameterCash_no);

                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts one t_rm_log row with eight columns into dbPosSale and returns the affected row
        /// count.
        /// </summary>
        public int AddSysLog(t_rm_log sysLog)
        {
            string strsql = "INSERT INTO t_rm_log (shift_no, cashier_id, cashier_name, oper_date, cash_no, flow_no, record_type, record_descrip) " +
                            "VALUES (@shift_no, @cashier_id, @cashier_name, @oper_date, @cash_no, @flow_no, @record_type, @record_descrip)";
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strsql, dbPosSale);
                SQLiteParameter param = cmd.CreateParameter();
                cmd.Parameters.Add(new SQLiteParameter("@shift_no", sysLog.Shift_no));
                cmd.Parameters.Add(new SQLiteParameter("@cashier_id", sysLog.Cashier_id));
                cmd.Parameters.Add(new SQLiteParameter("@cashier_name", sysLog.Cashier_name));
                // Oper_date is nullable, and .Value throws InvalidOperationException when it is
                // empty, so callers must set it before calling.
                cmd.Parameters.Add(new SQLiteParameter("@oper_date", sysLog.Oper_date.Value));
                cmd.Parameters.Add(new SQLiteParameter("@cash_no", sysLog.Cash_no));
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", sysLog.Flow_no));
                cmd.Parameters.Add(new SQLiteParameter("@record_type", sysLog.Record_type));
                cmd.Parameters.Add(new SQLiteParameter("@record_descrip", sysLog.Record_descrip));

                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Exceptions go back to the caller unchanged in kind.
                throw ex;
            }
        }
        #endregion

        #region 获取销售明细
        /// <summary>
        /// 获取销售明细		
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable ItemAccountStatement(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // Returns one row per item, price and sell_way combination for a cashier and branch
            // within the time window, plus an item_name column filled from the item database.
            SQLiteDataAdapter dataAdapter = null;
            DataTable dt = new DataTable();
            DataTable dt_result = new DataTable();
            // Every item's number and name is loaded once from dbPosItem, and names are then
            // matched in memory to each result row.
            string sqlItemNo = "SELECT item_no,item_name FROM t_bd_item_info";
            dataAdapter = new SQLiteDataAdapter(sqlItemNo, dbPosItem.ConnectionString);
            dataAdapter.Fill(dt);
            // When time changes are not allowed, the caller's dtFrom is replaced by the cashier's
            // most recent t_rm_pos_account time if such a row exists. With no such row, dtFrom
            // stays as passed.
            if (!RetailGlobal.IsModifyAccTime)
            {
                #region 如果设置了不能修改时间
                StringBuilder sql = new StringBuilder();
                sql.Append("select oper_date from t_rm_pos_account  where cashier_id=@cashier_id order by oper_date desc limit 1");
                DataTable dt_temp = new DataTable("t_temp");
                dataAdapter = new SQLiteDataAdapter(sql.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@cashier_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_temp);
                sql = null;
                if (dt_temp != null && dt_temp.Rows.Count > 0)
                {
                    dtFrom = Convert.ToDateTime(dt_temp.Rows[0][0]);
                }
                #endregion
            }




            // The goods_account local parameter picks the sort order. "0", which is also the
            // default when the parameter is unset, sorts by item number; any other value sorts by
            // total quantity, ascending.
            string sqlOrderBySum = " order by sum(t_rm_saleflow.sale_qnty) asc ";
            if (Gfunc.GetLocalSysParam("pos", "goods_account", "0", RetailGlobal.InitFile) == "0")
            {
                sqlOrderBySum = " order by t_rm_saleflow.item_no asc ";
            }
            // Both bounds are inserted as 'yyyy-MM-dd HH:mm:ss' text and compared with
            // datetime(oper_date), which returns the same format, so the text comparison is
            // chronological and both ends are inclusive. Grouping by price and sell_way means that
            // one item sold at two prices, or both sold and returned, appears as several rows.
            string sqlSale = string.Format(
                                @"
                                  SELECT t_rm_saleflow.item_no,   
                                         sum(t_rm_saleflow.sale_qnty) as sale_qnty,   
                                         t_rm_saleflow.sale_price,
                                         t_rm_saleflow.sell_way
                                    FROM t_rm_saleflow           
                                   WHERE  
                                        ( datetime(t_rm_saleflow.oper_date) >= '{0}' AND 
                                        datetime(t_rm_saleflow.oper_date) <= '{1}' ) AND  
                                         ( t_rm_saleflow.oper_id = @oper_id )  and
                                         (t_rm_saleflow.branch_no = @branch_no)
                                GROUP BY t_rm_saleflow.item_no,   
                                         t_rm_saleflow.sale_price,t_rm_saleflow.sell_way 
                                 {2} 
                                ", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"), sqlOrderBySum);
            // Cashier and branch are bound as parameters; a null value becomes an empty string,
            // which matches only rows holding an empty value.
            dataAdapter = new SQLiteDataAdapter(sqlSale, dbPosSale);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
            dataAdapter.Fill(dt_result);
            if (dt_result != null)
            {
                // The column is added after Fill, so it holds DBNull until the loop below finds a
                // name.
                dt_result.Columns.Add("item_name");
            }

            foreach (DataRow dr_re in dt_result.Rows)
            {
                // The key is trimmed and lowercased. DataTable.Select compares strings
                // case-insensitively by default, so the case change does not prevent a match.
                // Quotes are doubled to keep the filter expression valid. Items missing from
                // t_bd_item_info keep a null name.
                string item = dr_re["item_no"].ToString().Trim().ToLower();
                DataRow[] dr_ite = dt.Select(string.Format("item_no='{0}'", item.Replace("'", "''")));
                if (dr_ite != null && dr_ite.Length > 0)
                {
                    dr_re["item_name"] = dr_ite[0]["item_name"];
                }

            }
            // Rows come back in the SQL sort order, now with names attached.
            return dt_result;
        }

        /// <summary>
        /// 获取销售明细		
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataSet ClsAccountStatement(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // Returns a DataSet with two tables: the same grouped sale rows as
            // ItemAccountStatement plus an item_clsname column, and a copy reduced to one row per
            // distinct category name.
            SQLiteDataAdapter dataAdapter = null;
            DataTable dt = new DataTable();
            // Same start-of-range rule as the item statement: the latest account time of this
            // cashier overrides dtFrom when one exists.
            if (!RetailGlobal.IsModifyAccTime)
            {
                #region 如果设置了不能修改时间
                StringBuilder sql = new StringBuilder();
                sql.Append("select oper_date from t_rm_pos_account  where cashier_id=@cashier_id order by oper_date desc limit 1");
                DataTable dt_temp = new DataTable("t_temp");
                dataAdapter = new SQLiteDataAdapter(sql.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@cashier_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_temp);
                sql = null;
                if (dt_temp != null && dt_temp.Rows.Count > 0)
                {
                    dtFrom = Convert.ToDateTime(dt_temp.Rows[0][0]);
                }
                #endregion
            }
            // Uses the same filter and grouping as the item statement, but sorts descending by the
            // character length of sale_qnty rather than by its numeric value.
            string sqlSale = string.Format(
                                @"
                                  SELECT t_rm_saleflow.item_no,   
                                         sum(t_rm_saleflow.sale_qnty) as sale_qnty,   
                                         t_rm_saleflow.sale_price,
                                         t_rm_saleflow.sell_way
                                    FROM t_rm_saleflow           
                                   WHERE  
                                        ( datetime(t_rm_saleflow.oper_date) >= '{0}' AND 
                                        datetime(t_rm_saleflow.oper_date) <= '{1}' ) AND  
                                         ( t_rm_saleflow.oper_id = @oper_id )  and
                                         (t_rm_saleflow.branch_no = @branch_no)
                                GROUP BY t_rm_saleflow.item_no,   
                                         t_rm_saleflow.sale_price,t_rm_saleflow.sell_way 
                                order by length(t_rm_saleflow.sale_qnty) desc 
                                ", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
            dataAdapter = new SQLiteDataAdapter(sqlSale, dbPosSale);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
            dataAdapter.Fill(dt);
            {
                DataTable dt_item_info = new DataTable();
                {
                    // Loads each item's category number from the item database so that sale rows
                    // can be mapped to categories in memory.
                    string sqlItemNo = string.Format("select a.item_no,a.item_clsno from t_bd_item_info as a ");
                    dataAdapter = new SQLiteDataAdapter(sqlItemNo, dbPosItem.ConnectionString);
                    dataAdapter.Fill(dt_item_info);
                    {
                        DataTable dt_item_cls = new DataTable();
                        {
                            // Loads the category table from the item database; matching below uses
                            // item_clsno and item_clsname.
                            string sqlItemClsNo = string.Format("select b.item_clsno,b.item_clsname,b.cls_parent from t_bd_item_cls as b ");
                            dataAdapter = new SQLiteDataAdapter(sqlItemClsNo, dbPosItem.ConnectionString);
                            dataAdapter.Fill(dt_item_cls);

                            if (dt != null)
                            {
                                // The column is added after Fill, so it stays DBNull for rows that
                                // no lookup resolves.
                                dt.Columns.Add("item_clsname");
                            }
                            foreach (DataRow dr in dt.Rows)
                            {
                                string item = dr["item_no"].ToString().Trim().ToLower();
                                // Rows with a blank item number are skipped and keep no category.
                                if (!string.IsNullOrEmpty(item))
                                {
                                    DataRow[] dr_ite = dt_item_info.Select(string.Format("item_no='{0}'", item.Replace("'", "''")));
                                    if (dr_ite != null && 0 < dr_ite.Length)
                                    {
                                        string itemClsNo = SIString.TryStr(dr_ite[0]["item_clsno"]);
                                        if (!string.IsNullOrEmpty(itemClsNo))
                                        {
                                            // Only the first two characters of the item's category
                                            // number are used for the lookup. Example: an item in
                                            // category '0105' is labelled with the name of
                                            // category '01'.
                                            itemClsNo = itemClsNo.Substring(0, 2);
                                            DataRow[] drSelectcls = dt_item_cls.Select(string.Format(" item_clsno='{0}'", itemClsNo.Replace("'", "''")));
                                            // If no category matches the two-character prefix, the
                                            // sale row keeps a null category name.
                                            if (drSelectcls.Length > 0) { 
                                            dr["item_clsname"] = drSelectcls[0]["item_clsname"];
                                            
                                            }
                                        }
                                    }
                                }
                            }
                            {
                                // The category table starts as a full copy of the sale rows, with
                                // every sale column, and is then reduced to the first row for each
                                // item_clsname. All rows with a null name collapse into a single
                                // row.
                                DataTable dtcls = dt.Copy();
                                dtcls.TableName = "dtItemClsInfo";
                            // These table names identify the two tables inside the returned
                            // DataSet.
                            dt.TableName = "dtSaleFlow";
                            // Works on dtcls in place; the returned reference is the same table.
                            RemoveDuplicateRows(dtcls,"item_clsname");
                                return new DataSet()
                                    {
                                        Tables = { dt, dtcls }
                                    };
                            }
                        }


                    }
                }
            }


        }

        /// <summary>
        /// 去除重复记录
        /// </summary>
        /// <param name="dTable"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public DataTable RemoveDuplicateRows(DataTable dTable, string colName)
        {
            // Keeps the first row for each distinct value of colName, in the table's current row
            // order, and removes the later ones. The table itself is changed and then returned.
            // Values are compared with Hashtable key equality, so DBNull counts as one value, and
            // boxed values of different types count as different even when they print the same.
            Hashtable hTable = new Hashtable();
            // Duplicates are collected first and removed after the loop, because removing rows
            // from Rows while enumerating it throws InvalidOperationException.
            ArrayList duplicateList = new ArrayList();
            foreach (DataRow drow in dTable.Rows)
            {
                if (hTable.Contains(drow[colName]))
                {
                    duplicateList.Add(drow);//Will be removed later
                }
                else
                {
                    hTable.Add(drow[colName], string.Empty);
                }
            }

            foreach (DataRow dr in duplicateList)
            {
                dTable.Rows.Remove(dr);
            }
            return dTable;

        }

        #endregion

        /// <summary>
        /// Collects payment and sale summaries for one cashier over the window into a DataSet.
        /// Tables are added in this order: t_temp (only when IsModifyAccTime is false),
        /// t_rm_cashier_info, t_rm_scash_info, t_rm_jycash_info, t_rm_rmbcash_info,
        /// t_rm_gzcash_info, t_rm_todaygz, t_rm_gzhkzl, t_beforepayorderamt. Table positions
        /// therefore shift by one depending on that setting.
        /// </summary>
        public DataSet GetPayCash(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            DataSet ds = new DataSet();
            try
            {
                SQLiteDataAdapter dataAdapter = null;
                StringBuilder strb = new StringBuilder();

                // Besides moving dtFrom, this branch adds the lookup result to the DataSet as its
                // own table, even when it is empty.
                if (!RetailGlobal.IsModifyAccTime)
                {
                    #region 如果设置了不能修改时间
                    strb.Append("select oper_date from t_rm_pos_account  where cashier_id=@cashier_id order by oper_date desc limit 1");
                    DataTable dt_temp = new DataTable("t_temp");
                    dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                    dataAdapter.SelectCommand.Parameters.AddWithValue("@cashier_id", cashierId ?? string.Empty);
                    dataAdapter.Fill(dt_temp);
                    ds.Tables.Add(dt_temp);
                    strb = null;
                    if (dt_temp != null && dt_temp.Rows.Count > 0)
                    {
                        dtFrom = Convert.ToDateTime(dt_temp.Rows[0][0]);
                    }
                    #endregion
                }
                strb = new StringBuilder();
                // branch_no like @branch_no || '%' is a prefix match: '01' also matches '010' and
                // '012', and an empty branch matches every branch. The query counts payflow rows
                // with flow_id = 1, excluding DJF, and returns their earliest and latest times.
                strb.Append("SELECT count(1) as count, min(oper_date) as min_date, max(oper_date) as max_date FROM t_rm_payflow ");
                strb.AppendFormat("WHERE pay_way <> 'DJF' and flow_id = 1 AND branch_no like @branch_no || '%' and  oper_id =@oper_id and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' "
                                 , dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                DataTable dt_rm_cashier_info = new DataTable("t_rm_cashier_info");
                dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_rm_cashier_info);
                ds.Tables.Add(dt_rm_cashier_info);
                strb = null;
                //读取收银小票张数，仅销售，不含退货
                strb = new StringBuilder();
                // The inner query totals source_price × sale_qnty for each flow_no, and the outer
                // query counts those flows and adds up their totals. Example: flows of 2×5 and 1×3
                // give count 2 and amount 13.
                strb.Append(" select COUNT(*)as count,sum(amount) as amount  from( select  flow_no,sell_way ,sum(source_price*sale_qnty) amount from t_rm_saleflow       ");
                strb.AppendFormat(" WHERE branch_no like @branch_no || '%' and sell_way='C' and oper_id = @oper_id and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}'  group by flow_no,sell_way ) temp"
                                 , dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                DataTable dt_rm_scash_info = new DataTable("t_rm_scash_info");
                dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_rm_scash_info);
                ds.Tables.Add(dt_rm_scash_info);
                strb = null;
                //销售和收金额				
                strb = new StringBuilder();
                // Memos that begin with either of two four-character prefixes become codes '1' or
                // '2', six exact memo texts become '3' to '8', and anything else becomes '0'. Only
                // sell_way A to D is included, and DJF is excluded.
                strb.Append("select  pay_way,sell_way,sum( count) as count,sum(amount) as amount,memo ");
                strb.Append(
                    "from (SELECT pay_way,sell_way,count(distinct flow_no) as count,sum(pay_amount) as amount,(case " +
                    " when substr(memo,1,4)='储值项目' then '1'" +
                    " when substr(memo,1,4)='储值卡充' then '2'" +
                    " when memo='储值卡项目充值' then '3'" +
                    " when memo='#挂账回款' then '4'" +
                    " when memo='收订金' then '5'" +
                    " when memo='退订金' then '6'" +
                    " when memo='计次充值' then '7'" +
                    " when memo='计次退单' then '8'" +
                    " else '0' end) as memo " +
                    " FROM t_rm_payflow ");
                strb.AppendFormat(" WHERE pay_way <> 'DJF' and branch_no like @branch_no || '%' and sell_way in ('A','B','C','D') and oper_id = @oper_id and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' "
                                 , dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                strb.Append(" group by pay_way,sell_way ,memo");//memo为区分储值项目充值和#提前收订
                strb.Append(" )aa ");
                // The outer grouping sums count and amount again, so inner rows that end up with
                // the same pay_way, sell_way and memo code merge into one row.
                strb.Append(" group by pay_way,sell_way,memo "); //在sql中统计余额和卡充值为一条记录
                DataTable dt_rm_jycash_info = new DataTable("t_rm_jycash_info");
                // The columns are declared before Fill with fixed types, so count arrives as int
                // and amount as decimal whatever SQLite returns.
                dt_rm_jycash_info.Columns.Add(new DataColumn("pay_way", typeof(string)));
                dt_rm_jycash_info.Columns.Add(new DataColumn("sell_way", typeof(string)));
                dt_rm_jycash_info.Columns.Add(new DataColumn("count", typeof(int)));
                dt_rm_jycash_info.Columns.Add(new DataColumn("amount", typeof(decimal)));
                dt_rm_jycash_info.Columns.Add(new DataColumn("memo", typeof(string)));
                dataAdapter = new SQLiteDataAdapter(strb.ToString(),  dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_rm_jycash_info);
                ds.Tables.Add(dt_rm_jycash_info);
                strb = null;
                #region 读取上缴现金的总额
                //根据付款方式的分类，取出所有归为现金的付款方式
                List<t_bd_payment_info> paymentList = GetPaymentInfo(" pay_flag = '1' or pay_flag='6' ");
                StringBuilder strPayWay = new StringBuilder();
                strPayWay.AppendFormat("'RMB'");
                if (paymentList != null)
                {
                    foreach (t_bd_payment_info payment in paymentList)
                    {
                        strPayWay.AppendFormat(",'{0}'", SIString.TryStr(payment.pay_way).Replace("'", "''"));
                    }
                }
                strb = new StringBuilder();
                // A signed cash total: 'A' rows add and 'B' and 'D' rows subtract, while any other
                // sell_way counts as 0. Example: A 100 and B 20 give 80. ifnull makes the result 0
                // when no rows match.
                strb.AppendFormat("SELECT ifnull(sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN -pay_amount when 'D' THEN -pay_amount else 0 END),0) as SumRMB ");
                strb.AppendFormat(" FROM t_rm_payflow ");
                strb.AppendFormat("where pay_way in ({2}) and branch_no like @branch_no || '%' and oper_id = @oper_id and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' and memo!='#挂账回款'", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"), strPayWay.ToString());//忽略挂账回款
                DataTable dt_rm_rmbcash_info = new DataTable("t_rm_rmbcash_info");
                dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_rm_rmbcash_info);
                ds.Tables.Add(dt_rm_rmbcash_info);
                strb = null;
                #endregion

                //汇总挂账回款
                strb = new StringBuilder();
                // One row per pay_way for payments whose memo ends with the repayment text. The
                // sum column has no alias and no ifnull, and when nothing matches the grouped
                // query returns no rows at all.
                strb.AppendFormat("SELECT  sum(pay_amount),count(1) as count,pay_way ");
                strb.AppendFormat(" FROM t_rm_payflow ");
                strb.AppendFormat("where pay_way <> 'DJF' and branch_no like @branch_no || '%' and oper_id = @oper_id and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' AND memo like '%挂账回款'", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));

                strb.Append(" group by pay_way");
                DataTable dt_rm_gzcash_info = new DataTable("t_rm_gzcash_info");
                dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_rm_gzcash_info);
                ds.Tables.Add(dt_rm_gzcash_info);
                strb = null;

                #region 统计本柜挂账销售金额
                strb = new StringBuilder();
                // Sums sale_amount rather than pay_amount for GZH payments, and returns 0 when
                // nothing matches.
                strb.AppendFormat("SELECT  ifnull(sum(sale_amount),0) ");
                strb.AppendFormat(" FROM t_rm_payflow ");
                strb.AppendFormat("where pay_way = 'GZH' and branch_no like @branch_no || '%' and oper_id = @oper_id and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}'", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                DataTable dt_todaygz = new DataTable("t_rm_todaygz");
                dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_todaygz);
                ds.Tables.Add(dt_todaygz);
                strb = null;
                #endregion
                #region 统计挂账回款金额
                strb = new StringBuilder();
                // Sums this cashier's 'D' rows that share a flow_no with a repayment row.
                strb.Append("select ifnull(sum(a.pay_amount),0)  ");
                strb.Append("from t_rm_payflow a ");
                strb.Append("inner join  ");
                strb.Append("( ");
                // The subquery is not limited to this cashier, so a repayment recorded by anyone
                // under the branch prefix qualifies its flow_no. If a flow_no has several
                // repayment rows, each matching 'D' row is counted once per match.
                strb.AppendFormat("  select flow_no from t_rm_payflow where branch_no like @branch_no || '%' and memo like '%挂账回款' and datetime(oper_date)>='{0}' and datetime(oper_date)<='{1}' ", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                strb.Append(")b on a.flow_no=b.flow_no ");
                strb.AppendFormat("where a.branch_no like @branch_no || '%' and datetime(a.oper_date)>='{0}' and datetime(a.oper_date)<='{1}' and a.sell_way='D' and a.oper_id = @oper_id ", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                DataTable dt_todaygzHK = new DataTable("t_rm_gzhkzl");
                dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_todaygzHK);
                ds.Tables.Add(dt_todaygzHK);
                strb = null;
                #endregion

                #region 统计 前期订金未生成信用单金额汇总

                strb = new StringBuilder();
                strb.AppendFormat("select  sum(pay_amount) as pay_amount ");
                strb.AppendFormat(" FROM t_rm_payflow ");
                // Sums DJF payments where the six characters starting at position 9 differ between
                // flow_no and voucher_no. With no ifnull, the result is null when nothing matches.
                strb.AppendFormat(" WHERE pay_way = 'DJF' and branch_no like @branch_no || '%' and sell_way in ('A','B','C','D') and oper_id = @oper_id and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' and substr(flow_no,9,6)<>substr(voucher_no,9,6) "
                           , dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                DataTable dt_beforepayorderamt = new DataTable("t_beforepayorderamt");
                dataAdapter = new SQLiteDataAdapter(strb.ToString(), dbPosSale);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@oper_id", cashierId ?? string.Empty);
                dataAdapter.Fill(dt_beforepayorderamt);
                ds.Tables.Add(dt_beforepayorderamt);
                strb = null;
                #endregion
            }
            catch (Exception ex)
            {

                // Any failure rethrows, and the partly filled DataSet is dropped.
                throw ex;
            }
            // Every table listed above is present, though some may be empty or hold null sums.
            return ds;
        }
        
        } 
}
