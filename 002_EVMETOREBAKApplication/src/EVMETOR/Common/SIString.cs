using System;

namespace EVMETOR.Common
{
    public static class SIString
    {
        /// <summary>
        /// 转化为整形，如果异常，则返回0
        /// </summary>
        public static int TryInt(this object obj)
        {
            return TryInt(obj, 0);
        }

        /// <summary>
        /// 转换为整型，null、DBNull、空串或不能转换时返回 decInt
        /// </summary>
        public static int TryInt(this object obj, int decInt)
        {
            int i;
            if (obj == null || obj == DBNull.Value || !int.TryParse(obj.ToString(), out i))
                return decInt;
            return i;
        }
    }
}
