/*
 * Holds one card's account row as plain data: an accumulated value, a used value, a currently
 * usable value and a residual amount. Each value is stored as given, and nothing computes Cur_Num
 * from Acc_Num and Dec_Num. With Acc_Num 100 and Dec_Num 30, Cur_Num stays whatever was assigned
 * rather than 70.
 */
namespace eShop5POS.MODEL
{
    public class t_rm_vip_acclist
    {
        /// <summary>
        /// Both string fields start as string.Empty, so Flow_No and Card_ID return null only if a
        /// caller sets null.
        /// </summary>
        private string _flow_no = string.Empty;
        public string Flow_No
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        //卡号ID
        private string _card_id = string.Empty;
        public string Card_ID
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        //累积值
        private decimal _acc_num;
        public decimal Acc_Num
        {
            get { return _acc_num; }
            set { _acc_num = value; }
        }
        //使用值
        private decimal _dec_num;
        public decimal Dec_Num
        {
            get { return _dec_num; }
            set { _dec_num = value; }
        }
        //可使用值
        private decimal _cur_num;
        public decimal Cur_Num
        {
            get { return _cur_num; }
            set { _cur_num = value; }
        }
        //余额
        private decimal _residual_amt;
        public decimal Residual_Amt
        {
            get { return _residual_amt; }
            set { _residual_amt = value; }
        }
        /// <summary>
        /// Like the other decimals, Use_Num and Vip_acc start at 0, and nothing here links them to
        /// the balances above.
        /// </summary>
        private decimal _use_num;
        public decimal Use_Num
        {
            get { return _use_num; }
            set { _use_num = value; }
        }
        private decimal _vip_acc;
        public decimal Vip_acc
        {
            get { return _vip_acc; }
            set { _vip_acc = value; }
        }
    }
}
