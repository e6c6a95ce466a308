using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using eShop5POS.MODEL;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 取收银员口令(无此人返回null)
        /// </summary>
        public string GetOperPwd(string operId)
        {
            object o = dbPosItem.GetObjectSingle("select oper_pw from t_sys_operator where oper_id = @oper_id", new SQLiteParameter("@oper_id", operId));
            return (o == null || o == DBNull.Value) ? null : o.ToString().Trim();
        }

        /// <summary>
        /// 付款方式名称与停用标志(acc_flag)
        /// </summary>
        public DataTable GetPaymentAccFlag(string payWay)
        {
            return dbPosItem.GetData("select pay_name, acc_flag from t_bd_payment_info where pay_way = @pay_way", new SQLiteParameter("@pay_way", payWay));
        }

        /// <summary>
        /// 本地小票销售流水
        /// </summary>
        public List<EVMETOR.MODEL.t_rm_saleflow> GetSaleFlowInfo(string branchNo, string flowNo)
        {
            return ToList<EVMETOR.MODEL.t_rm_saleflow>(GetFlowTable("t_rm_saleflow", branchNo, flowNo));
        }

        /// <summary>
        /// 本地小票付款流水
        /// </summary>
        public List<t_rm_payflow> GetPayFlowInfo(string branchNo, string flowNo)
        {
            return ToList<t_rm_payflow>(GetFlowTable("t_rm_payflow", branchNo, flowNo));
        }

        /// <summary>
        /// 退货时查本地付款流水
        /// </summary>
        public DataTable GetPayFlowDetailsByReturn(string branchNo, string flowNo)
        {
            return GetFlowTable("t_rm_payflow", branchNo, flowNo);
        }

        private DataTable GetFlowTable(string table, string branchNo, string flowNo)
        {
            DataTable dt = new DataTable(table);
            using (SQLiteCommand cmd = new SQLiteCommand("select * from " + table + " where flow_no = @flow_no and branch_no = @branch_no order by flow_id", dbPosSale))
            {
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo));
                cmd.Parameters.Add(new SQLiteParameter("@branch_no", branchNo));
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// 门店当前有效特价单的最低特价(无则0)
        /// </summary>
        public decimal GetPromoteOfSpecPrice(string branchNo, string itemNo)
        {
            string sql = @"select min(d.spec_saleprice) from t_dm_sheet_detail d join t_dm_sheet_master m on m.sheet_no = d.sheet_no
                           where d.item_no = @item_no and m.approve_flag = '1' and (m.branch_no is null or m.branch_no = '' or m.branch_no = @branch_no)
                           and datetime('now','localtime') between m.start_date and m.end_date";
            return SIString.TryDec(dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@item_no", itemNo), new SQLiteParameter("@branch_no", branchNo)));
        }

        /// <summary>
        /// 按列名填充同名可写属性
        /// </summary>
        public static List<T> ToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T obj = new T();
                foreach (DataColumn col in dt.Columns)
                {
                    var p = typeof(T).GetProperty(col.ColumnName);
                    if (p == null || !p.CanWrite || row[col] == DBNull.Value) continue;
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    object v = row[col];
                    try
                    {
                        if (t == typeof(char)) v = v.ToString().Length > 0 ? v.ToString()[0] : ' ';
                        else if (t == typeof(string)) v = v.ToString().Trim();
                        else v = Convert.ChangeType(v, t);
                        p.SetValue(obj, v, null);
                    }
                    catch (Exception) { }
                }
                list.Add(obj);
            }
            return list;
        }
    }
}
