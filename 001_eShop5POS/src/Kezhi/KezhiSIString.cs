/*
 * Forwards each conversion call unchanged to the static SIString helpers, so Kezhi code can reach
 * them through IKezhiSIString; all parsing and defaulting behaviour is SIString's.
 */
using EVMETOR.ESHOP5.Kezhi;
namespace eShop5POS.Kezhi
{
    public class KezhiSIString : IKezhiSIString
    {
        public bool TryBool(object val)
        {
            return SIString.TryBool(val);
        }
        public string TryStr(object val)
        {
            return SIString.TryStr(val);
        }
        public int TryInt(object val, int def)
        {
            return SIString.TryInt(val, def);
        }
        public decimal TryDec(object val)
        {
            return SIString.TryDec(val);
        }
    }
}
