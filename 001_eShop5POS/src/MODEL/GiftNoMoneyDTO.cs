/*
 * Pairs a single gift certificate number with its money amount as a simple transfer object.
 */
namespace eShop5POS.MODEL
{
    public class GiftNoMoneyDTO
    {
        #region class Properties

        /// <summary>
        /// 券号
        /// </summary>
        public string giftNo { get; set; }

        /// <summary>
        /// 券金额
        /// </summary>
        public decimal giftMoney { get; set; }

        #endregion
    }
}
