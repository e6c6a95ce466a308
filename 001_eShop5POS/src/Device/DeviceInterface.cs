/*
 * Contracts for a card reader-writer, a user-info prompt and an on-screen display writer, plus a
 * print delegate and an HTTP request-method enum.
 */
using System.Windows.Forms;

namespace eShop5POS.Device
{
    /// <summary>
    /// 读写卡器
    /// </summary>
    public interface IReadWriter
    {
        /// <summary>
        /// Init receives the port name, baud rate and a device password as its arguments.
        /// </summary>
        void Init(string port, int baudrate, string devRwPass);
        void MakCard(string cardId);
        string GetCardId();
        void SetCardId(string cardId);
        string GetCardPass();
        void SetCardPass(string cardId, string password);
        decimal GetCardAmt();
        void SetCardAmt(string cardId, decimal amount);
        void BlankOut(string cardId);
        bool SetCardNumber(string cardId, int cardNum);
        bool SetIcrwPass();
    }

    /// <summary>
    /// SetUserInfos receives a SetUserInfo delegate, which takes a message string and returns the
    /// DialogResult the handler chose.
    /// </summary>
    public interface IUserInfo
    {
        void SetUserInfos(SetUserInfo CurrentInfo);
    }

    public interface OSDWriter
    {
        void Init();
        void Close();
        bool Check(string szcIP, int uiPort, string szcSerial);
        int Send(string strmsg);
        bool FileExist();
    }

    public delegate void Print();

    public enum RequestMethod
    {
        Get = 1,
        Post = 2
    }

    public delegate DialogResult SetUserInfo(string MsgInfo);
}
