/*
 * Payment-flow record implementing It_rm_payflow: one payment line of a sale, recording the pay
 * way, amounts, card or member identity, operator, counter, shift and time. Most string fields
 * start as empty strings so unset values read as "" rather than null. other1, flow_no, rdm_no,
 * pay_name, order_sheet_no and the auto-properties start null. sell_way defaults to 'A', coin_rate
 * to 1 and upcert_flag to "1".
 */
using System;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// Serializable, so the initial values set on the fields below are also part of the serialized
    /// state.
    /// </summary>
    [Serializable]
    public class t_rm_payflow : EVMETOR.ESHOP5.Kezhi.It_rm_payflow
    {
        #region class Field
        private string _branch_no = "";
        private string _other1;
        /// <summary>
        /// Decimal rather than integer, matching the other numeric fields of this record.
        /// </summary>
        private decimal _flow_id;
        private string _flow_no;
        private string _rdm_no;
        private decimal _sale_amount;
        private string _pay_way = "";
        /// <summary>
        /// A new payment line reads as sell way 'A' unless it is changed.
        /// </summary>
        private char _sell_way = 'A';
        private string _card_no = "";
        private string _card_id = string.Empty;
        private string _vip_no = "";
        private string _coin_no = "";
        /// <summary>
        /// Starts at 1 rather than 0, so a record whose rate was never set does not read as a zero
        /// rate.
        /// </summary>
        private decimal _coin_rate = 1M;
        private decimal _pay_amount;
        /// <summary>
        /// No initialiser, so an unset record reads as DateTime.MinValue rather than the current
        /// time.
        /// </summary>
        private DateTime _oper_date;
        private string _oper_id = "";
        private string _counter_no = "";
        private string _sale_man = "";
        private string _memo = "";
        private string _voucher_no = "";
        private string _shift_no = "";
        private string _posid = "";
        /// <summary>
        /// Stored as the string "1", not a char like sell_way, so comparisons must use string
        /// values.
        /// </summary>
        private string _upcert_flag = "1";
        private string _pay_name;
        /// <summary>
        /// convert_amt and chg_amt start at 0 and are not derived from pay_amount or sale_amount
        /// here; callers fill them in.
        /// </summary>
        private decimal _convert_amt;
        private decimal _chg_amt;
        private string _order_sheet_no;
        #endregion
        #region class Property
        /// <summary>
        /// Starts null, unlike most string fields here, which start as "".
        /// </summary>
        public string other1
        {
            get
            {
                return this._other1;
            }
            set
            {
                this._other1 = value;
            }
        }

        /// <summary>
        /// 客至会卡号
        /// </summary>
        public string kz_no { get; set; }

        public decimal flow_id
        {
            get
            {
                return this._flow_id;
            }
            set
            {
                this._flow_id = value;
            }
        }

        public string flow_no
        {
            get
            {
                return this._flow_no;
            }
            set
            {
                this._flow_no = value;
            }
        }

        public string rdm_no
        {
            get
            {
                return this._rdm_no;
            }
            set
            {
                this._rdm_no = value;
            }
        }

        public decimal sale_amount
        {
            get
            {
                return this._sale_amount;
            }
            set
            {
                this._sale_amount = value;
            }
        }

        public string branch_no
        {
            get
            {
                return this._branch_no;
            }
            set
            {
                this._branch_no = value;
            }
        }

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

        /// <summary>
        /// A char, so callers compare against character literals such as 'A', not strings.
        /// </summary>
        public char sell_way
        {
            get
            {
                return this._sell_way;
            }
            set
            {
                this._sell_way = value;
            }
        }

        public string card_no
        {
            get
            {
                return this._card_no;
            }
            set
            {
                this._card_no = value;
            }
        }

        public string card_id
        {
            get
            {
                return this._card_id;
            }
            set
            {
                this._card_id = value;
            }
        }

        public string vip_no
        {
            get
            {
                return this._vip_no;
            }
            set
            {
                this._vip_no = value;
            }
        }

        public string coin_no
        {
            get
            {
                return this._coin_no;
            }
            set
            {
                this._coin_no = value;
            }
        }

        /// <summary>
        /// Not used by any calculation in this class; pay_amount and sale_amount are stored
        /// independently of it.
        /// </summary>
        public decimal coin_rate
        {
            get
            {
                return this._coin_rate;
            }
            set
            {
                this._coin_rate = value;
            }
        }

        public decimal pay_amount
        {
            get
            {
                return this._pay_amount;
            }
            set
            {
                this._pay_amount = value;
            }
        }

        /// <summary>
        /// Holds whatever time is assigned, with no conversion.
        /// </summary>
        public DateTime oper_date
        {
            get
            {
                return this._oper_date;
            }
            set
            {
                this._oper_date = value;
            }
        }

        public string oper_id
        {
            get
            {
                return this._oper_id;
            }
            set
            {
                this._oper_id = value;
            }
        }

        public string counter_no
        {
            get
            {
                return this._counter_no;
            }
            set
            {
                this._counter_no = value;
            }
        }

        public string sale_man
        {
            get
            {
                return this._sale_man;
            }
            set
            {
                this._sale_man = value;
            }
        }

        public string memo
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

        public string voucher_no
        {
            get
            {
                return this._voucher_no;
            }
            set
            {
                this._voucher_no = value;
            }
        }

        public string shift_no
        {
            get
            {
                return this._shift_no;
            }
            set
            {
                this._shift_no = value;
            }
        }

        public string posid
        {
            get
            {
                return this._posid;
            }
            set
            {
                this._posid = value;
            }
        }

        /// <summary>
        /// Defaults to "1" at construction, so a record that never sets it still reports "1".
        /// </summary>
        public string upcert_flag
        {
            get
            {
                return this._upcert_flag;
            }
            set
            {
                this._upcert_flag = value;
            }
        }

        #region 复制使用
        /// <summary>
        /// Returns object, so callers cast back to t_rm_payflow. The shallow copy shares no mutable
        /// state with the original, because every member is a string, char, decimal or DateTime.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion

        /// <summary>
        /// 付款卡账号
        /// </summary>
        public string pay_card { get; set; }

        /// <summary>
        /// 记录流水号
        /// </summary>
        public string record_no { get; set; }


        /// <summary>
        /// 付款卡账户全称zh
        /// </summary>
        public string pay_card_name { get; set; }

        /// <summary>
        /// Starts null, unlike pay_way, so code that concatenates or compares it must allow for
        /// null.
        /// </summary>
        public string pay_name
        {
            get { return this._pay_name; }
            set { this._pay_name = value; }
        }

        public decimal convert_amt
        {
            get { return this._convert_amt; }
            set { this._convert_amt = value; }
        }

        public decimal chg_amt
        {
            get { return this._chg_amt; }
            set { this._chg_amt = value; }
        }

        /// <summary>
        /// Starts null until assigned.
        /// </summary>
        public string order_sheet_no
        {
            get { return this._order_sheet_no; }
            set { this._order_sheet_no = value; }
        }

        /// <summary>
        /// Auto-property that starts at 0 and is not computed from any other field.
        /// </summary>
        public decimal remainMoney { get; set; }
        #endregion
    }
}
