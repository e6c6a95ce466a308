using System;
using System.ComponentModel;

namespace eShop5POS.WebServicePosInfo
{
    public partial class SavCardAddAmtByRMB1CompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal SavCardAddAmtByRMB1CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get { RaiseExceptionIfNecessary(); return (bool)results[0]; }
        }
    }
}
