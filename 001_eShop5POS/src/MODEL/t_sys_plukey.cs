/*
 * Serializable record linking an item number and name to a plu_key string plus a memo; all four
 * properties are plain pass-through accessors.
 */
using System;

namespace eShop5POS.MODEL
{
    /*! \ingroup Model */
    [Serializable]
    public class t_sys_plukey
    {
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
        /// <summary>
        /// Starts null; nothing here checks that the key is unique or non-empty.
        /// </summary>
        private string _plu_key;
        public string plu_key
        {
            get { return _plu_key; }
            set { _plu_key = value; }
        }
        private string _memo;
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
    }
}
