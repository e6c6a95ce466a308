/*
 * Provides the POS data access for function-key visibility settings, member lookups, member-day
 * class discounts, hung bills and operator log records, each method issuing SQLite commands
 * through the shared connections dbPosItem, dbPosSale and dbPosSaleLog. Function keys and member
 * data are read and written through dbPosItem. A hung bill is a header row in t_rm_hungbill plus
 * line rows in t_rm_hungflow, both keyed by flow_no. InsertHungBill writes the lines and the
 * header in one transaction, GetHungBills lists the headers, GetHungBillSaleRow rebuilds the lines
 * of one flow_no, and DelHungBill removes the header and lines together. Log records go to
 * dbPosSaleLog or dbPosSale, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Data.OleDb;

using System.Data.SQLite;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 收银机公共数据部分常规处理
    /// </summary>
    public partial class PosDal : DalBase
    {
        #region 流水功能

        
    

        /// <summary>
        /// 取其它功能流水键信息
        /// </summary>
        /// <param name="isNew">日常消费传false报表查询传true</param>
        /// <returns></returns>
        public DataTable GetOtherFuncKeyIsShow(bool isNew)
        {
            string sql;
            DataTable temp;
            try
            {
                // isNew picks the flow_id window of t_rm_function_diy whose func_name values are
                // excluded: 30 to 60 inclusive for report queries, below 30 for daily use. A name
                // such as one with flow_id 45 is hidden only from the isNew result. The five fixed
                // names in the second NOT IN are always excluded, and only rows with is_show = '1'
                // are returned.
                if (isNew)
                {
                    // The where clause is passed as argument {0} and spliced into the subquery, so
                    // only the range text differs between the two branches.
                    sql = string.Format("select * from t_rm_function_other where is_show = '1' and fun_name not in (select func_name from t_rm_function_diy {0} ) and fun_name not in ('计次充值','计次消费','自助收银','接待','接待记录') ", "where  cast(flow_id as int) >=30 and  cast(flow_id as int) <= 60");
                    temp = dbPosItem.GetData(sql);
                    return temp;
                }
                else
                {
                    sql = string.Format("select * from t_rm_function_other where is_show = '1' and fun_name not in (select func_name from t_rm_function_diy {0} ) and fun_name not in ('计次充值','计次消费','自助收银','接待','接待记录') ", "where  cast(flow_id as int) < 30 ");
                    temp = dbPosItem.GetData(sql);
                    return temp;
                }
            }
            catch (Exception)
            {
                // If the ranged query throws, for example when cast(flow_id as int) is rejected,
                // it retries without the flow_id filter. Then every func_name in t_rm_function_diy
                // is excluded, and both isNew values run the same query. An exception from this
                // retry is not caught and reaches the caller.
                if (isNew)
                {
                    sql = "select * from t_rm_function_other where is_show = '1' and fun_name not in (select func_name from t_rm_function_diy) and fun_name not in ('计次充值','计次消费','自助收银','接待','接待记录') ";
                    temp = dbPosItem.GetData(sql);
                    return temp;
                }
                else
                {
                    sql = "select * from t_rm_function_other where is_show = '1' and fun_name not in (select func_name from t_rm_function_diy) and fun_name not in ('计次充值','计次消费','自助收银','接待','接待记录') ";
                    temp = dbPosItem.GetData(sql);
                    return temp;
                }

            }

        }

        /// <summary>
        /// 取其它功能流水键信息
        /// </summary>
        public DataTable GetOtherFuncKeyNotShow()
        {
            // Returns the hidden keys, is_show = '0', with the same exclusions as the fallback in
            // GetOtherFuncKeyIsShow: every diy func_name and the five fixed names.
            string sql = "select * from t_rm_function_other where is_show = '0' and fun_name not in (select func_name from t_rm_function_diy) and fun_name not in ('计次充值','计次消费','自助收银','接待','接待记录') ";
            return dbPosItem.GetData(sql);
        }

        /// <summary>
        /// 手动设置流水键显示或隐藏
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool SetOtherFuncKey(DataTable dt)
        {
            try
            {
                // Each row of dt needs fun_name and is_show columns, and also row_no when the
                // table is empty. Rows are written one at a time without a transaction, so rows
                // handled before a failing row stay written.
                foreach (DataRow row in dt.Rows)
                {
                    // Single quotes are doubled so the name can sit inside a SQL string literal.
                    // The trailing % makes this a prefix match, so the name "A" also finds "AB".
                    string a = string.Format("select * from t_rm_function_other where fun_name like '{0}%'", row["fun_name"].ToString().Replace("'", "''"));
                    bool flag = dbPosItem.IsExist(a);
                    if (flag)
                    {
                        // The update uses the same prefix match, so every stored key whose name
                        // starts with the given fun_name gets the new is_show value.
                        string sql = string.Format("UPDATE t_rm_function_other SET is_show = '{0}' WHERE fun_name like '{1}%' ",
                        row["is_show"].ToString().Replace("'", "''"), row["fun_name"].ToString().Replace("'", "''"));
                        dbPosItem.ExecuteSql(sql);
                    }
                    else
                    {
                        // Keeps the caller's row_no only when t_rm_function_other is empty.
                        // Otherwise the new key is placed after the row that sorts first by row_no
                        // descending: a top row_no of 17 gives 18.
                        string row_no = row["row_no"].ToString();
                        string sql1 = "select * from t_rm_function_other order by row_no desc";
                        DataTable dt_row_no = dbPosItem.GetData(sql1);
                        if (dt_row_no.Rows.Count > 0)
                        {
                            // Convert.ToInt32 throws if the top row_no is not a number. The catch
                            // then turns that into a false result for the whole call.
                            int topRowNo = Convert.ToInt32(dt_row_no.Rows[0]["row_no"].ToString());
                            row_no = (topRowNo + 1).ToString();
                        }

                        // The insert uses bound parameters, so the raw unescaped fun_name and
                        // is_show values are stored as given.
                        string strSqlInsert = @" insert into t_rm_function_other(row_no,fun_name,is_show )
                               values (@row_no,@fun_name,@is_show) ";
                        dbPosItem.ExecuteSql(strSqlInsert, new SQLiteParameter("@row_no", row_no),
                             new SQLiteParameter("@fun_name", row["fun_name"].ToString()),
                             new SQLiteParameter("@is_show", row["is_show"].ToString()));
                    }

                }
            }
            catch (Exception ex)
            {

                // Any failure, including a missing column in dt, is reported only as false; the
                // exception itself is dropped.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 把json格式的流水键设置成默认的
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool SetOtherFuncKeyDefault(DataTable dt)
        {
            try
            {
                // Unlike SetOtherFuncKey, this only adds keys that are missing. A key whose name
                // prefix already exists keeps its stored is_show, so running it again with the
                // same dt changes nothing.
                foreach (DataRow row in dt.Rows)
                {
                    string a = string.Format("select * from t_rm_function_other where fun_name like '{0}%'", row["fun_name"].ToString().Replace("'", "''"));
                    bool flag = dbPosItem.IsExist(a);
                    if (!flag)
                    {
                        // Picks row_no the same way as SetOtherFuncKey: the caller's value when
                        // the table is empty, otherwise the top row_no + 1.
                        string row_no = row["row_no"].ToString();
                        string sql1 = "select * from t_rm_function_other order by row_no desc";
                        DataTable dt_row_no = dbPosItem.GetData(sql1);
                        if (dt_row_no.Rows.Count > 0)
                        {
                            int topRowNo = Convert.ToInt32(dt_row_no.Rows[0]["row_no"].ToString());
                            row_no = (topRowNo + 1).ToString();
                        }

                        string strSqlInsert = @" insert into t_rm_function_other(row_no,fun_name,is_show )
                               values (@row_no,@fun_name,@is_show) ";
                        dbPosItem.ExecuteSql(strSqlInsert, new SQLiteParameter("@row_no", row_no),
                             new SQLiteParameter("@fun_name", row["fun_name"].ToString()),
                             new SQLiteParameter("@is_show", row["is_show"].ToString()));
                    }

                }
            }
            catch (Exception ex)
            {

                return false;
            }

            return true;
        }


        /// <summary>
        /// 通过卡号查询会员是否存在
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public int CheckVipExistByCardNo(string cardNo)
        {
            // Returns the number of member rows with this exact card_id: 0 means not found, and
            // above 1 means duplicates. A null result from GetObjectSingle is mapped to 0.
            Object obj = null;
            string strSql = "SELECT count(card_id) FROM t_rm_vip_info WHERE card_id = @card_id";
            try
            {
                obj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@card_id", cardNo));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 通过其他信息查询会员是否存在
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public int CheckVipExistByOther(string strInput)
        {
            Object obj = null;
            // A single @info value is compared against three columns, so input matching a phone,
            // mobile or ID number counts. One member matching on two columns is still counted
            // once.
            string strSql = "SELECT count(card_id) FROM t_rm_vip_info WHERE vip_tel = @info OR social_id = @info OR mobile = @info";
            try
            {
                obj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@info", strInput));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 通过其他信息查询会员卡号
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public string GetVipIDByOther(string strInput)
        {
            Object obj = null;
            // Uses the same three-column match as CheckVipExistByOther but returns a card_id. When
            // several members match, the result is whatever single value GetObjectSingle returns
            // for that query, so callers can use CheckVipExistByOther first to tell whether the
            // match is unique.
            string strSql = "SELECT card_id FROM t_rm_vip_info WHERE vip_tel = @info OR social_id = @info OR mobile = @info";
            try
            {
                obj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@info", strInput));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (obj == null)
            {
                // Null from GetObjectSingle is reported as an empty string, so callers test for ""
                // rather than null.
                return "";
            }
            else
            {
                return obj.ToString().Trim();
            }
        }

        /// <summary>
        /// 通过其他信息查询会员列表
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public List<t_rm_vip_info> GetVipListByOther(string strInput)
        {
            List<t_rm_vip_info> listVip = new List<t_rm_vip_info>();

            // The inner join with t_rm_vip_type on card_type = type_id supplies type_name. A
            // member whose card_type has no matching type row is left out of the list even if a
            // column matches @info.
            string strSql = "SELECT a.card_id, a.vip_name, a.card_type, b.type_name, a.vip_tel, a.mobile, a.social_id ";
            strSql += "FROM t_rm_vip_info a, t_rm_vip_type b WHERE a.card_type = b.type_id AND (a.vip_tel = @info OR a.social_id = @info OR a.mobile = @info)";

            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql, new SQLiteParameter("@info", strInput));
                // Every text field is trimmed, so padded values from fixed-width columns compare
                // cleanly to user input. An empty list means no match.
                while (dr.Read())
                {
                    listVip.Add(new t_rm_vip_info
                    {
                        card_id = dr["card_id"].ToString().Trim(),
                        vip_name = dr["vip_name"].ToString().Trim(),
                        card_type = dr["card_type"].ToString().Trim(),
                        type_name = dr["type_name"].ToString().Trim(),
                        social_id = dr["social_id"].ToString().Trim(),
                        vip_tel = dr["vip_tel"].ToString().Trim(),
                        mobile = dr["mobile"].ToString().Trim()
                    });
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return listVip;
        }

        /// <summary>
        /// 取得会员日小分类折扣
        /// </summary>
        /// <returns></returns>
        public List<t_rm_vipday_itemcls> GetVipDayClsDiscount()
        {
            List<t_rm_vipday_itemcls> listVipDay = new List<t_rm_vipday_itemcls>();
            string strSql = "SELECT * FROM t_rm_vipday_itemcls ";
            IDataReader dr = null;
            try
            {
                // Only SQLiteException is rewrapped, into a plain Exception carrying just the
                // message. Other exceptions from opening the reader propagate unchanged.
                dr = dbPosItem.QueryReader(strSql);
            }
            catch (SQLiteException se)
            {

                throw new Exception(se.Message);

            }

            while (dr.Read())
            {
                t_rm_vipday_itemcls model = new t_rm_vipday_itemcls();
                model.item_clsno = dr["item_clsno"].ToString().Trim();
                // A blank or NULL discount (DBNull.ToString() is "") is stored as 1. A value such
                // as "0.9" is parsed with Convert.ToDecimal, which throws on non-numeric text.
                if (dr["discount"].ToString().Trim() != "")
                {
                    model.discount = Convert.ToDecimal(dr["discount"].ToString().Trim());
                }
                else
                {
                    model.discount = 1;
                }
                listVipDay.Add(model);
            }
            dr.Close();
            return listVipDay;
        }

        /// <summary>
        /// 取得挂单最大流水单号
        /// </summary>
        /// <returns></returns>
        public string GetMaxHungBillFlow()
        {
            Object obj = null;
            // Runs directly on the dbPosSale connection. On an empty table MAX returns NULL,
            // ExecuteScalar gives DBNull.Value, and its ToString() is "", so callers get "" either
            // way.
            string strSql = "SELECT MAX(flow_no) FROM t_rm_hungbill";


            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                obj = cmd.ExecuteScalar();

                if (obj == null)
                {
                    return "";
                }
                else
                {
                    return obj.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// 检查挂单流水是否存在
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int CheckHungBill(string flowNo)
        {
            Object obj = null;
            // Returns how many header rows carry this flow_no, usually 0 or 1, and is typically
            // used to check whether a number is already taken before InsertHungBill.
            string strSql = "SELECT Count(flow_no) FROM t_rm_hungbill WHERE flow_no = @flow_no";

            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo));
            try
            {
                obj = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        ///  检查  operid 是否存在 distinct(flow_no) 个会员 购物流水重复
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public int CheckOperIdHungFlow(string operId)
        {
            Object obj = null;
            // Counts the different hung bills an operator has lines in. For example, 5 lines for
            // oper_id "01" spread over flow_no 3 and 4 give 2.
            string strSql = "SELECT Count(distinct(flow_no)) FROM t_rm_hungflow WHERE oper_id = @operId";

            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.Add(new SQLiteParameter("@operId", operId));
            try
            {
                obj = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 添加一个挂单
        /// </summary>
        /// <param name="saleFlow"></param>
        /// <param name="hungbillInfo"></param>
        /// <returns></returns>
        public int InsertHungBill(List<t_rm_saleflow> saleFlow, t_rm_hungbill hungbillInfo)
        {
            int rowEffect = 0;

            string strSql = "INSERT INTO t_rm_hungbill( flow_no, counter_no, sale_man, vip_mode, vip_cardid, vip_saleway, vip_discount,iskz) ";
            strSql += "VALUES(@flow_no, @counter_no, @sale_man, @vip_mode, @vip_cardid, @vip_saleway, @vip_discount,@iskz) ";

            // The transaction covers every line insert and the header insert. Nothing is committed
            // until all have run, and any exception rolls back the lot before rethrowing.
            SQLiteTransaction tran = dbPosSale.BeginTransaction();
            try
            {
                // Each line's INSERT is built by BuildCommandForTempSaleRow with
                // SaleBillType.HunBill and enlisted in the transaction before it runs. Lines are
                // written before the header.
                foreach (t_rm_saleflow rowInfo in saleFlow)
                {
                    SQLiteCommand command = BuildCommandForTempSaleRow(rowInfo, SaleBillType.HunBill);
                    command.Transaction = tran;
                    // rowEffect sums the affected rows of every statement. For 3 sale lines plus
                    // the header, a full success returns 4.
                    rowEffect += command.ExecuteNonQuery();
                }
                {
                    // The header row carries the member and discount state of the bill (vip_mode,
                    // vip_cardid, vip_saleway, vip_discount) together with iskz. This lets
                    // GetHungBills restore that state without touching the lines.
                    SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale, tran);
                    cmd.Parameters.Add(new SQLiteParameter("@flow_no", hungbillInfo.Flow_no));
                    cmd.Parameters.Add(new SQLiteParameter("@counter_no", hungbillInfo.Counter_no));
                    cmd.Parameters.Add(new SQLiteParameter("@sale_man", hungbillInfo.Sale_man));
                    cmd.Parameters.Add(new SQLiteParameter("@vip_mode", hungbillInfo.Vip_mode));
                    cmd.Parameters.Add(new SQLiteParameter("@vip_cardid", hungbillInfo.Vip_cardid));
                    cmd.Parameters.Add(new SQLiteParameter("@vip_saleway", hungbillInfo.Vip_saleway));
                    cmd.Parameters.Add(new SQLiteParameter("@vip_discount", hungbillInfo.Vip_discount));
                    cmd.Parameters.Add(new SQLiteParameter("@iskz", hungbillInfo.IsKz));
                    rowEffect += cmd.ExecuteNonQuery();

                    // Commit sits inside the try, so a failing commit is also rolled back and
                    // rethrown.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw ex;
            }

            return rowEffect;
        }

        /// <summary>
        /// 取得挂单列表
        /// </summary>
        /// <returns></returns>
        public List<t_rm_hungbill> GetHungBills()
        {
            List<t_rm_hungbill> listBill = new List<t_rm_hungbill>();
            // Returns every hung bill header, with no filter by counter or operator, in the order
            // SQLite yields them.
            string strSql = "SELECT * FROM t_rm_hungbill";
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    t_rm_hungbill model = new t_rm_hungbill
                    {
                        Flow_no = dr["flow_no"].ToString().Trim(),
                        Counter_no = dr["counter_no"].ToString().Trim(),
                        Sale_man = dr["sale_man"].ToString().Trim(),
                        Vip_mode = dr["vip_mode"].ToString().Trim(),
                        Vip_cardid = dr["vip_cardid"].ToString().Trim(),
                        Vip_saleway = dr["vip_saleway"].ToString().Trim(),
                        Vip_discount = Convert.ToDecimal(dr["vip_discount"]),
                        IsKz = dr["iskz"].ToString().Trim()
                    };
                    listBill.Add(model);
                }
                dr.Close();
            }
            catch (SQLiteException se)
            {

                throw new Exception(se.Message);

            }

            return listBill;
        }

        /// <summary>
        /// 取得挂单流水账
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetHungBillSaleRow(string strFlowNo)
        {
            // ORDER BY flow_id restores the lines in the order they were entered for this flow_no.
            // An unknown flow_no yields an empty list.
            string strSql = "SELECT * FROM t_rm_hungflow WHERE flow_no = @flow_no ORDER BY flow_id ASC";
            List<t_rm_saleflow> listSaleFlow = new List<t_rm_saleflow>();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", strFlowNo));
                SQLiteDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    t_rm_saleflow info = new t_rm_saleflow();
                    info.flow_id = Convert.ToInt32(dr["flow_id"]);
                    info.flow_no = dr["flow_no"].ToString().Trim();
                    info.branch_no = dr["branch_no"].ToString().Trim();
                    info.item_no = dr["item_no"].ToString().Trim();
                    info.item_subname = dr["item_subname"].ToString().Trim();
                    info.source_price = Convert.ToDecimal(dr["source_price"]);
                    info.sale_price = Convert.ToDecimal(dr["sale_price"]);
                    info.sale_qnty = Convert.ToDecimal(dr["sale_qnty"]);
                    info.sale_money = Convert.ToDecimal(dr["sale_money"]);
                    // source_money is not read back but recomputed: source_price 2.50 × sale_qnty
                    // 3 gives 7.50.
                    info.source_money = info.source_price * info.sale_qnty;
                    // Convert.ToChar needs sell_way to be a one-character string and throws on
                    // longer or empty text.
                    info.sell_way = Convert.ToChar(dr["sell_way"]);
                    info.oper_id = dr["oper_id"].ToString().Trim();
                    info.sale_man = dr["sale_man"].ToString().Trim();
                    info.counter_no = dr["counter_no"].ToString().Trim();
                    info.shift_no = dr["shift_no"].ToString().Trim();
                    info.spec_flag = dr["spec_flag"].ToString().Trim();
                    info.pref_amt = Convert.ToDecimal(dr["pref_amt"]);
                    info.in_price = Convert.ToDecimal(dr["in_price"]);
                    info.posid = dr["posid"].ToString().Trim();
                    info.item_name = dr["item_name"].ToString().Trim();
                    info.item_flag = dr["item_flag"].ToString().Trim();
                    info.measure_type = dr["measure_type"].ToString();
                    info.combine_sta = dr["combine_sta"].ToString();
                    info.item_subno = dr["item_subno"].ToString().Trim();
                    info.item_clsno = dr["item_clsno"].ToString().Trim();
                    info.item_brand = dr["item_brand"].ToString().Trim();
                    info.item_status = dr["item_status"].ToString().Trim();
                    info.item_stock = dr["item_stock"].ToString();
                    info.vip_price = Convert.ToDecimal(dr["vip_price"]);
                    info.allowDiscount = dr["allowdiscount"].ToString();
                    info.allowChgPrice = dr["allowchgprice"].ToString();
                    info.pro_flag = dr["pro_flag"].ToString();
                    info.dec_acc = Convert.ToDecimal(dr["dec_acc"]);
                    info.IsGive = dr["en_gift"].ToString();
                    // A non-empty plan_no rebuilds a minimal promotion plan holding only the plan
                    // number. Its has_spe_price is taken from the line's stored sale_price, so the
                    // promotional price survives the round trip.
                    if (!string.IsNullOrEmpty(dr["plan_no"].ToString()))
                    {
                        t_rm_plan_master_extend planMaster = new t_rm_plan_master_extend();
                        t_rm_plan_master planMaster1 = new t_rm_plan_master(); ;
                        planMaster1.plan_no = dr["plan_no"].ToString().Trim();
                        planMaster.PlanModel = planMaster1;
                        planMaster.has_spe_price = Convert.ToDecimal(dr["sale_price"]);
                        info.CurPlan = planMaster;
                    }
                    // last_item_name is derived through RetailGlobal.Bll.ItemNameFormat from
                    // item_no and item_name, not read from the table.
                    info.last_item_name = RetailGlobal.Bll.ItemNameFormat(info.item_no, info.item_name);
                    info.stock_type = dr["stock_type"].ToString();
                    info.item_barcode = dr["item_barcode"].ToString();
                    // The SIString helpers read the columns memo, maf_*, suit_*, parent_flowid and
                    // add_price, keeping the rebuilt suit/parent line links and extra-price fields
                    // on the line.
                    info.memo = SIString.TryStr( dr["memo"]);
                    info.maf_add_price = SIString.TryDec( dr["maf_add_price"]);
                    info.maf_price_memo = SIString.TryStr( dr["maf_price_memo"]);
                    info.suit_flag = SIString.TryStr( dr["suit_flag"]);
                    info.suit_no = SIString.TryInt( dr["suit_no"]);
                    info.suit_item_no = SIString.TryStr(dr["suit_item_no"]);
                    info.suit_item_qty = SIString.TryDec(dr["suit_item_qty"]);
                    info.parent_flowid = SIString.TryInt(dr["parent_flowid"]);
                    info.add_price = SIString.TryDec(dr["add_price"]);
                    // Production and expiry dates are read only when stock_type is "P".
                    // Convert.ToDateTime then requires both columns to hold a date and throws on
                    // NULL.
                    if (info.stock_type == "P")
                    {
                        info.produce_date = Convert.ToDateTime(dr["produce_date"]);
                        info.valid_date = Convert.ToDateTime(dr["valid_date"]);
                    }
                    // A blank barcodetype becomes "0". Enum.Parse accepts numeric text, so "0"
                    // maps to the EnumBarcodeType member with value 0, and "2" to value 2. Text
                    // that names no member throws.
                    string strBarcodeType = dr["barcodetype"].ToString().Trim() == "" ? "0" : dr["barcodetype"].ToString().Trim();
                    info.BarcodeType = (EnumBarcodeType)(Enum.Parse(typeof(EnumBarcodeType), strBarcodeType));
                    listSaleFlow.Add(info);
                }
                dr.Close();
            }
            catch (SQLiteException se)
            {

                // As in GetHungBills, only SQLiteException is rewrapped with its message.
                // Conversion errors from the lines above propagate as they are.
                throw new Exception(se.Message);

            }

            return listSaleFlow;
        }

        /// <summary>
        /// 删除挂单数据
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int DelHungBill(string flowNo)
        {
            int result = 0;

            // Both deletes use the same flow_no, so the header and its lines go together. No other
            // hung bill is touched.
            string sql1 = "DELETE FROM t_rm_hungbill WHERE flow_no = @flow_no";
            string sql2 = "DELETE FROM t_rm_hungflow WHERE flow_no = @flow_no";


            SQLiteTransaction tran = dbPosSale.BeginTransaction();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql1, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo));
                // result adds both counts. A bill with 4 lines returns 1 + 4 = 5, and an unknown
                // flow_no returns 0 without error.
                result = cmd.ExecuteNonQuery();

                cmd = new SQLiteCommand(sql2, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo));
                result += cmd.ExecuteNonQuery();

                // The transaction is committed after both deletes. Any exception triggers Rollback
                // and is rethrown to the caller.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw ex;
            }



            return result;
        }

        /// <summary>
        /// 添加pos机操作日志
        /// </summary>
        /// <param name="retailLog"></param>
        /// <returns></returns>
        public int AddRetailLog(t_rm_operator_log retailLog)
        {
            #region 执行操作
            // Writes through dbPosSaleLog.ExecuteSql, while AddRetailLogOther writes the same
            // table on the dbPosSale connection. Each @name in the VALUES list must match one of
            // the 12 parameters built below.
            string strSql = "INSERT INTO t_rm_operator_log (oper_type, oper_date, cashier_no, money, memo, shift, process, sheet_no, item_no, price,branch_no,cash_no) VALUES (@oper_type, @oper_date, @cashier_no, @money, @memo, @shift, @process, @sheet_no, @item_no, @price,@branch_no,@cash_no) ";

            try
            {
                SQLiteParameter[] sqlParam = new SQLiteParameter[12]{
                        new SQLiteParameter("@oper_type", retailLog.Oper_type),
                        new SQLiteParameter("@oper_date", retailLog.Oper_date),
                        new SQLiteParameter("@cashier_no", retailLog.Cashier_no),
                        new SQLiteParameter("@money", retailLog.Money),
                        new SQLiteParameter("@memo", retailLog.Memo),
                        new SQLiteParameter("@shift", retailLog.Shift),
                        new SQLiteParameter("@process", retailLog.Process),
                        new SQLiteParameter("@sheet_no", retailLog.Sheet_no),
                        new SQLiteParameter("@item_no", retailLog.Item_no),
                        new SQLiteParameter("@price", retailLog.Price),
                        new SQLiteParameter("@branch_no", retailLog.Branch_No),
                    new SQLiteParameter("@cash_no", retailLog.Cash_no)
                    };

                // Returns ExecuteSql's result, normally the number of rows inserted.
                return dbPosSaleLog.ExecuteSql(strSql, sqlParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            #endregion
        }

        /// <summary>
        /// 添加pos机操作日志(其他功能)
        /// </summary>
        /// <param name="retailLog"></param>
        /// <returns></returns>
        public int AddRetailLogOther(t_rm_operator_log retailLog)
        {
            #region 执行操作
            // Adds card_no as a 13th column to the same insert as AddRetailLog, for log entries
            // tied to a card.
            string strSql = "INSERT INTO t_rm_operator_log (oper_type, oper_date, cashier_no, money, memo, shift, process, sheet_no, item_no, price,branch_no,cash_no,card_no) VALUES (@oper_type, @oper_date, @cashier_no, @money, @memo, @shift, @process, @sheet_no, @item_no, @price,@branch_no,@cash_no,@card_no) ";

            try
            {
                // The command runs directly on dbPosSale with no transaction, so the row is
                // written as soon as ExecuteNonQuery returns.
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteParameter param1 = cmd.CreateParameter();
                param1.ParameterName = "@oper_type";
                param1.Value = retailLog.Oper_type;
                SQLiteParameter param2 = cmd.CreateParameter();
                param2.ParameterName = "@oper_date";
                param2.Value = retailLog.Oper_date;
                SQLiteParameter param3 = cmd.CreateParameter();
                param3.ParameterName = "@cashier_no";
                param3.Value = retailLog.Cashier_no;
                SQLiteParameter param4 = cmd.CreateParameter();
                param4.ParameterName = "@money";
                param4.Value = retailLog.Money;
                SQLiteParameter param5 = cmd.CreateParameter();
                param5.ParameterName = "@memo";
                param5.Value = retailLog.Memo;
                SQLiteParameter param6 = cmd.CreateParameter();
                param6.ParameterName = "@shift";
                param6.Value = retailLog.Shift;
                SQLiteParameter param7 = cmd.CreateParameter();
                param7.ParameterName = "@process";
                param7.Value = retailLog.Process;
                SQLiteParameter param8 = cmd.CreateParameter();
                param8.ParameterName = "@sheet_no";
                param8.Value = retailLog.Sheet_no;
                SQLiteParameter param9 = cmd.CreateParameter();
                param9.ParameterName = "@item_no";
                param9.Value = retailLog.Item_no;
                SQLiteParameter param10 = cmd.CreateParameter();
                param10.ParameterName = "@price";
                param10.Value = retailLog.Price;
                SQLiteParameter param11 = cmd.CreateParameter();
                param11.ParameterName = "@branch_no";
                param11.Value = retailLog.Branch_No;
                SQLiteParameter param12 = cmd.CreateParameter();
                param12.ParameterName = "@cash_no";
                param12.Value = retailLog.Cash_no;
                SQLiteParameter param13 = cmd.CreateParameter();
                param13.ParameterName = "@card_no";
                param13.Value = retailLog.Card_no;

                // All 13 parameters must be added before execution. A placeholder with no matching
                // parameter makes the insert fail.
                cmd.Parameters.Add(param1);
                cmd.Parameters.Add(param2);
                cmd.Parameters.Add(param3);
                cmd.Parameters.Add(param4);
                cmd.Parameters.Add(param5);
                cmd.Parameters.Add(param6);
                cmd.Parameters.Add(param7);
                cmd.Parameters.Add(param8);
                cmd.Parameters.Add(param9);
                cmd.Parameters.Add(param10);
                cmd.Parameters.Add(param11);
                cmd.Parameters.Add(param12);
                cmd.Parameters.Add(param13);
                return cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }

            #endregion
        }
        #endregion

        #region 二开功能

        /// <summary>
        /// 获取pos流水清除时间
        /// </summary>
        /// <returns></returns>
        public int GetPosDeleteDay()
        {
            // 5 is the default number of days; it is used when the setting is missing, unreadable
            // or not positive.
            int posDeleteDay = 5;
            SqlLiteHelper helper = new SqlLiteHelper();
            try
            {
                string strSql = "SELECT sys_var_value FROM t_sys_system WHERE sys_var_id = 'pos_delete_day' ";
                // The value comes from the t_sys_system row with sys_var_id 'pos_delete_day', read
                // through dbPosItem.
                object obj = dbPosItem.GetSingle(strSql);
                if (obj != null && obj != System.DBNull.Value)
                {
                    // int.TryParse sets posDeleteDay to 0 when it fails, so text like "abc" ends
                    // as 0 here and is raised back to 5 by the check below.
                    int.TryParse(obj.ToString(), out posDeleteDay);
                }
            }
            catch (Exception ex)
            {
                // Any exception during the lookup also falls back to 5.
                posDeleteDay = 5;
            }
            finally
            {
                // The finally block closes helper whether or not the lookup succeeds.
                helper.CloseLite();
                helper = null;
            }


            // Rejects zero and negative values: "-3" becomes 5, while "7" stays 7.
            if (posDeleteDay <= 0)
            {
                posDeleteDay = 5;
            }
            return posDeleteDay;
        }

        #endregion

    }
}
