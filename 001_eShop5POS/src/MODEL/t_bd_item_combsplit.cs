/*
 * Describes one line of a combination item: which component item, in what quantity, belongs to
 * which combined item, plus a memo, a ratio string and three spare strings. One combined item
 * number can appear on several instances, one per component. The class is Serializable, so its
 * private fields make up its serialized form, and renaming them changes that form.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 商品组合拆分表
	/// </summary>
    [Serializable]
	public class t_bd_item_combsplit
	{
        private string _comb_item_no;
        private string _item_no;
        /// <summary>
        /// Defaults to 0. No sign or range is enforced, so zero or negative quantities pass through
        /// unchanged.
        /// </summary>
        private decimal _item_qty;
        private string _memo;
        /// <summary>
        /// Held as free text, not as a number. Any caller that needs it numerically has to parse it
        /// and handle a null or malformed value.
        /// </summary>
        private string _relation_px;
        private string _other1;
        private string _other2;
        private string _other3;
		/// <summary>
		/// The constructor sets nothing, so every string member stays null until assigned.
		/// </summary>
		public t_bd_item_combsplit()
		{}
        /// <summary>
        /// 组合商品编号
        /// </summary>
        public string comb_item_no
        {
            get { return _comb_item_no; }
            set { _comb_item_no = value; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal item_qty
        {
            get { return _item_qty; }
            set { _item_qty = value; }
        }
        /// <summary>
        /// 备忘
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// 关联配比
        /// </summary>
        public string relation_px
        {
            get { return _relation_px; }
            set { _relation_px = value; }
        }
        /// <summary>
        /// 备用字段1
        /// </summary>
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        /// <summary>
        /// 备用字段2
        /// </summary>
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        /// <summary>
        /// 备用字段3
        /// </summary>
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
	}
}
