/*
 * Reads and writes rows of t_vip_birthday_plan_detail in the item.db SQLite file, each row keyed
 * by the pair plan_no and code_no and carrying a plan_type. The constructor opens a connection
 * through the instance's own SqlLiteHelper and Dispose closes it, so every query belongs between
 * the two, for example inside a using block. Exists, Add, Update, Delete and GetModel bind their
 * values as parameters. GetList, GetRecordCount and GetListByPage splice the caller's filter and
 * sort text into the SQL as written.
 */
using System;
using System.Data;
using System.Text;
using MODEL = eShop5POS.MODEL;
using System.Data.SQLite;
namespace eShop5POS.MODEL.DAL
{
	/// <summary>
	/// 数据访问类:t_vip_birthday_plan_detail
	/// </summary>
	public class t_vip_birthday_plan_detail : IDisposable
	{
        /// <summary>
        /// Built from the application's startup folder, so the database file is expected beside the
        /// executable; the master accessor below builds the same path.
        /// </summary>
        private string _dbPosItemFileName = System.Windows.Forms.Application.StartupPath + "\\item.db";
        private eShop5POS.DAL.SqlLiteHelper _dbPosItem = new eShop5POS.DAL.SqlLiteHelper();
        /// <summary>
        /// 构造函数
        /// </summary>
        public t_vip_birthday_plan_detail()
        {
            // The connection string has to be assigned before OpenLite is called, so these two
            // steps must stay in this order.
            _dbPosItem.ConnectionString = "Data Source=" + _dbPosItemFileName + ";Emulator=True;Encoding=UTF8;";
            _dbPosItem.OpenLite();
        }
        public void Dispose()
        {
            _dbPosItem.CloseLite();
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string plan_no, string code_no)
        {
            // Both key columns must match, so the same code_no can exist under several plans and
            // is only found together with its plan_no.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from t_vip_birthday_plan_detail");
            strSql.Append(" where plan_no=@plan_no and code_no=@code_no ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@code_no", DbType.String,40)			};
            parameters[0].Value = plan_no;
            parameters[1].Value = code_no;

            return _dbPosItem.IsExist(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MODEL.t_vip_birthday_plan_detail model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_vip_birthday_plan_detail(");
            strSql.Append("plan_no,plan_type,code_no)");
            strSql.Append(" values (");
            strSql.Append("@plan_no,@plan_type,@code_no)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@plan_type", DbType.Int32,4),
					new SQLiteParameter("@code_no", DbType.String,40)};
            parameters[0].Value = model.plan_no;
            parameters[1].Value = model.plan_type;
            parameters[2].Value = model.code_no;

            // Returns true only when the helper reports at least one affected row; there is no try
            // block here, so any exception from the helper reaches the caller.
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
        public bool Update(MODEL.t_vip_birthday_plan_detail model)
        {
            // Only plan_type is written, because plan_no and code_no form the WHERE key; moving a
            // row to another plan or code takes a Delete followed by an Add, and a key that
            // matches no row returns false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_vip_birthday_plan_detail set ");
            strSql.Append("plan_type=@plan_type");
            strSql.Append(" where plan_no=@plan_no and code_no=@code_no ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_type", DbType.Int32,4),
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@code_no", DbType.String,40)};
            parameters[0].Value = model.plan_type;
            parameters[1].Value = model.plan_no;
            parameters[2].Value = model.code_no;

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
        public bool Delete(string plan_no, string code_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from t_vip_birthday_plan_detail ");
            strSql.Append(" where plan_no=@plan_no and code_no=@code_no ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@code_no", DbType.String,40)			};
            parameters[0].Value = plan_no;
            parameters[1].Value = code_no;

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
        /// 得到一个对象实体
        /// </summary>
        public MODEL.t_vip_birthday_plan_detail GetModel(string plan_no, string code_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select plan_no,plan_type,code_no from t_vip_birthday_plan_detail ");
            strSql.Append(" where plan_no=@plan_no and code_no=@code_no ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@code_no", DbType.String,40)			};
            parameters[0].Value = plan_no;
            parameters[1].Value = code_no;

            MODEL.t_vip_birthday_plan_detail model = new MODEL.t_vip_birthday_plan_detail();
            DataTable ds = _dbPosItem.GetData(strSql.ToString(), parameters);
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
        public MODEL.t_vip_birthday_plan_detail DataRowToModel(DataRow row)
        {
            // A null row yields this fresh model with every field at its default, not null.
            MODEL.t_vip_birthday_plan_detail model = new MODEL.t_vip_birthday_plan_detail();
            if (row != null)
            {
                // The indexer returns DBNull.Value rather than null for a SQL NULL, and that
                // converts to "", so a NULL key column comes back as an empty string; a column
                // missing from the row's table throws.
                if (row["plan_no"] != null)
                {
                    model.plan_no = row["plan_no"].ToString();
                }
                // The empty-string test keeps a NULL plan_type away from int.Parse and leaves the
                // default; a stored 2 becomes (MODEL.PlanType)2, and the cast accepts any integer,
                // named member or not.
                if (row["plan_type"] != null && row["plan_type"].ToString() != "")
                {
                    model.plan_type = (MODEL.PlanType)int.Parse(row["plan_type"].ToString());
                }
                if (row["code_no"] != null)
                {
                    model.code_no = row["code_no"].ToString();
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
            strSql.Append("select plan_no,plan_type,code_no ");
            strSql.Append(" FROM t_vip_birthday_plan_detail ");
            // strWhere is appended verbatim after WHERE, e.g. "plan_no='P01'"; blank text lists
            // the whole table, and null throws on Trim.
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
            strSql.Append("select count(1) FROM t_vip_birthday_plan_detail ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = this._dbPosItem.GetSingle(strSql.ToString());
            // A null result from GetSingle is reported as 0; otherwise Convert.ToInt32 takes
            // whatever numeric type the count arrives as.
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
            // Only the first sort column gets the T. prefix, so "plan_no asc" becomes "order by
            // T.plan_no asc"; blank text falls back to code_no descending. A null orderby or
            // strWhere throws on Trim before IsNullOrEmpty runs.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.code_no desc");
            }
            strSql.Append(")AS Row, T.*  from t_vip_birthday_plan_detail T ");
            // The filter sits inside the subquery, so ROW_NUMBER numbers only the matching rows.
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers start at 1 and BETWEEN includes both ends: startIndex 11 with endIndex
            // 20 returns the second page of ten, each row carrying an extra Row column.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return _dbPosItem.GetData(strSql.ToString());
        }
    }
}
