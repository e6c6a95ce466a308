/*
 * Runs the POS item and category lookups against the SQLite store behind dbPosItem and maps the
 * results into model lists or DataTables. Many item queries keep only items whose branch price row
 * for RetailGlobal.BranchNo has sale_flag '0' or '3'. Most queries pass through GetDataGrant
 * before they run. Where a method catches a SQLiteException, it rethrows it as a plain Exception
 * that carries only the message. GetDataItemByZJM (paged), GetItemPage and GetClsPage page the
 * same way: they load the full ordered result, find the row of an anchor key, and slice pageSize
 * rows after it or before it, or they fall back to a first page cut by SQL limit.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using eShop5POS.MODEL;
using System.Data.Common;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {

        #region 商品查询
        //通过助记符查询商品

        public List<t_bd_item_info> GetItemByZJM(string itemRem)
        {
            // Searches for itemRem as a substring of either item_no or item_rem and returns the
            // matches sorted by item_no.
            List<t_bd_item_info> list = new List<t_bd_item_info>();
            t_bd_item_info itemInfo = null;
            // The correlated subquery reads this branch's sale_flag for the item. ifnull turns a
            // missing branch price row into '0', so an item with no row for the branch is still
            // returned, while any flag other than '0' or '3' drops the item.
            string queryString = "select item_no,item_name,sale_price" +
                                        " from t_bd_item_info where (item_no like  @itemRem or item_rem like @itemRem ) and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')";
            // The order by clause is appended to the string that GetDataGrant returns, not to
            // queryString itself.
            string strGrant = GetDataGrant(queryString, "");
            try
            {
                // Both LIKE tests share the one @itemRem parameter, bound as '%' + itemRem + '%'.
                // For example, 'AB' matches an item_rem of 'XAB1'. An empty itemRem becomes '%%'
                // and matches every item with a non-null item_no or item_rem.
                SQLiteDataReader sqlSdReader = dbPosItem.QueryReader(strGrant + " order by item_no asc ",
                                                                                                 new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
                while (sqlSdReader.Read())
                {
                    itemInfo = new t_bd_item_info();
                    itemInfo.item_no = (sqlSdReader["item_no"]).ToString().Trim();           //item_no
                    itemInfo.item_name = (sqlSdReader["item_name"]).ToString().Trim();       //item_name
                    itemInfo.sale_price = SIString.TryDec(sqlSdReader["sale_price"]);
                    list.Add(itemInfo);
                }
                sqlSdReader.Close();
            }
            catch (SQLiteException ex)
            {
                // Callers see a plain Exception, not a SQLiteException, so a catch for
                // SQLiteException further up never fires for these errors.
                throw new Exception(ex.Message);
            }
            return list;
        }
        //通过助记符查询商品

        public List<t_bd_item_info> GetItemByZJMNoLike(string itemRem)
        {
            // Exact match on item_rem only, with no wildcards and no search of item_no. The branch
            // sale_flag filter is the same as in GetItemByZJM. For example, 'ABC' returns only
            // items whose item_rem is exactly 'ABC'.
            List<t_bd_item_info> list = new List<t_bd_item_info>();
            t_bd_item_info itemInfo = null;
            string queryString = "select item_no,item_name,sale_price" +
                                        " from t_bd_item_info where " +
                                        " item_rem = @itemRem and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')";
            string strGrant = GetDataGrant(queryString, "");
            try
            {
                SQLiteDataReader sqlSdReader = dbPosItem.QueryReader(strGrant + "  order by item_no asc ",
                                                                                                  new SQLiteParameter("@itemRem", itemRem));
                while (sqlSdReader.Read())
                {
                    itemInfo = new t_bd_item_info();
                    itemInfo.item_no = (sqlSdReader["item_no"]).ToString().Trim();           //item_no
                    itemInfo.item_name = (sqlSdReader["item_name"]).ToString().Trim();       //item_name
                    itemInfo.sale_price = SIString.TryDec(sqlSdReader["sale_price"]);
                    list.Add(itemInfo);
                }
                sqlSdReader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }
        //通过助记符查询商品

        public int GetItemByZJMCount(string itemRem)
        {
            // Counts the same rows that GetItemByZJMNoLike returns: the same exact item_rem test,
            // the same sale_flag subquery and the same GetDataGrant step.
            string queryItem = "select count(item_no) from t_bd_item_info where item_rem = @itemRem and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')";
            string strGrant = GetDataGrant(queryItem, "");
            Object obj = null;
            int cnt = 0;
            try
            {
                obj = dbPosItem.GetObjectSingle(strGrant, new SQLiteParameter("@itemRem", itemRem));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            // A null or DBNull scalar, for example when no row comes back, returns 0 here, because
            // Convert.ToInt32 throws on DBNull.
            if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
            {
                return 0;
            }
            cnt = Convert.ToInt32(obj);
            return cnt;
        }

        /// <summary>
        /// Count that matches GetItemByZJM: it applies the same substring test on item_no or
        /// item_rem with '%' + itemRem + '%' and the same sale_flag filter.
        /// </summary>
        public int GetDataItemByZJMCount(string itemRem)
        {
            string queryItem = @"select count(item_no) from t_bd_item_info where  (item_no like @itemRem or  item_rem like @itemRem) and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')";
            string strGrant = GetDataGrant(queryItem, "");
            Object obj = null;
            int cnt = 0;
            try
            {
                obj = dbPosItem.GetObjectSingle(strGrant, new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
            {
                return 0;
            }
            cnt = Convert.ToInt32(obj);
            return cnt;
        }

        /// <summary>
        /// 根据助记符查询
        /// </summary>
        /// <param name="itemRem">助记符</param>
        /// <returns></returns>
        public List<t_bd_item_info> GetDataItemByZJM(string itemRem)
        {
            // Unlike GetItemByZJM, this searches only item_rem, and it adds no order by after
            // GetDataGrant.
            List<t_bd_item_info> list = new List<t_bd_item_info>();
            t_bd_item_info itemInfo = null;
            // The left join keeps items that have no plus row. A plus row joins only when the
            // local time from datetime('now','localtime') falls between its start_date and
            // end_date, inclusive.
            string queryString = "select item.item_no,item.item_name,item.sale_price,plus.plus_price from t_bd_item_info item " +
                                       "left join t_rm_vip_plus_iteminfo plus on plus.item_no=item.item_no and datetime('now','localtime') between plus.start_date and plus.end_date" +
                " where item.item_rem like @itemRem " + "and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=item.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')";
            string strGrant = GetDataGrant(queryString, "");
            try
            {
                SQLiteDataReader sqlSdReader = dbPosItem.QueryReader(strGrant, new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
                while (sqlSdReader.Read())
                {
                    itemInfo = new t_bd_item_info();
                    itemInfo.item_no = (sqlSdReader["item_no"]).ToString().Trim();           //item_no
                    itemInfo.item_name = (sqlSdReader["item_name"]).ToString().Trim();       //item_name
                    itemInfo.sale_price = SIString.TryDec(sqlSdReader["sale_price"]);
                    list.Add(itemInfo);
                }
                sqlSdReader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// 联想根据助记符查询
        /// </summary>
        /// <param name="itemRem">助记符</param>
        /// <returns></returns>
        public DataTable GetDataItemByZJM(string itemRem, string itemNo, int pageSize, bool isNextPage)
        {
            // The inner join with t_pc_branch_price drops items that have no price row for this
            // branch, unlike the ifnull subquery in the other lookups. sale_price comes from the
            // branch price row. cls is left-joined, but cls.display_flag<>'0' sits in WHERE, so an
            // item whose class row is missing is excluded too, because NULL <> '0' is not true.
            string queryString = @"select item.item_no,item.item_name,price.sale_price as sale_price 
                            from t_bd_item_info item 
                            inner join t_pc_branch_price price on  price.branch_no='"+RetailGlobal.BranchNo+@"' and item.item_no =price.item_no 
                             LEFT JOIN t_bd_item_cls cls  ON item.item_clsno=cls.item_clsno
                             where (item.item_no like  @itemRem or  item_rem like @itemRem ) and (price.sale_flag='0' or price.sale_flag='3')  AND  cls.display_flag<>'0'  ";            
            string strGrant = GetDataGrant(queryString, "");            
            // ItemOrderType '1' sorts by branch price ascending and '2' sorts descending. Any
            // other value adds no order by, and rows come back in SQLite's own order.
            if (RetailGlobal.ItemOrderType == "1")
            {
                strGrant += " ORDER BY price.sale_price ASC  ";
            }
            else if (RetailGlobal.ItemOrderType == "2")
            {
                strGrant += " ORDER BY price.sale_price desc  ";
            }

            // itemNo is the anchor row. A next page returns up to pageSize rows after it, and a
            // previous page returns rows before it. With no anchor and no next-page request, the
            // first page is cut by SQL limit.
            try
            {
                //第一页根据传过来的条数显示，下面的页数都是一页显示几条
                if (SIString.TryStr(itemNo).Trim() == string.Empty && !isNextPage)
                {
                    // First page: for example, pageSize 12 returns at most 12 rows, straight from
                    // SQL.
                    DataTable dt = dbPosItem.GetData(strGrant + " limit " + pageSize.ToString(), new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
                    
                    return dt;
                }

                //需要的数据
                DataTable dtnew = dbPosItem.GetData(strGrant, new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
                
                // Apart from that first-page case, the whole ordered result is loaded once so the
                // anchor row can be found by its position in memory.
                if (dtnew.Rows.Count == 0)
                {
                    return dtnew;
                }
               
                // rowPosition stays 0 if itemNo is empty, is not in the result, or is the first
                // row. Each of these three cases takes the first-page branch below.
                int rowPosition = 0;
                if (SIString.TryStr(itemNo).Trim() != "")
                {
                    for (int i = 0; i < dtnew.Rows.Count; i++)
                    {
                        // Keys are compared after trimming both sides, and the first matching row
                        // wins.
                        if (SIString.TryStr(dtnew.Rows[i]["item_no"]).Trim() == SIString.TryStr(itemNo).Trim())
                        {
                            rowPosition = i;
                            break;
                        }
                    }
                }
             
                if (isNextPage)
                {
                    if (SIString.TryStr(itemNo).Trim() == string.Empty || rowPosition == 0)
                    {
                        return dbPosItem.GetData(strGrant + " limit " + pageSize.ToString(), new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
                    }
                    // Clone copies only the schema, so ImportRow can add rows of the same shape
                    // without the rest of the data.
                    DataTable newdt = dtnew.Clone();
                    // Next page takes rows rowPosition+1 through rowPosition+pageSize. For
                    // example, anchor 11 with pageSize 12 gives rows 12 to 23. The bound check
                    // stops at the last row, so the final page can be short, and it is empty when
                    // the anchor is the last row.
                    for (int i = rowPosition + 1; i < rowPosition + 1 + pageSize; i++)
                    {
                        if (dtnew.Rows.Count > i)
                        {
                            newdt.ImportRow(dtnew.Rows[i]);
                        }
                    }
                    
                    return newdt;
                }
                else
                {
                    if (SIString.TryStr(itemNo).Trim() == string.Empty || rowPosition == 0)
                    {
                        return dbPosItem.GetData(strGrant + " limit " + pageSize.ToString(), new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
                    }
                    DataTable dt = dtnew.Clone();
                    // A previous page needs rowPosition >= pageSize-1. For example, pageSize 12
                    // with anchor 23 gives rows 11 to 22. Anchor 11 starts at index -1, which the
                    // i >= 0 test skips, so it yields rows 0 to 10, only 11 rows.
                    if (rowPosition + 1 - pageSize >= 0)
                    {
                        for (int i = rowPosition - pageSize; i < rowPosition; i++)
                        {
                            if (dtnew.Rows.Count > i && i >= 0)
                            {
                                dt.ImportRow(dtnew.Rows[i]);
                            }
                        }
                    }
                    else
                    {
                        // With fewer rows before the anchor than that, the first page is returned
                        // instead.
                        return dbPosItem.GetData(strGrant + " limit " + pageSize.ToString(), new SQLiteParameter("@itemRem", "%" + itemRem + "%"));
                    }
                    return dt;
                }
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获取组付信息资料
        /// </summary>
        /// <returns></returns>
        public DataTable GetCombsplit(string itemNo)
        {
            // Lists the components of the combination item itemNo with their item_qty,
            // item_subname and unit_no. The join to t_bd_item_info keeps only components that
            // exist in item info.
            string selectString = "select " +
                                   "t_bd_item_combsplit.item_no,t_bd_item_combsplit.item_qty,item_subname,unit_no " +
                                   "from t_bd_item_combsplit, t_bd_item_info " +
                                   "where (t_bd_item_combsplit.item_no = t_bd_item_info.item_no ) " +
                                   "and ( t_bd_item_combsplit.comb_item_no=@itemNo )";
            // A null itemNo is bound as an empty string. Unlike GetListCombsplit, the key is not
            // upper-cased, and no SQLiteException is rewrapped here.
            return dbPosItem.GetData(selectString, new SQLiteParameter("@itemNo", itemNo ?? string.Empty));
        }


        /// <summary>
        /// 根据组合商品代码查询商品信息
        /// </summary>
        public List<t_bd_item_combsplit> GetListCombsplit(string itemNo)
        {
            // Same component lookup as GetCombsplit, but the results come back as typed objects.
            List<t_bd_item_combsplit> list = new List<t_bd_item_combsplit>();
            t_bd_item_combsplit combInfo = null;
            const string queryString = "select " +
                                       "t_bd_item_combsplit.item_no,t_bd_item_combsplit.item_qty " +
                                       "from t_bd_item_combsplit, t_bd_item_info " +
                                       "where (t_bd_item_combsplit.item_no = t_bd_item_info.item_no ) " +
                                       "and ( t_bd_item_combsplit.comb_item_no= @itemNo )";

            try
            {
                // itemNo must not be null, because ToUpper is called on it before the query. The
                // key is upper-cased, so 'ab12' looks up 'AB12', while comb_item_no on each result
                // keeps the caller's original spelling.
                SQLiteDataReader sqlSdReader = dbPosItem.QueryReader(queryString, new SQLiteParameter("@itemNo", itemNo.ToUpper()));
                while (sqlSdReader.Read())
                {
                    combInfo = new t_bd_item_combsplit();
                    combInfo.comb_item_no = itemNo;
                    combInfo.item_no = sqlSdReader["item_no"].ToString().Trim();            //条码内码
                    combInfo.item_qty = SIString.TryDec(sqlSdReader["item_qty"]);  //商品数量
                    list.Add(combInfo);
                }
                sqlSdReader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }
        /// <summary>
        /// 查询新加组合商品的元素
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public List<t_bd_item_element> GetItemElements(string branch_no, string itemNo)
        {
            // Reads the element rows for one branch and one combination item. Both sides are
            // trimmed, trim() in SQL and Trim() on the parameters, so padded keys still match.
            // Both arguments must be non-null.
            List<t_bd_item_element> list = new List<t_bd_item_element>();
            t_bd_item_element combInfo = null;
            const string queryString = @"SELECT branch_no ,comb_item_no ,item_no ,item_qty ,memo ,relation_px  FROM t_bd_item_element
                              WHERE trim(branch_no)=@branch_no AND trim(comb_item_no)=@comb_item_no";

            try
            {
                SQLiteDataReader sqlSdReader = dbPosItem.QueryReader(queryString, new SQLiteParameter("@branch_no", branch_no.Trim()), new SQLiteParameter("@comb_item_no", itemNo.Trim()));
                while (sqlSdReader.Read())
                {
                    combInfo = new t_bd_item_element();
                    // branch_no and comb_item_no on each result are the caller's untrimmed
                    // arguments, not values read back from the row.
                    combInfo.comb_item_no = itemNo;
                    combInfo.branch_no = branch_no;
                    combInfo.item_no = sqlSdReader["item_no"].ToString().Trim();
                    combInfo.item_qty = SIString.TryDec(sqlSdReader["item_qty"]);
                    combInfo.memo = sqlSdReader["memo"].ToString().Trim();
                    list.Add(combInfo);
                }
                sqlSdReader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }


        public List<t_bd_item_combsplit> GetListCombMaster(string itemNo)
        {
            // Works the opposite way to GetListCombsplit: it finds the combination items that
            // contain itemNo as a component with item_qty > 0, and keeps only combinations whose
            // own t_bd_item_info status is '0' or '1'. Each result carries comb_item_no and the
            // quantity of itemNo inside that combination.
            List<t_bd_item_combsplit> list = new List<t_bd_item_combsplit>();
            t_bd_item_combsplit combInfo = null;
            const string queryString = "select t_bd_item_combsplit.comb_item_no as comb_item_no,       t_bd_item_combsplit.item_qty as item_qty " +
                                       " from t_bd_item_combsplit,t_bd_item_info where 1=1 " +
                                       " and (t_bd_item_combsplit.item_no = @itemNo) and " +
                                       "(t_bd_item_combsplit.item_qty > 0) and " +
                                       "(t_bd_item_combsplit.comb_item_no=t_bd_item_info.item_no ) and " +
                                       "(t_bd_item_info.status='0'or t_bd_item_info.status='1')";

            try
            {
                // The key is upper-cased the same way as in GetListCombsplit, so itemNo must not
                // be null.
                SQLiteDataReader sqlSdReader = dbPosItem.QueryReader(queryString, new SQLiteParameter("@itemNo", itemNo.ToUpper()));
                while (sqlSdReader.Read())
                {
                    combInfo = new t_bd_item_combsplit();
                    combInfo.comb_item_no = sqlSdReader["comb_item_no"].ToString().Trim();
                    combInfo.item_qty = SIString.TryDec(sqlSdReader["item_qty"]);  //商品数量
                    list.Add(combInfo);
                }
                sqlSdReader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// 获取组合商品原本的价格
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetCombItemSourcePrice(string itemNo)
        {
            // Adds up item_qty × sale_price over the components of itemNo whose status is '0' or
            // '1', using the item-level sale_price rather than a branch price. For example,
            // components 2 × 3.50 and 1 × 5.00 give 12.00.
            const string selectString = "select sum(t_bd_item_combsplit.item_qty * t_bd_item_info.sale_price) as price from t_bd_item_combsplit, t_bd_item_info "
                                         + " where (t_bd_item_combsplit.item_no = t_bd_item_info.item_no ) "
                                         + " and (t_bd_item_combsplit.comb_item_no = @itemNo ) and " +
                                       "(t_bd_item_info.status='0'or t_bd_item_info.status='1')";
            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(selectString, new SQLiteParameter("@itemNo", itemNo.ToUpper()));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            // In SQL, sum() over no rows is NULL, so a combination with no qualifying components
            // returns 0.00.
            if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
            {
                return 0.00M;
            }
            return SIString.TryDec(obj);
        }

        #endregion

        /// <summary>
        /// 条码商品信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="limitCount"></param>
        /// <returns></returns>
        public List<t_bd_item_info> GetItemInfoByOne(string condition, int limitCount)
        {
            // condition is a raw SQL fragment placed after "where 1=1", so it must begin with
            // "and". Each row fills a t_bd_item_info with branch-aware prices.
            List<t_bd_item_info> barcodeList = new List<t_bd_item_info>();
            // Only an exact empty string returns early without querying. A whitespace or null
            // condition goes on to the query.
            if (condition == string.Empty) return barcodeList;
            try
            {
                StringBuilder strSql = new StringBuilder();
                // ifnull lets the branch price columns from B override the item defaults in A. For
                // example, a branch sale_price of 9.90 wins over an item price of 10.00, and a
                // null branch value falls back to A's value.
                strSql.Append(@"select A.combine_sta,A.item_brand,A.item_no,A.item_subno,A.item_rem,A.item_name,ifnull(B.sale_price,A.sale_price) as sale_price,ifnull(B.base_price,A.base_price) as base_price,ifnull(B.vip_price,A.vip_price) as vip_price,ifnull(B.price,A.price) as price,item_subname,item_clsno,item_size,main_supcust,unit_no,measure_flag,valid_days,product_area ");

                // For TradeVersions '2', or '7' with IsSizeColorOpen, pro_code5 and pro_code6 are
                // replaced by their code_name from t_bd_base_code, types S5 and S6. The same test
                // at read time has to match, or the reader asks for columns that are not there and
                // throws.
                if (RetailGlobal.TradeVersions == "2" || (RetailGlobal.TradeVersions == "7" && RetailGlobal.IsSizeColorOpen))
                    strSql.Append(@",(select code_name from t_bd_base_code where type_no = 'S5' and ltrim(rtrim(code_id))=A.pro_code5) as pro_code5,  (select code_name from t_bd_base_code where type_no = 'S6'  and ltrim(rtrim(code_id))=A.pro_code6) as pro_code6");

            strSql.Append(@",B.sale_flag,A.purchase_spec ");
            strSql.AppendFormat(" from t_bd_item_info A left join t_pc_branch_price B on B.branch_no='"+RetailGlobal.BranchNo+"' and  A.item_no=B.item_no  ");
            // B is left-joined, but the sale_flag test in WHERE still requires a branch price row
            // with flag '0' or '3', so items without one for this branch are excluded.
            strSql.AppendFormat(" where 1=1 {0}  and (B.sale_flag='0' or B.sale_flag='3') ", condition);
            // Here GetDataGrant gets an empty query and the alias A, and what it returns is
            // appended as more SQL after the WHERE conditions.
            strSql.Append(this.GetDataGrant(string.Empty, "A"));

                // A limitCount of 0 or less means no limit.
                if (limitCount > 0)
                {
                    strSql.Append(" limit " + limitCount.ToString() + " ");
                }

                SQLiteDataReader sqlSdReader = dbPosItem.QueryReader(strSql.ToString());

                while (sqlSdReader.Read())
                {
                    t_bd_item_info item = new t_bd_item_info();
                    item.item_no = (sqlSdReader["item_no"]).ToString().Trim();
                    item.item_subno = (sqlSdReader["item_subno"]).ToString().Trim();
                    item.item_name = (sqlSdReader["item_name"]).ToString().Trim();
                    item.item_rem = (sqlSdReader["item_rem"]).ToString().Trim();
                    item.item_subname = (sqlSdReader["item_subname"]).ToString().Trim();
                    item.item_clsno = (sqlSdReader["item_clsno"]).ToString().Trim();
                    item.item_size = (sqlSdReader["item_size"]).ToString().Trim();
                    item.main_supcust = (sqlSdReader["main_supcust"]).ToString().Trim();
                    item.item_brand = (sqlSdReader["item_brand"]).ToString().Trim();
                    item.unit_no = (sqlSdReader["unit_no"]).ToString().Trim();
                    // Prices round to the number of decimals given by the second character of
                    // PosSalePrcPointF, so that string needs at least two characters with a digit
                    // second. For example, '2' rounds 3.456 to 3.46. Math.Round rounds half to
                    // even by default, so 2.345 becomes 2.34.
                    item.sale_price = Math.Round(SIString.TryDec(sqlSdReader["sale_price"]), Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    item.vip_price = Math.Round(SIString.TryDec(sqlSdReader["vip_price"]), Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    item.base_price = Math.Round(SIString.TryDec(sqlSdReader["base_price"]), Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    item.price = Math.Round(SIString.TryDec(sqlSdReader["price"]), Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    item.measure_flag = (sqlSdReader["measure_flag"]).ToString().Trim();
                    item.sale_flag = SIString.TryStr(sqlSdReader["sale_flag"]).Trim();
                    item.purchase_spec = SIString.TryStr(sqlSdReader["purchase_spec"]).Trim();
                    item.valid_days = SIString.TryDec(sqlSdReader["valid_days"]);
                    item.product_area = SIString.TryStr(sqlSdReader["product_area"]);
                    // Must use the same test as the select above so that the pro_code columns
                    // exist in the reader.
                    if (RetailGlobal.TradeVersions == "2" || (RetailGlobal.TradeVersions == "7" && RetailGlobal.IsSizeColorOpen))
                    {
                        item.pro_code5 = SIString.TryStr(sqlSdReader["pro_code5"]).Trim();
                        item.pro_code6 = SIString.TryStr(sqlSdReader["pro_code6"]).Trim();
                    }

                    item.combine_sta = SIString.TryStr(sqlSdReader["combine_sta"]).Trim();
                    barcodeList.Add(item);
                }

                sqlSdReader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return barcodeList;
        }

        #region 类别查询

        /// <summary>
        /// The 'Hot' key counts through GetPluKeyCount instead. Any other key is a prefix match on
        /// item_clsno, so '01' counts items in '01', '0101' and so on. Single quotes are doubled
        /// before the key is put into the SQL. Items in classes with display_flag '0', or with no
        /// class row, are excluded.
        /// </summary>
        public int GetClsItemCount(string clsNo)
        {
            if (clsNo == "Hot")
            {
                return GetPluKeyCount();
            }
            string quryString = @"select count(1) from t_bd_item_info item
								LEFT JOIN t_bd_item_cls cls  ON item.item_clsno=cls.item_clsno
							  where item.item_clsno like '" + SIString.TryStr(clsNo).Trim().Replace("'", "''") + @"%'  AND  cls.display_flag<>'0' order by item_no asc  ";
            object obj = dbPosItem.GetObjectSingle(quryString);
            return SIString.TryInt(obj);
        }

        public DataTable GetItemPage(string clsNo, string itemNo, int pageSize, bool isNextPage)
        {
            // Default query: items whose class number starts with clsNo and that have a price row
            // for this branch. Placing branch_no and sale_flag in WHERE drops items without a
            // branch price row. After trimming, flags '1' and '2' are excluded, so any other
            // non-null flag passes.
            string quryString = @" select item.item_no as item_no,item.item_name as item_name,item.item_subname as item_subname,price.sale_price as sale_price,plus.plus_price 
                              from  t_bd_item_info item    left join t_pc_branch_price price on    item.item_no =price.item_no 
                             left join t_rm_vip_plus_iteminfo plus on plus.item_no=price.item_no and datetime('now','localtime') between plus.start_date and plus.end_date
                             LEFT JOIN t_bd_item_cls cls  ON item.item_clsno=cls.item_clsno
                             where   item.item_clsno like '" + SIString.TryStr(clsNo).Trim().Replace("'", "''") + "%' and    " +
                           "( ltrim(rtrim(price.sale_flag)) not in ('1','2') )  AND  cls.display_flag<>'0'  and branch_no='"+RetailGlobal.BranchNo+"'";            

            // The 'Hot' and 'ZH' keys below replace this query outright, including what
            // GetDataGrant returned for it.
            quryString = GetDataGrant(quryString, "item");

            if (clsNo == "Hot")
            {
                // 'Hot' lists t_sys_plukey_item entries that have a branch price and takes
                // item_subname from t_bd_item_info. It skips GetDataGrant and the class display
                // filter.
                quryString = @" select item.item_no as item_no,item.item_name as item_name,info.item_subname as item_subname,price.sale_price as sale_price,plus.plus_price 
                              from  t_sys_plukey_item item    left join t_pc_branch_price price on    item.item_no =price.item_no 
                              left join t_rm_vip_plus_iteminfo plus on plus.item_no=price.item_no and datetime('now','localtime') between plus.start_date and plus.end_date
                              left join t_bd_item_info info on info.item_no=item.item_no
                             where " +
                             "   ( ltrim(rtrim(price.sale_flag)) not in ('1','2') ) and price.branch_no='" + RetailGlobal.BranchNo + "'";
            }
            else if (clsNo == "ZH")
            {
                // 'ZH' lists items with combine_sta '3' and branch flag '0' or '3', and passes
                // them through GetDataGrant with an empty alias.
                quryString = @" select item.item_no as item_no,item.item_name as item_name,item.item_subname as item_subname,price.sale_price as sale_price,plus.plus_price 
                            from  t_bd_item_info item    left join t_pc_branch_price price on    item.item_no =price.item_no 
                            left join t_rm_vip_plus_iteminfo plus on plus.item_no=price.item_no and datetime('now','localtime') between plus.start_date and plus.end_date
                            where branch_no='" + RetailGlobal.BranchNo + "' and item.combine_sta='3' and  price.sale_flag in ('0','3')";
                quryString = GetDataGrant(quryString, "");
            }

            // Unlike the paged GetDataItemByZJM, every other ItemOrderType value falls back to
            // ordering by item_no ascending.
            if (RetailGlobal.ItemOrderType == "1")
            {
                quryString += " ORDER BY price.sale_price ASC  ";
            }
            else if (RetailGlobal.ItemOrderType == "2")
            {
                quryString += " ORDER BY price.sale_price desc  ";
            }
            else
            {
                quryString += " order by item_no asc ";
            }

           

            DataTable dt = new DataTable();
            int rowPosition = 0;
            // The full result is loaded only when an anchor itemNo is given. Otherwise dt stays an
            // empty table, and both branches below take the limit query.
            if (SIString.TryStr(itemNo).Trim() != string.Empty)
            {
                dt = dbPosItem.GetData(quryString);

                if (dt.Rows.Count == 0)
                {
                    return dt;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (SIString.TryStr(dt.Rows[i]["item_no"]).Trim() == SIString.TryStr(itemNo).Trim())
                    {
                        rowPosition = i;
                        break;
                    }
                }
            }

            if (isNextPage)
            {
                if (SIString.TryStr(itemNo).Trim() == string.Empty || rowPosition == 0)
                {
                    return dbPosItem.GetData(quryString + " limit " + pageSize.ToString());
                }
                DataTable newDt = dt.Clone();
                // Next page: rows after the anchor. For example, anchor 11 with pageSize 12 gives
                // rows 12 to 23, and the page is cut short at the end of dt.
                for (int i = rowPosition + 1; i < rowPosition + 1 + pageSize; i++)
                {
                    if (dt.Rows.Count > i)
                    {
                        newDt.ImportRow(dt.Rows[i]);
                    }
                }
                return newDt;
            }
            else
            {
                if (SIString.TryStr(itemNo).Trim() == string.Empty || rowPosition == 0)
                {
                    return dbPosItem.GetData(quryString + " limit " + pageSize.ToString());
                }
                DataTable newDt = dt.Clone();
                // Previous page: for example, anchor 23 with pageSize 12 gives rows 11 to 22.
                // Anchors below pageSize-1 get the first page.
                if (rowPosition + 1 - pageSize >= 0)
                {
                    for (int i = rowPosition - pageSize; i < rowPosition; i++)
                    {
                        if (dt.Rows.Count > i && i >= 0)
                        {
                            newDt.ImportRow(dt.Rows[i]);
                        }
                    }
                }
                else
                {
                    return dbPosItem.GetData(quryString + " limit " + pageSize.ToString());
                }
                return newDt;
            }

        }

        public DataTable GetClsPage(string clsBigNo, string clsNo, int pageSize, bool isNextPage)
        {
            // Lists classes with display_flag '1' under the prefix clsBigNo. Shorter class numbers
            // come first, so '01' sorts before '0101', then the order is item_order and then the
            // class number. clsNo is the anchor class, and paging works the same way as in
            // GetItemPage.
            string quryString = @" select item_clsno,item_clsname from t_bd_item_cls where item_clsno like '" + SIString.TryStr(clsBigNo).Trim().Replace("'", "''") + @"%' and display_flag ='1'  order by length(item_clsno),item_order,item_clsno asc ";
            DataTable dt = new DataTable();
            int rowPosition = 0;
            if (SIString.TryStr(clsNo).Trim() != string.Empty)
            {
                dt = dbPosItem.GetData(quryString);

                if (dt.Rows.Count == 0)
                {
                    return dt;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (SIString.TryStr(dt.Rows[i]["item_clsno"]).Trim() == SIString.TryStr(clsNo).Trim())
                    {
                        rowPosition = i;
                        break;
                    }
                }
            }
            if (isNextPage)
            {
                if (SIString.TryStr(clsNo).Trim() == string.Empty || rowPosition == 0)
                {
                    return dbPosItem.GetData(quryString + " limit " + pageSize.ToString());
                }
                DataTable newdt = dt.Clone();
                // Next page: for example, anchor 11 with pageSize 12 gives classes at rows 12 to
                // 23.
                for (int i = rowPosition + 1; i < rowPosition + 1 + pageSize; i++)
                {
                    if (dt.Rows.Count > i)
                    {
                        newdt.ImportRow(dt.Rows[i]);
                      
                    }
                }
                
                return newdt;
            }
            else
            {
                if (SIString.TryStr(clsNo).Trim() == string.Empty || rowPosition == 0)
                {
                    return dbPosItem.GetData(quryString + " limit " + pageSize.ToString());
                }
                DataTable newdt = dt.Clone();
                // Previous page: for example, anchor 23 with pageSize 12 gives rows 11 to 22, and
                // smaller anchors get the first page.
                if (rowPosition + 1 - pageSize >= 0)
                {
                    for (int i = rowPosition - pageSize; i < rowPosition; i++)
                    {
                        if (dt.Rows.Count > i && i >= 0)
                        {
                            newdt.ImportRow(dt.Rows[i]);
                          
                        }
                    }
                }
                else
                {
                    return dbPosItem.GetData(quryString + " limit " + pageSize.ToString());
                }

                return newdt;
                
            }
        }

        public DataTable GetAllCls(string search)
        {
            // One parameter matches the class number or the class name as a substring. There is no
            // display_flag filter, so classes with any flag are returned. An empty search matches
            // every class with a non-null number or name.
            string sql = @" select item_clsno,item_clsname from t_bd_item_cls where item_clsno like @search or item_clsname like @search  order by item_clsno asc  ";
            return dbPosItem.GetData(sql, new SQLiteParameter("@search", "%" + search + "%"));
        }
        #endregion

    }
}
