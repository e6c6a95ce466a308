using System;
using System.ComponentModel;

namespace eShop5POS.WebServicePosInfo
{
    public partial class InserGoodsFlowCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal InserGoodsFlowCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get { RaiseExceptionIfNecessary(); return (int)results[0]; }
        }
    }
}
