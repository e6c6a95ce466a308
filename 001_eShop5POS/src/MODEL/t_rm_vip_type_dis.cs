/*
 * Maps a card type and an item class to a discount rate, one row per pairing, as plain data.
 */
namespace eShop5POS.MODEL
{
    public class t_rm_vip_type_dis
    {
        private string _type_id;
        private string _item_clsno;
        /// <summary>
        /// _discount is nullable with no initializer, so an unassigned row reports null rather than
        /// 0, and callers decide what a missing discount means.
        /// </summary>
        private decimal? _discount;
        /// <summary>
        /// 卡类型编码
        /// </summary>
        public string type_id
        {
            set { _type_id = value; }
            get { return _type_id; }
        }
        /// <summary>
        /// 商品类别
        /// </summary>
        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
       
    }
}
