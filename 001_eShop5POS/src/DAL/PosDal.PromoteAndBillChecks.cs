/*
 * Serves the point-of-sale data layer in five ways: it pages top-level item categories, looks up
 * VIP-type discounts by category, loads approved promotion rules that are active today, answers
 * yes/no and single-field questions about a stored bill, and fills insert parameters for sale and
 * payment rows. Category, discount and promotion reads go through dbPosItem. The bill checks query
 * dbPosSale, each through its own SQLiteCommand that is built, executed with ExecuteScalar and
 * then disposed. Bill queries match branches by prefix through LIKE. The parameter builders clear
 * the command first, so one command can be reused row after row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using eShop5POS.MODEL;
using System.Data.SqlClient;
using System.Data.SQLite;
using EVMETOR.MODEL;
using System.Windows.Forms;


namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region 后台基础资料处理相关函数


        /// <summary>
        /// 支持快捷键的商品大分类显示
        /// </summary>
        /// <param name="clsNo">大分类编码</param>
        /// <param name="pageSize">长度</param>
        /// <returns></returns>
        public DataTable GetBigClsPage(string clsNo, int pageSize, bool isNextPage)
        {
            // Finds which two-character category prefixes the current cashier has grants for, and
            // the data_type of each. The cashier number is doubled on single quotes because it is
            // pasted into the SQL text rather than bound as a parameter.
            string grantClsSql = "select substr(data_no,1,2) as item_clsno,data_type from t_sys_oper_data_grant " +
                                            "where oper_id='" + SIString.TryStr(RetailGlobal.CashierNo).Replace("'", "''") + "' group by substr(data_no,1,2),data_type";
            StringBuilder condition = new StringBuilder();
            // A grant filter is built only when OnValidateDataGrant returns true. Otherwise
            // condition stays empty and every displayable category is listed.
            if (OnValidateDataGrant())
            {
                DataTable grantClsTable = dbPosItem.GetData(grantClsSql);
                if (grantClsTable != null && grantClsTable.Rows.Count > 0)
                {
                    // Builds an extra clause such as "and substr(item_clsno,1,2) in ('01','02')".
                    // Each prefix is upper-cased and has its quotes doubled before it is embedded.
                    condition.Append("and substr(item_clsno,1,2) in (");
                    for (int i = 0; i < grantClsTable.Rows.Count; i++)
                    {
                        // The last prefix gets no trailing comma, so the list closes cleanly with
                        // the ")" appended after the loop.
                        if (i == grantClsTable.Rows.Count - 1)
                        {
                            condition.Append("'" + grantClsTable.Rows[i]["item_clsno"].ToString().ToUpper().Replace("'", "''") + "'");
                        }
                        else
                        {
                            condition.Append("'" + grantClsTable.Rows[i]["item_clsno"].ToString().ToUpper().Replace("'", "''") + "',");
                        }
                    }
                    condition.Append(")");
                    // Only the first grant row's data_type is checked. When it is "1", the whole
                    // clause built above is cleared, so no category filter applies at all.
                    if (grantClsTable.Rows[0]["data_type"].ToString() == "1")
                    {//若是删除模式的
                        condition.Remove(0, condition.Length);
                    }
                }
            }
            // Lists only two-character category codes with display_flag '1', optionally filtered
            // by the grant clause. The order by fixes the row order that both paging branches
            // below index into.
            string getRowNumberSql = " select item_clsno,item_clsname from t_bd_item_cls where length(item_clsno) = 2 and display_flag ='1'" + condition.ToString() + " order by length(item_clsno),item_order,item_clsno asc  ";
            DataTable dt = new DataTable();
            int idx = 0;

            // When a category code is given, all rows are loaded so its position can be found. idx
            // stays 0 both when the code matches the first row and when it matches none.
            if (SIString.TryStr(clsNo).Trim() != string.Empty)
            {
                dt = dbPosItem.GetData(getRowNumberSql);

                // No displayable categories means an empty table is returned, whatever the paging
                // direction.
                if (dt.Rows.Count == 0)
                {
                    return dt;
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (SIString.TryStr(dt.Rows[i]["item_clsno"]).Trim() == SIString.TryStr(clsNo).Trim())
                    {
                        idx = i;
                        break;
                    }
                }
            }

            if (isNextPage)
            {
                // An empty code or idx 0 restarts from the first page, fetched with limit
                // pageSize. A code on the first row therefore also returns the first page.
                if (SIString.TryStr(clsNo).Trim() == string.Empty || idx == 0)
                {
                    return dbPosItem.GetData(getRowNumberSql + " limit " + pageSize.ToString());
                }
                DataTable dt1 = dt.Clone();
                // Takes up to pageSize rows after the current one. With idx 3 and pageSize 4, rows
                // 4 to 7 are copied, and fewer if the table ends sooner. The result has the same
                // columns because dt1 is a Clone of dt.
                for (int i = idx + 1; i < idx + 1 + pageSize; i++)
                {
                    if (dt.Rows.Count > i)
                        dt1.ImportRow(dt.Rows[i]);
                }
                return dt1;
            }
            else
            {
                if (SIString.TryStr(clsNo).Trim() == string.Empty || idx == 0)
                {
                    return dbPosItem.GetData(getRowNumberSql + " limit " + pageSize.ToString());
                }
                DataTable dt1 = dt.Clone();
                // Steps back when there are enough rows before the current one. With idx 5 and
                // pageSize 4, the test gives 2 and rows 1 to 4 are copied. With idx 3 and pageSize
                // 4, the test gives 0, the loop starts at -1, and the i >= 0 guard leaves rows 0
                // to 2.
                if (idx + 1 - pageSize >= 0)
                {
                    for (int i = idx - pageSize; i < idx; i++)
                    {
                        if (dt.Rows.Count > i && i >= 0)
                            dt1.ImportRow(dt.Rows[i]);
                    }
                }
                else
                {
                    // Too few rows before the current one, for example idx 2 with pageSize 4,
                    // falls back to the first page.
                    return dbPosItem.GetData(getRowNumberSql + " limit " + pageSize.ToString());
                }
                return dt1;
            }
        }


        public decimal GetVipTypeDctRateByItemClsNo(string vipTypeId, string itemClsNo)
        {
            // Returns the VIP type's discount for the given item category, or 0 when no row exists
            // or the stored value is null.
            decimal result = 0;
            string sql = "select discount from t_rm_vip_type_dis where type_id = @TypeId and item_clsno = @ClsNo";
            object dctRate = null;
            try
            {
                // Both values are bound as parameters. GetObjectSingle yields a single scalar for
                // the matching row.
                dctRate = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@TypeId", vipTypeId), new SQLiteParameter("@ClsNo", itemClsNo));
            }
            catch (SQLiteException ex)
            {
                // A SQLite failure is rethrown as a plain Exception carrying only the message, so
                // callers cannot catch SQLiteException here.
                throw new Exception(ex.Message);
            }
            if (object.Equals(dctRate, null) || object.Equals(dctRate, DBNull.Value))
            {
                result = 0;
            }
            else
            {
                result = SIString.TryDec(dctRate);
            }

            return result;
        }
        #endregion



        /// <summary>
        /// 根据促销单号查询
        /// </summary>
        /// <param name="sheetNO">促销单号</param>
        /// <returns></returns>
        public t_rm_promotion_rule GetPromote(string sheetNO)
        {
            // Selects an approved rule for one sheet number. The date test builds the current UTC
            // date at 00:00:00, converts it to local time with SQLite's 'localtime' modifier, and
            // compares it as text with start_date and end_date.
            string cmdText = @"  select flow_no,sheet_no,branch_no,special_type,clspp_flag,item_clsno,pro_des,
                                discount,limit_amt,limit_qty,give_type
                                from t_rm_promotion_rule
                                where sheet_no = @sheet_no and approve_flag = '1' 
                                and datetime(strftime('%Y-%m-%d 00:00:00', 'now'),'localtime') between start_date and end_date ";
            // Stays null when no approved, in-date rule exists for the sheet, so callers must
            // check for null.
            t_rm_promotion_rule promote = null;
            try
            {
                SQLiteParameter[] param = { new SQLiteParameter("@sheet_no", sheetNO) }; //已允许促销单
                SQLiteDataReader reader = dbPosItem.QueryReader(cmdText, param);
                if (reader.HasRows)
                {
                    // Only the first matching row is read. Any further rows for the same sheet are
                    // ignored.
                    if (reader.Read())//就取1条
                    {
                        promote = new t_rm_promotion_rule();
                        promote.flow_no = SIString.TryDec(reader["flow_no"]);
                        promote.sheet_no = reader["sheet_no"].ToString().Trim();
                        promote.branch_no = reader["branch_no"].ToString().Trim();
                        promote.special_type = reader["special_type"].ToString().Trim();
                        promote.clspp_flag = reader["clspp_flag"].ToString().Trim();
                        promote.item_clsno = reader["item_clsno"].ToString().Trim();
                        promote.pro_des = reader["pro_des"].ToString().Trim();
                        promote.flow_no = SIString.TryDec(reader["flow_no"]);
                        // Numeric columns go through SIString.TryDec. Text columns are converted
                        // with ToString and Trim, which turns a DBNull into an empty string.
                        promote.discount = SIString.TryDec(reader["discount"]);
                        promote.limit_amt = SIString.TryDec(reader["limit_amt"]);
                        promote.limit_qty = SIString.TryDec(reader["limit_qty"]);
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return promote;
        }

        /// <summary>
        /// 获取可用的会员促销单
        /// </summary>
        /// <returns></returns>
        public List<t_rm_promotion_rule> GetPromotes(string branchNo)
        {
            // Same column list and date window as GetPromote, but without a sheet or branch
            // filter. Every approved rule active today is returned.
            string cmdText = @"  select flow_no,sheet_no,branch_no,special_type,clspp_flag,item_clsno,pro_des,
                                discount,limit_amt,limit_qty,give_type
                                from t_rm_promotion_rule
                                where approve_flag = '1' 
                                and datetime(strftime('%Y-%m-%d 00:00:00', 'now'),'localtime') between start_date and end_date";
            // The list is created before the query, so no matching rules gives an empty list
            // rather than null.
            List<t_rm_promotion_rule> promoteLst = new List<t_rm_promotion_rule>();
            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(cmdText);
                if (reader.HasRows)
                {
                    // One rule object is created per row, with the same field mapping as
                    // GetPromote.
                    while (reader.Read())
                    {
                        t_rm_promotion_rule promote = new t_rm_promotion_rule();
                        promote.flow_no = SIString.TryDec(reader["flow_no"]);
                        promote.sheet_no = reader["sheet_no"].ToString().Trim();
                        promote.branch_no = reader["branch_no"].ToString().Trim();
                        promote.special_type = reader["special_type"].ToString().Trim();
                        promote.clspp_flag = reader["clspp_flag"].ToString().Trim();
                        promote.item_clsno = reader["item_clsno"].ToString().Trim();
                        promote.pro_des = reader["pro_des"].ToString().Trim();
                        promote.flow_no = SIString.TryDec(reader["flow_no"]);
                        promote.discount = SIString.TryDec(reader["discount"]);
                        promote.limit_amt = SIString.TryDec(reader["limit_amt"]);
                        promote.limit_qty = SIString.TryDec(reader["limit_qty"]);
                        promoteLst.Add(promote);
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return promoteLst;
        }

        /// <summary>
        /// 判断商品是否在会员购物单中
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool ItemExistsInBill(string branchNo, string flowNo, string itemNo)
        {
            int count;
            // Counts sale-flow rows for one bill and item. Any count above zero means the item is
            // on the bill.
            string sqlCmd = "select count(1) from t_rm_saleflow  where branch_no like @branchNo and flow_no = @flowNo and item_no = @itemNo";
            // branchNo must not be null because of Trim. A trailing % turns the LIKE into a prefix
            // match, so "01" also matches stored branches such as "0105".
            string broNo = branchNo.Trim() + "%";

            // The bill checks run against the dbPosSale connection, not dbPosItem, which serves
            // the item and promotion reads above.
            SQLiteCommand sqlCmdSltView = new SQLiteCommand(sqlCmd, dbPosSale);
            SQLiteParameter[] SqlPara = {new SQLiteParameter("@branchNo", broNo),new SQLiteParameter("@flowNo", flowNo),
                new SQLiteParameter ("@itemNo",itemNo)};

            sqlCmdSltView.Parameters.AddRange(SqlPara);

            object rec = sqlCmdSltView.ExecuteScalar();

            // A null or DBNull scalar counts as zero. Otherwise the value is parsed from its text
            // form.
            if (object.Equals(rec, null) || object.Equals(rec, DBNull.Value))
            {
                count = 0;
            }
            else
            {
                count = int.Parse(rec.ToString());
            }

            SqlPara = null;
            sqlCmdSltView.Dispose();

            return count > 0;
        }

        /// <summary>
        /// 判断商品是否在会员购物单中
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool ExistsBill(string branchNo, string flowNo)
        {
            int count;
            // Looks for payment rows of the bill, skipping sell_way 'B'. The SQLite sale-row
            // builder below treats that same code as gift-certificate pickup.
            string sqlCmd = "select count(1) from t_rm_payflow  where branch_no like @branchNo and flow_no = @flowNo and sell_way!='B' ";
            // Prefix match on branch, as in ItemExistsInBill.
            string broNo = branchNo.Trim() + "%";

            SQLiteCommand sqlCmdSltView = new SQLiteCommand(sqlCmd, dbPosSale);
            SQLiteParameter[] SqlPara = {new SQLiteParameter("@branchNo", broNo),new SQLiteParameter("@flowNo", flowNo)};

            sqlCmdSltView.Parameters.AddRange(SqlPara);

            object rec = sqlCmdSltView.ExecuteScalar();

            if (object.Equals(rec, null) || object.Equals(rec, DBNull.Value))
            {
                count = 0;
            }
            else
            {
                count = int.Parse(rec.ToString());
            }

            SqlPara = null;
            sqlCmdSltView.Dispose();

            return count > 0;
        }


        /// <summary>
        /// 判断退货凭证是否存在
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool ExistsReturnBill(string branchNo, string flowNo)
        {
            int count;
            // Compares the given number with voucher_no, not flow_no. It therefore finds payment
            // rows whose voucher field references that bill number.
            string sqlCmd = "select count(1) from t_rm_payflow  where branch_no like @branchNo and voucher_no = @flowNo";
            string broNo = branchNo.Trim() + "%";

            SQLiteCommand sqlCmdSltView = new SQLiteCommand(sqlCmd, dbPosSale);
            SQLiteParameter[] SqlPara = {new SQLiteParameter("@branchNo", broNo),new SQLiteParameter("@flowNo", flowNo)};

            sqlCmdSltView.Parameters.AddRange(SqlPara);

            object rec = sqlCmdSltView.ExecuteScalar();

            if (object.Equals(rec, null) || object.Equals(rec, DBNull.Value))
            {
                count = 0;
            }
            else
            {
                count = int.Parse(rec.ToString());
            }

            SqlPara = null;
            sqlCmdSltView.Dispose();

            return count > 0;
        }

        /// <summary>
        /// 获取小票上的会员
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public string GetBillVipNo(string branchNo, string flowNo)
        {
            // Reads card_id from one payment row of the bill. A missing row or a null value gives
            // an empty string.
            string sqlCmd = "select card_id from t_rm_payflow  where branch_no like @branchNo and flow_no = @flowNo limit 1";
            string broNo = branchNo.Trim() + "%";
            object rec = null;

            SQLiteCommand sqlCmdSltView = new SQLiteCommand(sqlCmd, dbPosSale);
            SQLiteParameter[] SqlPara = {new SQLiteParameter("@branchNo", broNo),new SQLiteParameter("@flowNo", flowNo)};

            sqlCmdSltView.Parameters.AddRange(SqlPara);

            rec = sqlCmdSltView.ExecuteScalar();

            SqlPara = null;
            sqlCmdSltView.Dispose();

            // Trimmed text is returned so that callers can compare it directly with "".
            if (object.Equals(rec, null) || object.Equals(rec, DBNull.Value))
                return "";
            else
                return rec.ToString().Trim();

        }

        /// <summary>
        /// 获取小票储值卡的卡号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public string GetBillSavCardNo(string branchNo, string flowNo)
        {
            // Only a payment row paid with pay_way 'SAV' qualifies, and its pay_card is returned.
            // A bill without such a payment gives "".
            string sqlCmd = "select pay_card from t_rm_payflow  where branch_no like @branchNo and flow_no = @flowNo and pay_way = 'SAV' limit 1";
            string broNo = branchNo.Trim() + "%";
            object rec = null;

            SQLiteCommand sqlCmdSltView = new SQLiteCommand(sqlCmd, dbPosSale);
            SQLiteParameter[] SqlPara = {new SQLiteParameter("@branchNo", broNo),new SQLiteParameter("@flowNo", flowNo)};

            sqlCmdSltView.Parameters.AddRange(SqlPara);

            rec = sqlCmdSltView.ExecuteScalar();

            SqlPara = null;
            sqlCmdSltView.Dispose();

            if (object.Equals(rec, null) || object.Equals(rec, DBNull.Value))
                return "";
            else
                return rec.ToString().Trim();

        }

        /// <summary>
        /// 获取小票的门店编码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public string GetBillStoreNo(string branchNo, string flowNo)
        {
            // Returns the branch_no actually stored on the bill. The input is only a prefix, so
            // "01" may come back as "0105".
            string sqlCmd = "select branch_no from t_rm_payflow  where branch_no like @branchNo and flow_no = @flowNo limit 1";
            string broNo = branchNo.Trim() + "%";
            object rec = null;

            SQLiteCommand sqlCmdSltView = new SQLiteCommand(sqlCmd, dbPosSale);
            SQLiteParameter[] SqlPara = {new SQLiteParameter("@branchNo", broNo),new SQLiteParameter("@flowNo", flowNo)};

            sqlCmdSltView.Parameters.AddRange(SqlPara);

            rec = sqlCmdSltView.ExecuteScalar();

            SqlPara = null;
            sqlCmdSltView.Dispose();

            if (object.Equals(rec, null) || object.Equals(rec, DBNull.Value))
                return "";
            else
                return rec.ToString().Trim();

        }


        /// <summary>
        /// 提货券是否已使用过
        /// </summary>
        /// <param name="gwqId"></param>
        /// <returns></returns>
        public bool CheckGWQUsed(string branchNo, string gwqId)
        {
            int count;
            // Counts payment rows with pay_way 'SHP' whose card_no equals the given id. Any count
            // above zero means it was already used.
            string sqlCmd = "select count(1) from t_rm_payflow where branch_no like @branch_no  and pay_way = 'SHP' and card_no = @gwqId";

            SQLiteCommand sqlCmdSltView = new SQLiteCommand(sqlCmd, dbPosSale);
            // branchNo is not trimmed here. A null branchNo concatenates to "%" and matches every
            // branch.
            SQLiteParameter[] SqlPara = {
                new SQLiteParameter("@branch_no", branchNo + "%"),
                new SQLiteParameter("@gwqId", gwqId)};

            sqlCmdSltView.Parameters.AddRange(SqlPara);

            object rec = sqlCmdSltView.ExecuteScalar();

            // A null or DBNull scalar counts as zero, as in the other checks.
            if (object.Equals(rec, null) || object.Equals(rec, DBNull.Value))
            {
                count = 0;
            }
            else
            {
                count = int.Parse(rec.ToString());
            }

            SqlPara = null;
            sqlCmdSltView.Dispose();

            return count > 0;
        }





        #region 私有方法
        /// <summary>
        /// Fills a SQL Server command with one sale row's values. AddWithValue infers each
        /// parameter's type from the model property.
        /// </summary>
        private void PrepareCommandForSaleRow(SqlCommand cmd, EVMETOR.MODEL.t_rm_saleflow saleflow)
        {
            // clear
            cmd.Parameters.Clear();

            cmd.Parameters.AddWithValue("@flow_id", saleflow.flow_id);
            cmd.Parameters.AddWithValue("@flow_no", saleflow.flow_no);
            cmd.Parameters.AddWithValue("@branch_no", saleflow.branch_no);
            cmd.Parameters.AddWithValue("@item_no", saleflow.item_no);
            cmd.Parameters.AddWithValue("@sale_qnty", saleflow.sale_qnty);
            cmd.Parameters.AddWithValue("@source_price", saleflow.source_price);
            cmd.Parameters.AddWithValue("@sale_price", saleflow.sale_price);
            cmd.Parameters.AddWithValue("@discount", saleflow.discount);
            cmd.Parameters.AddWithValue("@sale_money", saleflow.sale_money);
            cmd.Parameters.AddWithValue("@sell_way", saleflow.sell_way);
            cmd.Parameters.AddWithValue("@oper_id", saleflow.oper_id);
            cmd.Parameters.AddWithValue("@sale_man", saleflow.sale_man);
            cmd.Parameters.AddWithValue("@sale_rate", saleflow.sale_rate);
            cmd.Parameters.AddWithValue("@oper_date", saleflow.oper_date);
            cmd.Parameters.AddWithValue("@shift_no", saleflow.shift_no);
            cmd.Parameters.AddWithValue("@item_flag", saleflow.item_flag);
            cmd.Parameters.AddWithValue("@spec_flag", saleflow.spec_flag);
            cmd.Parameters.AddWithValue("@pref_amt", saleflow.pref_amt);
            cmd.Parameters.AddWithValue("@vip_price", saleflow.vip_price);
            cmd.Parameters.AddWithValue("@in_price", saleflow.in_price);
            // cost_price is always sent as the string "0.00", whatever the row holds.
            cmd.Parameters.AddWithValue("@cost_price", "0.00");//成本
            cmd.Parameters.AddWithValue("@acc_num", saleflow.acc_num);
            cmd.Parameters.AddWithValue("@dec_rate", saleflow.dec_rate);
            cmd.Parameters.AddWithValue("@card_id", saleflow.card_id);
            cmd.Parameters.AddWithValue("@card_no", saleflow.card_no);
            cmd.Parameters.AddWithValue("@pro_id", saleflow.pro_id);
        }
        /// <summary>
        /// Fills a SQL Server command with one payment row. Several column names differ from the
        /// model's: pay_card gets card_no, card_no gets vip_no, and cashier_no repeats oper_id.
        /// </summary>
        private void PrepareCommandForPayRow(SqlCommand cmd, eShop5POS.MODEL.t_rm_payflow payflow)
        {
            // clear
            cmd.Parameters.Clear();

            cmd.Parameters.AddWithValue("@flow_id", payflow.flow_id);
            cmd.Parameters.AddWithValue("@flow_no", payflow.flow_no);
            cmd.Parameters.AddWithValue("@branch_no", payflow.branch_no);
            cmd.Parameters.AddWithValue("@sell_way", payflow.sell_way);
            cmd.Parameters.AddWithValue("@sale_amount", payflow.sale_amount);
            cmd.Parameters.AddWithValue("@pay_way", payflow.pay_way);
            cmd.Parameters.AddWithValue("@pay_card", payflow.card_no);
            cmd.Parameters.AddWithValue("@coin_no", payflow.coin_no);
            cmd.Parameters.AddWithValue("@coin_rate", payflow.coin_rate);
            cmd.Parameters.AddWithValue("@pay_amount", payflow.pay_amount);
            cmd.Parameters.AddWithValue("@card_id", payflow.card_id);
            cmd.Parameters.AddWithValue("@card_no", payflow.vip_no);
            cmd.Parameters.AddWithValue("@oper_date", payflow.oper_date);
            cmd.Parameters.AddWithValue("@oper_id", payflow.oper_id);
            cmd.Parameters.AddWithValue("@counter_no", payflow.counter_no);
            cmd.Parameters.AddWithValue("@sale_man", payflow.sale_man);
            cmd.Parameters.AddWithValue("@cashier_no", payflow.oper_id);
            cmd.Parameters.AddWithValue("@memo", payflow.memo);
            cmd.Parameters.AddWithValue("@other1", payflow.other1);
            cmd.Parameters.AddWithValue("@voucher_no", payflow.voucher_no);
            cmd.Parameters.AddWithValue("@shift_no", payflow.shift_no);
            // pay_flag is fixed at "1" for every row this builder prepares.
            cmd.Parameters.AddWithValue("@pay_flag", "1");
        }

        /// <summary>
        /// SQLite version of the sale-row builder. Text fields pass through SIString.TryStr and
        /// Trim, and numeric fields through SIString.TryDec, before being bound.
        /// </summary>
        private void PrepareCommandForSaleRow(SQLiteCommand cmd, EVMETOR.MODEL.t_rm_saleflow saleFlow)
        {
            // clear
            cmd.Parameters.Clear();

            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@flow_id", saleFlow.flow_id));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@flow_no", SIString.TryStr(saleFlow.flow_no).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@branch_no", SIString.TryStr(saleFlow.branch_no).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@item_no", SIString.TryStr(saleFlow.item_no).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@sale_qnty", SIString.TryDec(saleFlow.sale_qnty)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@source_price", SIString.TryDec(saleFlow.source_price)));
            // sale_price is rounded to 4 decimals with midpoint away from zero, so 12.34565 is
            // stored as 12.3457.
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@sale_price", SIString.TryDec(Math.Round(saleFlow.sale_price, 4, MidpointRounding.AwayFromZero))));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@discount", SIString.TryDec(saleFlow.discount)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@sale_money", SIString.TryDec(saleFlow.sale_money)));
            // sell_way is a char and is bound as a one-character string.
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@sell_way", saleFlow.sell_way.ToString()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@oper_id", SIString.TryStr(saleFlow.oper_id).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@sale_man", SIString.TryStr(saleFlow.sale_man).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@sale_rate", SIString.TryDec(saleFlow.sale_rate)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@oper_date", saleFlow.oper_date));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@shift_no", SIString.TryStr(saleFlow.shift_no).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@item_flag", SIString.TryStr(saleFlow.item_flag).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@spec_flag", SIString.TryStr(saleFlow.spec_flag).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@pref_amt", SIString.TryDec(saleFlow.pref_amt)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@vip_price", SIString.TryDec(saleFlow.vip_price)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@in_price", SIString.TryDec(saleFlow.in_price)));
            // Unlike the SQL Server builder, cost_price here takes the row's in_price.
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@cost_price", SIString.TryDec(saleFlow.in_price)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@acc_num", SIString.TryDec(saleFlow.acc_num)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@dec_rate", SIString.TryDec(saleFlow.dec_rate)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@card_id", SIString.TryStr(saleFlow.card_id).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@card_no", SIString.TryStr(saleFlow.card_no).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@pro_id", SIString.TryStr(saleFlow.pro_id).Trim()));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@vip_acc", SIString.TryDec(saleFlow.vip_acc)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@item_barcode", SIString.TryStr(saleFlow.item_barcode)));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@produce_date", saleFlow.produce_date));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@valid_date", saleFlow.valid_date));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@giftcert_no", saleFlow.giftcert_no));
            // kz_flag is typed as String. SIString.TryStr is given "1" as its second argument.
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@kz_flag", System.Data.DbType.String) { Value = SIString.TryStr(saleFlow.kz_flag, "1") });
            // update_date is stamped with the local time at the moment the parameters are built,
            // not taken from the row.
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@update_date", System.Data.DbType.DateTime) { Value = DateTime.Now });
            // For sell_way 'B', plan_no comes from spec_sheet_no. Otherwise it comes from the
            // current plan, or is empty when CurPlan is null. When CurPlan is set, its PlanModel
            // must not be null.
            if (saleFlow.sell_way == 'B')// 礼券领取
            {
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@plan_no", saleFlow.spec_sheet_no));
            }
            else
            {
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@plan_no", (saleFlow.CurPlan == null ? string.Empty : saleFlow.CurPlan.PlanModel.plan_no)));
            }
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@memo", SIString.TryStr(saleFlow.memo).Trim()));
            // A null or empty Item_Sn_No is bound as an empty string.
            if (string.IsNullOrEmpty(saleFlow.Item_Sn_No))
            {
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@item_sn", ""));
            }
            else
            {
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@item_sn", saleFlow.Item_Sn_No));
            }
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@giftcert_no", saleFlow.giftcert_no));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@record_no", saleFlow.record_no));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@maf_price_memo", saleFlow.maf_price_memo));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@maf_add_price", saleFlow.maf_add_price));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@suit_flag", saleFlow.suit_flag));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@suit_no", saleFlow.suit_no));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@suit_item_no", saleFlow.suit_item_no));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@parent_flowid", saleFlow.parent_flowid));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@add_price", saleFlow.add_price));
            // The suit fields and parent_flowid are bound as they stand, without the TryStr or
            // TryDec conversion applied to the earlier fields.
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@suit_item_qty", saleFlow.suit_item_qty));
        }
        #endregion


    }


}
