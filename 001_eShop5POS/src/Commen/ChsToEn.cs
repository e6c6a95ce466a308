using System.Text;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 英文小票：把打印文字转成 ASCII 输出。全角字符转半角，常用中文标点转英文标点，
    /// 汉字转拼音首字母(SIPinYinHelper)，仍非 ASCII 的字符以'?'输出。
    /// </summary>
    public static class ChsToEn
    {
        private const string _chsPunct = "。、【】《》“”‘’　";
        private const string _enPunct = ".,[]<>\"\"'' ";

        public static string GetPrintTag(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                int p = _chsPunct.IndexOf(c);
                if (p >= 0)
                {
                    sb.Append(_enPunct[p]);
                }
                else if (c >= 0xFF01 && c <= 0xFF5E)
                {
                    sb.Append((char)(c - 0xFEE0));
                }
                else
                {
                    sb.Append(c);
                }
            }
            SIPinYinHelper.getpy(sb, 3);
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] > 0x7E)
                {
                    sb[i] = '?';
                }
            }
            return sb.ToString();
        }
    }
}
