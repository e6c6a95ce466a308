using System;
using Stubs.Devices;

namespace eShop5POS.Device
{
    /// <summary>
    /// IC卡读写器（读写器设备由 Stubs.Devices.IcCardReader 代替）：卡号、密码、余额、次数都存在卡上，
    /// 写卡前核对卡号。
    /// </summary>
    public abstract class IcCardReadWriter : IReadWriter
    {
        private string _port;
        private string _key = string.Empty;

        /// <summary>
        /// 卡类型：M1、SLE4442、SLE4428
        /// </summary>
        protected abstract string CardKind { get; }

        /// <summary>
        /// 连接读写器 "COM3";9600；devRwPass 为卡密钥
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass)
        {
            // An empty port or "NONE" means no reader is fitted; every later card call will throw.
            _port = IcCardReader.IsPort(port) ? port : null;
            _key = devRwPass ?? string.Empty;
        }

        /// <summary>
        /// 寻卡并验证密码；空白卡不验证。
        /// </summary>
        private IcCard FindCard(bool checkKey)
        {
            if (_port == null)
            {
                throw new ApplicationException(Language.GetString("#0451"));//@"读写器参数未初始!"
            }
            IcCard card = IcCardReader.Find(CardKind);
            if (card == null)
            {
                throw new ApplicationException(string.Format(Language.GetString("#0454"), -1));//@"寻卡失败，请将卡放置到刷卡区域{0}"
            }
            if (checkKey && card.Key != null && card.Key != _key)
            {
                throw new ApplicationException(Language.GetString("#0453"));//@"载入密码失败!"
            }
            return card;
        }

        private IcCard FindCard(string cardId)
        {
            IcCard card = FindCard(true);
            if (!string.Equals((card.CardId ?? string.Empty).Trim(), (cardId ?? string.Empty).Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ApplicationException(Language.GetString("#0460"));//@"卡不对!"
            }
            return card;
        }

        /// <summary>
        /// 发卡：写入卡号和密钥
        /// </summary>
        public void MakCard(string cardId)
        {
            IcCard card = FindCard(true);
            card.Key = _key;
            card.CardId = cardId;
            IcCardReader.Save(card);
        }

        public string GetCardId()
        {
            return FindCard(true).CardId ?? string.Empty;
        }

        public void SetCardId(string cardId)
        {
            IcCard card = FindCard(true);
            card.Key = _key;
            card.CardId = cardId;
            IcCardReader.Save(card);
        }

        public string GetCardPass()
        {
            return FindCard(true).Password ?? string.Empty;
        }

        public void SetCardPass(string cardId, string password)
        {
            IcCard card = FindCard(cardId);
            card.Password = password;
            IcCardReader.Save(card);
        }

        public decimal GetCardAmt()
        {
            return FindCard(true).Amount;
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
            IcCard card = FindCard(cardId);
            card.Amount = amount;
            IcCardReader.Save(card);
        }

        /// <summary>
        /// 清卡：卡号、余额、密码清空，恢复为空白卡
        /// </summary>
        public void BlankOut(string cardId)
        {
            IcCard card = FindCard(cardId);
            card.Key = null;
            card.CardId = null;
            card.Password = null;
            card.Amount = 0;
            card.Number = 0;
            IcCardReader.Save(card);
        }

        public bool SetCardNumber(string cardId, int cardNum)
        {
            IcCard card = FindCard(cardId);
            card.Number = cardNum;
            IcCardReader.Save(card);
            return true;
        }

        public bool SetIcrwPass()
        {
            return _port != null;
        }
    }
}
