// Stands in for the pay-way enum of the maker's UnionPay terminal library (BankParm.payway, in
// namespace EVMETOR.Common as CMHBPay uses it): the wallet a terminal trade was paid with. It has no
// member at 0, so an unset pay way prints as "0".
namespace EVMETOR.Common
{
    public enum UnionPayType
    {
        CRD = 1,
        WXF = 2,
        ZFB = 3
    }
}
