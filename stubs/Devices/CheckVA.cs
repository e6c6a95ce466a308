// Stands in for the maker's online check of the UnionPay value-added service (CheckVA.Bank). The
// maker's server cannot be had: the stand-in always refuses.
namespace CheckVA
{
    public class Bank
    {
        public string CheckBank(string lockNo, string branchName, string product, string other)
        {
            return "<xml><code>1</code><msg>未授权</msg></xml>";
        }
    }
}
