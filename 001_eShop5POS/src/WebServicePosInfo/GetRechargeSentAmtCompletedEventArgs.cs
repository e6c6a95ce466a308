using System;
using System.ComponentModel;

namespace eShop5POS.WebServicePosInfo
{
    public partial class GetRechargeSentAmtCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetRechargeSentAmtCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public decimal Result
        {
            get { RaiseExceptionIfNecessary(); return (decimal)results[0]; }
        }
    }
}
