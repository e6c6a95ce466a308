/*
 * Plain property bag of payment inputs: both main form references, the current flow number, the
 * total paid and pay-type strings.
 */
namespace eShop5POS.Commen
{
    public class UnionPayInputDTO
    {
        public FrmMain Main { get; set; }
        public FrmMainNew MainNew { get; set; }
        public string CurFlowNo { get; set; }
        public decimal TotalPayedAmt { get; set; }
        public string PayType { get; set; }
        public string JalvinoPay { get; set; }
    }
}
