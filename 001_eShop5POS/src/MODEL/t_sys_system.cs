/*
 * Serializable id and value pair of strings; the value is kept as raw text with no type
 * conversion, and both start null.
 */
using System;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    [Serializable]
    public class t_sys_system
    {
        private string _sys_var_id;
        public string sys_var_id
        {
            get { return _sys_var_id; }
            set { _sys_var_id = value; }
        }
        private string _sys_var_value;
        public string sys_var_value
        {
            get { return _sys_var_value; }
            set { _sys_var_value = value; }
        }

    }
}
