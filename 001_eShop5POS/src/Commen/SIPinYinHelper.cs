using System.Text;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 汉字拼音首字母（按 GB2312 一级汉字的拼音排序区位判断）
    /// </summary>
    public static class SIPinYinHelper
    {
        private static readonly int[] _areaStart = {
            45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private static readonly string _letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 把 str 中的汉字原地换成拼音首字母(大写)，其余字符不变；GB2312 一级字库以外的汉字保持原样。
        /// type: 3=取首字母（调用方只用这种方式）
        /// </summary>
        public static void getpy(StringBuilder str, int type)
        {
            Encoding gb = Encoding.GetEncoding("gb2312");
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (c < 0x4E00 || c > 0x9FA5)
                {
                    continue;
                }
                byte[] b = gb.GetBytes(new char[] { c });
                if (b.Length != 2)
                {
                    continue;
                }
                int code = b[0] * 256 + b[1];
                for (int k = 0; k < _letters.Length; k++)
                {
                    if (code >= _areaStart[k] && code < _areaStart[k + 1])
                    {
                        str[i] = _letters[k];
                        break;
                    }
                }
            }
        }
    }
}
