using System;
using System.ComponentModel;
using System.Data;

namespace eShop5POS.WebServicePosInfo
{
    public partial class GetRechargeSentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetRechargeSentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public DataSet Result
        {
            get { RaiseExceptionIfNecessary(); return (DataSet)results[0]; }
        }
    }
}
