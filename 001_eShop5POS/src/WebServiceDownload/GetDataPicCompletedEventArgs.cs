using System;
using System.ComponentModel;

namespace eShop5POS.WebServiceDownload
{
    public partial class GetDataPicCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetDataPicCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get { RaiseExceptionIfNecessary(); return (string)results[0]; }
        }
    }
}
