/*
 * Builds a cashier's settlement figures from the local SQLite sales database held in dbPosSale,
 * and loads PLU keyboard data from dbPosItem. Every sales query filters by a branch prefix, formed
 * by appending '%' to branchNo for a LIKE match, and by the cashier's oper_id. Range overloads
 * read t_rm_payflow and t_rm_saleflow between two times. Most day overloads read the t_cur_ tables
 * and match one calendar day with strftime. GetPayCash2 gathers most of the settlement in one
 * DataSet of named tables, while the other methods each return one count, amount or flag. Each
 * method builds its own command; several convert a NULL SQL aggregate to 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using eShop5POS.Common;
using eShop5POS.MODEL;

using System.Data.SQLite;
using System.Windows.Forms;
using eShop5POS.UI;
using EVMETOR.Common;
using eShop5POS.BLL;

namespace eShop5POS.DAL
{
    /// <summary>
    /// POS系统数据访问类
    /// </summary>
    public partial class PosDal : DalBase
    {
        private static void AddCashierParameters(SQLiteDataAdapter da, string branchNo, string cashierId)
        {
            da.SelectCommand.Parameters.Add(new SQLiteParameter("@branchNo", branchNo + "%"));
            da.SelectCommand.Parameters.Add(new SQLiteParameter("@cashierId", cashierId));
        }

        /// <summary>
        /// Returns up to eight tables in this order: t_temp, t_rm_cashier_info, t_rm_jycash_info,
        /// t_rm_gzcash_info, t_beforepayorderamt, t_rm_salecash_info, t_rm_returncash_info and
        /// t_rm_scash_info. t_temp is added only when RetailGlobal.IsModifyAccTime is false, so
        /// table positions shift by one with that flag and lookup by name stays stable.
        /// </summary>
        public DataSet GetPayCash2(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            DataSet ds = new DataSet();
            try
            {
                SQLiteDataAdapter da = null;
                StringBuilder sb = new StringBuilder();
                DataTable dt;
                // With the flag false, the window start becomes the newest oper_date in
                // t_rm_pos_account for this cashier. The dtFrom argument is kept only if that
                // table has no row for the cashier.
                if (!RetailGlobal.IsModifyAccTime)
                {
                    // Descending order with limit 1 yields only the latest account record.
                    sb.Append("select oper_date from t_rm_pos_account " + " where cashier_id=@cashierId" + " order by oper_date desc limit 1");

                    dt = new DataTable("t_temp");
                    da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                    da.SelectCommand.Parameters.Add(new SQLiteParameter("@cashierId", cashierId));
                    da.Fill(dt);
                    ds.Tables.Add(dt);
                    sb = null;

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Every later query in this method is built after this point, so they all
                        // use the replaced start time.
                        dtFrom = Convert.ToDateTime(dt.Rows[0][0]);
                    }
                }
                sb = new StringBuilder();
                // Counts only rows with flow_id = 1, excluding pay_way DJF. min_date and max_date
                // give the first and last matching oper_date. The bounds are written into the SQL
                // as "yyyy-MM-dd HH:mm:ss" text and compared with datetime(oper_date), inclusive
                // at both ends and to whole seconds.
                sb.Append("SELECT count(1) as count, min(oper_date) as min_date, max(oper_date) as max_date FROM t_rm_payflow ");
                sb.AppendFormat("WHERE pay_way <> 'DJF' and flow_id = 1 AND branch_no like @branchNo and " +
                                "oper_id = @cashierId and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' ",
                                dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                                dtTo.ToString("yyyy-MM-dd HH:mm:ss"));

                dt = new DataTable("t_rm_cashier_info");
                da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                AddCashierParameters(da, branchNo, cashierId);
                da.Fill(dt);
                ds.Tables.Add(dt);
                sb = null;

                sb = new StringBuilder();
                // The inner query groups by pay_way, sell_way and memo. The outer query groups
                // again on the same keys and sums the inner counts and amounts, giving one row per
                // pay_way, sell_way and memo category.
                sb.Append("select  pay_way,sell_way,sum( count) as count,sum(amount) as amount,memo ");
                // The CASE maps memo text to a category code, and the first matching branch wins.
                // '储值卡项目充值' has '储值卡项' as its first four characters, so it misses both substr
                // tests and gets '3'. 计次 and 套餐 top-ups both give '7', and their refunds '8'. A
                // memo like '%(非交易%)' keeps its own text, and any other memo gets '0'.
                sb.Append("from (SELECT pay_way,sell_way,count(flow_no) as count,sum(pay_amount) as amount,(case " +
                          " when substr(memo,1,4)='储值项目' then  '1' " +
                          " when substr(memo,1,4)='储值卡充' or substr(memo,1,4)='储值卡退'  then  '2' " +
                          " when memo='储值卡项目充值'  then  '3' " +
                          " when memo like '%#挂账回款'  then  '4' " +
                          " when memo='收订金'  then  '5' " +
                          " when memo='退订金'  then  '6' " +

                          " when memo='#订金收取'  then  '50' " +
                          " when memo='#订金返还'  then  '60' " +
                          " when memo like '计次充值%'  then  '7' " +
                          " when memo like '计次退单%'  then  '8' " +

                          " when memo like '套餐充值%'  then  '7' " +
                          " when memo like '套餐退单%'  then  '8' " +

                          " when memo='券包销售'  then  '9' " +
                          " when memo='PLUS会员购买'  then  '10' " +
                          " when memo like '%(非交易%)'  then  memo " +
                          " when memo='积分兑换'  then  '14' " +
                          " else '0' end) as memo ");
                sb.Append(" FROM t_rm_payflow ");
                // Only sell_way A to D is included. DJF is left out here and summed on its own
                // into t_beforepayorderamt.
                sb.Append(" WHERE pay_way <> 'DJF' and branch_no like @branchNo and sell_way in ('A','B','C','D') ");
                sb.AppendFormat(" and oper_id = @cashierId and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' ",
                        dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                        dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                sb.Append(" group by pay_way,sell_way ,memo");
                sb.Append(" )aa ");
                sb.Append(" group by pay_way,sell_way,memo ");

                // Columns are declared before Fill, so count is stored as int and amount as
                // decimal whatever types SQLite reports. Fill matches the columns by name.
                dt = new DataTable("t_rm_jycash_info");
                dt.Columns.Add(new DataColumn("pay_way", typeof(string)));
                dt.Columns.Add(new DataColumn("sell_way", typeof(string)));
                dt.Columns.Add(new DataColumn("count", typeof(int)));
                dt.Columns.Add(new DataColumn("amount", typeof(decimal)));
                dt.Columns.Add(new DataColumn("memo", typeof(string)));

                da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                AddCashierParameters(da, branchNo, cashierId);
                da.Fill(dt);
                ds.Tables.Add(dt);
                sb = null;

                sb = new StringBuilder();
                // Per pay_way sum and row count for memos ending in '挂账回款'. This pattern is wider
                // than the '%#挂账回款' branch of the CASE above, which also needs the '#'.
                sb.AppendFormat("SELECT  sum(pay_amount) pay_amount,count(1) as count,pay_way ");
                sb.AppendFormat(" FROM t_rm_payflow ");
                sb.AppendFormat("where pay_way <> 'DJF' and branch_no like @branchNo and " +
                                "oper_id = @cashierId and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' " +
                                "AND memo like '%挂账回款'"
                                , dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                                dtTo.ToString("yyyy-MM-dd HH:mm:ss"));
                // Grouping happens after the time and memo filters, so a pay_way with no matching
                // rows produces no row.
                sb.Append(" group by pay_way");

                dt = new DataTable("t_rm_gzcash_info");

                da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                AddCashierParameters(da, branchNo, cashierId);
                da.Fill(dt);
                ds.Tables.Add(dt);
                sb = null;

                sb = new StringBuilder();
                sb.AppendFormat("select  sum(pay_amount) as pay_amount ");
                sb.AppendFormat(" FROM t_rm_payflow ");
                // Sums DJF rows with sell_way A to D where characters 9 to 14 of flow_no differ
                // from the same characters of voucher_no. With no match, sum yields NULL, so the
                // single row holds DBNull.
                sb.AppendFormat(" WHERE pay_way = 'DJF' and branch_no like @branchNo and sell_way in " +
                                "('A','B','C','D') and oper_id = @cashierId and datetime(oper_date) >= " +
                                "'{0}' AND datetime(oper_date) <= '{1}' and substr(flow_no,9,6)<>substr(voucher_no,9,6) ",
                                dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                                dtTo.ToString("yyyy-MM-dd HH:mm:ss"));

                dt = new DataTable("t_beforepayorderamt");

                da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                AddCashierParameters(da, branchNo, cashierId);
                da.Fill(dt);
                ds.Tables.Add(dt);
                sb = null;

                //销售笔数和金额
                sb = new StringBuilder();
                // The inner query totals pay rows per flow_no for sell_way A, excluding pay_way
                // LEV, and keeps only flows that also exist in t_rm_saleflow. The outer query
                // counts those flows and sums their totals. Example: one flow paid 30 in cash and
                // 20 by card gives count 1 and amount 50.
                sb.Append(" select COUNT(1) as count,sum(amount) as amount  from( select  flow_no,sell_way ,sum(pay_amount) amount from t_rm_payflow ");
                sb.AppendFormat(" WHERE pay_way <> 'LEV' and branch_no like @branchNo and sell_way='A' and " +
                                " oper_id = @cashierId and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' and exists(select 1 from t_rm_saleflow where flow_no = t_rm_payflow.flow_no) group by flow_no,sell_way ) temp",
                                dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                                dtTo.ToString("yyyy-MM-dd HH:mm:ss"));


                dt = new DataTable("t_rm_salecash_info");

                da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                AddCashierParameters(da, branchNo, cashierId);
                da.Fill(dt);
                ds.Tables.Add(dt);
                sb = null;

                //退货笔数和金额
                sb = new StringBuilder();
                // Same per-flow shape for returns with sell_way B, but without the LEV exclusion.
                sb.Append(" select COUNT(1) as count,sum(amount) as amount  from( select  flow_no,sell_way ,sum(pay_amount) amount from t_rm_payflow ");
                sb.AppendFormat(" WHERE branch_no like @branchNo and sell_way='B' and " +
                                "oper_id = @cashierId and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}' and exists(select 1 from t_rm_saleflow where flow_no = t_rm_payflow.flow_no) group by flow_no,sell_way ) temp",
                                dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                                dtTo.ToString("yyyy-MM-dd HH:mm:ss"));


                dt = new DataTable("t_rm_returncash_info");

                da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                AddCashierParameters(da, branchNo, cashierId);
                da.Fill(dt);
                ds.Tables.Add(dt);
                sb = null;

                //销售笔数和金额
                sb = new StringBuilder();
                sb.Append(" select COUNT(1) as count,sum(amount) as amount  from( select  flow_no,sell_way ,sum(source_price*sale_qnty) amount from t_rm_saleflow       ");
                sb.AppendFormat(" WHERE branch_no like @branchNo and sell_way='C' and " +
                                "oper_id = @cashierId and datetime(oper_date) >= '{0}' AND datetime(oper_date) <= '{1}'  group by flow_no,sell_way ) temp",
                                dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                                dtTo.ToString("yyyy-MM-dd HH:mm:ss"));


                dt = new DataTable("t_rm_scash_info");

                da = new SQLiteDataAdapter(sb.ToString(), dbPosSale);
                AddCashierParameters(da, branchNo, cashierId);
                da.Fill(dt);
                ds.Tables.Add(dt);
                sb = null;
            }
            catch (Exception ex)
            {
                // Any failure ends the method, so callers never receive a partly filled DataSet.
                throw ex;
            }
            return ds;
        }



        /// <summary>
        /// Returns a one-row table of count, min_date and max_date over t_rm_payflow rows with
        /// flow_id = 1. Unlike GetPayCash2, the bounds are bound as DateTime parameters and
        /// compared to oper_date directly, and branchNo is trimmed before '%' is appended.
        /// </summary>
        public DataTable GetCashierInfo(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            try
            {
                string sql = "SELECT Count(1), Min(oper_date), Max(oper_date) FROM t_rm_payflow " +
                             "WHERE flow_id = 1 " + //@flow_id
                             "AND branch_no like @branchNo  " +  //@branchNo
                             "and  oper_id = @cashierId " +  //@oper_id
                             "and oper_date >= @begintime " +  //@begindate
                             "AND oper_date <= @endtime";   //@enddate

                //开辟一个新表存储数据
                DataTable dtRet = new DataTable();
                // The date columns are typed as DateTime. They stay DBNull when nothing matched,
                // because min and max are NULL then.
                dtRet.Columns.Add("count", typeof(int));
                dtRet.Columns.Add("min_date", typeof(DateTime));
                dtRet.Columns.Add("max_date", typeof(DateTime));
                SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
                SQLiteParameter[] paramlist = {
                    new SQLiteParameter("@branchNo", branchNo.Trim() + "%"),
                    new SQLiteParameter("@cashierId", cashierId),
                    new SQLiteParameter("@begintime", dtFrom),
                    new SQLiteParameter("@endtime", dtTo)
                };
                cmd.Parameters.AddRange(paramlist);
                // An aggregate with no GROUP BY always returns one row, so Read normally succeeds
                // even when nothing matched.
                SQLiteDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                if (dr.Read())
                {
                    DataRow row = dtRet.NewRow();
                    row["count"] = dr[0];
                    // Dates are copied only when the count is above zero, which keeps the SQL NULL
                    // aggregates out of the row.
                    if (Convert.ToInt32(dr[0]) > 0)
                    {
                        row["min_date"] = dr[1];
                        row["max_date"] = dr[2];
                    }
                    dtRet.Rows.Add(row);
                }
                dr.Close();
                paramlist = null;
                cmd.Dispose();
                return dtRet;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// 获取收银员信息
        /// </summary>
        /// <param name="cashierId">收银员</param>
        /// <param name="date">收银日期</param>
        /// <returns>收银笔数和金额</returns>
        public DataTable GetCashierInfo(string branchNo, string cashierId, DateTime date)
        {
            // Reads t_cur_payflow and matches one calendar day by comparing strftime('%Y-%m-%d',
            // oper_date) with date formatted as "yyyy-MM-dd", so the time of day in date is
            // ignored. The aliases d and x differ from the table's column names, but values are
            // read by position.
            string strSql = "SELECT Count(1) as count, Min(oper_date) as d, Max(oper_date) as x " +
                "FROM t_cur_payflow WHERE flow_id = 1 " +  //@flow_id
                "AND branch_no like @branchNo  " +        //@branchNo
                "and oper_id = @cashierId  " + //@oper_id
                "and strftime('%Y-%m-%d',oper_date) = '" + date.ToString("yyyy-MM-dd") + "'"; //@date

            //开辟一个新表存储数据
            DataTable dtRet = new DataTable();
            dtRet.Columns.Add("count", typeof(int));
            dtRet.Columns.Add("min_date", typeof(DateTime));
            dtRet.Columns.Add("max_date", typeof(DateTime));

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                // branchNo is not trimmed here, so "01 " yields the pattern "01 %".
                cmd.Parameters.Add(new SQLiteParameter("@branchNo", System.Data.DbType.AnsiString, branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", System.Data.DbType.AnsiString, cashierId));
                SQLiteDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                if (dr.Read())
                {
                    DataRow row = dtRet.NewRow();
                    row["count"] = dr[0];
                    if (Convert.ToInt32(dr[0]) > 0)
                    {
                        row["min_date"] = dr[1];
                        row["max_date"] = dr[2];
                    }
                    dtRet.Rows.Add(row);
                }
                dr.Close();
                return dtRet;
            }
            catch (SQLiteException exc)
            {
                // Only SQLiteException is rewrapped, keeping just its message; other exception
                // types pass through unchanged.
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// Counts distinct flow_no, so a flow paid twice with the same pay_way and sell_way counts
        /// once, and sums pay_amount over t_rm_payflow. The adapter infers the column types. When
        /// nothing matches, amount is DBNull rather than 0.
        /// </summary>
        public DataTable GetPayWayAmount(string branchNo, string cashierId,
            string payWay, string sellWay, DateTime dtFrom, DateTime dtTo)
        {
            string sql = "SELECT Count(distinct flow_no) as count, Sum(pay_amount) as amount " +
                            "FROM t_rm_payflow  " +
                            "WHERE branch_no like @branchNo  " +   //@branchNo
                            "and pay_way = @payWay " +       //@pay_way
                            "and sell_way = @sellway " +     //@sell_way
                            "and  oper_id = @cashierId " +  //@oper_id
                            "and oper_date >= @begintime " +  //@begintime
                            "AND oper_date <= @endtime "; //@endtime

            DataTable dt = new DataTable();
            SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
            SQLiteParameter[] paramlist = {
                new SQLiteParameter("@branchNo", branchNo.Trim() + "%"),
                new SQLiteParameter("@payWay", payWay),
                new SQLiteParameter("@sellway", sellWay),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@begintime", dtFrom),
                new SQLiteParameter("@endtime", dtTo)
            };
            cmd.Parameters.AddRange(paramlist);

            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(dt);

            paramlist = null;
            adapter.Dispose();
            cmd.Dispose();
            return dt;
        }


        /// <summary>
        /// 获取支付方式总金额
        /// </summary>
        /// <param name="cashierId">收银员</param>
        /// <param name="date">收银日期</param>
        /// <param name="payWay">支付方式</param>
        /// <param name="sellWay">销售方式</param>
        /// <returns>支付方式总金额</returns>
        public DataTable GetPayWayAmount(string branchNo, string cashierId, string payWay, string sellWay, DateTime date)
        {
            try
            {
                // Day variant over t_cur_payflow with the same count and sum; the time of day in
                // date is ignored.
                string strSql = "SELECT Count(distinct flow_no) as count, Sum(pay_amount) as amount FROM t_cur_payflow " +
                    "WHERE branch_no like @branchNo and pay_way = @payWay and sell_way = @sellway " +
                    " and oper_id = @cashierId " +
                    " and strftime('%Y-%m-%d',oper_date) = '" + date.ToString("yyyy-MM-dd") + "' ";
                DataTable dt = new DataTable();
                // Pre-typed columns let a missing sum be stored as a decimal 0 below.
                dt.Columns.Add("count", typeof(int));
                dt.Columns.Add("amount", typeof(decimal));

                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@branchNo", System.Data.DbType.AnsiString, branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@payWay", System.Data.DbType.AnsiString, payWay));
                cmd.Parameters.Add(new SQLiteParameter("@sellway", System.Data.DbType.AnsiString, sellWay));
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", System.Data.DbType.AnsiString, cashierId));
                SQLiteDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                if (dr.Read())
                {
                    DataRow row = dt.NewRow();

                    row["count"] = dr[0];
                    // A NULL sum means no matching rows, so it is reported as 0.
                    if (object.Equals(dr[1], null) || object.Equals(dr[1], System.DBNull.Value))
                    {
                        row["amount"] = 0;
                    }
                    else
                    {
                        row["amount"] = dr[1];
                    }
                    dt.Rows.Add(row);
                }
                dr.Close();
                return dt;
            }
            catch (SQLiteException exc)
            {
                throw new Exception(exc.Message);
            }
        }


        /// <summary>
        /// 获取支付方式总金额
        /// </summary>
        /// <param name="cashierId">收银员</param>
        /// <param name="date">收银日期</param>
        /// <param name="payWay">支付方式</param>
        /// <returns>支付方式总金额</returns>
        public decimal GetPayWayAmount(string branchNo, string cashierId, string payWay, DateTime dtFrom, DateTime dtTo)
        {
            // Gives the net amount: sell_way A adds pay_amount, while B and D subtract it.
            // Example: A rows of 100 and a B row of 20 give 80. Rows with payWay or any pay_way
            // flagged in t_bd_payment_info count toward the total.
            string strSql = "SELECT Sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN -pay_amount when 'D' THEN -pay_amount ELSE 0 END) FROM t_rm_payflow " +
                "Where branch_no like @branchNo " +
                "and (pay_way = @payWay or pay_way in (@payfjy)) " +
                " and  oper_id = @cashierId " +
                " and oper_date >= @begintime " +
                " AND oper_date <= @endtime " +
                " and sell_way In ('A', 'B', 'D')";

            object cnt = new object();

            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);

            //获得活动副券方式
            string fjy = "";
            // Collects every pay_way whose pay_flag is '1' from the item database as a
            // comma-joined list.
            SQLiteDataReader dr1 = dbPosItem.QueryReader("select pay_way from t_bd_payment_info where pay_flag='1'");
            while (dr1.Read())
            {
                fjy += dr1["pay_way"].ToString().Trim() + ",";
            }
            if (dr1 != null)
            {
                dr1.Close();
                dr1 = null;
            }
            // Dropping the trailing comma before Split keeps an empty last element out of the
            // list. If no pay_way is flagged, Split still returns one empty string, so one
            // parameter bound to "" is created.
            fjy = fjy.TrimEnd(new char[] { ',' });
            string[] fjyWays = fjy.Split(',');
            string fjyNames = "";
            for (int i = 0; i < fjyWays.Length; i++)
            {
                // Each flagged pay_way gets its own numbered parameter. Example: flagged X and Y
                // bind @payfjy0 = X and @payfjy1 = Y.
                fjyNames += (i > 0 ? "," : "") + "@payfjy" + i;
                cmd.Parameters.Add(new SQLiteParameter("@payfjy" + i, fjyWays[i]));
            }
            // Replaces the single @payfjy placeholder with the numbered list, giving "in
            // (@payfjy0,@payfjy1)". The replace works on the original strSql, so the new names are
            // not rewritten again.
            cmd.CommandText = strSql.Replace("@payfjy", fjyNames);

            SQLiteParameter[] paramlist = {
                new SQLiteParameter("@branchNo", branchNo.Trim() + "%"),
                new SQLiteParameter("@payWay", payWay),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@begintime", dtFrom),
                new SQLiteParameter("@endtime", dtTo)
            };
            cmd.Parameters.AddRange(paramlist);

            cnt = cmd.ExecuteScalar();
            paramlist = null;
            cmd.Dispose();

            // No matching rows makes Sum return NULL, which is reported as 0.
            if (object.Equals(cnt, null) || object.Equals(cnt, System.DBNull.Value))
                return 0;
            else
                return Convert.ToDecimal(cnt);
        }


        /// <summary>
        /// 获取支付方式总金额
        /// </summary>
        /// <param name="cashierId">收银员</param>
        /// <param name="date">收银日期</param>
        /// <param name="payWay">支付方式</param>
        /// <returns>支付方式总金额</returns>
        public decimal GetPayWayAmount(string branchNo, string cashierId, string payWay, DateTime date)
        {
            try
            {
                // Day variant with the same A/B/D sign rule. It reads t_rm_payflow and matches
                // payWay alone, without the flagged pay ways the range overload adds.
                string strSql = "SELECT Sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN -pay_amount when 'D' THEN -pay_amount ELSE 0 END) FROM t_rm_payflow " +
                    "Where branch_no like @branchNo " +
                    "and pay_way = @payWay " +
                    " and oper_id = @cashierId " +
                    " and strftime('%Y-%m-%d',oper_date) = '" + date.ToString("yyyy-MM-dd") + "' " +
                    " and sell_way In ('A', 'B', 'D')";
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@branchNo", System.Data.DbType.AnsiString, branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@payWay", System.Data.DbType.AnsiString, payWay));
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", System.Data.DbType.AnsiString, cashierId));
                object cnt = cmd.ExecuteScalar();
                if (object.Equals(cnt, null) || object.Equals(cnt, System.DBNull.Value))
                    return 0;
                else
                    return Convert.ToDecimal(cnt);
            }
            catch (SQLiteException exc)
            {
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// Groups RMB pay rows with sell_way '+' or '-' by memo and sell_way between the two times.
        /// Each group's count and summed amount becomes one TempModel.
        /// </summary>
        public List<TempModel> FJYRecord(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            List<TempModel> tempModelList = new List<TempModel>();
            StringBuilder sb = new StringBuilder();
            sb.Append("select memo,sell_way,count(1) as count1,sum(pay_amount) as payamount from t_rm_payflow ");
            sb.Append("where pay_way='RMB' and oper_date >= @begintime AND oper_date <= @endtime and oper_id = @cashierno and branch_no like @branchNo and (sell_way='+' or sell_way='-') ");
            sb.Append(" group by memo,sell_way ");

            SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale);

            SQLiteParameter[] paramlist = {
                new SQLiteParameter("@begintime", dtFrom),
                new SQLiteParameter("@endtime", dtTo),
                new SQLiteParameter("@cashierno", cashierId),
                new SQLiteParameter("@branchNo", branchNo + "%")
            };
            cmd.Parameters.AddRange(paramlist);

            SQLiteDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                TempModel tm = new TempModel();
                // The memo text is stored in PayWay, so consumers see the memo as the group's
                // name.
                tm.PayWay = dr["memo"].ToString();
                tm.SellWay = dr["sell_way"].ToString();
                tm.PayCount = Convert.ToInt32(dr["count1"]);

                decimal sale_money = 0;
                // A NULL sum becomes 0, so Sale_Money is always a number.
                if (dr["payamount"] != null && dr["payamount"] != DBNull.Value)
                {
                    sale_money = Convert.ToDecimal(dr["payamount"]);
                }

                tm.Sale_Money = sale_money;
                tempModelList.Add(tm);
            }
            dr.Close();
            return tempModelList;
        }


        /// <summary>
        /// Returns true when this cashier has any sale line on the given counter for the day,
        /// joined to a payment row with flow_id = 1. It reads the t_rm_ tables. count(1) counts
        /// joined rows, and only whether it exceeds zero matters.
        /// </summary>
        public bool ExistsCounterSell(string branchNo, string cashierId, string counter, DateTime date)
        {
            try
            {
                string strSql = "select count(1) as cnt from t_rm_saleflow s, t_rm_payflow p " +
                    " where s.flow_no = p.flow_no and s.branch_no = p.branch_no " +
                    " and s.branch_no like @branchNo " +
                    " and s.oper_id = @cashierId " +
                    " and p.oper_id = @cashierId " +
                    " and strftime('%Y-%m-%d',p.oper_date) = '" + date.ToString("yyyy-MM-dd") + "'" +
                    " and p.flow_id = 1" + //@flowid
                    " and s.counter_no = @counter"; //@counter
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@branchNo", System.Data.DbType.AnsiString, branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", System.Data.DbType.AnsiString, cashierId));
                cmd.Parameters.Add(new SQLiteParameter("@counter", System.Data.DbType.AnsiString, counter));
                object obj = cmd.ExecuteScalar();
                return (Convert.ToInt32(obj) > 0);
            }
            catch (SQLiteException exc)
            {
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// 获取销售笔数和金额
        /// </summary>
        /// <param name="cashierId">收银员</param>
        /// <param name="date">收银日期</param>
        /// <returns>收银笔数和金额</returns>
        public DataTable GetCounterSellAmt(string branchNo, string cashierId, string counter, string sellWay, DateTime date)
        {
            try
            {
                DataTable dtRet = new DataTable();
                dtRet.Columns.Add("count", typeof(int));
                dtRet.Columns.Add("total", typeof(decimal));
                // Reads the t_cur_ tables. The count is distinct flows, while the total sums
                // s.sale_money over the joined sale and pay rows for one counter and sell_way.
                // With no match the sum is NULL, and DBNull is stored in total.
                string strSql = "select count(distinct s.flow_no), sum(s.sale_money) " +
                    " from t_cur_saleflow s, t_cur_payflow p " +
                    " where s.flow_no = p.flow_no and s.branch_no = p.branch_no " +
                    " and s.branch_no like @branchNo " +
                    " and s.oper_id = @cashierId " +
                    " and p.oper_id = @cashierId " +
                    " and strftime('%Y-%m-%d',p.oper_date) = '" + date.ToString("yyyy-MM-dd") + "'" +
                    " and p.flow_id = 1" + //@flowid
                    " and s.counter_no = @counter" + //@counter
                    " and s.sell_way = @sellway";//@sellway
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@branchNo", System.Data.DbType.AnsiString, branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", System.Data.DbType.AnsiString, cashierId));
                cmd.Parameters.Add(new SQLiteParameter("@counter", System.Data.DbType.AnsiString, counter));
                cmd.Parameters.Add(new SQLiteParameter("@sellway", System.Data.DbType.AnsiString, sellWay));
                SQLiteDataReader dr = cmd.ExecuteReader();
                // The aggregate always returns one row, so dtRet normally holds exactly one row.
                while (dr.Read())
                {
                    DataRow row = dtRet.NewRow();
                    row["count"] = dr[0];
                    row["total"] = dr[1];
                    dtRet.Rows.Add(row);
                }
                dr.Close();
                return dtRet;
            }
            catch (SQLiteException exc)
            {
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// 获取未结账销售单
        /// </summary>
        /// <returns></returns>
        public bool ExistsLocalSells()
        {
            try
            {
                // Returns true whenever t_cur_saleflow holds at least one row, whatever its
                // branch, cashier or date.
                string strSql = "select count(1) from t_cur_saleflow";
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                object obj = cmd.ExecuteScalar();
                if (Convert.ToInt32(obj) == 0)
                    return false;
                return true;
            }
            catch (SQLiteException exc)
            {
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// 获取储值卡充值现金金额
        /// </summary>
        /// <param name="cashierId">收银员</param>
        /// <param name="dtFrom">起始时间</param>
        /// <param name="dtTo">截止时间</param>
        /// <returns></returns>
        public decimal GetMOYAmount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // Sums RMB rows whose memo starts with '储值卡充值' for the cashier and branch prefix
            // between the two times. It returns 0 when nothing matches.
            string strSql = "select sum(pay_amount) from t_rm_payflow " +
                " where memo like '储值卡充值%' and pay_way='RMB' " +
                " and oper_date >= @begintime AND oper_date <= @endtime " +
                " and oper_id = @cashierno and branch_no like @branchNo";
            object cnt = new object();
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);

            SQLiteParameter[] paramlist = {
                new SQLiteParameter("@begintime", dtFrom),
                new SQLiteParameter("@endtime", dtTo),
                new SQLiteParameter("@cashierno", cashierId),
                new SQLiteParameter("@branchNo", branchNo + "%")
            };
            cmd.Parameters.AddRange(paramlist);

            cnt = cmd.ExecuteScalar();
            paramlist = null;
            cmd.Dispose();

            if (object.Equals(cnt, null)
                || object.Equals(DBNull.Value, cnt)
                )
                return 0;
            else
                return Convert.ToDecimal(cnt);
        }

        #region PLU键盘
        /// <summary>
        /// 加载PLU键盘主菜单
        /// </summary>
        /// <returns>PLU键盘主菜单</returns>
        public Dictionary<string, t_sys_plukey> GetPluKey()
        {
            // Builds a dictionary keyed by trimmed plu_key from t_sys_plukey. The ContainsKey
            // check keeps the first row read for each key and skips later duplicates instead of
            // throwing.
            Dictionary<string, t_sys_plukey> dicPluKeyMenu = new Dictionary<string, t_sys_plukey>();
            t_sys_plukey pluKey1 = null;

            string sqlString = @"SELECT item_no,item_name,plu_key,memo from t_sys_plukey";
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(sqlString);
                while (dr.Read())
                {
                    pluKey1 = new t_sys_plukey();
                    // Every field is trimmed, so keys with padding spaces collapse to the same
                    // entry.
                    pluKey1.item_no = dr["item_no"].ToString().Trim();
                    pluKey1.item_name = dr["item_name"].ToString().Trim();
                    pluKey1.plu_key = dr["plu_key"].ToString().Trim();
                    pluKey1.memo = dr["memo"].ToString().Trim();

                    if (pluKey1.item_no.ToString() != null)
                    {
                        if (!dicPluKeyMenu.ContainsKey(pluKey1.plu_key))
                        {
                            dicPluKeyMenu.Add(pluKey1.plu_key, pluKey1);
                        }
                    }
                }
                dr.Close();
            }
            catch (SQLiteException exc)
            {
                throw new Exception(exc.Message);
            }
            return dicPluKeyMenu;
        }

        /// <summary>
        /// 加载PLU键盘菜单项目
        /// </summary>
        /// <returns>PLU键盘菜单项目</returns>
        public DataTable GetPluKeyItem(string branch_no)
        {
            // Loads every row of t_sys_plukey_item with four columns through dbPosItem.GetData,
            // which replaces the empty table created first.
            DataTable dt = new DataTable();

            string sqlString = @"SELECT branch_no,item_no,item_name,memo from t_sys_plukey_item";
            dt = dbPosItem.GetData(sqlString);

            return dt;
        }


        #endregion

    }
}
