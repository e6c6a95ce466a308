/*
 * Holds one PosDal per instance and forwards dbOpen, dbClose and Dispose to it; IsConnected
 * returns false whatever that connection's state.
 */
namespace eShop5POS.BLL
{
    using eShop5POS.DAL;
    using System;

    public class BllBase : IDisposable
    {
        protected PosDal _dal = new PosDal();

        public bool dbOpen()
        {
            return this._dal.dbOpen();
        }

        public void dbClose()
        {
            this._dal.dbClose();
        }

        public void Dispose()
        {
            this._dal.Dispose();
        }

        public bool IsConnected { get { return false; } }
    }
}
