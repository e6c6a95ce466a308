using System;
using System.ComponentModel;

namespace eShop5POS.WebServiceDownload
{
    public partial class GetBarcodeStockCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetBarcodeStockCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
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
