/*
 * Builds and runs SQLite queries that find the promotion plans in effect at the current local day
 * and time, then read each plan's detail rows, gift items, gift quantities and member plus prices.
 * Methods returning string only assemble SQL. Methods returning DataTable, bool or string run it
 * through the shared dbPosItem connection. Plan queries join t_rm_plan_master to t_rm_plan_rule
 * and t_rm_plan_detail and repeat one schedule filter: approval, weekday, date range and time
 * window. Callers then feed plan_no and row_id from those rows into the detail queries.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using EVMETOR.MODEL;
using System;
using System.Text;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 放置零售相关的数据库操作方法。
    /// </summary>
    public partial class PosDal : DalBase
    {
        #region 促销方案优化

        /// <summary>
        /// 活动类型为：常规 查询SQL
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="vipType">会员类型</param>
        /// <param name="pluFlag">商品特征码</param>
        /// <returns></returns>
        public string GetPromoteMasterPBrcode(string branchNo, string vipType, string pluFlag)
        {
            // Selects approved plans whose weekday, date and time window include the current local
            // time, limited to rule PS or PQ with other_para '1' and to rule rows matching the
            // item feature code. The weekday test reads one character of week: strftime('%w')
            // gives 0 for Sunday, which is mapped to 7, so Monday is position 1 and Sunday
            // position 7. On a Wednesday the third character must be '1', and a week string
            // shorter than that yields '' and excludes the plan. A plan whose begin and end times
            // are both 00:00:00 passes at any hour.
            string sql = " select  distinct t_rm_plan_master.plan_no,\r\n                                        t_rm_plan_master.plan_name,\r\n                                        t_rm_plan_master.plan_memo,\r\n                                        t_rm_plan_master.vip_type,\r\n                                        t_rm_plan_master.rule_no,\r\n                                        t_rm_plan_master.range_flag,\r\n                                        t_rm_plan_master.confirm_date,\r\n                                        t_rm_plan_rule.rule_describe,\r\n                                        t_rm_plan_rule.rule_condition,\r\n                                        t_rm_plan_rule.rule_result,\r\n                                        t_rm_plan_rule.plu_flag,\r\n                                        t_rm_plan_detail.row_id,\r\n                                        t_rm_plan_master.other_para\r\n                                from t_rm_plan_master left join t_rm_plan_rule on \r\n                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n                                where ( t_rm_plan_master.approve_flag = '1' ) and\r\n                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n                                      ((time('now','localtime') between time(begin_date) and time(end_date))\r\n                                       or (time(begin_date) = time(end_date) and \r\n                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n                                      {1}  and\r\n                                      ( t_rm_plan_rule.plu_flag = '{2}' )  and\r\n                                      ( t_rm_plan_detail.row_id != 0) and\r\n                                      ( (t_rm_plan_master.rule_no ='PS' and other_para='1') or  (t_rm_plan_master.rule_no ='PQ' and other_para='1') )";

            // {1} receives the member-type condition text from GetVipTypeStringForPromote and {2}
            // the feature code with quotes doubled, so a code O'K is written as O''K inside the
            // literal; a null pluFlag is written as empty text by string.Format.
            return string.Format(sql, branchNo, GetVipTypeStringForPromote(vipType), EscapeSqlText(pluFlag));
        }

        /// <summary>
        /// 将文本中的单引号转义，用于拼入SQL字符串常量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal, e.g.
            // ab'c becomes ab''c; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 包含品类-商品-范围-满减促销活动 查询SQL
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="vipType">会员类型</param>
        /// <param name="pluFlag">商品特征码</param>
        /// <returns></returns>
        public string GetPromoteSQLOfBrandCLSOW(string branchNo, string vipType, string pluFlag)
        {
            // Same schedule filter as the PS/PQ query, but for plans whose range_flag is O or W
            // and whose rule is anything except MA. Because the WHERE tests columns of both joined
            // tables, plans with no matching rule row or no non-zero detail row drop out despite
            // the LEFT JOIN, and each plan yields one row per distinct non-zero row_id.
            string sql = " select  distinct t_rm_plan_master.plan_no,\r\n                                        t_rm_plan_master.plan_name,\r\n                                        t_rm_plan_master.plan_memo,\r\n                                        t_rm_plan_master.vip_type,\r\n                                        t_rm_plan_master.rule_no,\r\n                                        t_rm_plan_master.range_flag,\r\n                                        t_rm_plan_master.confirm_date,\r\n                                        t_rm_plan_rule.rule_describe,\r\n                                        t_rm_plan_rule.rule_condition,\r\n                                        t_rm_plan_rule.rule_result,\r\n                                        t_rm_plan_rule.plu_flag,\r\n                                        t_rm_plan_detail.row_id,\r\n                                        t_rm_plan_master.other_para\r\n                                from t_rm_plan_master left join t_rm_plan_rule on \r\n                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)\r\n                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)\r\n                                where ( t_rm_plan_master.approve_flag = '1' ) and\r\n                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and\r\n                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and\r\n                                      ((time('now','localtime') between time(begin_date) and time(end_date))\r\n                                       or (time(begin_date) = time(end_date) and \r\n                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and\r\n                                      ( t_rm_plan_master.range_flag in ('O','W') ) and \r\n                                      {1}  and\r\n                                      ( t_rm_plan_rule.plu_flag = '{2}' )  and\r\n                                      ( t_rm_plan_detail.row_id != 0) and\r\n                                      ( t_rm_plan_master.rule_no <>'MA' ) ";



            // GetPromoteMasterTOT joins this text to other part queries with UNION ALL, so it must
            // keep exactly these 13 selected columns in this order and carry no ORDER BY of its
            // own.
            return string.Format(sql, branchNo, GetVipTypeStringForPromote(vipType), EscapeSqlText(pluFlag));
        }

        /// <summary>
        /// 获取购物车内促销活动优化_快讯查询SQL
        /// </summary>
        /// <param name="branchNo">门店(SISSDB.branchNo)</param>
        /// <param name="vipType">会员类型(SISSDB.vipType)</param>
        /// <param name="pluFlag">商品特征字（SISSDB.ItemAttr1）</param>
        /// <param name="clsNo">类别代码（SISSDB.ClassNo）</param>
        /// <param name="brandNo">品牌代码（SISSDB.BrandNo）</param>
        /// <param name="itemNo">商品代码（SISSDB.ItemNo）</param>
        /// <returns>购物车内促销活动查询SQL</returns>
        public DataTable GetPromoteMaster(string branchNo, string vipType, string pluFlag, string clsNo, string brandNo, string itemNo)
        {
            // Joins five part queries with UNION ALL: GetPromoteSQLOfALL, then the class, brand
            // and item builders given the single codes clsNo, brandNo and itemNo with null lists,
            // then GetPromoteSQLOfBrandCLSMQMD. SQLite requires each part to return the same
            // number of columns. UNION ALL keeps duplicates, so a plan matched by two parts
            // appears twice.
            string sql = GetPromoteSQLOfALL(branchNo, vipType, pluFlag)
                            + " UNION ALL " + GetPromoteSQLOfCLS(branchNo, vipType, pluFlag, clsNo, null)
                            + " UNION ALL " + GetPromoteSQLOfBRAND(branchNo, vipType, pluFlag, brandNo, null)
                            + " UNION ALL " + GetPromoteSQLOfITEM(branchNo, vipType, pluFlag, itemNo, null)
                            + " UNION ALL " + GetPromoteSQLOfBrandCLSMQMD(branchNo, vipType, pluFlag, clsNo, brandNo);

            // The combined text has no ORDER BY at this level, so row order is whatever SQLite
            // produces.
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 获取购物车内促销活动优化_快讯查询SQL
        /// </summary>
        /// <param name="branchNo">门店(SISSDB.branchNo)</param>
        /// <param name="vipType">会员类型(SISSDB.vipType)</param>
        /// <param name="pluFlag">商品特征字（SISSDB.ItemAttr1）</param>
        /// <param name="clsNo">类别代码（SISSDB.ClassNo）</param>
        /// <param name="brandNo">品牌代码（SISSDB.BrandNo）</param>
        /// <param name="itemNo">商品代码（SISSDB.ItemNo）</param>
        /// <returns>购物车内促销活动查询SQL</returns>
        public DataTable GetPromoteMaster(string branchNo, string vipType, string pluFlag, string clsNo, string brandNo, string itemNo, List<string> listCls, List<string> listBrand, List<string> listItem)
        {
            // Same five-part union as the overload above, except the class, brand and item
            // builders also receive the caller's code lists instead of null.
            string sql = GetPromoteSQLOfALL(branchNo, vipType, pluFlag)
                         + " UNION ALL " + GetPromoteSQLOfCLS(branchNo, vipType, pluFlag, clsNo, listCls)
                         + " UNION ALL " + GetPromoteSQLOfBRAND(branchNo, vipType, pluFlag, brandNo, listBrand)
                         + " UNION ALL " + GetPromoteSQLOfITEM(branchNo, vipType, pluFlag, itemNo, listItem)
                         + " UNION ALL " + GetPromoteSQLOfBrandCLSMQMD(branchNo, vipType, pluFlag, clsNo, brandNo);
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 获取所有促销活动优化
        /// </summary>
        /// <param name="branchNo">门店(SISSDB.branchNo)</param>
        /// <param name="vipType">会员类型(SISSDB.vipType)</param>
        /// <returns>所有促销活动查询SQL</returns>
        public DataTable GetPromoteMasterMage(string branchNo, string vipType)
        {
            string sql = @"select tt.plan_no,
                                        tt.plan_name,
                                        tt.plan_memo,
                                        tt.vip_type,
                                        tt.rule_no,
                                        tt.range_flag,
                                        tt.confirm_date,
                                        tt.rule_describe,
                                        tt.rule_condition,
                                        tt.rule_result,
                                        tt.plu_flag,
                                        tt.row_id,
										tt.other_para
from ( select distinct  t_rm_plan_master.plan_no as plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_master.confirm_date,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id,
                                        t_rm_plan_master.other_para
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week,case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ((time('now','localtime') between time(begin_date) and time(end_date))
                                       or (time(begin_date) = time(end_date) and 
                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and
                                      ( t_rm_plan_master.range_flag = 'A' ) and 
                                      {1}  and   ( t_rm_plan_detail.row_id != 0) 
                                UNION ALL
                             select  distinct t_rm_plan_master.plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_master.confirm_date,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id,
                                        t_rm_plan_master.other_para
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ((time('now','localtime') between time(begin_date) and time(end_date))
                                       or (time(begin_date) = time(end_date) and 
                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and
                                      ( t_rm_plan_master.range_flag = 'C' ) and 
                                      {1}  and
                                      ( t_rm_plan_detail.row_id != 0) and
                                      ( t_rm_plan_detail.rule_para like 'CLS%' ) 
                             UNION ALL
                             select  distinct t_rm_plan_master.plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_master.confirm_date,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id,
                                        t_rm_plan_master.other_para
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ((time('now','localtime') between time(begin_date) and time(end_date))
                                       or (time(begin_date) = time(end_date) and 
                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and
                                      ( t_rm_plan_master.range_flag = 'B' ) and 
                                      {1}  and
                                      ( t_rm_plan_detail.row_id != 0) and
                                      ( t_rm_plan_detail.rule_para like 'BRAND%' )
                          UNION ALL
                          select  distinct t_rm_plan_master.plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_master.confirm_date,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id,
                                        t_rm_plan_master.other_para
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ((time('now','localtime') between time(begin_date) and time(end_date))
                                       or (time(begin_date) = time(end_date) and 
                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and
                                      ( t_rm_plan_master.range_flag = 'I' ) and 
                                      {1}  and
                                      ( t_rm_plan_detail.row_id != 0) and
                                      ( t_rm_plan_detail.rule_para like 'ITEM%' )
) tt order by 
                                 (case tt.rule_no 
                                 when 'DQ' then 1 
                                 when 'DA' then 2 
                                 when 'PQ' then 3 
                                 when 'FS' THEN 4
                                 when 'FR' THEN 5
                                 when 'FI' THEN 6
                                 when 'FG' THEN 7
                                 else 9 end),  tt.confirm_date desc   
                          ";
            // Only {1} appears in the text, so only the member-type condition is substituted, into
            // all four parts at once.
            sql = string.Format(sql, branchNo, GetVipTypeStringForPromote(vipType)
              );
            // Rows arrive already ranked by the SQL; no further sorting is done here.
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 获取购物车内促销活动优化_全部
        /// </summary>
        /// <param name="branchNo">门店(SISSDB.branchNo)</param>
        /// <param name="vipType">会员类型(SISSDB.vipType)</param>
        /// <param name="pluFlag">商品特征字（SISSDB.ItemAttr1）</param>
        /// <returns>购物车内促销活动查询SQL</returns>
        public DataTable GetPromoteMasterTOT(string branchNo, string vipType, string pluFlag, List<string> listCls, List<string> listBrand, List<string> listItem)
        {
            // Passes string.Empty for the single class, brand and item codes so selection rests on
            // the lists. It also replaces the MQMD part with the part from
            // GetPromoteSQLOfBrandCLSMA plus the O/W part from GetPromoteSQLOfBrandCLSOW, which
            // itself excludes rule MA.
            string sql = GetPromoteSQLOfALL(branchNo, vipType, pluFlag)
                         + " UNION ALL " + GetPromoteSQLOfCLS(branchNo, vipType, pluFlag, string.Empty, listCls)
                         + " UNION ALL " + GetPromoteSQLOfBRAND(branchNo, vipType, pluFlag, string.Empty, listBrand)
                         + " UNION ALL " + GetPromoteSQLOfITEM(branchNo, vipType, pluFlag, string.Empty, listItem)
                        + " UNION ALL " + GetPromoteSQLOfBrandCLSMA(branchNo, vipType, pluFlag)
                         + " UNION ALL " + GetPromoteSQLOfBrandCLSOW(branchNo, vipType, pluFlag);

            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 获取购物车内促销活动优化_多品类满折
        /// </summary>
        /// <param name="branchNo">门店(SISSDB.branchNo)</param>
        /// <param name="vipType">会员类型(SISSDB.vipType)</param>
        /// <param name="pluFlag">商品特征字（SISSDB.ItemAttr1）</param>
        /// <returns>购物车内促销活动查询SQL</returns>
        public DataTable GetPromoteMasterMS(string branchNo, string vipType, string pluFlag, List<string> listCls, List<string> listBrand, List<string> listItem)
        {
            // Runs only the SQL built by GetPromoteSQLOfBrandMS for the given branch, member type
            // and feature code.
            string sql = GetPromoteSQLOfBrandMS(branchNo, vipType, pluFlag);
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 购物车内促销活动优化_PBRCode
        /// </summary>
        /// <param name="branchNo">门店(SISSDB.branchNo)</param>
        /// <param name="vipType">会员类型(SISSDB.vipType)</param>
        /// <param name="pluFlag">商品特征字（SISSDB.ItemAttr1）</param>
        /// <returns>购物车内促销活动查询SQL</returns>
        public DataTable GetPromoteMasterPBrcode(string branchNo, string vipType, string pluFlag, List<string> listCls, List<string> listBrand, List<string> listItem)
        {
            // Calls the string overload of the same name to build the PS/PQ query, then runs it.
            string sql = GetPromoteMasterPBrcode(branchNo, vipType, pluFlag);
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 获取促销活动初始SQL
        /// </summary>
        /// <param name="planNoList"></param>
        /// <returns></returns>
        public DataTable GetPromoteMasterByPlanNo(List<string> planNoList)
        {
            // Template with one {0} slot for the plan-number condition. Unlike the other plan
            // queries it has no weekday, date or time test and no other_para column, so it returns
            // approved plans by number whether or not they are scheduled for now.
            StringBuilder buf = new StringBuilder();
            buf.Append(@"select  distinct t_rm_plan_master.plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_master.confirm_date,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and                                       
                                      ({0})  ");

            StringBuilder prefix = new StringBuilder();
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            // Each plan number gets its own parameter named by the current count, so ["P1","P2"]
            // yields plan_no = @plan_no0 or plan_no = @plan_no1 with the values bound rather than
            // spliced. A repeated number adds a redundant OR term, and DISTINCT still keeps result
            // rows unique.
            if (planNoList != null && planNoList.Count > 0)
            {
                bool first = true;
                foreach (string planNo in planNoList)
                {
                    string paraName = "@plan_no" + paras.Count;
                    paras.Add(new SQLiteParameter(paraName, planNo));
                    if (first)
                    {
                        prefix.Append(" t_rm_plan_master.plan_no = " + paraName);
                        first = false;
                    }
                    else
                    {
                        prefix.Append(" or t_rm_plan_master.plan_no = " + paraName);
                    }
                }
            }
            else
            {
                // A null or empty list becomes the always-false test 1 = 2, giving an empty table
                // instead of the invalid text ().
                prefix.Append(" 1 = 2 ");
            }


            // string.Format inserts the OR chain of parameter names into {0}; the plan numbers
            // themselves never enter the SQL text.
            string sql = string.Format(buf.ToString(), prefix);
            {
                return dbPosItem.GetData(sql, paras.ToArray());
            }
        }
        #endregion

        #region 促销方案明细

        /// <summary>
        /// 方案明细SQL
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public string GetPlanDetailSQL(string planNo, decimal rowId)
        {
            // Returns the plan's detail rows for the given row, the plan-wide row 0, and any row
            // whose rule_para contains P anywhere (SQLite LIKE ignores ASCII case, so p matches
            // too). For planNo AB and rowId 3 the text ends plan_no = 'AB' and (row_id = 3 or
            // row_id=0 or rule_para like '%P%').
            string sql = @" select plan_no,row_id,rule_para,rule_val from t_rm_plan_detail where plan_no = '{0}' and (row_id = {1} or  row_id=0  or rule_para like '%P%' )";
            return string.Format(sql, EscapeSqlText(planNo), rowId);
        }

        /// <summary>
        /// 方案明细SQL(升级版 针对搭配)
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public string GetPlanDetailFuSql(string planNo, decimal rowId)
        {
            // The first part is the GetPlanDetailSQL set minus rows whose rule_para contains MITEM
            // or NIT. The second part adds those MITEM/NIT rows from every row of the plan but
            // reports them under the requested row_id, so a caller filtering on rowId still sees
            // them. With rowId 2, a MITEM row stored at row 5 comes back as row_id 2.
            string sql = @" select plan_no,row_id,rule_para,rule_val  from t_rm_plan_detail where plan_no = '{0}' and (row_id = {1} or  row_id=0  or rule_para like '%P%' ) and rule_para not like '%MITEM%' and rule_para not like '%NIT%'
                               union all  select plan_no, {2} as row_id,rule_para,rule_val  from t_rm_plan_detail where plan_no = '{3}' and (rule_para like '%MITEM%' or rule_para like '%NIT%')";
            string planNoText = EscapeSqlText(planNo);
            // The escaped plan number fills both {0} and {3}, and rowId fills both the filter {1}
            // and the constant column {2}.
            return string.Format(sql, planNoText, rowId, rowId, planNoText);
        }

        /// <summary>
        /// 获取促销方案明细
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable GetPlanDetail(string strSQL)
        {
            // Runs SQL text as given, such as the output of GetPlanDetailSQL or
            // GetPlanDetailFuSql; quoting is done by those builders, not here.
            return dbPosItem.GetData(strSQL);
        }

        /// <summary>
        /// 获取促销方案明细
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public DataTable GetPlanDetail(string planNo, decimal rowId)
        {
            // Exact match on row_id only, so unlike GetPlanDetailSQL it leaves out row 0 and P
            // rows. plan_no is bound as a parameter while rowId is written into the text.
            string sql = @" select t_rm_plan_detail.* from t_rm_plan_detail where plan_no = @plan_no and row_id = {0} ";
            return dbPosItem.GetData(string.Format(sql, rowId), new SQLiteParameter[] { new SQLiteParameter("@plan_no", planNo) });
        }

        /// <summary>
        /// 获取方案条码
        /// </summary>
        /// <param name="planNo"></param>
        /// <returns></returns>
        public DataTable GetPlanBarCode(string planNo)
        {
            // Self-join of t_rm_plan_detail: for each row_id, an ITEM rule row (A) supplies
            // item_no and a rule row containing P in the same plan and row (B) supplies Bar_code.
            // A row with two such B rows produces two pairs; a row with none produces no pair. One
            // @plan_no parameter serves both occurrences.
            string sql = @" SELECT A.rule_val as item_no,B.rule_val as Bar_code FROM t_rm_plan_detail  A 
                          INNER JOIN (SELECT * FROM t_rm_plan_detail WHERE plan_no= @plan_no and rule_para like '%P%') B
                          ON A.row_id=B.row_id WHERE A.rule_para LIKE '%ITEM%'
                          AND A.plan_no= @plan_no";
            return dbPosItem.GetData(sql, new SQLiteParameter[] { new SQLiteParameter("@plan_no", planNo) });

        }

        /// <summary>
        /// 促销是否买额外赠送指定商品
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="row_id"></param>
        /// <returns></returns>
        public bool CheckSendBarcode(string planNo, decimal row_id)
        {
            string sql = @" select count(1) from t_rm_plan_detail where plan_no = '{0}' and row_id = {1} ";
            // Any detail row at all for that plan and row counts as true; the count goes through
            // SIString.TryInt before the comparison with zero.
            return SIString.TryInt(dbPosItem.GetSingle(string.Format(sql, EscapeSqlText(planNo), row_id))) > 0;
        }


        /// <summary>
        /// 搭配促销购买相关商品时额外赠送指定商品(通知用)
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="row_id"></param>
        /// <param name="item">商品</param>
        /// <returns></returns>
        public DataTable GetSendBarcodeData(string planNo, decimal row_id, string item)
        {
            // Returns gift candidates from rule rows starting with BARCODE for the row or
            // plan-wide row 0, with item details and a price. The price comes from
            // t_pc_branch_price for RetailGlobal.BranchNo when present, otherwise from the item's
            // own sale_price, and real_qty is fixed at 1.00. Although t_bd_item_info is
            // left-joined, the final LIKE tests use its columns, so a gift code with no matching
            // item record is left out.
            string sql = @"  select p.plan_no,
                                p.row_id,
                                p.rule_para as rule_para,
                                p.rule_val as item_no,
                                t_bd_item_info.item_subno as item_subno,
                                t_bd_item_info.item_name as item_name,
                                t_bd_item_info.unit_no as unit_no,
                                ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) as sale_price,
                                t_bd_item_info.combine_sta as combine_sta,
                                t_bd_item_info.item_stock as item_stock,
                                1.00 as real_qty,
                                t_bd_item_info.stock_type
                                from t_rm_plan_detail p
                                left join t_bd_item_info on t_bd_item_info.item_no = p.rule_val
                                left join t_pc_branch_price on t_pc_branch_price.branch_no=@branch_no and t_pc_branch_price.item_no=p.rule_val
                                where  p.rule_para like'BARCODE%'
                                and p.plan_no = @plan_no 
                                and (p.row_id = '{0}' or p.row_id = '0' )
                                and (t_bd_item_info.item_no like @item or item_subno like @item or item_name like @item)";
            // An empty or null search text becomes %, which matches every non-null value.
            // Otherwise it is wrapped as %text%, so 12 matches item codes, sub-numbers or names
            // containing 12.
            var objs = new SQLiteParameter[]
            {
                new SQLiteParameter("@item", string.IsNullOrEmpty(item) ? "%" : string.Format("%{0}%", item)),
                new SQLiteParameter("@plan_no", planNo),
                new SQLiteParameter("@branch_no", RetailGlobal.BranchNo)
            };
            // Only row_id is formatted into the text, as a quoted literal; the other values stay
            // parameters.
            return dbPosItem.GetData(string.Format(sql, row_id), objs);
        }

        /// <summary>
        /// 惠搭配促销购买相关商品时额外赠送指定商品(通知用)
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="row_id"></param>
        /// <param name="item">商品</param>
        /// <returns></returns>
        public DataTable GetSendBarcodeDataWO(string planNo, string row_id, string item)
        {
            // Turns the suffix into a trailing-match pattern: row_id 2 becomes %2, which together
            // with the BC% test matches rule_para BC2 and also BC12.
            row_id = "%" + row_id;
            // Differs from GetSendBarcodeData in three ways: rule_para must start with BC and end
            // with the given suffix, and the detail row must be 1 or 0 whatever the suffix. The
            // price is also the item's sale_price, with no branch price lookup.
            string sql = @"  select p.plan_no,
                                p.row_id,
                                p.rule_para as rule_para,
                                p.rule_val as item_no,
                                t_bd_item_info.item_subno as item_subno,
                                t_bd_item_info.item_name as item_name,
                                t_bd_item_info.unit_no as unit_no,
                                t_bd_item_info.sale_price,
                                t_bd_item_info.combine_sta as combine_sta,
                                t_bd_item_info.item_stock as item_stock,
                                1.00 as real_qty,
                                t_bd_item_info.stock_type
                                from t_rm_plan_detail p
                                left join t_bd_item_info on t_bd_item_info.item_no = p.rule_val
                                where  p.rule_para like'BC%'
                                and p.plan_no = @plan_no 
                                and p.rule_para like @rule_para 
                                and (p.row_id = '1' or p.row_id = '0' )
                                and (item_no like @item or item_subno like @item or item_name like @item)";
            var objs = new SQLiteParameter[]
            {
                new SQLiteParameter("@item", string.IsNullOrEmpty(item) ? "%" : string.Format("%{0}%", item)),
                new SQLiteParameter("@plan_no", planNo),
                new SQLiteParameter("@rule_para", row_id)
            };
            return dbPosItem.GetData(sql, objs);
        }

        /// <summary>
        /// 搭配促销购买相关商品时额外赠送指定商品Qty(传递给销售单所需要信息)
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="row_id"></param>
        /// <returns></returns>
        public DataTable GetSendBarcodeQtyWO(string planNo, string row_id)
        {
            // Same suffix pattern as GetSendBarcodeDataWO: R-prefixed quantity rows whose
            // rule_para ends with row_id, read from detail rows 1 and 0.
            row_id = "%" + row_id;
            string sql = @"  select rule_para,rule_val 
                                from t_rm_plan_detail 
                                where  rule_para like'R%'
                                and plan_no = @plan_no  
                                and rule_para like @rule_para 
                                and (row_id = '1'or  row_id = '0' ) ";
            var objs = new SQLiteParameter[] { new SQLiteParameter("@plan_no", planNo), new SQLiteParameter("@rule_para", row_id) };
            return dbPosItem.GetData(sql, objs);
        }

        /// <summary>
        /// 搭配促销购买相关商品时额外赠送指定商品Qty(传递给销售单所需要信息)
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="row_id"></param>
        /// <returns></returns>
        public DataTable GetSendBarcodeQty(string planNo, decimal row_id)
        {
            // Quantity rows start with R and are read from the requested row and the plan-wide row
            // 0; rule_val is returned as stored.
            string sql = @"  select rule_para,rule_val 
                                from t_rm_plan_detail 
                                where  rule_para like'R%'
                                and plan_no = @plan_no  
                                and (row_id = '{0}'or  row_id = '0' ) ";
            return dbPosItem.GetData(string.Format(sql, row_id), new SQLiteParameter[] { new SQLiteParameter("@plan_no", planNo) });
        }

        /// <summary>
        /// 搭配促销购买相关商品时额外赠送指定商品Qty(传递给销售单所需要信息) (没有套组)
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="row_id"></param>
        /// <param name="groupMode"></param>
        /// <returns></returns>
        public DataTable GetSendBarcodeQtyWO(string planNo, string row_id, GroupModel groupMode)
        {
            // Same row selection as the two-argument GetSendBarcodeQtyWO, with rule_val scaled by
            // the group quantity.
            row_id = "%" + row_id;
            // When the same plan and row also hold a rule_para starting with D, rule_val is
            // multiplied by floor(groupMode.Qty / T1 value); otherwise it is multiplied by 1.
            // Example: rule_val 1, T1 3 and Qty 7 give 1 * floor(7/3) = 2. A missing T1 row or a
            // T1 of 0 makes the division NULL in SQLite, so rule_val comes back NULL.
            string sql = @"  select rule_para,rule_val * floor(
                                ( case (select 1 from t_rm_plan_detail a where a.plan_no=b.plan_no and a.rule_para like 'D%' and a.row_id = b.row_id) 
	                                when 1 then 
	                                {0} / (select rule_val from t_rm_plan_detail a where a.plan_no=b.plan_no and a.rule_para='T1' and a.row_id = b.row_id)
	                                else   
	                                1 
	                                end )) as rule_val
                                from t_rm_plan_detail b
                                where  rule_para like'R%'
                                and plan_no = @plan_no  
                                and rule_para  like @rule_para 
                                and (row_id = '1' or  row_id = '0' ) ";
            var objs = new SQLiteParameter[] { new SQLiteParameter("@plan_no", planNo), new SQLiteParameter("@rule_para", row_id) };
            // groupMode.Qty is written into the text at {0}; the plan number and suffix pattern
            // are parameters.
            return dbPosItem.GetData(string.Format(sql, groupMode.Qty), objs);
        }

        /// <summary>
        /// 搭配促销购买相关商品时额外赠送指定商品Qty(传递给销售单所需要信息) (有套组)
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="row_id"></param>
        /// <param name="groupMode"></param>
        /// <returns></returns>
        public DataTable GetSendBarcodeQty(string planNo, decimal row_id, GroupModel groupMode)
        {
            // Same scaling as the group overload of GetSendBarcodeQtyWO, but rows come from the
            // requested row_id and row 0 instead of a suffix match on rule_para; {0} takes
            // groupMode.Qty and {1} the row id.
            string sql = @"  select rule_para,rule_val * floor(
                                ( case (select 1 from t_rm_plan_detail a where a.plan_no=b.plan_no and a.rule_para like 'D%' and a.row_id = b.row_id) 
	                                when 1 then 
	                                {0} / (select rule_val from t_rm_plan_detail a where a.plan_no=b.plan_no and a.rule_para='T1' and a.row_id = b.row_id)
	                                else   
	                                1 
	                                end )) as rule_val
                                from t_rm_plan_detail b
                                where  rule_para like'R%'
                                and plan_no = @plan_no  
                                and (row_id = '{1}' or  row_id = '0' ) ";
            return dbPosItem.GetData(string.Format(sql, groupMode.Qty, row_id), new SQLiteParameter[] { new SQLiteParameter("@plan_no", planNo) });
        }
        #endregion

        /// <summary>
        /// 根据促销类型，促销范围取得促销名称
        /// </summary>
        /// <param name="ruleNo"></param>
        /// <param name="rangeFlag"></param>
        /// <returns></returns>
        public string GetPlanRuleName(string ruleNo, string rangeFlag)
        {
            string sql = "";

            // Ranges O and W are matched on both rule_no and range_flag. Any other range looks up
            // rule_no alone and takes the first row SQLite returns, since LIMIT 1 has no ORDER BY.
            if (rangeFlag == "O" || rangeFlag == "W")
            {
                sql = " select rule_describe from t_rm_plan_rule where rule_no = '" + EscapeSqlText(ruleNo) +
                      "' and range_flag='" + EscapeSqlText(rangeFlag) + "' limit 1 ";
            }
            else
            {
                sql = " select rule_describe from t_rm_plan_rule where rule_no = '" + EscapeSqlText(ruleNo) + "' limit 1 ";
            }
            // The scalar result is turned into text by SIString.TryStr and trimmed before
            // returning.
            return SIString.TryStr(dbPosItem.GetObjectSingle(sql)).Trim();
        }


        /// <summary>
        /// 划价使用：获取价格更改方案
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="vipType">会员类型</param>
        /// <param name="itemNoStr"></param>
        /// <returns></returns>
        public DataTable GetPlanOfPG(string branchNo, string vipType, string itemNoStr)
        {
            // Finds currently scheduled PG plans whose numbered ITEM detail rows hold one of the
            // given item codes, newest confirmation first; DISTINCT leaves one row per plan and
            // confirm date.
            string sql = @"  select distinct t_rm_plan_master.plan_no,t_rm_plan_master.confirm_date
                                from t_rm_plan_master left join t_rm_plan_detail on (t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                       ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ((time('now','localtime') between time(begin_date) and time(end_date))
                                       or (time(begin_date) = time(end_date) and 
                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and
                                      (t_rm_plan_master.rule_no = 'PG') and
                                      {1}  and
                                      ( t_rm_plan_detail.row_id != 0) and
									  ( t_rm_plan_detail.rule_para like 'ITEM%') and
                                      ( t_rm_plan_detail.rule_val in ({2}) )
                                order by t_rm_plan_master.confirm_date desc ";

            // itemNoStr fills the IN (...) list as written, so it must already be a
            // comma-separated list of quoted literals such as 'A1','B2'. An empty string leaves IN
            // (), which matches nothing.
            sql = string.Format(sql, branchNo, GetVipTypeStringForPromote(vipType), itemNoStr);
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 获取多品类满折活动
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="vipType">会员类型</param>
        /// <param name="itemNoStr">商品编号</param>
        /// <returns></returns>
        public DataTable GetPlanOfMS(string branchNo, string vipType, string itemNoStr)
        {
            // Same query as GetPlanOfPG with rule MS instead of PG; itemNoStr takes the same
            // quoted, comma-separated form.
            string sql = @"  select distinct t_rm_plan_master.plan_no,t_rm_plan_master.confirm_date
                                from t_rm_plan_master left join t_rm_plan_detail on (t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                       ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ((time('now','localtime') between time(begin_date) and time(end_date))
                                       or (time(begin_date) = time(end_date) and 
                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' )) and
                                      (t_rm_plan_master.rule_no = 'MS') and
                                      {1}  and
                                      ( t_rm_plan_detail.row_id != 0) and
									  ( t_rm_plan_detail.rule_para like 'ITEM%') and
                                      ( t_rm_plan_detail.rule_val in ({2}) )
                                order by t_rm_plan_master.confirm_date desc ";

            sql = string.Format(sql, branchNo, GetVipTypeStringForPromote(vipType), itemNoStr);
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 获取促销方案明细（无视优先级）
        /// </summary>
        /// <param name="planeNo"></param>
        /// <returns></returns>
        public DataTable GetPlanDetailAll(string planeNo)
        {
            // Returns every detail row of the plan, whatever its row_id, with exact duplicate rows
            // removed.
            string sql = " select distinct * from t_rm_plan_detail where plan_no = @plan_no ";
            return dbPosItem.GetData(sql, new SQLiteParameter[] { new SQLiteParameter("@plan_no", planeNo) });
        }
        /// <summary>
        /// 根据卡号获取升迁积分方案
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public DataTable GetVipPlusInfo(string card_id)
        {
            // The card number is bound as a parameter; all columns of the matching rows are
            // returned.
            string sql = "select * from t_rm_vip_plusinfo where card_id=@card_id";
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            paras.Add(new SQLiteParameter("@card_id", card_id));
            return dbPosItem.GetData(sql, paras.ToArray());
        }
        /// <summary>
        /// For each given item code, finds the lowest plus_price among t_rm_vip_plus_iteminfo rows
        /// whose start..end window contains the current local time. Adding 0.0000 makes the result
        /// a real number. Items with no active row are absent from the result.
        /// </summary>
        public DataTable GetPlusPrice(List<string> itemNoList)
        {
            // start_date and end_date are compared as text against datetime()'s YYYY-MM-DD
            // HH:MM:SS form, so stored values must use the same layout for BETWEEN to hold.
            string sql = @"select i.item_no,min(i.plus_price)+ 0.0000 plus_price from t_rm_vip_plus_iteminfo i where i.item_no in ({0})
            and datetime('now','localtime') between i.start_date and i.end_date  group by i.item_no ";
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            List<string> paraNames = new List<string>();
            // One parameter per code, numbered by position: [A, B] becomes in
            // (@item_no0,@item_no1). itemNoList must not be null. An empty list gives in (), which
            // SQLite accepts and which matches nothing.
            foreach (string itemNo in itemNoList)
            {
                string paraName = "@item_no" + paraNames.Count;
                paraNames.Add(paraName);
                paras.Add(new SQLiteParameter(paraName, itemNo));
            }
            return dbPosItem.GetData(string.Format(sql, string.Join(",", paraNames)), paras.ToArray());
        }

        /// <summary>
        /// 是否存在促销价
        /// </summary>
        /// <returns></returns>
        public bool HasPlusPrice()
        {
            // True when at least one plus-price row is active at the current local time, for any
            // item.
            string sql = @"select count(1) from t_rm_vip_plus_iteminfo where datetime('now','localtime') between start_date and end_date ";
            return dbPosItem.GetSingle(sql) > 0;
        }
    }
}
