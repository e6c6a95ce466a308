/*
 * Serializable holder for a temporary customer record: a store code, a temporary number and six
 * contact and remark strings, each exposed through a plain property that stores and returns its
 * value unchanged. The contact fields and temp_cust_no use the same names as in t_rm_gzcustomer,
 * but nothing here converts between the two classes.
 */
using System;

namespace eShop5POS.MODEL
{
    [Serializable]
    public class t_rm_gzcustomer_temp
    {
        /// <summary>
        /// Sets nothing, so every field is null until its setter runs.
        /// </summary>
        public t_rm_gzcustomer_temp()
        { }
        #region Model
        /// <summary>
        /// No setter checks its value; null, empty and overlong strings are all kept as given.
        /// </summary>
        private string _branch_no;
        private string _temp_cust_no;
        private string _cust_name;
        private string _cust_man;

        private string _cust_addr;
        private string _cust_tel;
        private string _cust_other1;
        private string _cust_other2;
        /// <summary>
        /// 销售门店编码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 临时单号
        /// </summary>
        public string temp_cust_no
        {
            // This class does not enforce that the temporary number is unique or has any
            // particular format.
            set { _temp_cust_no = value; }
            get { return _temp_cust_no; }
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name
        {
            set { _cust_name = value; }
            get { return _cust_name; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string cust_man
        {
            set { _cust_man = value; }
            get { return _cust_man; }
        }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string cust_addr
        {
            set { _cust_addr = value; }
            get { return _cust_addr; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string cust_tel
        {
            set { _cust_tel = value; }
            get { return _cust_tel; }
        }
        /// <summary>
        /// 备注1
        /// </summary>
        public string cust_other1
        {
            set { _cust_other1 = value; }
            get { return _cust_other1; }
        }
        /// <summary>
        /// 备注2
        /// </summary>
        public string cust_other2
        {
            set { _cust_other2 = value; }
            get { return _cust_other2; }
        }
        #endregion Model

    }
}
