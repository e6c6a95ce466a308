/*
 * Exposes the POS's static RetailGlobal settings through the IKezhiRetailGlobal interface. Each
 * getter reads RetailGlobal on every access, so values reflect the current shared state rather
 * than a snapshot taken at construction. EnableNewPayKeZhi and KzVipOffline also have setters that
 * write straight back to RetailGlobal, so changing them changes the process-wide value every other
 * reader sees. Only the two business-logic objects are held by this instance itself.
 */
using EVMETOR.ESHOP5.Kezhi;
namespace eShop5POS.Kezhi
{
    public class KezhiRetailGlobal : IKezhiRetailGlobal
    {
        private IKezhiPosBll bll;
        private IKezhiServerBll serverBll;
        /// <summary>
        /// Creates the default local and server business-logic objects. Either can be replaced
        /// afterwards through the Bll or ServerBll setters without touching RetailGlobal.
        /// </summary>
        public KezhiRetailGlobal()
        {
            this.bll = new KezhiPosBll();
            this.serverBll = new KezhiServerBll();
        }
        public IKezhiPosBll Bll
        {
            get
            {
                return this.bll;
            }
            set
            {
                this.bll = value;
            }
        }
        public IKezhiServerBll ServerBll
        {
            get
            {
                return this.serverBll;
            }
            set
            {
                this.serverBll = value;
            }
        }
        public string CashierNo
        {
            get
            {
                return RetailGlobal.CashierNo;
            }
        }
        /// <summary>
        /// Always 50; unlike the other properties, this value is not read from RetailGlobal.
        /// </summary>
        public int KzUse
        {
            get
            {
                return 50;
            }
        }
        public string AppTitle
        {
            get
            {
                return RetailGlobal.AppTitle;
            }
        }
        public bool IsConnectonServer
        {
            get
            {
                return RetailGlobal.IsConnectonServer;
            }
        }
        public string StoreNo
        {
            get
            {
                return RetailGlobal.StoreNo;
            }
        }
        public string CounterNo
        {
            get
            {
                return RetailGlobal.CounterNo;
            }
        }
        public string BranchNo
        {
            get
            {
                return RetailGlobal.BranchNo;
            }
        }
        public string PosId
        {
            get
            {
                return RetailGlobal.PosId;
            }
        }
        public string SaleMan
        {
            get
            {
                return RetailGlobal.SaleMan;
            }
        }
        public string ShiftNumber
        {
            get
            {
                return RetailGlobal.ShiftNumber;
            }
        }
        public string CashierName
        {
            get
            {
                return RetailGlobal.CashierName;
            }
        }
        public string Vipday_discount
        {
            get
            {
                return RetailGlobal.Vipday_discount;
            }
        }
        public bool EnableNewPayKeZhi
        {
            get
            {
                return RetailGlobal.EnableNewPayKeZhi;
            }
            set
            {
                // Writes the shared RetailGlobal flag, not a field of this object, so the new
                // value is seen through every KezhiRetailGlobal instance.
                RetailGlobal.EnableNewPayKeZhi=value;
            }
        }
        public bool KzVipOffline
        {
            get
            {
                return RetailGlobal.KzVipOffline;
            }
            set
            {
                // Also a write-through to RetailGlobal, with the same process-wide effect.
                RetailGlobal.KzVipOffline=value;
            }
        }
    }
}
