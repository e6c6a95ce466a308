/*
 * Reads lookup names, receipt-print layout rows and sale records from two SQLite connections:
 * dbPosItem for master data and settings, and dbPosSale for payment and sale flows. The name
 * lookups each bind one parameter, take the first matching value and pass it through
 * SIString.TryStr. The t_rm_setup_tax table is created on demand: UpdateSetupTax creates or clears
 * it, then hands every layout row to ExecuteSqlTran as one list, and GetTaxSetupTable reads the
 * rows back with two text columns cast to integers. UpdateKzFlag writes member flags onto a sale
 * once its payment row exists, and otherwise parks the request in a dictionary held by the member
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using System.Data.SqlClient;


namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {

        /// <summary>
        /// 获得商品名称
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItemName(string itemNo)
        {
            // limit 1 means that if several rows share the item number, only the first row SQLite
            // returns is used.
            string sql = " select item_name from t_bd_item_info where item_no = @item_no limit 1 ";

            object o = null;
            try
            {
                SQLiteParameter[] sqlParams = new SQLiteParameter[] 
                {
                    new SQLiteParameter("item_no", itemNo)
                };

                o = dbPosItem.GetObjectSingle(sql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The raw scalar is null when no row matches, and it is passed to SIString.TryStr
            // instead of being cast.
            return SIString.TryStr(o);
        }

        /// <summary>
        /// 获得营业员名称
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public string GetSaleManName(string saleMan)
        {
            // This is the same single-parameter lookup as GetItemName, run against the salesman
            // table and keyed by sale_id.
            string sql = " select sale_name from t_rm_saleman where sale_id = @sale_id limit 1 ";

            object o = null;
            try
            {
                SQLiteParameter[] sqlParams = new SQLiteParameter[] 
                {
                    new SQLiteParameter("sale_id", saleMan)
                };

                o = dbPosItem.GetObjectSingle(sql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(o);
        }

        /// <summary>
        /// 获得操作员名称
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        public string GetOperatorName(string operID)
        {
            // This is the same lookup again, against the operator table and keyed by oper_id.
            string sql = " select oper_name from t_sys_operator where oper_id = @oper_id limit 1 ";
            object o = null;
            try
            {
                SQLiteParameter[] sqlParams = new SQLiteParameter[] 
                {
                    new SQLiteParameter("oper_id", operID)
                };

                o = dbPosItem.GetObjectSingle(sql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SIString.TryStr(o);
        }

        

        /// <summary>
        /// 获得大类名称
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns> 
        public string GetItemClsName(string clsNo)
        {
            // Replace strips every space from the stored class code before comparing, so a stored
            // ' 01 ' matches the input '01'. The input itself is not stripped, so '0 1' would not
            // match.
            string sql = " SELECT  item_clsname FROM t_bd_item_cls WHERE Replace(item_clsno,' ','') = @item_clsno limit 1 ";
            SQLiteParameter[] sqlParams = new SQLiteParameter[] 
            {
                new SQLiteParameter("@item_clsno", clsNo ?? string.Empty)
            };
            object o = dbPosItem.GetObjectSingle(sql, sqlParams);

            return SIString.TryStr(o);
        }

        /// <summary>
        /// 获得品牌名称
        /// </summary>
        /// <param name="brandNo"></param>
        /// <returns></returns>
        public string GetItemBrandName(string brandNo)
        {
            // Spaces are removed from the stored brand code in the same way as for class codes,
            // and the input is left as it is.
            string sql = " select item_brandname from t_bd_item_brand where Replace(item_brand,' ','') = @item_brand  limit 1 ";
            SQLiteParameter[] sqlParams = new SQLiteParameter[] 
            {
                new SQLiteParameter("@item_brand", brandNo ?? string.Empty)
            };
            object o = dbPosItem.GetObjectSingle(sql, sqlParams);

            return SIString.TryStr(o);
        }


        public int GetNetDays()
        {
            // Only payment rows with com_flag '0' are considered. max over no rows yields a single
            // NULL, which is handled below.
            string sql = " select max(oper_date) from t_rm_payflow where com_flag='0' ";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
            object o = cmd.ExecuteScalar();
            // A null or DBNull result means there are no such rows, and that is reported as zero
            // days.
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }
            else
            { 
                 DateTime manualCheckStart= Convert.ToDateTime(o);
                 // TimeSpan.Days counts whole days only. If the latest date is 2 days 20 hours
                 // before RetailGlobal.DefDateTime the result is 2, and a latest date after
                 // DefDateTime gives a negative number.
                 int i = (RetailGlobal.DefDateTime - manualCheckStart).Days;
                 return i;

            }
        }
        private char rowFlag = (char)02;  //控制颜色+打印全切
        private char cellFlag = (char)03;  //控制颜色
       
        public bool AddTableSetupTax()
        {
            string sql;
            // An existing table is dropped rather than emptied, so the columns and primary key
            // below are always rebuilt from this definition.
            if (dbPosItem.IsExist(" select name from sqlite_master where type='table' and name='t_rm_setup_tax' "))
            {
                sql = "Drop table t_rm_setup_tax";
                dbPosItem.ExecuteSql(sql);
            }

            // The composite key (line, line_id) must be unique, and area_no is not part of it. Two
            // rows with the same line and line_id in different areas therefore cannot both be
            // stored.
            string sqlCreate = @" create table t_rm_setup_tax(  area_no int not null,
                                                        line int not null,
                                                        line_num int  default 1,
                                                        line_id int not null, 
                                                        line_name char(20) not null default '',
                                                        line_property char(10) not null default '',
                                                        line_describe char(50) not null default '',
                                                        line_length int not null default 0,
                                                        line_center char(1) not null default '1',
                                                        constraint pk_t_rm_setup_tax primary key(line, line_id))  ";

          
            dbPosItem.ExecuteSql(sqlCreate);

            return true;
        }
        public bool DelTableSetupTax()
        {
            // This returns true both when the table is missing and after its rows are deleted, so
            // callers cannot tell the two cases apart.
            if (!dbPosItem.IsExist(" select name from sqlite_master where type='table' and name='t_rm_setup_tax' "))
            {
                return true;
            }

            // Unlike AddTableSetupTax, this keeps the table structure and removes only the rows.
            string sql = "delete from t_rm_setup_tax";
            dbPosItem.ExecuteSql(sql);
            return true;
        }

        #region 小票配置
        /// <summary>
        /// 打印小票的配置
        /// </summary>
        /// <returns></returns>
        public bool UpdateSetupTax(DataTable dtTax)
        {
            // Each input row becomes one parameterised insert in this list, and the whole list is
            // executed in a single call at the end.
            List<SqlLiteTranParam> sqlList = new List<SqlLiteTranParam>();

            string sql = "";
            try
            {
                // Either branch leaves an existing, empty table. These statements go through
                // ExecuteSql, separately from the insert list later given to ExecuteSqlTran.
                if (!dbPosItem.IsExist(" select name from sqlite_master where type='table' and name='t_rm_setup_tax' "))
                {
                    AddTableSetupTax();
                }
                else
                {
                    DelTableSetupTax();
                }

                for (int i = 0; i < dtTax.Rows.Count; i++)
                {
                    SqlLiteTranParam sp = new SqlLiteTranParam();
                    DataRow dr = dtTax.Rows[i];
                    // The direct (int) casts need the DataTable columns to hold boxed Int32
                    // values. A DBNull or any other numeric type throws InvalidCastException,
                    // which the catch below turns into false. line_num is always bound as 1,
                    // whatever the source row holds.
                    SQLiteParameter[] sqlParams = new SQLiteParameter[] {
                        new SQLiteParameter("@area_no", (int)dr["area_no"]),
                        new SQLiteParameter("@line", (int)dr["line"]),
                        new SQLiteParameter("@line_num", 1),
                        new SQLiteParameter("@line_id", (int)dr["line_id"]),
                        new SQLiteParameter("@line_name", dr["line_name"].ToString()),
                        new SQLiteParameter("@line_property", dr["line_property"].ToString()),
                        new SQLiteParameter("@line_describe", dr["line_describe"].ToString()),
                        new SQLiteParameter("@line_length", (int)dr["line_length"]),
                        new SQLiteParameter("@line_center", dr["line_center"].ToString())
                        
                    };

                    sql = @"INSERT INTO t_rm_setup_tax (area_no,line,line_num,line_id,line_name,line_property,line_describe,line_length,line_center) 
                            VALUES(@area_no,@line,@line_num,@line_id,@line_name,@line_property,@line_describe,@line_length,@line_center) ";

                    sp.sql = sql;
                    sp.param = sqlParams;
                    sqlList.Add(sp);
                }

                // The batch result is returned as it is. An empty dtTax gives an empty list and
                // leaves the table cleared.
                return dbPosItem.ExecuteSqlTran(sqlList);
            }
            catch (Exception)
            {
              
               // Any exception, whether from table setup, casting or the batch, is swallowed and
               // reported only as false.
               return false;
            }
        }
        public DataTable GetTaxSetupTable()
        {
            // line_property and line_center are stored as char columns and cast to int here, so
            // callers get numbers. Under SQLite cast rules '12a' becomes 12 and 'abc' becomes 0.
            string sql = @" SELECT 
                area_no,
                line,
                line_num,
                line_id,
                cast(line_property as int) AS line_property,
                line_name,
                line_describe,
                cast(line_center as int) AS line_center,
                line_length FROM t_rm_setup_tax";

            DataTable dt = new DataTable();
            DataTable dtRm = dbPosItem.GetData(sql);

            // If GetData returns null, the caller gets an empty DataTable with no columns instead
            // of null.
            if (dtRm != null)
            {
                dt = dtRm;
            }

            return dt;
        }
        public bool HasValueTaxSetup()
        {
            string sql = "select count(*) from t_rm_setup_tax";
            // The existence check comes first because counting the rows of a missing table would
            // raise a SQLite error.
            if (!dbPosItem.IsExist(" select name from sqlite_master where type='table' and name='t_rm_setup_tax' "))
            {
                return false;
            }
            // The result is true only when at least one layout row is stored.
            return dbPosItem.GetSingle(sql)>0;
        }
        #endregion

        //写文件锁
        private static object payflowFileLock = new object();
        //缓存小票
        private static string payflowFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"PayCache";

        //写文件锁
        private static object saleflowFileLock = new object();
        //缓存小票
        private static string saleflowFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"SaleCache";

        //写文件锁
        private static object checkNoDTOFileLock = new object();
        //缓存小票
        private static string checkNoDTOFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"CheckNoDTO";

        #region 更新科正会员的冲还积分标记
        /// <summary>
        /// 更新科正会员的冲还积分标记
        /// </summary>
        /// <param name="flowNo"></param>
        /// <param name="flag"></param>
        public void UpdateKzFlag(string flowNo, string kzNo, string flag)
        {
            // Every call is logged with its three arguments before any database work starts.
            EVMETOR.ESHOP5.Kezhi.KzMemberFactory.WriteLog<string>(String.Format("{0},{1},{2}", flowNo, kzNo, flag), "UpdateKzFlag");
            try
            {
                string sql = string.Empty;
                bool canUpdate = false;
                //由于没有对参与缓存集合的小票的判断，此处仍然可能会因为挂起小票的存在导致更新不到记录
                for (int i = 1; i <= 3; i++)
                {
                    // The sleep comes before each check, including the first. The method therefore
                    // waits at least 100 ms, and about 300 ms over three attempts if the payment
                    // row never appears.
                    System.Threading.Thread.Sleep(100);
                    sql = @"select count(1) as cnt from t_rm_payflow where flow_no = @flow_no";
                    SQLiteParameter[] sp = new SQLiteParameter[] {
                        new SQLiteParameter("@flow_no",flowNo)
                    };
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = dbPosSale;
                        cmd.CommandText = sql;
                        cmd.Parameters.AddRange(sp);
                        // Any positive count ends the polling with canUpdate true. A zero count
                        // leaves canUpdate false and tries again.
                        int temp = SIString.TryInt(cmd.ExecuteScalar());
                        if (temp <= 0)
                        {
                            EVMETOR.ESHOP5.Kezhi.KzMemberFactory.WriteLog<string>(String.Format("【{0}】【{1}】还没有记入", i, flowNo), "UpdateKzFlag");
                            canUpdate = false;
                            continue;
                        }
                        else
                        {
                            canUpdate = true;
                            break;
                        }
                    }
                }
                if (canUpdate)
                {
                    // kz_no on the payment rows is overwritten only when a member number is
                    // supplied. The saleflow flag below is written either way.
                    if (!string.IsNullOrEmpty(kzNo))
                    {
                        sql = @"update t_rm_payflow set kz_no = @kz_no where flow_no = @flow_no";
                        SQLiteParameter[] sqlParams2 = new SQLiteParameter[] {
                            new SQLiteParameter("@kz_no",kzNo),
                            new SQLiteParameter("@flow_no",flowNo)
                        };
                        using (SQLiteCommand cmd = new SQLiteCommand())
                        {
                            cmd.Connection = dbPosSale;
                            cmd.CommandText = sql;
                            cmd.Parameters.AddRange(sqlParams2);
                            int cmdRes = cmd.ExecuteNonQuery();
                            if (cmdRes <= 0)
                            {
                                cmdRes = cmdRes;
                            }
                        }
                    }

                    // Every saleflow row of the flow gets the flag, and a null flag is stored as
                    // an empty string.
                    sql = @"update t_rm_saleflow set kz_flag = @kz_flag where flow_no = @flow_no";
                    SQLiteParameter[] sqlParams = new SQLiteParameter[] {
                        new SQLiteParameter("@kz_flag",flag ?? string.Empty),
                        new SQLiteParameter("@flow_no",flowNo)
                    };
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = dbPosSale;
                        cmd.CommandText = sql;
                        cmd.Parameters.AddRange(sqlParams);
                        int cmdRes = cmd.ExecuteNonQuery();
                        if (cmdRes <= 0)
                        {
                            cmdRes = cmdRes;
                        }
                    }
                    EVMETOR.ESHOP5.Kezhi.KzMemberFactory.WriteLog<string>(String.Format("{0},{1},{2} 已记入", flowNo, kzNo, flag), "UpdateKzFlag");
                }
                else
                {
                    // Requests for a flow that never appeared are parked in the factory's
                    // dictionary, keyed by flow number. If a request is already parked for that
                    // flow, this newer one is neither stored nor logged.
                    if (!EVMETOR.ESHOP5.Kezhi.KzMemberFactory.UpdateKzFlag.ContainsKey(flowNo))
                    {
                        EVMETOR.ESHOP5.Kezhi.KzMemberFactory.UpdateKzFlag.Add(flowNo,new EVMETOR.ESHOP5.Kezhi.UpdateKzFlagDTO{
                            flow_no = flowNo,
                            kz_no = kzNo,
                            kz_flag = flag
                            });
                        EVMETOR.ESHOP5.Kezhi.KzMemberFactory.WriteLog<string>(String.Format("{0},{1},{2} 未记入，已记录到变量", flowNo, kzNo, flag), "UpdateKzFlag");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the queries are logged, wrapped with the arguments, and are not
                // rethrown to the caller.
                EVMETOR.ESHOP5.Kezhi.KzMemberFactory.WriteLog<Exception>(new Exception(String.Format("{0},{1},{2}", flowNo, kzNo, flag), ex), "UpdateKzFlag");
            }
        }
        #endregion

        /// <summary>
        /// 根据店号获取门店信息
        /// </summary>
        /// <param name="branchNo">店号</param>
        /// <returns></returns>
        public DataTable GetBranchInfoByBike(string branchNo)
        {
            // rtrim trims trailing spaces from the stored branch_no only. A stored '001  ' matches
            // '001', but an input with trailing spaces finds nothing.
            string strSql = "select branch_no, branch_name,address,branch_tel from t_bd_branch_info where rtrim(branch_no) = @branchNo";
            try
            {
                return dbPosItem.GetData(strSql, new SQLiteParameter("@branchNo", branchNo));
            }
            catch (SQLiteException se)
            {
                // Only the message is kept, and the new exception carries no inner exception.
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// 根据支付方式获取抽屉是否开启
        /// </summary>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public bool GetOpenDrawerByPayWay(string payFlag, string payWay)
        {
            try
            {
                object obj = null;

                // ifnull maps a NULL flag to '0', and upper on both sides makes pay_way
                // case-insensitive, so 'cash' matches a stored 'CASH'. pay_flag must match
                // exactly.
                String sql = "select ifnull(open_drawer_flag,'0') as open_drawer_flag from t_bd_payment_info " +
                    " where pay_flag = @pay_flag and upper(pay_way) = upper(@pay_way) ";

                SQLiteParameter[] parms = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@pay_flag",  payFlag),
                    new SQLiteParameter("@pay_way", payWay)
                };

                obj = dbPosItem.GetObjectSingle(sql, parms);

                if (!object.Equals(obj, null) && !object.Equals(obj, DBNull.Value))
                {
                    // Only the exact text '1' opens the drawer. A missing row, NULL or any other
                    // value gives false.
                    return obj.ToString() == "1" ? true : false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #region 判断原始单号是否已经被使用
        public bool ExistPayFlowno(string flow_no,string pay_way)
        {
            
            int num = 0;
            string dsSql = string.Empty;
            // The flow_no argument is compared with voucher_no, not flow_no. This looks for
            // payment rows that already reference the given number with the same pay_way.
            dsSql = @"select count(*) as num  from t_rm_payflow  where voucher_no = @voucher_no and  pay_way=@pay_way ";

            SQLiteCommand cmd = new SQLiteCommand(dsSql, dbPosSale);
            cmd.Parameters.AddWithValue("@voucher_no", flow_no ?? string.Empty);
            cmd.Parameters.AddWithValue("@pay_way", pay_way ?? string.Empty);
            // count(*) always returns exactly one row, so the loop reads a single value, and zero
            // means no matching row.
            SQLiteDataReader rs = cmd.ExecuteReader();
            if (rs.HasRows)
            {
                while (rs.Read())
                {
                    num = Convert.ToInt32(rs["num"].ToString());
                }
                rs.Close();
            }

            //存在原小票时
            if (num != 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region 查询小票原始件数金额
        /// <summary>
        /// 查询小票原始件数金额
        /// </summary>
        /// <param name="flow_no"></param>
        public DataTable ExistPayFlowGoods(string flow_no)
        {
            DataTable dt = new DataTable();
            // Columns added by name alone default to the string type, so the decimals below are
            // stored in their text form.
            dt.Columns.Add("sale_qnty");
            dt.Columns.Add("sale_price");

            string dsSql = string.Empty;
            // Aggregates without GROUP BY return one row even when no line has this flow_no. That
            // row holds NULL sums, which are passed through SIString.TryDec.
            dsSql = @"select SUM(sale_qnty) as sale_qnty , SUM(sale_price) AS sale_price  from t_rm_saleflow  where flow_no = @flow_no ";

            SQLiteCommand cmd = new SQLiteCommand(dsSql, dbPosSale);
            cmd.Parameters.AddWithValue("@flow_no", flow_no ?? string.Empty);
            SQLiteDataReader rs = cmd.ExecuteReader();
            if (rs.HasRows)
            {
                while (rs.Read())
                {
                   
                    DataRow dr = dt.NewRow();

                    dr["sale_qnty"] = SIString.TryDec(rs["sale_qnty"]);
                    dr["sale_price"] = SIString.TryDec(rs["sale_price"]);

                    dt.Rows.Add(dr);

                }
                rs.Close();
            }

            return dt;
        }
        #endregion


    }


     
}
