/*
 * Stores the header row of each VIP birthday plan in t_vip_birthday_plan_master of item.db, one
 * row per plan_no holding the nineteen columns plan_no through branch_no. Like the detail
 * accessor, each instance opens its own SqlLiteHelper connection in the constructor and closes it
 * in Dispose, so every call belongs between the two. Add and Update bind all columns as
 * parameters, and GetModel maps a single row through DataRowToModel, which GetList and
 * GetListByPage results can also be fed to. DeleteList, GetList, GetRecordCount and GetListByPage
 * insert caller-supplied text into the SQL unchanged, so that text must already be valid SQL.
 */
using System;
using System.Data;
using System.Text;
using MODEL = eShop5POS.MODEL;
using System.Data.SQLite;
namespace eShop5POS.MODEL.DAL
{
	/// <summary>
	/// 数据访问类:t_vip_birthday_plan_master
	/// </summary>
	public class t_vip_birthday_plan_master : IDisposable
	{
        /// <summary>
        /// Built from the application's startup folder, so this class reads the same item.db file
        /// as the detail accessor.
        /// </summary>
        private string _dbPosItemFileName = System.Windows.Forms.Application.StartupPath + "\\item.db";
        private eShop5POS.DAL.SqlLiteHelper _dbPosItem = new eShop5POS.DAL.SqlLiteHelper();
        /// <summary>
        /// 构造函数
        /// </summary>
        public t_vip_birthday_plan_master()
        {
            // The connection string must be assigned before OpenLite, so these two lines keep this
            // order.
            _dbPosItem.ConnectionString = "Data Source=" + _dbPosItemFileName + ";Emulator=True;Encoding=UTF8;";
            _dbPosItem.OpenLite();
        }
        /// <summary>
        /// Closes the connection opened by the constructor; an instance that is never disposed
        /// leaves that close undone, which a using block around the instance prevents.
        /// </summary>
        public void Dispose()
        {
            _dbPosItem.CloseLite();
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string plan_no)
        {
            // A plan is identified by plan_no alone; the answer is whatever IsExist returns for
            // this count query.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from t_vip_birthday_plan_master");
            strSql.Append(" where plan_no=@plan_no ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20)			};
            parameters[0].Value = plan_no;

            return _dbPosItem.IsExist(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MODEL.t_vip_birthday_plan_master model)
        {
            // The column list, the placeholder list and the parameter array each hold nineteen
            // entries in the same order, and the assignments below fill them by index, so adding a
            // column in the middle shifts every later index.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_vip_birthday_plan_master(");
            strSql.Append("plan_no,plan_name,plan_memo,begin_date,end_date,weeks,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,plan_type,day_type,discount_value,max_num,branch_no)");
            strSql.Append(" values (");
            strSql.Append("@plan_no,@plan_name,@plan_memo,@begin_date,@end_date,@weeks,@vip_type,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@approve_flag,@plan_type,@day_type,@discount_value,@max_num,@branch_no)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@plan_name", DbType.String),
					new SQLiteParameter("@plan_memo", DbType.String),
					new SQLiteParameter("@begin_date", DbType.DateTime),
					new SQLiteParameter("@end_date", DbType.DateTime),
					new SQLiteParameter("@weeks", DbType.String,7),
					new SQLiteParameter("@vip_type", DbType.String,6),
					new SQLiteParameter("@oper_date", DbType.DateTime),
					new SQLiteParameter("@oper_man", DbType.String,60),
					new SQLiteParameter("@confirm_date", DbType.DateTime),
					new SQLiteParameter("@confirm_man", DbType.String,6),
					new SQLiteParameter("@stop_date", DbType.DateTime),
					new SQLiteParameter("@stop_man", DbType.String,6),
					new SQLiteParameter("@approve_flag", DbType.Int32,4),
					new SQLiteParameter("@plan_type", DbType.Int32,4),
					new SQLiteParameter("@day_type", DbType.Int32,4),
					new SQLiteParameter("@discount_value", DbType.Decimal,8),
					new SQLiteParameter("@max_num", DbType.Decimal,8),
					new SQLiteParameter("@branch_no", DbType.String,8)};
            // Each model field is bound as it stands; the DateTime fields go in as DateTime values
            // and the three enum fields as their enum values, leaving the conversion to the SQLite
            // provider.
            parameters[0].Value = model.plan_no;
            parameters[1].Value = model.plan_name;
            parameters[2].Value = model.plan_memo;
            parameters[3].Value = model.begin_date;
            parameters[4].Value = model.end_date;
            parameters[5].Value = model.weeks;
            parameters[6].Value = model.vip_type;
            parameters[7].Value = model.oper_date;
            parameters[8].Value = model.oper_man;
            parameters[9].Value = model.confirm_date;
            parameters[10].Value = model.confirm_man;
            parameters[11].Value = model.stop_date;
            parameters[12].Value = model.stop_man;
            parameters[13].Value = model.approve_flag;
            parameters[14].Value = model.plan_type;
            parameters[15].Value = model.day_type;
            parameters[16].Value = model.discount_value;
            parameters[17].Value = model.max_num;
            parameters[18].Value = model.branch_no;

            // True only when the helper reports an affected row; no exception handling here, so
            // anything the helper throws reaches the caller.
            int rows = _dbPosItem.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MODEL.t_vip_birthday_plan_master model)
        {
            // Every non-key column is overwritten with the model's value, so the model should be
            // loaded first (for example with GetModel) and then changed; fields left at their
            // defaults replace the stored data. plan_no only selects the row and cannot be changed
            // by this method.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_vip_birthday_plan_master set ");
            strSql.Append("plan_name=@plan_name,");
            strSql.Append("plan_memo=@plan_memo,");
            strSql.Append("begin_date=@begin_date,");
            strSql.Append("end_date=@end_date,");
            strSql.Append("weeks=@weeks,");
            strSql.Append("vip_type=@vip_type,");
            strSql.Append("oper_date=@oper_date,");
            strSql.Append("oper_man=@oper_man,");
            strSql.Append("confirm_date=@confirm_date,");
            strSql.Append("confirm_man=@confirm_man,");
            strSql.Append("stop_date=@stop_date,");
            strSql.Append("stop_man=@stop_man,");
            strSql.Append("approve_flag=@approve_flag,");
            strSql.Append("plan_type=@plan_type,");
            strSql.Append("day_type=@day_type,");
            strSql.Append("discount_value=@discount_value,");
            strSql.Append("max_num=@max_num,");
            strSql.Append("branch_no=@branch_no");
            strSql.Append(" where plan_no=@plan_no ");
            // plan_no comes last here because it appears last in the SQL, in the WHERE clause; the
            // index assignments below follow this order, which differs from the order in Add by
            // one position for every column.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_name", DbType.String),
					new SQLiteParameter("@plan_memo", DbType.String),
					new SQLiteParameter("@begin_date", DbType.DateTime),
					new SQLiteParameter("@end_date", DbType.DateTime),
					new SQLiteParameter("@weeks", DbType.String,7),
					new SQLiteParameter("@vip_type", DbType.String,6),
					new SQLiteParameter("@oper_date", DbType.DateTime),
					new SQLiteParameter("@oper_man", DbType.String,60),
					new SQLiteParameter("@confirm_date", DbType.DateTime),
					new SQLiteParameter("@confirm_man", DbType.String,6),
					new SQLiteParameter("@stop_date", DbType.DateTime),
					new SQLiteParameter("@stop_man", DbType.String,6),
					new SQLiteParameter("@approve_flag", DbType.Int32,4),
					new SQLiteParameter("@plan_type", DbType.Int32,4),
					new SQLiteParameter("@day_type", DbType.Int32,4),
					new SQLiteParameter("@discount_value", DbType.Decimal,8),
					new SQLiteParameter("@max_num", DbType.Decimal,8),
					new SQLiteParameter("@branch_no", DbType.String,8),
					new SQLiteParameter("@plan_no", DbType.String,20)};
            parameters[0].Value = model.plan_name;
            parameters[1].Value = model.plan_memo;
            parameters[2].Value = model.begin_date;
            parameters[3].Value = model.end_date;
            parameters[4].Value = model.weeks;
            parameters[5].Value = model.vip_type;
            parameters[6].Value = model.oper_date;
            parameters[7].Value = model.oper_man;
            parameters[8].Value = model.confirm_date;
            parameters[9].Value = model.confirm_man;
            parameters[10].Value = model.stop_date;
            parameters[11].Value = model.stop_man;
            parameters[12].Value = model.approve_flag;
            parameters[13].Value = model.plan_type;
            parameters[14].Value = model.day_type;
            parameters[15].Value = model.discount_value;
            parameters[16].Value = model.max_num;
            parameters[17].Value = model.branch_no;
            parameters[18].Value = model.plan_no;

            int rows = _dbPosItem.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string plan_no)
        {

            // Removes only the header row; detail rows carrying the same plan_no in
            // t_vip_birthday_plan_detail are not touched by this statement.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from t_vip_birthday_plan_master ");
            strSql.Append(" where plan_no=@plan_no ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20)			};
            parameters[0].Value = plan_no;

            int rows = _dbPosItem.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string plan_nolist)
        {
            // plan_nolist goes inside IN ( ) as written, so it must already be a comma-separated
            // list of SQL string literals, for example "'P01','P02'". The method returns true when
            // at least one listed plan was deleted, even if others in the list did not exist.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from t_vip_birthday_plan_master ");
            strSql.Append(" where plan_no in (" + plan_nolist + ")  ");
            int rows = _dbPosItem.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MODEL.t_vip_birthday_plan_master GetModel(string plan_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select plan_no,plan_name,plan_memo,begin_date,end_date,weeks,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,plan_type,day_type,discount_value,max_num,branch_no from t_vip_birthday_plan_master ");
            strSql.Append(" where plan_no=@plan_no ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20)			};
            parameters[0].Value = plan_no;

            MODEL.t_vip_birthday_plan_master model = new MODEL.t_vip_birthday_plan_master();
            DataTable ds = _dbPosItem.GetData(strSql.ToString(), parameters);
            // Returns null when no row matches; otherwise the first row is mapped, and with
            // plan_no as the lookup value that row is the plan itself.
            if (ds.Rows.Count > 0)
            {
                return DataRowToModel(ds.Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MODEL.t_vip_birthday_plan_master DataRowToModel(DataRow row)
        {
            // Every column read below must exist in the row's table or the indexer throws, so the
            // row has to come from a query that selects all nineteen columns, as GetModel, GetList
            // and the T.* of GetListByPage do. A null row returns this fresh model with default
            // fields.
            MODEL.t_vip_birthday_plan_master model = new MODEL.t_vip_birthday_plan_master();
            if (row != null)
            {
                // String columns go through ToString, and a SQL NULL arrives as DBNull.Value,
                // never null, so it becomes an empty string rather than leaving the field unset.
                if (row["plan_no"] != null)
                {
                    model.plan_no = row["plan_no"].ToString();
                }
                if (row["plan_name"] != null)
                {
                    model.plan_name = row["plan_name"].ToString();
                }
                if (row["plan_memo"] != null)
                {
                    model.plan_memo = row["plan_memo"].ToString();
                }
                // Date columns are parsed from their text form with DateTime.Parse under the
                // current culture; an empty value keeps the model's default, and text the parser
                // cannot read throws FormatException.
                if (row["begin_date"] != null && row["begin_date"].ToString() != "")
                {
                    model.begin_date = DateTime.Parse(row["begin_date"].ToString());
                }
                if (row["end_date"] != null && row["end_date"].ToString() != "")
                {
                    model.end_date = DateTime.Parse(row["end_date"].ToString());
                }
                if (row["weeks"] != null)
                {
                    model.weeks = row["weeks"].ToString();
                }
                if (row["vip_type"] != null)
                {
                    model.vip_type = row["vip_type"].ToString();
                }
                if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToString());
                }
                if (row["oper_man"] != null)
                {
                    model.oper_man = row["oper_man"].ToString();
                }
                if (row["confirm_date"] != null && row["confirm_date"].ToString() != "")
                {
                    model.confirm_date = DateTime.Parse(row["confirm_date"].ToString());
                }
                if (row["confirm_man"] != null)
                {
                    model.confirm_man = row["confirm_man"].ToString();
                }
                if (row["stop_date"] != null && row["stop_date"].ToString() != "")
                {
                    model.stop_date = DateTime.Parse(row["stop_date"].ToString());
                }
                if (row["stop_man"] != null)
                {
                    model.stop_man = row["stop_man"].ToString();
                }
                // approve_flag, plan_type and day_type are read as integers and cast to their
                // enums without a range check, so a stored 3 becomes (MODEL.ApprovalStatus)3
                // whether or not that member is named; a non-integer value makes int.Parse throw.
                if (row["approve_flag"] != null && row["approve_flag"].ToString() != "")
                {
                    model.approve_flag = (MODEL.ApprovalStatus)int.Parse(row["approve_flag"].ToString());
                }
                if (row["plan_type"] != null && row["plan_type"].ToString() != "")
                {
                    model.plan_type = (MODEL.PlanType)int.Parse(row["plan_type"].ToString());
                }
                if (row["day_type"] != null && row["day_type"].ToString() != "")
                {
                    model.day_type = (MODEL.DayType)int.Parse(row["day_type"].ToString());
                }
                // Both numeric columns are parsed from their text form, so a stored 8.5 becomes
                // 8.5m, while an empty value keeps the default.
                if (row["discount_value"] != null && row["discount_value"].ToString() != "")
                {
                    model.discount_value = decimal.Parse(row["discount_value"].ToString());
                }
                if (row["max_num"] != null && row["max_num"].ToString() != "")
                {
                    model.max_num = decimal.Parse(row["max_num"].ToString());
                }
                if (row["branch_no"] != null)
                {
                    model.branch_no = row["branch_no"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select plan_no,plan_name,plan_memo,begin_date,end_date,weeks,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,plan_type,day_type,discount_value,max_num,branch_no ");
            strSql.Append(" FROM t_vip_birthday_plan_master ");
            // strWhere is appended verbatim after WHERE, e.g. "branch_no='01'"; blank text returns
            // every plan, and a null string throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return _dbPosItem.GetData(strSql.ToString());
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM t_vip_birthday_plan_master ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // A null result from GetSingle becomes 0, otherwise Convert.ToInt32 converts the count
            // from whatever numeric type it arrives as.
            object obj = this._dbPosItem.GetSingle(strSql.ToString());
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
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets the T. prefix only on its first column, so "begin_date desc" becomes
            // "order by T.begin_date desc"; blank text sorts by plan_no descending. A null orderby
            // or strWhere throws on Trim.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.plan_no desc");
            }
            strSql.Append(")AS Row, T.*  from t_vip_birthday_plan_master T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                // The filter is applied inside the subquery, so row numbering counts only the
                // plans that match it.
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers start at 1 and both bounds are inclusive: startIndex 21 and endIndex 30
            // return the third page of ten, with the extra Row column before the table's columns.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return _dbPosItem.GetData(strSql.ToString());
        }
    }
}
