/*
 * Plain record for a custom function button: a flow id, function code and name, shortcut key, a
 * type character, a flag string and a memo. Each is a field-backed property with no validation or
 * defaults.
 */
using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// 自定义按钮功能扩展表实体
    ///</summary>
    [Serializable]
    public class t_rm_function_diy
    {
        #region 实体属性
        /// <summary>
        /// A string, unlike the decimal flow_id used by the payment models.
        /// </summary>
        private string _flow_id;
        public string flow_id
        {
            get { return this._flow_id; }
            set { this._flow_id = value; }
        }

        private string _func_id;
        /// <summary>
        /// 功能代号
        /// </summary>
        public string func_id
        {
            get { return this._func_id; }
            set { this._func_id = value; }
        }

        private string _func_name;
        /// <summary>
        /// 功能名称
        /// </summary>
        public string func_name
        {
            get { return this._func_name; }
            set { this._func_name = value; }
        }

        private string _pos_key;
        /// <summary>
        /// 快捷键
        /// </summary>
        public string pos_key
        {
            get { return this._pos_key; }
            set { this._pos_key = value; }
        }

        /// <summary>
        /// A char, so an unset record reads as '\0' rather than a blank string.
        /// </summary>
        private char _type;
        /// <summary>
        /// 类型（申请功能或使用功能）
        /// </summary>
        public char type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Like the other string fields, this starts null until assigned.
        /// </summary>
        private string _flag;
        /// <summary>
        /// 标识（分区号）
        /// </summary>
        public string flag
        {
            get { return this._flag; }
            set { this._flag = value; }
        }

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }
        #endregion
    }
}
