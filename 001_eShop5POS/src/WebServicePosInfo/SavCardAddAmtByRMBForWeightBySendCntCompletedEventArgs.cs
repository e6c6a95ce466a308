using System;
using System.ComponentModel;

namespace eShop5POS.WebServicePosInfo
{
    public partial class SavCardAddAmtByRMBForWeightBySendCntCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal SavCardAddAmtByRMBForWeightBySendCntCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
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
