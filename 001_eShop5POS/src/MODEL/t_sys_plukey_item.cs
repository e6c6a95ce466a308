/*
 * Serializable record of a branch code, item number, item name and memo, shaped like t_sys_plukey
 * but with branch_no in place of plu_key.
 */
using System;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    [Serializable]
    public class t_sys_plukey_item
    {
        /// <summary>
        /// Null until set; any branch string, including an empty one, is accepted.
        /// </summary>
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _memo;
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
    }
}
