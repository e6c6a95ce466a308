using System;
using System.ComponentModel;

namespace eShop5POS.WebServiceDownload
{
    public partial class GetAddDownDataNumCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetAddDownDataNumCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public long Result
        {
            get { RaiseExceptionIfNecessary(); return (long)results[0]; }
        }
    }
}
