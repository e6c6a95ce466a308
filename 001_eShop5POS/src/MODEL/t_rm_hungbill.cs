/*
 * Holds the header state of a held bill: the Kz flag, flow number, salesperson, counter, VIP mode,
 * VIP card id, VIP sale way and VIP discount. It is Serializable, and every field has an
 * initializer, so a new instance already has usable values.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 挂单表
	/// </summary>
	[Serializable]
	public class t_rm_hungbill
	{
        /// <summary>
        /// 是否是卡掌柜单
        /// </summary>
	    public string IsKz
	    {
	        get { return this._isKz; }
	        set { this._isKz = value; }
	    }

		public string Flow_no
		{
            get { return this._flow_no; }
            set { this._flow_no = value; }
		}
	

    
		public string Sale_man
		{
            get { return this._sale_man; }
            set { this._sale_man = value; }
		}
	

    
		public string Counter_no
		{
            get { return this._counter_no; }
            set { this._counter_no = value; }
		}
	

    
		public string Vip_mode
		{
            get { return this._vip_mode; }
            set { this._vip_mode = value; }
		}

        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string Vip_cardid
        {
            get { return this._vip_cardid; }
            set { this._vip_cardid = value; }
        }

        public string Vip_saleway
        {
            get { return this._vip_saleway; }
            set { this._vip_saleway = value; }
        }
        public decimal Vip_discount
        {
            get { return this._vip_discount; }
            set { this._vip_discount = value; }
        }

        #region Model
        /// <summary>
        /// Starting values: IsKz "0", empty flow number and card id, salesperson and counter
        /// "9999", VIP mode "0", VIP sale way "1", and discount 1. Code that checks for "unset"
        /// must compare with these values, not with null.
        /// </summary>
        private string _isKz = "0";
        private string _flow_no = "";
        private string _sale_man = "9999";
        private string _counter_no = "9999";
        private string _vip_mode = "0";
        private string _vip_cardid = "";
        private string _vip_saleway = "1";
        /// <summary>
        /// Starts at 1 rather than 0, so an instance that never sets a discount carries 1.
        /// </summary>
        private decimal _vip_discount = 1;
		#endregion Model

	}
}
