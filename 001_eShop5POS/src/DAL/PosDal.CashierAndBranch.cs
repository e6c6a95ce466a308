/*
 * Reads and writes the POS's local SQLite reference data: operators and cashiers, item classes and
 * items, scale records, branches, counters, salespeople, function keys and a data check value.
 * Nearly every query goes through the dbPosItem helpers (GetData, QueryReader, GetObjectSingle,
 * ExecuteSql, ExecuteSqlTran). GetSaleBillItemNum is the one exception; it builds a command on
 * dbPosSale directly. The three cashier lookups share one selection rule, keyed on the cashier
 * number "1001" and the system variables cashier_all_use and chk_head_shared, which
 * GetSystemVarValue reads on every call. Readers are opened and closed within each method, so no
 * reader or transaction is held between calls.
 */
using eShop5POS.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {

        /// <summary>
        /// 获取收银员信息符合关键字
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="Keyword"></param>
        /// <returns></returns>
        public DataTable GetCashierInfoandKeword(string branchNo, string Keyword)
        {
            // Picks one of four operator queries from the session cashier and two system
            // variables. A non-empty Keyword is appended as a substring match on id or name; for
            // example, "12" becomes "%12%" and matches oper_id "0123". All columns come back in a
            // DataTable.
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                //总部收银
                if (RetailGlobal.CashierNo.Equals("1001"))
                {
                    // Session cashier 1001, the head-office case per the comment above, lists
                    // every operator with no branch or cashier_flag filter. "where 1=1" lets the
                    // optional keyword clause always start with "and".
                    sb.Append("select * from t_sys_operator where 1=1 ");
                    if (!string.IsNullOrEmpty(Keyword))
                    {
                        sb.Append(" and (oper_id like @Keyword or oper_name like @Keyword)");
                    }

                    // The keyword pattern is bound whether or not its clause was appended; with an
                    // empty Keyword it is just "%%".
                    dt = dbPosItem.GetData(sb.ToString(),
                        new SQLiteParameter("@branchNo", branchNo),
                         new SQLiteParameter("@Keyword", "%" + Keyword + "%"));
                }
                else
                {
                    //是否设置全店收银员
                    bool flagCashierAll = this.GetSystemVarValue("cashier_all_use") == "1";
                    // With cashier_all_use other than "1", only cashiers of this exact branch
                    // qualify. A missing variable counts as off as well.
                    if (!flagCashierAll)
                    {

                        // branch_no and cashier_flag are compared untrimmed here, while the
                        // shared-head branch below trims them, so padded stored values only match
                        // in that branch.
                        sb.Append("select * from t_sys_operator where branch_no = @branchNo and cashier_flag = '1' ");
                        if (!string.IsNullOrEmpty(Keyword))
                        {
                            sb.Append(" and (oper_id like @Keyword or oper_name like @Keyword)");
                        }

                        dt = dbPosItem.GetData(sb.ToString(),
                              new SQLiteParameter("@branchNo", branchNo),
                              new SQLiteParameter("@Keyword", "%" + Keyword + "%"));


                    }
                    else
                    {
                        // cashier_all_use is "1" and chk_head_shared is "1": cashiers of the given
                        // branch or of branch '0000' qualify, and cashier_flag '1' is still
                        // required.
                        if (this.GetSystemVarValue("chk_head_shared") == "1")
                        {
                            sb.Append("select * from t_sys_operator where (trim(branch_no) = @branchNo or trim(branch_no) ='0000') and trim(cashier_flag) = '1' ");
                            if (!string.IsNullOrEmpty(Keyword))
                            {
                                sb.Append(" and (oper_id like @Keyword or oper_name like @Keyword)");
                            }

                            dt = dbPosItem.GetData(sb.ToString(),
                                  new SQLiteParameter("@branchNo", branchNo),
                                  new SQLiteParameter("@Keyword", "%" + Keyword + "%"));

                        }
                        else
                        {

                            // cashier_all_use is "1" but chk_head_shared is not "1": every
                            // operator qualifies regardless of branch or cashier flag, the same
                            // result as the 1001 case.
                            sb.Append("select * from t_sys_operator where 1=1");
                            if (!string.IsNullOrEmpty(Keyword))
                            {
                                sb.Append(" and (oper_id like @Keyword or oper_name like @Keyword)");
                            }

                            dt = dbPosItem.GetData(sb.ToString(),
                                  new SQLiteParameter("@Keyword", "%" + Keyword + "%"));

                        }

                    }
                }


            }
            catch (Exception ex)
            {
                // Rewrapping keeps only the message, so callers lose the original exception type
                // and stack trace and can only catch Exception.
                throw new Exception(ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// 根据收银员编号获取收银员信息
        /// </summary>
        /// <param name="operID">收银员编号</param>
        /// <param name="branchNo">收银机所在店</param>
        /// <returns></returns>
        public t_sys_operator GetCashierInfo(string operID, string branchNo)
        {
            // Looks up one operator under the same four-way rule as the list queries, but it tests
            // the passed operID against "1001" rather than the session cashier. It returns null
            // when no row matches.
            t_sys_operator cashierInfo = null;
            string sql = string.Empty;
            try
            {
                SQLiteDataReader dr = null;
                // A null operID throws here, and the exception surfaces as a plain Exception from
                // the catch below.
                if (operID.Equals("1001"))
                {
                    //如果为总部收银员
                    sql = "select * from t_sys_operator  where oper_id = @operID";
                    dr = dbPosItem.QueryReader(sql, new SQLiteParameter("@operID", operID));
                }
                else
                {

                    //是否设置全店收银员
                    bool flagCashierAll = this.GetSystemVarValue("cashier_all_use") == "1";
                    if (!flagCashierAll)
                    {

                        // Only branch_no is right-trimmed here; oper_id and cashier_flag must
                        // match the stored text exactly.
                        sql = "select * from t_sys_operator where oper_id = @operID and rtrim(branch_no) = @branchNo and cashier_flag = '1' ";
                        dr = dbPosItem.QueryReader(sql,
                                  new SQLiteParameter("@operID", operID),
                                  new SQLiteParameter("@branchNo", branchNo));

                    }
                    else
                    {
                        if (this.GetSystemVarValue("chk_head_shared") == "1")
                        {

                            // The stored columns are trimmed but the parameters are not, so
                            // callers must pass operID and branchNo without surrounding spaces.
                            sql = "select * from t_sys_operator where trim(oper_id) = @operID and (trim(branch_no) = @branchNo or trim(branch_no) ='0000') and trim(cashier_flag) = '1' ";
                            dr = dbPosItem.QueryReader(sql,
                              new SQLiteParameter("@operID", operID),
                              new SQLiteParameter("@branchNo", branchNo));

                        }
                        else
                        {
                            sql = "select * from t_sys_operator  where oper_id = @operID";
                            dr = dbPosItem.QueryReader(sql, new SQLiteParameter("@operID", operID));
                        }

                    }

                }
                // Only the first row is read. If several rows match, for example the same oper_id
                // under both the given branch and '0000', SQLite's row order decides which one is
                // returned.
                if (!dr.Read())
                {
                    dr.Close();
                    return cashierInfo;
                }
                cashierInfo = new t_sys_operator();
                // Every field is trimmed. A NULL column arrives as DBNull, whose ToString is
                // empty, so it becomes "" rather than null.
                cashierInfo.oper_id = dr["oper_id"].ToString().Trim();
                cashierInfo.oper_name = dr["oper_name"].ToString().Trim();
                // The database column cashier_grant fills the model property cash_grant; the names
                // differ.
                cashierInfo.cash_grant = dr["cashier_grant"].ToString().Trim();
                cashierInfo.oper_pw = dr["oper_pw"].ToString().Trim();
                cashierInfo.oper_status = dr["oper_status"].ToString().Trim();
                cashierInfo.price_grant = dr["price_grant"].ToString().Trim();

                dr.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return cashierInfo;
        }

        /// <summary>
        /// 不输入用户帐号时显示默认用户列表
        /// </summary>
        /// <param name="branchNo">总部不受限制，分店要显示所在店和特征串[1]为1的收银员</param>
        /// <returns></returns>
        public DataTable GetCashierInfo(string branchNo)
        {
            // Builds the default cashier list shown when no account is typed. It uses the same
            // four-way choice as GetCashierInfoandKeword but applies no keyword filter.
            string sql = string.Empty;
            DataTable dt = new DataTable();
            try
            {
                // As in the keyword search, this decision uses the session cashier, not a
                // parameter.
                if (RetailGlobal.CashierNo.Equals("1001"))
                {
                    sql = "select * from t_sys_operator ";
                    dt = dbPosItem.GetData(sql);
                }
                else
                {
                    //是否设置全店收银员
                    bool flagCashierAll = this.GetSystemVarValue("cashier_all_use") == "1";
                    if (!flagCashierAll)
                    {
                        // The branch and flag are compared untrimmed, as in the keyword search's
                        // matching branch.
                        sql = "select * from t_sys_operator where branch_no = @branchNo and cashier_flag = '1' ";
                        dt = dbPosItem.GetData(sql, new SQLiteParameter("@branchNo", branchNo));
                    }
                    else
                    {
                        if (this.GetSystemVarValue("chk_head_shared") == "1")
                        {
                            // Operators of the given branch plus branch '0000' are listed,
                            // provided their trimmed cashier_flag is '1'.
                            sql = "select * from t_sys_operator where (trim(branch_no) = @branchNo or trim(branch_no) ='0000') and trim(cashier_flag) = '1' ";
                            dt = dbPosItem.GetData(sql, new SQLiteParameter("@branchNo", branchNo));
                        }
                        else
                        {
                            // With the shared option off, every operator is listed, even those
                            // whose cashier_flag is not '1'.
                            sql = "select * from t_sys_operator ";
                            dt = dbPosItem.GetData(sql);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// 检查工号，su 管理
        /// </summary>
        /// <param name="operID"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool CheckSalesPerson(string operID, string branchNo)
        {
            // Returns false when no operator row matches. Otherwise it returns true when
            // member_salesperson is empty or "1"; any other value, such as "0", gives false.
            string sql = string.Empty;
            try
            {
                SQLiteDataReader dr = null;
                if (operID.Equals("1001"))
                {
                    sql = "select * from t_sys_operator  where oper_id = @operID";
                    dr = dbPosItem.QueryReader(sql, new SQLiteParameter("@operID", operID));
                }
                else
                {
                    // Unlike GetCashierInfo, this query ignores cashier_all_use and
                    // chk_head_shared and compares branch_no untrimmed. An operator found there
                    // through '0000' or the all-branch rule is therefore not found here.
                    sql = "select * from t_sys_operator where oper_id = @operID and branch_no = @branchNo and cashier_flag = '1' ";
                    dr = dbPosItem.QueryReader(sql,
                              new SQLiteParameter("@operID", operID),
                              new SQLiteParameter("@branchNo", branchNo));
                }
                if (!dr.Read())
                {
                    dr.Close();
                    return false;
                }
                // A NULL column arrives as DBNull, whose string is empty, so NULL counts as
                // permitted in the same way as "1".
                return (dr["member_salesperson"] == null || string.IsNullOrEmpty(dr["member_salesperson"].ToString()) || dr["member_salesperson"].ToString() == "1");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 根据收银id获取收银名  
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        public string GetCashierName(string operID)
        {
            // "limit 1" picks one row when an oper_id appears in several branches. The scalar then
            // passes through TryStr and is trimmed.
            string sql = "  select  oper_name from t_sys_operator where oper_id = @operID  limit  1"; 
            object ret = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@operID", operID));

            return ret.TryStr().Trim();          

        }

        /// <summary>
        /// 修改收银员密码
        /// </summary>
        /// <returns>1:修改成功,0:修改不成功</returns>
        public int SetCashierPwd(string cashierId, string nPwd)
        {
            try
            {
                // The password is stored exactly as given. GetCashierInfo trims oper_pw on read,
                // so a value with trailing spaces reads back without them.
                string sql = "UPDATE t_sys_operator SET oper_pw = @oper_pw WHERE oper_id = @oper_id";
                SQLiteParameter[] param = 
                {
                    new SQLiteParameter("@oper_id",cashierId),
                    new SQLiteParameter("@oper_pw",nPwd)
                };
                // The result is whatever ExecuteSql reports for the update, which the summary
                // describes as 1 for success and 0 otherwise.
                int result = dbPosItem.ExecuteSql(sql, param);
                param = null;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 小票退货，查询小票单指定商品的已退数量
        /// </summary>
        /// <param name="strBranchno">退货所在门店</param>
        /// <param name="strSaleBill">退的小票</param>
        /// <param name="strItemNo">商品编码</param>
        /// <returns></returns>
        public int GetSaleBillItemNum(string strBranchno, string strSaleBill, string strItemNo)
        {
            // Sums SALE_QNTY across all lines of one item on one receipt (FLOW_NO) in one branch.
            // It reads the sales database dbPosSale rather than dbPosItem.
            object result = new object();
            string sql = "SELECT SUM(SALE_QNTY) FROM T_RM_SALEFLOW WHERE BRANCH_NO = @branchNo AND ITEM_NO = @itemNo AND FLOW_NO = @flowNo";
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, this.dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@branchNo", strBranchno));
                cmd.Parameters.Add(new SQLiteParameter("@itemNo", strItemNo));
                cmd.Parameters.Add(new SQLiteParameter("@flowNo", strSaleBill));
                // SUM over zero rows yields NULL, which arrives as DBNull and is mapped to 0
                // below.
                result = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (object.Equals(result, null) || object.Equals(result, DBNull.Value))
            {
                return 0;
            }
            // Convert.ToInt32 rounds a fractional sum to the nearest even integer, so 2.5 becomes
            // 2 and 3.5 becomes 4.
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// 获得商品类别信息
        /// </summary>
        /// <returns></returns>
        ///[加强版分柜权限控制 2012-11-20]
        public List<t_bd_item_cls> GetItemClsInfo()
        {
            // strWhere stays empty, meaning every class is returned, unless OnValidateDataGrant is
            // true and the session cashier has grant rows.
            StringBuilder strWhere = new StringBuilder();
            // Grants are grouped by the first two characters of data_no and by data_type, giving
            // one row per distinct prefix-and-type pair.
            string strsqldata = @"select substr(data_no,1,2) as item_clsno,data_type from t_sys_oper_data_grant where oper_id=@operId group by substr(data_no,1,2),data_type";
            if (this.OnValidateDataGrant())
            {
                DataTable dt = dbPosItem.GetData(strsqldata, new SQLiteParameter("@operId", RetailGlobal.CashierNo));
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Grant prefixes "01" and "0a" produce "and substr(item_clsno,1,2) in
                    // ('01','0A')". Each value is uppercased before quoting, and the stored class
                    // codes are compared as they are.
                    strWhere.Append("and substr(item_clsno,1,2) in (");
                    for (int v = 0; v < dt.Rows.Count; v++)
                    {
                        // The last element is written without the trailing comma so that the list
                        // closes correctly.
                        if (v == dt.Rows.Count - 1)
                        {
                            strWhere.Append("'" + dt.Rows[v]["item_clsno"].ToString().ToUpper() + "'");
                        }
                        else
                        {
                            strWhere.Append("'" + dt.Rows[v]["item_clsno"].ToString().ToUpper() + "',");
                        }
                    }
                    strWhere.Append(")");
                    // A data_type of "1" on the first grant row removes the whole filter. Only row
                    // 0 is checked, so the grouping order decides which row that is.
                    if (dt.Rows[0]["data_type"].ToString() == "1")
                    {
                        strWhere.Remove(0, strWhere.Length);
                    }
                }
            }

             // When strWhere is empty the query is "where 1=1 order by item_clsno", which returns
             // all classes sorted by class number.
             string strSql = string.Format(@" SELECT  item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate  From  t_bd_item_cls where 1=1 {0}  order by item_clsno asc ",strWhere.ToString());
            List<t_bd_item_cls> listClsInfo = new List<t_bd_item_cls>();
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql);
                // Only item_clsno, item_clsname and cls_parent are copied. item_flag, display_flag
                // and return_rate are selected but left at their defaults in the model.
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        t_bd_item_cls itemClsInfo = new t_bd_item_cls();
                        itemClsInfo.item_clsno = dr["item_clsno"].ToString().Trim();
                        itemClsInfo.item_clsname = dr["item_clsname"].ToString().Trim();
                        itemClsInfo.cls_parent = dr["cls_parent"].ToString().Trim();
                        listClsInfo.Add(itemClsInfo);
                    }
                }
                dr.Close();
            }
            catch (SqlException ex)
            {
                // Only SqlException and SQLiteException are rewrapped; any other exception type
                // propagates unchanged.
                throw new Exception(ex.Message);
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return listClsInfo;
        }

        public DataTable GetItemByCls(string branchNo, string clsNo)
        {
            // Matches by prefix, so class "01" also returns items in subclasses such as "0101".
            // COLLATE NOCASE ignores letter case in the comparison.
            clsNo = clsNo + "%";

            // Because the WHERE clause tests b.sale_flag and b.branch_no, an item appears only if
            // it has a t_pc_branch_price row for this branch with sale_flag '0' or '3'.
            string strSql = @" select a.item_no,item_name,item_subno,item_subname,a.price,a.base_price,a.sale_price,
                                      a.vip_price,item_clsno,main_supcust,unit_no  
                               from t_bd_item_info a 
                               left join t_pc_branch_price b on a.item_no =b.item_no 
                               where ( b.sale_flag = '0' or b.sale_flag = '3' )  and  ( item_clsno like @clsNo COLLATE NOCASE )  and b.branch_no = @branchNo ";
            DataTable dt = new DataTable();
            try
            {
                dt = dbPosItem.GetData(strSql,
                    new SQLiteParameter("@clsNo", clsNo),
                    new SQLiteParameter("@branchNo", branchNo));
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return dt;
        }


        /// <summary>
        /// 根据根据检索条件（商品编码，商品名称，助记符，助记符2，货号）从t_bd_item_info查找商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetItemByItemsCondition(string branchNo, string key)
        {
            // Matches key as a prefix of item_no, item_name or item_subno. The search is not
            // limited to branchNo or to branch prices. A null key becomes "%" and matches every
            // item.
            key = key + "%";
            string strSql = @" select a.item_no,item_name,item_subno,item_subname,a.price,a.base_price,a.sale_price,
                                      a.vip_price,item_clsno,main_supcust,unit_no  
                               from t_bd_item_info a 
                               where  item_no like @key  or a.item_name like @key or a.item_subno like @key ";
            DataTable dt = new DataTable();
            try
            {
                dt = dbPosItem.GetData(strSql, new SQLiteParameter("@key", key));
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return dt;
        }

        #region 外部设备

        public int SaveBalance(DataTable dt)
        {
            // Replaces the whole t_rm_balance table with dt. Every row not marked Deleted is
            // turned into a parameter set first; the delete and the inserts run only after all
            // rows have converted without error.
            int i = 0;
            string sql = @" INSERT INTO t_rm_balance(flow,partno,id,item_no,weighing,usedate,bartype,unit,tare,
                               packtype,packweight,packerror,account,other1,other2,other3,other4,other5,other6,
                               other7,other8) 
                               VALUES(@flow,@partno,@id,@item_no,@weighing,@usedate,@bartype,@unit,@tare,
                               @packtype,@packweight,@packerror,@account,@other1,@other2,@other3,@other4,@other5,@other6,
                               @other7,@other8) ";
            if (dt.Rows.Count < 0)
            {
                return 0;
            }
            List<SqlLiteTranParam> paramArrayList = new List<SqlLiteTranParam>();
            string bedelete = "";
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        SqlLiteTranParam sqlParam = new SqlLiteTranParam();
                        SQLiteParameter[] param = new SQLiteParameter[21];
                        param[0] = new SQLiteParameter("@flow", dr["flow"].ToString());
                        param[1] = new SQLiteParameter("@partno", dr["partno"].ToString());
                        param[2] = new SQLiteParameter("@id", dr["id"].ToString());
                        param[3] = new SQLiteParameter("@item_no", dr["item_no"].ToString());
                        // A weighing text of "计数" is stored as "2". Any other text, including an
                        // empty one, is stored as "1".
                        if (dr["weighing"].ToString().Equals("计数"))
                        {
                            bedelete = "2";
                        }
                        else
                        {
                            bedelete = "1";
                        }
                        param[4] = new SQLiteParameter("@weighing", bedelete);
                        param[5] = new SQLiteParameter("@usedate", dr["usedate"].ToString());
                        param[6] = new SQLiteParameter("@bartype", dr["bartype"].ToString());
                        param[7] = new SQLiteParameter("@unit", dr["unit"].ToString());
                        // tare and packweight must parse as decimals; an empty or non-numeric
                        // value throws and stops the import, before the old rows are deleted.
                        param[8] = new SQLiteParameter("@tare", Convert.ToDecimal(dr["tare"].ToString()));
                        param[9] = new SQLiteParameter("@packtype", dr["packtype"].ToString());
                        param[10] = new SQLiteParameter("@packweight", Convert.ToDecimal(dr["packweight"].ToString()));
                        param[11] = new SQLiteParameter("@packerror", dr["packerror"].ToString());
                        param[12] = new SQLiteParameter("@account", dr["account"].ToString());
                        param[13] = new SQLiteParameter("@other1", dr["other1"].ToString());
                        param[14] = new SQLiteParameter("@other2", dr["other2"].ToString());
                        param[15] = new SQLiteParameter("@other3", dr["other3"].ToString());
                        param[16] = new SQLiteParameter("@other4", dr["other4"].ToString());
                        param[17] = new SQLiteParameter("@other5", dr["other5"].ToString());
                        param[18] = new SQLiteParameter("@other6", dr["other6"].ToString());
                        param[19] = new SQLiteParameter("@other7", dr["other7"].ToString());
                        param[20] = new SQLiteParameter("@other8", dr["other8"].ToString());

                        // Each row uses the same INSERT text with its own 21 parameters, which are
                        // executed later as one batch.
                        sqlParam.sql = sql;
                        sqlParam.param = param;
                        paramArrayList.Add(sqlParam);
                    }
                }
                // The DELETE runs as its own call before ExecuteSqlTran, and the method returns
                // this delete's result in i, not the number of rows inserted.
                i = dbPosItem.ExecuteSql("DELETE FROM t_rm_balance");
                dbPosItem.ExecuteSqlTran(paramArrayList);

            }
            catch (SQLiteException ex)
            {
                throw ex;
            }

            return i;
        }

        #endregion

        #region 营销管理
        /// <summary>
        /// 验证门店编码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool CheckBranch(string branchNo)
        {
            try
            {
                // Stored branch codes are trimmed on both sides, while the parameter is used as
                // given. Any matching row yields 1, so true means at least one branch row exists.
                string sql = "select 1 from t_bd_branch_info where ltrim(rtrim(branch_no)) = @branchNo";
                object ret = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@branchNo", branchNo));
                if (object.Equals(ret, null) || object.Equals(ret, DBNull.Value))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 验证收款机
        /// </summary>
        /// <param name="counterNo"></param>
        /// <returns></returns>
        public int CheckCounter(string counterNo)
        {
            try
            {
                // A counter counts as valid only while its sale_status is '正常'. The method returns
                // 1 or 0 rather than a bool.
                string sql = "SELECT counter_id FROM t_rm_counter WHERE counter_id = @counter_id and sale_status='正常'";
                object ret = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@counter_id", counterNo));
                if (object.Equals(ret, null) || object.Equals(ret, DBNull.Value))
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 验证营业员编码
        /// </summary>
        /// <param name="saleMan"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string CheckSaler(string saleMan, string branchNo)
        {
            try
            {
                // A salesperson qualifies with sale_status '0' when assigned to this branch or to
                // 'ALL'. The trimmed sale_name is returned, or "" when no row matches.
                string sql = "SELECT sale_name FROM t_rm_saleman WHERE sale_id = @sale_id and sale_status = '0' and (branch_no = @branchNo or branch_no = 'ALL') ";
                object ret = null;
                SQLiteParameter[] param = new SQLiteParameter[2];
                param[0] = new SQLiteParameter("@sale_id", saleMan);
                param[1] = new SQLiteParameter("@branchNo", branchNo);
                ret = dbPosItem.GetObjectSingle(sql, param);
                if (object.Equals(ret, null) || object.Equals(ret, DBNull.Value))
                {
                    return "";
                }
                return ret.ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 加载门店营业员列表
        /// </summary>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public DataTable getSaleManList(string branch_no, string condition)
        {
            try
            {
                DataTable dt = new DataTable();
                // The id or name is matched as a substring, so condition "3" becomes "%3%". The
                // CASE turns status codes into display text, but since the filter keeps only
                // status '0', every returned row shows '正常'.
                string strSql = @" select sale_id,
                                          sale_name,
                                          (case sale_status when '0' then '正常' when '1' then '失效'
                                                            when '2' then '登录' else ' ' end )as sale_status from t_rm_saleman
                                    where (branch_no=@branch_no or branch_no='ALL') and (sale_id like @condition or sale_name like @condition) and sale_status='0' ";
                dt = dbPosItem.GetData(strSql, new SQLiteParameter("@branch_no", branch_no), new SQLiteParameter("@condition", "%" + condition + "%"));
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取销售员提成比例
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public decimal GetSalerSaleRate(string saleMan)
        {
            try
            {
                // The first matching salesperson's return_rate is read with no branch or status
                // filter. NULL or no row gives 0.
                string sql = "SELECT return_rate FROM t_rm_saleman WHERE sale_id = @sale_id ";
                object ret = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@sale_id", saleMan));
                if (object.Equals(ret, null) || object.Equals(ret, DBNull.Value))
                {
                    return 0;
                }
                // The rate is converted through a string using the current culture; a non-numeric
                // value throws and is rethrown to the caller.
                return Convert.ToDecimal(ret.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 人员管理 --厂商/门店/库存点/收款机

        /// <summary>
        /// 新的交易门店
        /// </summary>
        /// <param name="isPosBranch">true查总部交易门店 false查总部管理门店</param>
        /// <returns></returns>
        public List<t_bd_branch_info> GetPosStoreList(bool isPosBranch)
        {

            List<t_bd_branch_info> infoList = new List<t_bd_branch_info>();
            string sql = "";
            // With isPosBranch true, the method lists property '3' branches whose parent has
            // trade_type '4'. The parent is the property '0' branch whose code is the first two
            // characters of the child's code; for example, branch "0105" is checked against parent
            // "01".
            if (isPosBranch)
            {
                sql = "SELECT branchinfo_1.branch_no, branchinfo_1.branch_name FROM t_bd_branch_info branchinfo_1 WHERE branchinfo_1.property='3' ";
                sql += " AND (SELECT branchinfo_2.trade_type FROM t_bd_branch_info branchinfo_2 WHERE branchinfo_2.property = '0' ";
                sql += " AND branchinfo_2.branch_no = substring(branchinfo_1.branch_no,1,2)) = '4' ";
            }
            else
            {
                // With isPosBranch false, the method lists property '2' branches sorted by code.
                // The true case has no ORDER BY.
                sql = "SELECT branch_no, branch_name FROM t_bd_branch_info WHERE property='2' ORDER BY t_bd_branch_info.branch_no ASC ";
            }
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(sql);
                while (dr.Read())
                {
                    // branch_no is kept untrimmed here, while branch_name is trimmed.
                    infoList.Add(new t_bd_branch_info { branch_no = dr["branch_no"].ToString(), branch_name = dr["branch_name"].ToString().Trim() });
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return infoList;
        }

        /// <summary>
        /// 查询门店名称
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetBranchName(string branchNo)
        {

            // Only the stored code is right-trimmed; GetBranchZno uses trim and GetTradeType uses
            // ltrim(rtrim). A missing row or NULL name gives "".
            string strsql = "select branch_name from t_bd_branch_info where rtrim(branch_no) = @branchNo";
            object ret = null;
            try
            {
                ret = dbPosItem.GetObjectSingle(strsql, new SQLiteParameter("@branchNo", branchNo));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            if (object.Equals(ret, null) || object.Equals(DBNull.Value, ret))
                return "";
            else
                return ret.ToString();
        }

        /// <summary>
        /// 查询门店编码 zno
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetBranchZno(string branchNo)
        {

            // A missing branch or NULL branch_zno yields "" rather than null.
            string strsql = "select branch_zno from t_bd_branch_info where trim(branch_no) = @branchNo";
            object ret = null;
            try
            {
                ret = dbPosItem.GetObjectSingle(strsql, new SQLiteParameter("@branchNo", branchNo));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            if (object.Equals(ret, null) || object.Equals(DBNull.Value, ret))
                return "";
            else
                return ret.ToString();
        }

        /// <summary>
        /// 获取交易类型
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetTradeType(string branchNo)
        {
            // The result is the raw trade_type text; GetPosStoreList treats '4' on a parent branch
            // as the marker for its child store list.
            string sql = "select trade_type from t_bd_branch_info where ltrim(rtrim(branch_no)) = @branchNo";
            object ret = null;
            try
            {
                ret = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@branchNo", branchNo));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            if (object.Equals(ret, null) || object.Equals(DBNull.Value, ret))
                return "";
            else
                return ret.ToString();
        }
        /// <summary>
        /// 获取品牌
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetBranchClsno(string branchNo)
        {
            // Both the stored code and the returned branch_clsno are trimmed inside SQL. "" means
            // no row or NULL.
            string sql = "select ltrim(rtrim(branch_clsno)) from t_bd_branch_info where ltrim(rtrim(branch_no)) = @branchNo";
            object ret = null;
            try
            {
                ret = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@branchNo", branchNo));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            if (object.Equals(ret, null) || object.Equals(DBNull.Value, ret))
                return "";
            else
                return ret.ToString();
        }
        /// <summary>
        /// 获取当前交易门店
        /// </summary>
        /// <param name="posId"></param>
        /// <returns></returns>
        public string GetPosStore(string posId)
        {
            // Reads this POS's current store from t_sys_pos_status. "limit 1" guards against
            // several status rows for one pos_id.
            string sql = "select pos_store from t_sys_pos_status where pos_id = @pos_id limit 1 ";
            object ret = null;
            try
            {
                ret = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@pos_id", posId));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return ret.TryStr().Trim();
        }

        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <returns>List<t_bd_branch_info></returns>
        public List<t_bd_branch_info> GetStockOfBranchList(string branchNo)
        {

            // Compares the first two characters of branch_no with the parameter, so a parameter
            // longer than two characters matches nothing.
            string sql = "select branch_no ,branch_name from t_bd_branch_info where substr(branch_no,1,2) = @branchNo ";
            List<t_bd_branch_info> branchInfoList = new List<t_bd_branch_info>();
            try
            {

                SQLiteDataReader dr = dbPosItem.QueryReader(sql, new SQLiteParameter("@branchNo", branchNo));
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        branchInfoList.Add(new t_bd_branch_info() { branch_no = dr["branch_no"].ToString().Trim(), branch_name = dr["branch_name"].ToString().Trim() });

                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // An empty result is returned as null, not as an empty list, so callers must test for
            // null before iterating.
            if (branchInfoList.Count == 0)
            {
                branchInfoList = null;
            }
            return branchInfoList;
        }


        /// <summary>
        /// 获取门店列表(字符串传值)
        /// </summary> 
        public DataTable GetStockList(string branchNo, bool include = true)
        {
            // branchNo "01" lists "01", "0101" and other codes that start with "01". With include
            // false, the branch "01" itself is left out.
            string strSql = string.Format("select branch_no,branch_name from t_bd_branch_info where branch_no like @branchLike {0}",
                            include ? "" : " and branch_no <> @branchNo");
            DataTable dataTable = dbPosItem.GetData(strSql,
                new SQLiteParameter("@branchLike", branchNo + "%"),
                new SQLiteParameter("@branchNo", branchNo));
            return dataTable;
        }

        /// <summary>
        /// 获取收款机编号列表
        /// </summary>
        /// <returns></returns>
        public List<t_rm_counter> GetListCounter()
        {
            // Only opening the reader is inside the try; errors raised while reading rows
            // propagate unwrapped.
            List<t_rm_counter> listcounter = new List<t_rm_counter>();
            string strSql = @"SELECT counter_id, counter_name FROM t_rm_counter ";
            IDataReader reader = null;
            try
            {
                reader = dbPosItem.QueryReader(strSql);
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            while (reader.Read())
            {
                t_rm_counter tempCounter = new t_rm_counter();
                tempCounter.counter_id = reader["counter_id"].ToString().Trim();
                tempCounter.counter_name = reader["counter_name"].ToString().Trim();
                listcounter.Add(tempCounter);

            }
            reader.Close();
            return listcounter;
        }
        #endregion

        #region 获取检测值
        public t_sys_chk_value GetCheckValue()
        {
            try
            {
                t_sys_chk_value mo = null;
                // chk_count adds the row counts of items, branch prices and plan masters, and
                // chk_avg is half the average branch sale_price. For example, 100 + 300 + 5 rows
                // give 405, and an average price of 10 gives 5.
                string strSql = "select chk_count, chk_avg \r\n                from (select ((select count(1) from t_bd_item_info) + (select count(1) from t_pc_branch_price)+(select count(1) from t_rm_plan_master)) as chk_count) as a,\r\n                             (select((select avg(sale_price) from t_pc_branch_price))/2 as chk_avg) as b";
                SQLiteDataReader read = dbPosItem.QueryReader(strSql);
                // The two single-row subqueries are cross-joined, so the reader yields exactly one
                // row; mo stays null only if that read fails.
                if (read.HasRows && read.Read())
                {
                    mo = new t_sys_chk_value();
                    mo.chkCount = SIString.TryInt(read["chk_count"]);
                    mo.chkAvg = SIString.TryDec(read["chk_avg"]);
                }
                read.Close();
                return mo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }


        #endregion

        #region 后台管理

        public int SetFuncKey(Dictionary<string, t_rm_function> funcKeys)
        {
            // Updates each function's key inside one transaction on dbPosItem.Conn. Any exception
            // rolls back every update done so far, and the returned total counts the updated rows.
            string sql = "UPDATE t_rm_function SET pos_key = @pos_key WHERE func_id = @func_id";
            int result = 0;
            SQLiteTransaction sqlTran = this.dbPosItem.Conn.BeginTransaction();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = this.dbPosItem.Conn;
                cmd.Transaction = sqlTran;
                cmd.CommandText = sql;
                foreach (KeyValuePair<string, t_rm_function> func in funcKeys)
                {
                    // A function with no existing row is added first through AddPosfuncKey, so
                    // that the UPDATE below has a row to change.
                    if (!this.isExistPosFuncKey(func.Value.func_id))
                    {
                        this.AddPosfuncKey(func.Value);
                    }
                    // The same command is reused for every function, so its parameters are cleared
                    // before each new pair is added.
                    cmd.Parameters.Clear();
                    // Keys are stored lowercased; a null pos_key throws here and rolls back the
                    // whole batch.
                    cmd.Parameters.Add(new SQLiteParameter("@pos_key", func.Value.pos_key.ToLower()));
                    cmd.Parameters.Add(new SQLiteParameter("@func_id", func.Value.func_id));
                    result += cmd.ExecuteNonQuery();
                }
                sqlTran.Commit();
            }
            catch (Exception e)
            {
                sqlTran.Rollback();
                throw e;
            }
            return result;
        }


        public DataTable GetOtherFuncKey()
        {
            // Returns every row of t_rm_function_other except the five function names listed in
            // the query.
            string sql = "select * from t_rm_function_other where "
                + "  fun_name not in ('计次充值','计次消费','自助收银','接待','接待记录') ";
            return dbPosItem.GetData(sql);
        }
        #endregion

    }
}
