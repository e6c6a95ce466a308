using System;
using System.ComponentModel;

namespace eShop5POS.WebServiceDownload
{
    public partial class AutoDownDataYesOrNoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal AutoDownDataYesOrNoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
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
