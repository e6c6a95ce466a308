/*
 * Plain message record with seven properties over private fields and no logic. Each string field
 * starts as an empty string, so its getter returns empty rather than null unless a setter assigns
 * null explicitly. The class has no Serializable attribute, unlike its sibling model classes.
 */
using System;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    public class t_sys_mailmsg_info
    {
        private string _msg_from = "";
        public string msg_from
        {
            get { return _msg_from; }
            set { _msg_from = value; }
        }
        private string _msg_branch = "";
        public string msg_branch
        {
            get { return _msg_branch; }
            set { _msg_branch = value; }
        }
        private string _msg_oper = "";
        public string msg_oper
        {
            get { return _msg_oper; }
            set { _msg_oper = value; }
        }
        private string _msg_subject = "";
        public string msg_subject
        {
            get { return _msg_subject; }
            set { _msg_subject = value; }
        }
        private string _msg_detail = "";
        public string msg_detail
        {
            get { return _msg_detail; }
            set { _msg_detail = value; }
        }
        /// <summary>
        /// The default comes from RetailGlobal.DefDateTime at object creation, not from
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _oper_date = RetailGlobal.DefDateTime;
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        private string _com_flag_name = "";
        public string com_flag_name
        {
            get { return _com_flag_name; }
            set { _com_flag_name = value; }
        }
    }
}
