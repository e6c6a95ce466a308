/*
 * Holds one gift certificate: number, class code and name, face value, status code, an
 * applicable-branch list, two data strings, a code and a linked card id. It is Serializable, so
 * runtime serialization carries the private fields.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 礼券表
	/// </summary>
	[Serializable]
	public class t_rm_gift_certificate
	{
		public t_rm_gift_certificate()
		{}
		#region Model
		/// <summary>
		/// The number, class, class name and status start as empty strings, and the face value
		/// starts at 0. The fields from _branchlist down start as null, so callers reading them
		/// need to handle null as well as empty.
		/// </summary>
		private string _giftcert_no=string.Empty;
		private string _gift_cls=string.Empty;
        private string _gift_cls_name = string.Empty;
		private decimal _gift_money=0;
		/// <summary>
		/// The status is kept as a string, so comparisons must use the string codes "0" to "3"
		/// listed on the property. A char comparison such as '1' does not compile against a string.
		/// </summary>
		private string _status=string.Empty;
        private string _branchlist;
        private string _datatype;
        private string _datalist;
        private string _cert_code;
        private string _card_id;
		/// <summary>
		/// 礼券号
		/// </summary>
		public string giftcert_no
		{
			set{ _giftcert_no=value;}
			get{return _giftcert_no;}
		}
		/// <summary>
		/// 礼券类型（编码表中取值）
		/// </summary>
		public string gift_cls
		{
			set{ _gift_cls=value;}
			get{return _gift_cls;}
		}
        /// <summary>
        /// 礼券类型名称
        /// </summary>
        public string gift_cls_name
        {
            set { _gift_cls_name = value; }
            get { return _gift_cls_name; }
        }
		/// <summary>
		/// 礼券面值
		/// </summary>
		public decimal gift_money
		{
			// No sign or range check is made, so any decimal, including 0 or a negative value, is
			// stored as given.
			set{ _gift_money=value;}
			get{return _gift_money;}
		}
		/// <summary>
		/// 礼券状态(0未售出  1已售出  2已使用  3作废)
		/// </summary>
		public string status
		{
			set{ _status=value;}
			get{return _status;}
		}
        /// <summary>
        /// 适用门店
        /// </summary>
        public string branchlist
        {
            get { return _branchlist; }
            set { _branchlist = value; }
        }
        /// <summary>
        /// datatype
        /// </summary>
        public string datatype
        {
            get { return _datatype; }
            set { _datatype = value; }
        }
        /// <summary>
        /// datalist
        /// </summary>
        public string datalist
        {
            get { return _datalist; }
            set { _datalist = value; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string cert_code
        {
            get { return _cert_code; }
            set { _cert_code = value; }
        }
        /// <summary>
        /// 关联卡号
        /// </summary>
        public string card_id
        {
            // A plain string with no link to any card record inside this class.
            get { return _card_id; }
            set { _card_id = value; }
        }
		#endregion Model

	}
}
