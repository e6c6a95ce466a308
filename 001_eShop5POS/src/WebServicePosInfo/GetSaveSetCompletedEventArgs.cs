using System;
using System.ComponentModel;

namespace eShop5POS.WebServicePosInfo
{
    public partial class GetSaveSetCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetSaveSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public EVMETOR.Common.t_rm_vip_saveset Result
        {
            get { RaiseExceptionIfNecessary(); return (EVMETOR.Common.t_rm_vip_saveset)results[0]; }
        }
    }
}
