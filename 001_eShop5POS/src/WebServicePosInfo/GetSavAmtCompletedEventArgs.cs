using System;
using System.ComponentModel;
using System.Data;

namespace eShop5POS.WebServicePosInfo
{
    public partial class GetSavAmtCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetSavAmtCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public DataTable Result
        {
            get { RaiseExceptionIfNecessary(); return (DataTable)results[0]; }
        }
    }
}
