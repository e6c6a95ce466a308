/*
 * Holds one log entry: flow id, shift, operator id and name, time, register, related flow number,
 * record type and description, a spare field and an upload flag. It is Serializable, and every
 * reference and nullable field starts as null.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 日志表
	/// </summary>
    [Serializable]
	public class t_rm_log
	{
		public t_rm_log()
		{}
        #region Model
        /// <summary>
        /// Decimal defaulting to 0. Nothing here assigns or increments it, so it stays 0 unless a
        /// caller sets it.
        /// </summary>
        private decimal _flow_id;
        private string _shift_no;
        private string _cashier_id;
        private string _cashier_name;
        /// <summary>
        /// Nullable, so an entry can exist with no time at all. Callers formatting it must handle
        /// null.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// The register number is a string, unlike Flow_id, which is a decimal.
        /// </summary>
        private string _cash_no;
        private string _flow_no;
        private string _record_type;
        private string _record_descrip;
        private string _other1;
        /// <summary>
        /// Starts as null, not '0'. A test such as Com_flag == '0' is false for a new entry until
        /// the flag is assigned, so null acts as a third state beside the two listed on the
        /// property.
        /// </summary>
        private char? _com_flag;
        /// <summary>
        /// 流水ID
        /// </summary>
        public decimal Flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 记录种类
        /// </summary>
        public string Shift_no
        {
            set { _shift_no = value; }
            get { return _shift_no; }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string Cashier_id
        {
            set { _cashier_id = value; }
            get { return _cashier_id; }
        }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string Cashier_name
        {
            set { _cashier_name = value; }
            get { return _cashier_name; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? Oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 收款机号
        /// </summary>
        public string Cash_no
        {
            set { _cash_no = value; }
            get { return _cash_no; }
        }
        /// <summary>
        /// 关联流水号
        /// </summary>
        public string Flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        /// <summary>
        /// 记录类型
        /// </summary>
        public string Record_type
        {
            set { _record_type = value; }
            get { return _record_type; }
        }
        /// <summary>
        /// 记录描述
        /// </summary>
        public string Record_descrip
        {
            set { _record_descrip = value; }
            get { return _record_descrip; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string Other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// 数据状态(0代上传 1已上传)
        /// </summary>
        public char? Com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        #endregion Model
	}
}
