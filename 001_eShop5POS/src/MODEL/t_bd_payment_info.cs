/*
 * Payment-method record implementing It_bd_payment_info, so the Kezhi layer can read it through
 * that interface. Fields carry initial values: pay_flag and acc_flag start at '0', rate at 1 and
 * the memo as an empty string. pay_way and pay_name start null.
 */
using System;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// Because the type is serializable, every private field, including its initial value, is part
    /// of the serialized state.
    /// </summary>
    [Serializable]
    public class t_bd_payment_info : EVMETOR.ESHOP5.Kezhi.It_bd_payment_info
    {
        // Fields
        private char _pay_flag = '0';

        private string _pay_way;

        private string _pay_name;
        /// <summary>
        /// Starts at 1 rather than 0, so a record whose rate was never set does not read as a zero
        /// rate.
        /// </summary>
        private decimal _rate = 1;
        private char _acc_flag = '0';
        private string _memo = string.Empty;
        #region class Property

        public string pay_way
        {
            get
            {
                return this._pay_way;
            }
            set
            {
                this._pay_way = value;
            }
        }

        public char pay_flag
        {
            get
            {
                return this._pay_flag;
            }
            set
            {
                this._pay_flag = value;
            }
        }

        public string pay_name
        {
            get
            {
                return this._pay_name;
            }
            set
            {
                this._pay_name = value;
            }
        }

        public decimal rate
        {
            get
            {
                return this._rate;
            }
            set
            {
                this._rate = value;
            }
        }

        public char acc_flag
        {
            get
            {
                return this._acc_flag;
            }
            set
            {
                this._acc_flag = value;
            }
        }

        /// <summary>
        /// The only property whose name differs from its backing field (_memo). It reads as an
        /// empty string, not null, until assigned.
        /// </summary>
        public string PayMemo
        {
            get
            {
                return this._memo;
            }
            set
            {
                this._memo = value;
            }
        }

        #endregion
    }
}
