/*
 * Keeps local SQLite tables of PLU keys, custom function keys and scale items filled from lists
 * passed in, and builds queries for promotion plans in force right now. Each Set method clears its
 * target rows with a separate ExecuteSql call, queues one parameterised INSERT per record and
 * sends the batch to ExecuteSqlTran. It returns the input count rather than a count read back. The
 * promotion builders share one column list and one validity filter and differ in range flag, rule
 * number and detail matching. GetPromoteMasterOf methods append ordering by plan number and run
 * the text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using eShop5POS.MODEL;
using System.Linq;


namespace eShop5POS.DAL
{
    /// <summary>
    /// 客户端本地数据库处理类
    /// </summary>

    public partial class PosDal : DalBase
    {

        #region 插入PluKeyItem记录
        /// <summary>
        /// 插入PluKeyItem记录
        /// </summary>
        /// <param name="PluKeys">PluKeyItem列表</param>
        /// <returns>返回成功入库条数</returns>
        public int SetPluKeyItem(List<t_sys_plukey_item> PluKeys)
        {
            // The same INSERT text is reused for every record and only the parameter array
            // changes, so the column order here must line up with the four parameters built in the
            // loop.
            string strSql = "INSERT INTO t_sys_plukey_item(branch_no,item_no,item_name,memo)";
            strSql += "VALUES(@branch_no,@item_no,@item_name,@memo) ";
            // With any list, including an empty one, every row of t_sys_plukey_item is removed
            // before inserting, so an empty list leaves the table empty and the method returns 0.
            // A null list throws NullReferenceException here, before anything is deleted.
            if (PluKeys.Count >= 0)
            {
                dbPosItem.ExecuteSql("DELETE FROM t_sys_plukey_item");
            }
            int rows = 0;
            // Statements are collected first and executed together in one ExecuteSqlTran call
            // after the loop, rather than one call per record.
            List<SqlLiteTranParam> lst = new List<SqlLiteTranParam>();
            try
            {
                
                // A null element throws NullReferenceException at the property reads, after the
                // delete above has already run.
                foreach (t_sys_plukey_item PluKey in PluKeys)
                {
                    SqlLiteTranParam p = new SqlLiteTranParam();
                    // Parameter names must match the @ placeholders in strSql; values are taken
                    // from the model properties as they are.
                    SQLiteParameter[] parameters = {
					        new SQLiteParameter("@branch_no", PluKey.branch_no) ,
                            new SQLiteParameter("@item_no", PluKey.item_no) ,
                            new SQLiteParameter("@item_name", PluKey.item_name) ,
                            new SQLiteParameter("@memo", PluKey.memo)                           
                            };
                    p.sql = strSql;
                    p.param = parameters;
                    lst.Add(p);
                }
                dbPosItem.ExecuteSqlTran(lst);
                // The returned count is the size of the input list, not a row count reported by
                // the database; for three keys it is 3 once ExecuteSqlTran returns without
                // throwing.
                rows += PluKeys.Count;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return rows;
        }
        #endregion

       

        #region 获取PluKey记录
        /// <summary>
        /// 获取PluKey记录
        /// </summary>
        /// <returns>返回PluKey数据表</returns>
        public DataTable GetPluKeyDt()
        {
            // Reads back the table that SetPluKeys and SetPluKey fill; no ORDER BY is given, so
            // row order is whatever SQLite returns.
            string strSql = "SELECT item_no,item_name,plu_key,memo from t_sys_plukey";           
            return dbPosItem.GetData(strSql);
        }
        #endregion

        #region  批量插入PluKey记录
        /// <summary>
        /// 批量插入PluKey记录
        /// </summary>
        /// <returns>返回成功入库条数</returns>
        public int SetPluKeys(DataTable dt)
        {
            // Same statement as SetPluKey, but the values come from DataTable cells instead of
            // model objects.
            string strSql = "INSERT INTO t_sys_plukey(item_no,item_name,plu_key,memo)";
            strSql += "VALUES(@item_no,@item_name,@plu_key,@memo) ";
            
            // Unlike SetPluKey, the table is cleared even when dt has no rows, so an empty
            // DataTable empties t_sys_plukey and returns 0.
            dbPosItem.ExecuteSql("DELETE FROM t_sys_plukey");
            int rows = 0;
            List<SqlLiteTranParam> lst = new List<SqlLiteTranParam>();
             try
            {
                
                // Every row must have item_no, item_name, plu_key and memo columns; indexing a
                // DataRow by a missing column name throws ArgumentException before anything is
                // inserted, while the delete above has already run.
                foreach (DataRow row in dt.Rows)
                {
                    SqlLiteTranParam p = new SqlLiteTranParam();
                    // Each cell goes through SIString.TryStr before binding, so the parameters
                    // receive what that helper returns rather than the raw cell object.
                    SQLiteParameter[] parameters = {
					        new SQLiteParameter("@item_no", SIString.TryStr(row["item_no"])) ,
                            new SQLiteParameter("@item_name", SIString.TryStr(row["item_name"])) ,
                            new SQLiteParameter("@plu_key", SIString.TryStr(row["plu_key"])) ,
                            new SQLiteParameter("@memo", SIString.TryStr(row["memo"]))                           
                            };
                    p.sql = strSql;
                    p.param = parameters;
                    lst.Add(p);
                }
                dbPosItem.ExecuteSqlTran(lst);
                // Assigned, not accumulated: the result equals dt.Rows.Count, so 12 rows in gives
                // 12.
                rows = dt.Rows.Count;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return rows;
        }
        #endregion

        

        #region 插入DiyKey记录
        /// <summary>
        /// 插入DiyKey记录
        /// </summary>
        /// <param name="DiyKeys">DiyKey列表</param>
        /// <returns>返回成功入库条数</returns>
        public int SetDiyKey(List<t_rm_function_diy> DiyKeys)
        {
            // No type column is written here, so new rows take whatever the table gives type by
            // default; SetPayDiyKey is the method that writes type '0'.
            string strSql = "INSERT INTO t_rm_function_diy(flow_id,func_id,func_name,pos_key)";
            strSql += "VALUES(@flow_id,@func_id,@func_name,@pos_key) ";
            // Only a non-empty list clears old keys; an empty list leaves the existing rows
            // untouched and returns 0.
            if (DiyKeys.Count > 0)
            {
                // Removes every row whose type is NULL, empty or anything other than '0', keeping
                // the type '0' rows that SetPayDiyKey manages; ifnull makes NULL types count as
                // rows to delete.
                dbPosItem.ExecuteSql("DELETE FROM t_rm_function_diy where ifnull(type,'') <> '0' ");
            }
            int rows = 0;
            List<SqlLiteTranParam> lst = new List<SqlLiteTranParam>();
            try
            {

                foreach (t_rm_function_diy DiyKey in DiyKeys)
                {
                    SqlLiteTranParam p = new SqlLiteTranParam();
                    SQLiteParameter[] parameters = {
					        new SQLiteParameter("@flow_id", DiyKey.flow_id) ,
                            new SQLiteParameter("@func_id", DiyKey.func_id) ,
                            new SQLiteParameter("@func_name", DiyKey.func_name) ,
                            new SQLiteParameter("@pos_key", DiyKey.pos_key)                           
                            };
                    p.sql = strSql;
                    p.param = parameters;
                    lst.Add(p);
                }
                dbPosItem.ExecuteSqlTran(lst);
                // Returns the list size, so 5 keys give 5, as the count of stored rows.
                rows += DiyKeys.Count;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return rows;
        }
        #endregion

        #region 插入PluKey记录
        /// <summary>
        /// 插入PluKey记录
        /// </summary>
        /// <param name="PluKeys">PluKey列表</param>
        /// <returns>返回成功入库条数</returns>
        public int SetPluKey(List<t_sys_plukey> PluKeys)
        {

            // Writes the same four columns as SetPluKeys, from t_sys_plukey objects.
            string strSql = "INSERT INTO t_sys_plukey(item_no,item_name,plu_key,memo)";
            strSql += "VALUES(@item_no,@item_name,@plu_key,@memo) ";
            
            // The table is cleared only when the list has entries, so an empty list keeps the
            // existing PLU keys, unlike SetPluKeys.
            if (PluKeys.Count > 0)
            {
                dbPosItem.ExecuteSql("DELETE FROM t_sys_plukey");
            }

            int rows = 0;
            List<SqlLiteTranParam> lst = new List<SqlLiteTranParam>();
            try
            {
                // Each element becomes its own statement; nothing here removes repeated item
                // numbers before inserting.
                foreach (t_sys_plukey PluKey in PluKeys)
                {
                    SqlLiteTranParam p = new SqlLiteTranParam();
                    SQLiteParameter[] parameters = {
					        new SQLiteParameter("@item_no", PluKey.item_no) ,
                            new SQLiteParameter("@item_name", PluKey.item_name) ,
                            new SQLiteParameter("@plu_key", PluKey.plu_key) ,
                            new SQLiteParameter("@memo", PluKey.memo)                           
                            };
                    p.sql = strSql;
                    p.param = parameters;
                    lst.Add(p);
                }
                dbPosItem.ExecuteSqlTran(lst);
                rows += PluKeys.Count;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return rows;
        }
        #endregion


        #region 插入支付DiyKey记录
        /// <summary>
        /// 插入支付DiyKey记录
        /// </summary>
        /// <param name="DiyKeys">支付DiyKeys列表</param>
        /// <returns>返回成功入库条数</returns>
        public int SetPayDiyKey(List<t_rm_function_diy> DiyKeys)
        {
            // type is fixed to the literal '0' in the SQL rather than bound, which marks every row
            // written here with the value that both delete filters in this document split on.
            string strSql = "INSERT INTO t_rm_function_diy(flow_id,func_id,func_name,pos_key,type)";
            strSql += "VALUES(@flow_id,@func_id,@func_name,@pos_key,'0') ";
            if (DiyKeys.Count > 0)
            {
                // Clears only type '0' rows, so the keys written by SetDiyKey stay; this runs only
                // when the list is non-empty.
                dbPosItem.ExecuteSql("DELETE FROM t_rm_function_diy where type = '0' ");
            }
            int rows = 0;
            List<SqlLiteTranParam> lst = new List<SqlLiteTranParam>();
            try
            {

                foreach (t_rm_function_diy DiyKey in DiyKeys)
                {
                    SqlLiteTranParam p = new SqlLiteTranParam();
                    // No @type parameter is built, since the SQL carries '0' literally.
                    SQLiteParameter[] parameters = {
					        new SQLiteParameter("@flow_id", DiyKey.flow_id) ,
                            new SQLiteParameter("@func_id", DiyKey.func_id) ,
                            new SQLiteParameter("@func_name", DiyKey.func_name) ,
                            new SQLiteParameter("@pos_key", DiyKey.pos_key)                           
                            };
                    p.sql = strSql;
                    p.param = parameters;
                    lst.Add(p);
                }
                dbPosItem.ExecuteSqlTran(lst);
                rows += DiyKeys.Count;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return rows;
        }
        #endregion

        #region 本地称重
        /// <summary>
        /// Lists scale item rows from t_rm_balance joined to item info, with the price the current
        /// branch sells at.
        /// </summary>
        public DataTable GetItemOfWgt()
        {
            try
            {
                // The branch price join accepts rows whose branch_no equals RetailGlobal.BranchNo
                // or is NULL, since ifnull turns NULL into the branch number before comparing.
                // sale_price takes the branch price when one joined and otherwise the item's own
                // price; multiplying by 1.00 yields a real value, so 5 becomes 5.0. The WHERE
                // keeps items with no branch price row, whose sale_flag reads as '0', and those
                // whose flag is '0' or '3'; any other flag drops the item entirely. measure_flag
                // is returned as weighing.
                string strsql = @"   SELECT a.flow,a.id,b.measure_flag as weighing,a.partno,a.item_no,   
                                     a.usedate, a.bartype,a.unit, a.tare, a.packtype, a.packweight,a.packerror,  
                                     a.other1,a.other2,a.other3,a.other4,a.account,a.other5,a.other6,a.other7,
                                     a.other8, b.item_name,  b.item_subname, b.price, b.base_price,ifnull(c.sale_price,b.sale_price)*1.00 as sale_price,b.item_subno
                                     FROM t_rm_balance a
                                     inner join t_bd_item_info b on  a.item_no = b.item_no
                                     left join t_pc_branch_price c on   a.item_no = c.item_no
                                     and ifnull(c.branch_no,'" + RetailGlobal.BranchNo + @"')='" + RetailGlobal.BranchNo + @"'
                                     WHERE 1=1 and ifnull(c.sale_flag,'0') in('0','3')";
                return dbPosItem.GetData(strsql);
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
        }
        #endregion


        #region "促销获取SQL"
        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string SafeSqlText(string value)
        {
            // Doubles each single quote so a value can sit inside a '...' SQL literal, so ab'c
            // becomes ab''c; null is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a parenthesised condition on t_rm_plan_master.vip_type that every promotion
        /// builder places in format slot {1}.
        /// </summary>
        public string GetVipTypeStringForPromote(string vipType)
        {
            // A blank or whitespace-only vipType means a non-member sale: plans with vip_type '',
            // NULL, 'ALL', 'ALL,' or 'N' qualify. Any other value matches that exact type, trimmed
            // and quote-escaped, plus 'ALL', 'ALL,' and 'Y', and then blank and NULL plan types no
            // longer qualify. For vipType ' 02 ' the condition tests vip_type = '02'.
            if (SIString.TryStr(vipType).Trim() == string.Empty)
            {
                //非会员
                return " (t_rm_plan_master.vip_type = ''"
                            + " or t_rm_plan_master.vip_type ='ALL'"
                            + " or t_rm_plan_master.vip_type ='ALL,'"
                            + " or t_rm_plan_master.vip_type is null "
                            + " or t_rm_plan_master.vip_type = 'N' ) ";
            }
            else
            {
                //会员
                return " (t_rm_plan_master.vip_type = '" + SafeSqlText(SIString.TryStr(vipType).Trim()) + "'"
                            + " or t_rm_plan_master.vip_type ='ALL'"
                            + " or t_rm_plan_master.vip_type ='ALL,' "
                            + " or t_rm_plan_master.vip_type = 'Y' ) ";
            }


        }

        /// <summary>
        /// Builds the query for approved plans with range flag 'A', which carry no class, brand or
        /// item value to match.
        /// </summary>
        public string GetPromoteSQLOfALL(string branchNo, string vipType, string pluFlag)
        {
            // Slot {1} takes the member filter and {2} the plu_flag. The weekday test maps
            // strftime('%w'), where Sunday is '0', to positions 1 to 7, so on a Wednesday ('3')
            // the third character of week must be '1' and on a Sunday the seventh. The time test
            // passes when now lies between the time parts of begin_date and end_date, or when both
            // times are equal and end at 00:00:00, which makes the plan valid all day.
            string sqlString = " select distinct  t_rm_plan_master.plan_no as plan_no,\r\n" +
                                        "t_rm_plan_master.plan_name,\r\n" +
                                        "t_rm_plan_master.plan_memo,\r\n" +
                                        "t_rm_plan_master.vip_type,\r\n" +
                                        "t_rm_plan_master.rule_no,\r\n" +
                                        "t_rm_plan_master.range_flag,\r\n" +
                                        "t_rm_plan_master.confirm_date,\r\n" +
                                        "t_rm_plan_rule.rule_describe,\r\n" +
                                        "t_rm_plan_rule.rule_condition,\r\n" +
                                        "t_rm_plan_rule.rule_result,\r\n" +
                                        "t_rm_plan_rule.plu_flag,\r\n" +
                                        "t_rm_plan_detail.row_id,\r\n" +
                                        "t_rm_plan_master.other_para\r\n" +
                                "from t_rm_plan_master left join t_rm_plan_rule on \r\n" +
                                "( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n" +
                                     "left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n" +
                                "where ( t_rm_plan_master.approve_flag = '1' ) and\r\n" +
                                      "( substr(t_rm_plan_master.week,case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n" +
                                      "( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n" +
                                      "((time('now','localtime') between time(begin_date) and time(end_date))\r\n" +
                                       "or (time(begin_date) = time(end_date) and \r\n" +
                                           "strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n" +
                                      "( t_rm_plan_master.range_flag = 'A' ) and \r\n" +
                                      " {1}  and\r\n" +                                      
                                      "( t_rm_plan_detail.row_id != 0) and\r\n" +
                                      "( t_rm_plan_rule.plu_flag = '{2}' ) \r\n" +
                                     "and (rule_para not like '%MITEM%') \r\n" +
                                     "and (rule_para not like '%NIT%')" ;

            // DISTINCT over columns that include row_id yields one row per matching detail row, so
            // a plan with several detail rows appears several times. Plans without a detail row
            // drop out because row_id != 0 is not true for NULL, and rows whose rule_para contains
            // MITEM or NIT are excluded.
            return string.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag);
        }

        /// <summary>
        /// 条件促销方案（所有商品）
        /// </summary>
        /// 
        /// <returns></returns>
        public DataTable GetPromoteMasterOfALL(string branchNo, string vipType, string pluFlag)
        {
            // Appends ordering by plan number to the builder's text before running it; the
            // builders return the statement without ORDER BY.
            string sqlString = GetPromoteSQLOfALL(branchNo, vipType, pluFlag);
            sqlString += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(sqlString);
        }

        /// <summary>
        /// Builds the class range query (range flag 'C'); detail rows must have rule_para starting
        /// with CLS and a rule_val that is a prefix of the class code.
        /// </summary>
        public string GetPromoteSQLOfCLS(string branchNo, string vipType, string pluFlag, string clsNo, List<string> listCls)
        {
            // The template ends with a dangling "and", so a class condition must always be
            // appended; both exit paths below do so.
            string sqlString = " select  distinct t_rm_plan_master.plan_no,\r\n" +
                                        "t_rm_plan_master.plan_name,\r\n" +
                                        "t_rm_plan_master.plan_memo,\r\n" +
                                        "t_rm_plan_master.vip_type,\r\n" +
                                        "t_rm_plan_master.rule_no,\r\n" +
                                        "t_rm_plan_master.range_flag,\r\n" +
                                        "t_rm_plan_master.confirm_date,\r\n" +
                                        "t_rm_plan_rule.rule_describe,\r\n" +
                                        "t_rm_plan_rule.rule_condition,\r\n" +
                                        "t_rm_plan_rule.rule_result,\r\n" +
                                        "t_rm_plan_rule.plu_flag,\r\n" +
                                        "t_rm_plan_detail.row_id,\r\n" +
                                        "t_rm_plan_master.other_para\r\n" +
                                "from t_rm_plan_master left join t_rm_plan_rule on \r\n" +
                                "( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n" +
                                     "left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n" +
                                "where ( t_rm_plan_master.approve_flag = '1' ) and\r\n" +
                                      "( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n" +
                                      "( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n" +
                                      "((time('now','localtime') between time(begin_date) and time(end_date))\r\n" +
                                       "or (time(begin_date) = time(end_date) and \r\n" +
                                           "strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n" +
                                      "( t_rm_plan_master.range_flag = 'C' ) and \r\n" +
                                      " {1}  and\r\n" +
                                      "( t_rm_plan_rule.plu_flag = '{2}' )  and\r\n" +
                                      "( t_rm_plan_detail.row_id != 0) and\r\n" +
                                      "( t_rm_plan_detail.rule_para like 'CLS%' ) and ";

            // listCls overrides clsNo: one element replaces clsNo outright, several build an OR
            // list, and a null or empty list leaves clsNo as given.
            if (listCls != null)
            {
                if (listCls.Count == 1)
                {
                    clsNo = listCls[0];
                }
                else if (listCls.Count > 1)
                {
                    String strCls = String.Empty;
                    int nSIdxCls = -1;

                    foreach (string cls in listCls)
                    {
                        if (SIString.TryStr(cls).Trim() == String.Empty)
                        {
                            continue;
                        }
                        // Blank entries are skipped. substr(code, 1, length(rule_val)) cuts the
                        // class code to rule_val's length, so rule_val '01' matches code '0102'
                        // while rule_val '0103' does not.
                        strCls = strCls + " t_rm_plan_detail.rule_val = substr('" + SafeSqlText(SIString.TryStr(cls).Trim()) + "', 1, length(t_rm_plan_detail.rule_val)) or ";
                    }

                    if (strCls != String.Empty)
                    {
                        // Each entry ends in " or ", so the last "or" is the trailing separator
                        // and Substring keeps everything before it: " a or  b or " becomes " a or
                        // b ".
                        nSIdxCls = strCls.LastIndexOf("or");

                        if (nSIdxCls >= 0 && nSIdxCls + 1 <= strCls.Length)
                        {
                            strCls = strCls.Substring(0, nSIdxCls);
                            sqlString = sqlString + " ( " + strCls + " ) ";
                            // Class codes are already in the text, trimmed and quote-escaped, so
                            // Format runs without an argument {3}.
                            return String.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag);
                        }
                    }                   
                }
            }
            // Reached when listCls is null, empty, has one element, or holds only blank entries;
            // in the last case the original clsNo is used. The \t is only whitespace inside the
            // SQL.
            sqlString += "  (\tt_rm_plan_detail.rule_val = substr('{3}', 1, length(t_rm_plan_detail.rule_val))) ";
            // clsNo is escaped but not trimmed here, unlike list entries; a null clsNo formats as
            // an empty string.
            return string.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag, SafeSqlText(clsNo));
        }

        /// <summary>
        /// 条件促销方案（指定小类）
        /// </summary>
        /// 
        /// <returns></returns>
        public DataTable GetPromoteMasterOfCLS(string branchNo, string vipType, string pluFlag, string clsNo, List<string> listCls)
        {
            // Same wrapping as GetPromoteMasterOfALL, for the class query.
            string sqlString = GetPromoteSQLOfCLS(branchNo, vipType, pluFlag, clsNo, listCls);
            sqlString += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(sqlString);
        }

        /// <summary>
        /// Brand range query (range flag 'B'), requiring rule_para starting with BRAND; unlike the
        /// class query, values are compared with LIKE rather than as prefixes.
        /// </summary>
        public string GetPromoteSQLOfBRAND(string branchNo, string vipType, string pluFlag, string brandNo, List<string> listBrand)
        {
            string sqlString = " select  distinct t_rm_plan_master.plan_no,\r\n" +
                                        "t_rm_plan_master.plan_name,\r\n" +
                                        "t_rm_plan_master.plan_memo,\r\n" +
                                        "t_rm_plan_master.vip_type,\r\n" +
                                        "t_rm_plan_master.rule_no,\r\n" +
                                        "t_rm_plan_master.range_flag,\r\n" +
                                        "t_rm_plan_master.confirm_date,\r\n" +
                                        "t_rm_plan_rule.rule_describe,\r\n" +
                                        "t_rm_plan_rule.rule_condition,\r\n" +
                                        "t_rm_plan_rule.rule_result,\r\n" +
                                        "t_rm_plan_rule.plu_flag,\r\n" +
                                        "t_rm_plan_detail.row_id,\r\n" +
                                        "t_rm_plan_master.other_para\r\n" +
                                "from t_rm_plan_master left join t_rm_plan_rule on \r\n" +
                                "( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n" +
                                     "left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n" +
                                "where ( t_rm_plan_master.approve_flag = '1' ) and\r\n" +
                                      "( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n" +
                                      "( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n" +
                                      "((time('now','localtime') between time(begin_date) and time(end_date))\r\n" +
                                       "or (time(begin_date) = time(end_date) and \r\n" +
                                           "strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n" +
                                      "( t_rm_plan_master.range_flag = 'B' ) and \r\n" +
                                      " {1}  and\r\n" +
                                      "( t_rm_plan_rule.plu_flag = '{2}' )  and \r\n" +
                                      "( t_rm_plan_detail.row_id != 0) and\r\n" +
                                      "( t_rm_plan_detail.rule_para like 'BRAND%' ) and ";
            // Same override rule as the class query: one entry replaces brandNo, several form an
            // OR list, and blank entries are skipped.
            if (listBrand != null)
            {
                if (listBrand.Count == 1)
                {
                    brandNo = listBrand[0];
                }
                else if (listBrand.Count > 1)
                {
                    String strBrand = String.Empty;
                    int nSIdxBrand = -1;

                    foreach (string brand in listBrand)
                    {
                        if (SIString.TryStr(brand).Trim() == String.Empty)
                        {
                            continue;
                        }
                        // LIKE treats % and _ in a brand value as wildcards, and SQLite's LIKE
                        // ignores ASCII letter case by default, so 'ab' matches a rule_val of
                        // 'AB'.
                        strBrand = strBrand + " t_rm_plan_detail.rule_val like '" + SafeSqlText(SIString.TryStr(brand).Trim()) + "' or ";                        
                    }
                    if (strBrand != String.Empty)
                    {
                        // Drops the trailing " or " in the same way as the class query.
                        nSIdxBrand = strBrand.LastIndexOf("or");

                        if (nSIdxBrand >= 0 && nSIdxBrand + 1 <= strBrand.Length)
                        {
                            strBrand = strBrand.Substring(0, nSIdxBrand);
                            sqlString = sqlString + " ( " + strBrand + " ) ";
                            return String.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag);
                        }
                    }
                }
            }

            // Single-value path, also taken when every list entry is blank, in which case brandNo
            // is used as passed in.
            sqlString += " (\tt_rm_plan_detail.rule_val like '{3}')  ";
            return string.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag, SafeSqlText(brandNo));
        }

        /// <summary>
        /// 条件促销方案（指定品牌）
        /// </summary>
        /// 
        /// <returns></returns>
        public DataTable GetPromoteMasterOfBRAND(string branchNo, string vipType, string pluFlag,string brandNo, List<string> listBrand)
        {
            string sqlString = GetPromoteSQLOfBRAND(branchNo, vipType, pluFlag, brandNo, listBrand);
            sqlString += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(sqlString);
        }

        /// <summary>
        /// Item range query (range flag 'I'), requiring rule_para starting with ITEM and matching
        /// rule_val by LIKE against item numbers.
        /// </summary>
        public string GetPromoteSQLOfITEM(string branchNo, string vipType, string pluFlag, string itemNo, List<string> listItem)
        {
            string sqlString = " select  distinct t_rm_plan_master.plan_no,\r\n" +
                                        "t_rm_plan_master.plan_name,\r\n" +
                                        "t_rm_plan_master.plan_memo,\r\n" +
                                        "t_rm_plan_master.vip_type,\r\n" +
                                        "t_rm_plan_master.rule_no,\r\n" +
                                        "t_rm_plan_master.range_flag,\r\n" +
                                        "t_rm_plan_master.confirm_date,\r\n" +
                                        "t_rm_plan_rule.rule_describe,\r\n" +
                                        "t_rm_plan_rule.rule_condition,\r\n" +
                                        "t_rm_plan_rule.rule_result,\r\n" +
                                        "t_rm_plan_rule.plu_flag,\r\n" +
                                        "t_rm_plan_detail.row_id,\r\n" +
                                        "t_rm_plan_master.other_para\r\n" +
                                "from t_rm_plan_master left join t_rm_plan_rule on \r\n" +
                                "( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n" +
                                     "left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n" +
                                "where ( t_rm_plan_master.approve_flag = '1' ) and\r\n" +
                                      "( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n" +
                                      "( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n" +
                                      "((time('now','localtime') between time(begin_date) and time(end_date))\r\n" +
                                       "or (time(begin_date) = time(end_date) and \r\n" +
                                           "strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n" +
                                      "( t_rm_plan_master.range_flag = 'I' ) and \r\n" +
                                      " {1}  and\r\n" +
                                      "( t_rm_plan_rule.plu_flag = '{2}' )  and\r\n" +
                                      "( t_rm_plan_detail.row_id != 0) and\r\n" +
                                      "( t_rm_plan_detail.rule_para like 'ITEM%' ) and  ";
            // listItem follows the same override rule as listBrand: one entry replaces itemNo,
            // several are joined with OR, and blanks are skipped.
            if (listItem != null)
            {
                if (listItem.Count == 1)
                {
                    itemNo = listItem[0];
                }
                else if (listItem.Count > 1)
                {
                    String strItem = String.Empty;
                    int nSIdxItem = -1;

                    foreach (string Item in listItem)
                    {
                        if (SIString.TryStr(Item).Trim() == String.Empty)
                        {
                            continue;
                        }
                        strItem = strItem + " t_rm_plan_detail.rule_val like '" + SafeSqlText(SIString.TryStr(Item).Trim()) + "' or ";
                    }
                    if (strItem != String.Empty)
                    {
                        // Removes the final " or " before the list is wrapped in parentheses.
                        nSIdxItem = strItem.LastIndexOf("or");

                        if (nSIdxItem >= 0 && nSIdxItem + 1 <= strItem.Length)
                        {
                            strItem = strItem.Substring(0, nSIdxItem);
                            sqlString = sqlString + " ( " + strItem + " ) ";
                            return String.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag);
                        }
                    }
                }
            }

            // With no wildcard characters in itemNo, this LIKE is an exact match apart from ASCII
            // case.
            sqlString += " (\tt_rm_plan_detail.rule_val like '{3}')  ";
            return string.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag, SafeSqlText(itemNo));
        }

        /// <summary>
        /// 条件促销方案（指定商品）
        /// </summary>
        /// 
        /// <returns></returns>
        public DataTable GetPromoteMasterOfITEM(string branchNo, string vipType, string pluFlag, string itemNo, List<string> listItem)
        {
            string sqlString = GetPromoteSQLOfITEM(branchNo, vipType, pluFlag, itemNo, listItem);
            sqlString += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(sqlString);
        }

        /// <summary>
        /// 条件促销方案（品牌+小类，品牌+小类 = 满赠，满减，组合）
        /// </summary>
        /// 
        /// <returns></returns>
        public string GetPromoteSQLOfBrandCLSMQMD(string branchNo, string vipType, string pluFlag, string clsNo, string brandNo)
        {
            // Covers range flags 'O' and 'W' with rule numbers MQ, MD, MS or DF; a detail row
            // qualifies when its rule_val is a prefix of clsNo or LIKE-matches brandNo, so one
            // statement finds plans keyed on either value.
            string sqlString = " select  distinct t_rm_plan_master.plan_no,\r\n" +
                                        "t_rm_plan_master.plan_name,\r\n" +
                                        "t_rm_plan_master.plan_memo,\r\n" +
                                        "t_rm_plan_master.vip_type,\r\n" +
                                        "t_rm_plan_master.rule_no,\r\n" +
                                        "t_rm_plan_master.range_flag,\r\n" +
                                        "t_rm_plan_master.confirm_date,\r\n" +
                                        "t_rm_plan_rule.rule_describe,\r\n" +
                                        "t_rm_plan_rule.rule_condition,\r\n" +
                                        "t_rm_plan_rule.rule_result,\r\n" +
                                        "t_rm_plan_rule.plu_flag,\r\n" +
                                        "t_rm_plan_detail.row_id,\r\n" +
                                        "t_rm_plan_master.other_para\r\n" +
                                "from t_rm_plan_master left join t_rm_plan_rule on \r\n" +
                                "( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n" +
                                     "left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n" +
                                "where ( t_rm_plan_master.approve_flag = '1' ) and\r\n" +
                                      "( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n" +
                                      "( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n" +
                                      "((time('now','localtime') between time(begin_date) and time(end_date))\r\n" +
                                       "or (time(begin_date) = time(end_date) and \r\n" +
                                           "strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n" +
                                      "( t_rm_plan_master.range_flag in ('O','W') ) and \r\n" +
                                      " {1}  and\r\n" +
                                      "( t_rm_plan_rule.plu_flag = '{2}' )  and\r\n" +
                                      "( t_rm_plan_detail.row_id != 0) and\r\n" +
                                      "( t_rm_plan_master.rule_no in ('MQ','MD','MS','DF') ) ";

            // Argument {3} is the class code and {4} the brand; a null value formats as an empty
            // string, and then substr('', 1, n) and LIKE '' only match an empty rule_val.
            sqlString += " and ( ((t_rm_plan_detail.rule_val = substr('{3}', 1, length(t_rm_plan_detail.rule_val))) or (t_rm_plan_detail.rule_val like '{4}')) ) ";

            return string.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag, SafeSqlText(clsNo), SafeSqlText(brandNo));

        }

        /// <summary>
        /// 条件促销方案（品牌+小类，品牌+小类 = 阶梯满赠）
        /// </summary>
        /// 
        /// <returns></returns>
        public string GetPromoteSQLOfBrandCLSMA(string branchNo, string vipType, string pluFlag)
        {
            // Same validity, member and range filters as the MQ/MD query, but restricted to rule
            // number MA and with no class or brand match, so every active MA plan for these ranges
            // is returned whatever the item.
            string sqlString = " select  distinct t_rm_plan_master.plan_no,\r\n" +
                                        "t_rm_plan_master.plan_name,\r\n" +
                                        "t_rm_plan_master.plan_memo,\r\n" +
                                        "t_rm_plan_master.vip_type,\r\n" +
                                        "t_rm_plan_master.rule_no,\r\n" +
                                        "t_rm_plan_master.range_flag,\r\n" +
                                        "t_rm_plan_master.confirm_date,\r\n" +
                                        "t_rm_plan_rule.rule_describe,\r\n" +
                                        "t_rm_plan_rule.rule_condition,\r\n" +
                                        "t_rm_plan_rule.rule_result,\r\n" +
                                        "t_rm_plan_rule.plu_flag,\r\n" +
                                        "t_rm_plan_detail.row_id,\r\n" +
                                        "t_rm_plan_master.other_para\r\n" +
                                "from t_rm_plan_master left join t_rm_plan_rule on \r\n" +
                                "( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n" +
                                     "left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n" +
                                "where ( t_rm_plan_master.approve_flag = '1' ) and\r\n" +
                                      "( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n" +
                                      "( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n" +
                                      "((time('now','localtime') between time(begin_date) and time(end_date))\r\n" +
                                       "or (time(begin_date) = time(end_date) and \r\n" +
                                           "strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n" +
                                      "( t_rm_plan_master.range_flag in ('O','W') ) and \r\n" +
                                      " {1}  and\r\n" +
                                      "( t_rm_plan_rule.plu_flag = '{2}' )  and\r\n" +
                                      "( t_rm_plan_detail.row_id != 0) and\r\n" +
                                      "( t_rm_plan_master.rule_no in ('MA') ) ";

            return string.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag);
        }

        /// <summary>
        /// 条件促销方案（品牌，品牌 = 满送）
        /// </summary>
        /// 
        /// <returns></returns>
        public string GetPromoteSQLOfBrandMS(string branchNo, string vipType, string pluFlag)
        {
            // Has no range_flag condition, so plans of any range with rule number MS or MT
            // qualify; no detail value is matched, only row_id != 0.
            string sqlString = " select  distinct t_rm_plan_master.plan_no,\r\n" +
                                        "t_rm_plan_master.plan_name,\r\n" +
                                        "t_rm_plan_master.plan_memo,\r\n" +
                                        "t_rm_plan_master.vip_type,\r\n" +
                                        "t_rm_plan_master.rule_no,\r\n" +
                                        "t_rm_plan_master.range_flag,\r\n" +
                                        "t_rm_plan_master.confirm_date,\r\n" +
                                        "t_rm_plan_rule.rule_describe,\r\n" +
                                        "t_rm_plan_rule.rule_condition,\r\n" +
                                        "t_rm_plan_rule.rule_result,\r\n" +
                                        "t_rm_plan_rule.plu_flag,\r\n" +
                                        "t_rm_plan_detail.row_id,\r\n" +
                                        "t_rm_plan_master.other_para\r\n" +
                                "from t_rm_plan_master left join t_rm_plan_rule on \r\n" +
                                "( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n" +
                                     "left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n" +
                                "where ( t_rm_plan_master.approve_flag = '1' ) and\r\n" +
                                      "( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n" +
                                      "( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n" +
                                      "((time('now','localtime') between time(begin_date) and time(end_date))\r\n" +
                                       "or (time(begin_date) = time(end_date) and \r\n" +
                                           "strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n" +
                                      " {1}  and\r\n" +
                                      "( t_rm_plan_rule.plu_flag = '{2}' )  and\r\n" +
                                      "( t_rm_plan_detail.row_id != 0) and\r\n" +
                                      "( t_rm_plan_master.rule_no ='MS' or  t_rm_plan_master.rule_no ='MT')";
            // The returned text has no ORDER BY; a caller that needs plan order must append it.
            return string.Format(sqlString, branchNo, GetVipTypeStringForPromote(vipType), pluFlag);
        }
        #endregion
    }

}
