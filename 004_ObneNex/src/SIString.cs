using System;

namespace ObneNex
{
    public static class SIString
    {
        public static decimal TryDec(object obj)
        {
            decimal i = 0.00M;
            if (object.Equals(obj, DBNull.Value) || obj == null || object.Equals(obj, string.Empty))
            {
                return 0.00M;
            }
            // A minus sign anywhere but first is rejected.
            if (obj.ToString().Contains("-") && obj.ToString().IndexOf("-") != 0)
            {
                return 0.00M;
            }
            if (decimal.TryParse(obj.ToString(), out i))
            {
                return i;
            }
            return 0.00M;
        }
    }
}
