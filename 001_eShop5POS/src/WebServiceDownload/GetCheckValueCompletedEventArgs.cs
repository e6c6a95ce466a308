using System;
using System.ComponentModel;

namespace eShop5POS.WebServiceDownload
{
    public partial class GetCheckValueCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetCheckValueCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public t_sys_chk_value Result
        {
            get { RaiseExceptionIfNecessary(); return (t_sys_chk_value)results[0]; }
        }
    }
}
