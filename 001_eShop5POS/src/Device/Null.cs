/*
 * Stands in as the card reader-writer when there is no device. Every read returns an empty card
 * number, an empty password or a zero amount, every write does nothing, and both boolean setters
 * report false.
 */
namespace eShop5POS.Device
{
    internal partial class Null : IReadWriter
    {
        /// <summary>
        /// 无读写器：读卡得到空卡号、空密码和零金额，写卡不做任何事。
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass)
        {
        }

        public void MakCard(string cardId)
        {
        }

        public string GetCardId()
        {
            return string.Empty;
        }

        public void SetCardId(string cardId)
        {
        }

        public string GetCardPass()
        {
            return string.Empty;
        }

        public void SetCardPass(string cardId, string password)
        {
        }

        public decimal GetCardAmt()
        {
            return 0;
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
        }

        public void BlankOut(string cardId)
        {
        }

        /// <summary>
        /// Reports failure, as SetIcrwPass does, because there is no device to write the card count
        /// to.
        /// </summary>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            return false;
        }

        public bool SetIcrwPass()
        {
            return false;
        }
    }
}
