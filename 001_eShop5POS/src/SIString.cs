/*
 * Extension and helper methods that turn loosely typed values into numbers, strings, booleans and
 * dates with a fallback, and that cut or pad text by width for printing. Most converters treat
 * null, DBNull.Value and often the empty string as missing and return the default, while the date
 * and char converters throw on bad input. The width helpers measure either with Encoding.Default
 * byte counts or by counting characters above 255 as two columns, and SubChar uses toStringArray
 * to cut one character at a time. The file also spells money amounts in Chinese capital numerals,
 * maps weekdays to digit strings and derives a one-letter initial per character from its
 * Default-encoding bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;

namespace eShop5POS
{
    public static class SIString
    {
        #region 类型转换
        /// <summary>
        /// 转化为整形，如果异常，则返回0
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int TryInt(this object obj)
        {
            return TryInt(obj, 0);
        }

        /// <summary>
        /// 转换为整型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="decInt"></param>
        /// <returns></returns>
        public static int TryInt(this object obj, int decInt)
        {
            int i = 0;
            // null, DBNull.Value and the empty string all return decInt; any other value is parsed
            // from its ToString text, so "12" gives 12 while "1.5" or "12 kg" give decInt.
            if (object.Equals(obj, DBNull.Value) || obj == null || object.Equals(obj, string.Empty))
            {
                return decInt;
            }
            if (int.TryParse(obj.ToString(), out i))
            {
                return i;
            }
            return decInt;
        }

        public static decimal TryDec(this object obj)
        {
            return TryDec(obj, 0.00M);
        }

        public static decimal TryDec(object obj, decimal decDef)
        {
            decimal i = 0.00M;
            if (object.Equals(obj, DBNull.Value) || obj == null || object.Equals(obj, string.Empty))
            {
                return decDef;
            }
            // A minus sign anywhere but the first character returns decDef. So "-5" parses to -5,
            // while "5-" or "1-2" give decDef even though decimal.TryParse would accept a trailing
            // sign.
            if (obj.ToString().Contains("-") && obj.ToString().IndexOf("-") != 0)
            {
                return decDef;
            }
            // Parsing follows the current culture, so the decimal separator depends on the machine
            // settings.
            if (decimal.TryParse(obj.ToString(), out i))
            {
                return i;
            }
            return decDef;
        }

        public static string TryStr(this object obj)
        {
            return TryStr(obj, string.Empty);
        }

        public static string TryStr(this object obj, string strDef)
        {
            // Only null and DBNull.Value use strDef; an empty string comes back as itself.
            if (object.Equals(obj, DBNull.Value) || obj == null)
            {
                return strDef;
            }
            return obj.ToString();
        }

        public static short TryShort(object obj)
        {
            return TryShort(obj, 0);
        }

        public static short TryShort(object obj, short defInt)
        {
            short i = 0;
            // A value containing a dot keeps only the part before the dot, so "1.0" gives 1.
            // Anything that still does not parse as a short returns the default.
            if (obj == null || obj == DBNull.Value || obj.Equals(string.Empty))
            {
                return defInt;
            }
            // The currency signs ￥ and $ are removed before parsing, so "￥12.9" becomes "12" after
            // the cut below and returns 12.
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (obj.ToString().Contains("."))
            {
                obj = obj.ToString().Substring(0, obj.ToString().IndexOf("."));
            }
            if (short.TryParse(obj.ToString(), out i))
            {
                return i;
            }
            return defInt;
        }

        public static bool TryBool(this object obj)
        {
            return TryBool(obj, false);
        }

        public static bool TryBool(object obj, bool decDef)
        {
            bool i = false;
            if (object.Equals(obj, DBNull.Value) || obj == null || object.Equals(obj, string.Empty))
            {
                return decDef;
            }
            // bool.TryParse accepts only true or false in any letter case, so "1" or "yes" return
            // decDef.
            if (bool.TryParse(obj.ToString(), out i))
            {
                return i;
            }
            return decDef;
        }

        /// <summary>
        /// 尝试把一个object对象转化为DateTime类型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime? TryDateTime(object obj)
        {
            if (object.Equals(obj, DBNull.Value) || obj == null)
            {
                return null;
            }
            // Text that is not a date makes DateTime.Parse throw; only null and DBNull.Value give
            // null.
            return DateTime.Parse(obj.ToString());
        }

        /// <summary>
        /// 尝试把一个object对象转化为DateTime类型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="dtDef"></param>
        /// <returns></returns>
        public static DateTime TryDateTime(this object obj, DateTime dtDef)
        {
            if (object.Equals(obj, DBNull.Value) || obj == null)
            {
                return dtDef;
            }
            // As above, unparsable text throws instead of returning dtDef.
            return DateTime.Parse(obj.ToString());
        }

        /// <summary>
        /// 转换为字符
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static char TryChar(object obj)
        {
            // A string must be exactly one character long, or Convert.ToChar throws.
            return Convert.ToChar(obj);
        }

        /// <summary>
        /// 保留2位小数
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public static decimal Round(decimal decValue)
        {
            // Math.Round on a decimal rounds halves to even here, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            return Math.Round(decValue, 2);
        }

        /// <summary>
        /// 隐藏手机号码
        /// </summary>
        /// <param name="mobileNum"></param>
        /// <returns></returns>
        public static string HideMobileNum(string mobileNum)
        {
            // The pattern needs at least one leading 1 followed by ten digits and has no end
            // anchor, so longer strings that start this way also match.
            string regNum = "^1+\\d{10}";
            string returnNum = string.Empty;
            mobileNum = SIString.TryStr(mobileNum);
            if (Regex.IsMatch(mobileNum, regNum))
            {
                // Keeps the first three characters and everything from index 7, so "13812345678"
                // becomes "138****5678". Text that does not match, including null, returns an
                // empty string.
                returnNum = mobileNum.Substring(0, 3) + "****" + mobileNum.Substring(7);
            }

            return returnNum;
        }


        //Substring是按字符截取的，UTF-8或gb2312编码中，一个汉字字符，在Substring中算一个字符，但是在数据库当中，却被算作两个字符了，

        //所以导致系统处理类似用户名一类的（长度不能超过20），会出错。

        //处理方法

        // 要截取的字符串 
        //将字符串转换为字符组 
        public static string[] toStringArray(String str)
        {
            // Each element is one UTF-16 char, so a character outside the basic plane is split
            // into two elements.
            String[] strArray = new String[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                strArray[i] = str.Substring(i, 1);
            }
            return strArray;
        }

        //截取指定【字节数】的字符串 
        public static String SubChar(String[] strArray, int interceptCount)
        {
            // Adds characters while their running Encoding.Default byte total stays within
            // interceptCount, and stops at the first one that would go past it. Where a Chinese
            // character takes two bytes, {"a","b","中"} with 3 counts 1, 2, then 4 > 3, giving
            // "ab".
            int intCodeLength = 0; //已选中的代码长度 
            System.Text.StringBuilder sb = new System.Text.StringBuilder();//选出的字符串 
            int currCharLength = 1; //当前字符的代码长度 
            for (int i = 0; i < strArray.Length; i++)
            {
                currCharLength = System.Text.Encoding.Default.GetByteCount(strArray[i].ToString());
                intCodeLength = intCodeLength + currCharLength;
                if (intCodeLength > interceptCount)
                {
                    break;
                }
                sb.Append(strArray[i]);
            }
            if (sb.Length > 0)
            {
                return sb.ToString();
            }
            return string.Empty;
        }

        /*
         * 比较两个字符串是不是相等,这两个参数如果为空，则为相等
         */
        public static bool CheckString(object strFirst, object strSend)
        {
            // null and DBNull.Value count as empty text, and both sides are trimmed and
            // upper-cased, so null equals "  " and "abc" equals " ABC".
            if (SIString.TryStr(strFirst).Trim().ToUpper() == SIString.TryStr(strSend).Trim().ToUpper())
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="interceptCount"></param>
        /// <returns></returns>
        public static String SubChar(this String str, int interceptCount)
        {
            // The extension form always trims both ends before cutting.
            return SubChar(str, interceptCount, true);
        }

        /// <summary>
        /// 根据传递的参数，截取相应的内容
        /// </summary>
        /// <param name="str"></param>
        /// <param name="interceptCount"></param>
        /// <param name="beginTrim"></param>
        /// <returns></returns>
        public static String SubChar(String str, int interceptCount, bool beginTrim)
        {
            // null returns null, blank text is returned unchanged without trimming, and a count of
            // zero or less returns empty.
            if (str == null)
            {
                return null;
            }
            if (str.Trim() == string.Empty)
            {
                return str;
            }
            if (interceptCount <= 0)
            {
                return string.Empty;
            }
            // When beginTrim is false, only trailing spaces are removed, so leading spaces count
            // toward the byte limit.
            if (beginTrim)//开始前trim 
            {
                str = str.Trim();
            }
            else//结尾trim 
            {
                str = str.TrimEnd();
            }
            String[] strArray = toStringArray(str);
            if (strArray.Length == 0)
            {
                return string.Empty;
            }
            return SubChar(strArray, interceptCount);
        }

        /// <summary>
        /// 替换结尾处的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="strReplace"></param>
        /// <returns></returns>
        public static String ReplaceEndChar(String str, string strReplace)
        {
            // Any exception is swallowed and the input returned.
            try
            {
                if (str == null)
                {
                    return string.Empty;
                }

                if (string.IsNullOrEmpty(strReplace))
                {
                    return str;
                }

                //计算替换字符长度
                int intReplaceLen = System.Text.Encoding.Default.GetByteCount(strReplace);

                if (intReplaceLen <= 0)
                {
                    return str;
                }

                String[] strArray = toStringArray(str);
                if (strArray.Length == 0)
                {
                    return string.Empty;
                }

                // Keeps the total byte width: the string is cut to its own width minus the
                // replacement's, then the replacement is appended, so "abcdef" with "**" keeps 4
                // bytes and gives "abcd**". When the replacement is as wide as the string or
                // wider, the string is returned unchanged.
                if (System.Text.Encoding.Default.GetByteCount(str) > intReplaceLen)
                {
                    return SubChar(strArray, System.Text.Encoding.Default.GetByteCount(str) - intReplaceLen) + strReplace;
                }


            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// 产生指定长度的空字符
        /// </summary>
        /// <param name="emptyLen"></param>
        /// <returns></returns>
        public static string GetEmptyStr(int emptyLen)
        {
            string ret = string.Empty;

            try
            {
                // GetEmptyStr(3) returns three spaces, and zero or a negative length returns an
                // empty string.
                if (emptyLen <= 0) return ret;

                for (int i = 0; i < emptyLen; i++)
                {
                    ret = ret + " ";
                }
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// 把汉字和英文字符分割成List
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static List<string> GetCEStringList(string str, int len)
        {
            // Splits str into pieces no wider than len, counting a char above 255 as two columns
            // and any other as one; whether a split is needed at all is decided by the
            // Encoding.Default byte count. With two-byte Chinese, "ab中文c" and len 4 has 7 bytes,
            // so a, b and 中 reach 4 and the first piece is "ab中"; the rest, "文c", has 3 bytes and
            // is added whole.
            List<string> s = new List<string>();

            string getStr = string.Empty;
            int strByteLength = System.Text.Encoding.Default.GetByteCount(str);
            int strLength = str.Length;
            int posLen = 0;
            int getCharPos = 0;

            // An empty string returns null, not an empty list.
            if (strLength == 0)
            {
                return null;
            }

            while (str.Length > 0)
            {
                if (strByteLength > len)
                {
                    for (int i = 0; i < strLength; i++)
                    {
                        if (Convert.ToInt32(str.ToCharArray()[i]) > 255)
                        {
                            posLen += 2;
                        }
                        else
                        {
                            posLen++;
                        }

                        // Going past len cuts before the current char; landing exactly on len cuts
                        // after it.
                        if (posLen > len)
                        {
                            getCharPos = i;
                            break;
                        }
                        else if (posLen == len)
                        {
                            getCharPos = i + 1;
                            break;
                        }
                    }

                    // getCharPos is never negative. If the first character alone is wider than
                    // len, it is taken by itself, and if no cut was found the rest is taken, so
                    // the loop always advances.
                    if (getCharPos == 0)
                    {
                        getCharPos = posLen > len ? 1 : strLength;
                    }
                    if (getCharPos >= 0)
                    {
                        // Each round removes the piece from the front and resets the counters, so
                        // the next scan starts on the remaining text.
                        getStr = str.Substring(0, getCharPos);
                        str = str.Substring(getCharPos);
                        strByteLength = System.Text.Encoding.Default.GetByteCount(str);
                        strLength = str.Length;
                        getCharPos = 0;
                        posLen = 0;

                        s.Add(getStr);
                    }
                }
                else
                {
                    // Once the remaining text fits, it becomes the last piece, and emptying str
                    // ends the loop.
                    s.Add(str);
                    str = "";
                }
            }


            return s;
        }

        /// <summary>
        /// 得到规定长度的字符串，但是不考虑对齐问题
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string GetCEString(this string str, int len)
        {
            string getStr = string.Empty;
            int strByteLength = System.Text.Encoding.Default.GetByteCount(str);
            int strLength = str.Length;
            int posLen = 0;
            int getCharPos = 0;

            // Text within len bytes is returned whole. Otherwise the cut is found as in
            // GetCEStringList but without its single-character fallback, so if the first char
            // alone is wider than len, getCharPos stays 0 and the result is an empty string.
            if (strByteLength > len)
            {
                for (int i = 0; i < strLength; i++)
                {
                    if (Convert.ToInt32(str.ToCharArray()[i]) > 255)
                    {
                        posLen += 2;
                    }
                    else
                    {
                        posLen++;
                    }

                    if (posLen > len)
                    {
                        getCharPos = i;
                        break;
                    }
                    else if (posLen == len)
                    {
                        getCharPos = i + 1;
                        break;
                    }
                }

                if (getCharPos >= 0)
                {
                    getStr = str.Substring(0, getCharPos);
                }
            }
            else
            {
                getStr = str;
            }


            return getStr;

        }

        /// <summary>
        /// 删除所有的特殊字符
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ReplaceSpecialStr(string param)
        {
            try
            {
                // Each character is tested alone against the pattern, so only ASCII letters and
                // digits survive: "A-1 b" becomes "A1b".
                string regStr = @"^[a-zA-Z0-9]+$";
                string retStr = string.Empty;
                string curChr = param;

                for (int i = 0; i < curChr.Length; i++)
                {
                    Match m = Regex.Match(curChr.Substring(i, 1), regStr);

                    if (m.Success)
                    {
                        retStr += curChr.Substring(i, 1);
                    }
                }

                return retStr;
            }
            catch (Exception ex)
            {
                // An exception, such as the one from a null param, returns param unchanged.
                return param;
            }
        }

        public static string ConvertDayOfWeek(DayOfWeek dayOfWeek)
        {
            // Sunday maps to "1" through Saturday to "7"; a value outside the enum gives "0".
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return "1";
                case DayOfWeek.Monday:
                    return "2";
                case DayOfWeek.Tuesday:
                    return "3";
                case DayOfWeek.Wednesday:
                    return "4";
                case DayOfWeek.Thursday:
                    return "5";
                case DayOfWeek.Friday:
                    return "6";
                case DayOfWeek.Saturday:
                    return "7";
                default:
                    return "0";
            }
        }


        #endregion

        #region 类型转换


        /// <summary>
        /// 任一字符串在其中出现的最小位置，均未出现为 -1
        /// </summary>
        public static int IndexOfAny(this string str, string[] anyOf)
        {
            // The comparison is ordinal, null or empty entries are skipped, and the smallest
            // position wins: "abcabc" with {"c","b"} gives 1.
            int index = -1;
            foreach (string s in anyOf)
            {
                int i = string.IsNullOrEmpty(s) ? -1 : str.IndexOf(s, StringComparison.Ordinal);
                if (i >= 0 && (index < 0 || i < index))
                {
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// 转换为半角的字符串(DBC case: 全半角)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToDBC(this string input)
        {
            // The ideographic space 12288 becomes an ordinary space, and full-width forms from
            // 65281 to 65374 shift down by 65248 onto 33 to 126, so full-width Ａ (65313) becomes A
            // (65).
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }

                if (c[i] > 65280 && c[i] < 65375)
                {
                    c[i] = (char)(c[i] - 65248);
                }
            }
            return new string(c);
        }

        /// <summary>
        /// 把数字转成中文，遇小数改为圆（数字小于1亿）
        /// </summary>
        /// <param name="LowerMoney"></param>
        /// <returns></returns>
        public static string MoneyToChinese(string LowerMoney)
        {
            string functionReturnValue = null;
            bool IsNegative = false; // 是否是负数
            // Empty or blank input throws here from Substring. A leading minus is removed and
            // remembered, and 负 is put in front of the result at the end.
            if (LowerMoney.Trim().Substring(0, 1) == "-")
            {
                // 是负数则先转为正数
                LowerMoney = LowerMoney.Trim().Remove(0, 1);
                IsNegative = true;
            }
            string strLower = null;
            string strUpart = null;
            string strUpper = null;
            int iTemp = 0;

            // 保留两位小数 123.489→123.49　　123.4→123.4
            LowerMoney = Math.Round(double.Parse(LowerMoney), 2).ToString();

            // Pads to exactly two decimals, so "12.5" becomes "12.50" and "12" becomes "12.00",
            // and the two rightmost positions always hold 分 and 角.
            if (LowerMoney.IndexOf(".") > 0)
            {
                if (LowerMoney.IndexOf(".") == LowerMoney.Length - 2)
                {
                    // 1223.5转为1223.50 , 方便后面处理
                    LowerMoney = LowerMoney + "0";
                }
            }
            else
            {
                LowerMoney = LowerMoney + ".00";
            }

            strLower = LowerMoney;
            iTemp = 1;
            strUpper = "";
            // Walks the characters from the right. Position 1 takes 分, 2 takes 角, 3 is the point
            // and becomes 圆, and 4 is the units digit with no unit; then come 拾, 佰, 仟, 万 and so on
            // up to position 16. For "105.00" this builds 壹佰零拾伍圆零角零分.
            while (iTemp <= strLower.Length)
            {
                switch (strLower.Substring(strLower.Length - iTemp, 1))
                {
                    case ".":
                        strUpart = "圆";
                        break;
                    case "0":
                        strUpart = "零";
                        break;
                    case "1":
                        strUpart = "壹";
                        break;
                    case "2":
                        strUpart = "贰";
                        break;
                    case "3":
                        strUpart = "叁";
                        break;
                    case "4":
                        strUpart = "肆";
                        break;
                    case "5":
                        strUpart = "伍";
                        break;
                    case "6":
                        strUpart = "陆";
                        break;
                    case "7":
                        strUpart = "柒";
                        break;
                    case "8":
                        strUpart = "捌";
                        break;
                    case "9":
                        strUpart = "玖";
                        break;
                }

                switch (iTemp)
                {
                    case 1:
                        strUpart = strUpart + "分";
                        break;
                    case 2:
                        strUpart = strUpart + "角";
                        break;
                    case 3:
                        strUpart = strUpart + "";
                        break;
                    case 4:
                        strUpart = strUpart + "";
                        break;
                    case 5:
                        strUpart = strUpart + "拾";
                        break;
                    case 6:
                        strUpart = strUpart + "佰";
                        break;
                    case 7:
                        strUpart = strUpart + "仟";
                        break;
                    case 8:
                        strUpart = strUpart + "万";
                        break;
                    case 9:
                        strUpart = strUpart + "拾";
                        break;
                    case 10:
                        strUpart = strUpart + "佰";
                        break;
                    case 11:
                        strUpart = strUpart + "仟";
                        break;
                    case 12:
                        strUpart = strUpart + "亿";
                        break;
                    case 13:
                        strUpart = strUpart + "拾";
                        break;
                    case 14:
                        strUpart = strUpart + "佰";
                        break;
                    case 15:
                        strUpart = strUpart + "仟";
                        break;
                    case 16:
                        strUpart = strUpart + "万";
                        break;
                    default:
                        strUpart = strUpart + "";
                        break;
                }

                strUpper = strUpart + strUpper;
                iTemp = iTemp + 1;
            }

            // The order of these replacements matters. For 壹佰零拾伍圆零角零分, 零拾 becomes 零 and then 零角零分
            // becomes 整, giving 壹佰零伍圆整; if 零分 were replaced before 零角零分, that tail would end as
            // 零整.
            strUpper = strUpper.Replace("零拾", "零");
            strUpper = strUpper.Replace("零佰", "零");
            strUpper = strUpper.Replace("零仟", "零");
            strUpper = strUpper.Replace("零零零", "零");
            strUpper = strUpper.Replace("零零", "零");
            strUpper = strUpper.Replace("零角零分", "整");
            strUpper = strUpper.Replace("零分", "整");
            strUpper = strUpper.Replace("零角", "零");
            strUpper = strUpper.Replace("零亿零万零圆", "亿圆");
            strUpper = strUpper.Replace("亿零万零圆", "亿圆");
            strUpper = strUpper.Replace("零亿零万", "亿");
            strUpper = strUpper.Replace("零万零圆", "万圆");
            strUpper = strUpper.Replace("零亿", "亿");
            strUpper = strUpper.Replace("零万", "万");
            strUpper = strUpper.Replace("零圆", "圆");
            strUpper = strUpper.Replace("零零", "零");

            // 对壹圆以下的金额的处理
            if (strUpper.Substring(0, 1) == "圆")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "零")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "角")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "分")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            // Zero reaches this point as 整 (零圆零角零分 to 零圆整 to 圆整 to 整) and is reported as 零圆整.
            if (strUpper.Substring(0, 1) == "整")
            {
                strUpper = "零圆整";
            }
            functionReturnValue = strUpper;

            if (IsNegative == true)
            {
                return "负" + functionReturnValue;
            }
            else
            {
                return functionReturnValue;
            }
        }

        /// <summary>
        /// 汉字转拼音
        /// </summary>
        /// <param name="chineseStr">汉字</param>
        /// <returns></returns>
        public static string GetSpellCode(string chineseStr)
        {
            // Joins one result per UTF-16 char: single-byte characters come back upper-cased, and
            // multi-byte ones outside the table below add "?".
            string str = "";
            int Strlen = chineseStr.Length;

            for (int i = 0; i <= Strlen - 1; i++)
            {
                str += GetCharSpellCode(chineseStr.Substring(i, 1));
            }
            return str;
        }

        /// <summary>
        /// 取单个字符的拼音声母
        /// </summary>
        /// <param name="chineseStr">要转换的单个汉字</param>
        /// <returns>拼音声母</returns>
        private static string GetCharSpellCode(string chineseStr)
        {
            long iCurrentCode;  //微软把所有中文编码都放在Default编码当中（也可能是巧合），可以根据Default编码判断
            // Only the first two bytes from Encoding.Default are used; a single-byte result
            // returns the character upper-cased, so "a" gives "A".
            byte[] byteText = System.Text.Encoding.Default.GetBytes(chineseStr);

            if (byteText.Length == 1)
            {
                return chineseStr.ToUpper();
            }

            int i1 = byteText[0];
            int i2 = byteText[1];
            // The first byte is the high part, so bytes 177 and 16 give 177 * 256 + 16 = 45328,
            // which falls in 45253 to 45760 and returns B.
            iCurrentCode = i1 * 256 + i2; //计算该汉字的Default编码
            //以下判断汉字Default编码是否在指定范围内，并返回相应的声母
            if (iCurrentCode >= 45217 && iCurrentCode <= 45252)
            {
                return "A";
            }
            else if (iCurrentCode >= 45253 && iCurrentCode <= 45760)
            {
                return "B";
            }

            else if (iCurrentCode >= 45761 && iCurrentCode <= 46317)
            {
                return "C";
            }

            else if (iCurrentCode >= 46318 && iCurrentCode <= 46825)
            {
                return "D";
            }

            else if (iCurrentCode >= 46826 && iCurrentCode <= 47009)
            {
                return "E";
            }

            else if (iCurrentCode >= 47010 && iCurrentCode <= 47296)
            {
                return "F";
            }

            else if (iCurrentCode >= 47297 && iCurrentCode <= 47613)
            {
                return "G";
            }

            else if (iCurrentCode >= 47614 && iCurrentCode <= 48118)
            {
                return "H";
            }

            else if (iCurrentCode >= 48119 && iCurrentCode <= 49061)
            {
                return "J";
            }

            else if (iCurrentCode >= 49062 && iCurrentCode <= 49323)
            {
                return "K";
            }

            else if (iCurrentCode >= 49324 && iCurrentCode <= 49895)
            {
                return "L";
            }

            else if (iCurrentCode >= 49896 && iCurrentCode <= 50370)
            {
                return "M";
            }

            else if (iCurrentCode >= 50371 && iCurrentCode <= 50613)
            {
                return "N";
            }

            else if (iCurrentCode >= 50614 && iCurrentCode <= 50621)
            {
                return "O";
            }

            else if (iCurrentCode >= 50622 && iCurrentCode <= 50905)
            {
                return "P";
            }

            else if (iCurrentCode >= 50906 && iCurrentCode <= 51386)
            {
                return "Q";
            }

            else if (iCurrentCode >= 51387 && iCurrentCode <= 51445)
            {
                return "R";
            }

            else if (iCurrentCode >= 51446 && iCurrentCode <= 52217)
            {
                return "S";
            }

            else if (iCurrentCode >= 52218 && iCurrentCode <= 52697)
            {
                return "T";
            }

            else if (iCurrentCode >= 52698 && iCurrentCode <= 52979)
            {
                return "W";
            }

            else if (iCurrentCode >= 52980 && iCurrentCode <= 53688)
            {
                return "X";
            }

            else if (iCurrentCode >= 53689 && iCurrentCode <= 54480)
            {
                return "Y";
            }

            else if (iCurrentCode >= 54481 && iCurrentCode <= 55289)
            {
                return "Z";
            }
            else  //兼容繁体和特殊字符
            {
                // Codes outside every range are looked up in the switch below, and any code not
                // listed there returns "?".
                string ZW = "?";

                string MultiPinyin = iCurrentCode + "";

                switch (MultiPinyin)
                {
                    case "53688":
                        ZW = "X";
                        break;
                    case "57273":
                        ZW = "Y";
                        break;
                    case "34271":
                        ZW = "R";
                        break;
                    case "34294":
                        ZW = "D";
                        break;
                    case "35466":
                        ZW = "E";
                        break;
                    case "61182":
                        ZW = "H";
                        break;
                    case "36060":
                        ZW = "W";
                        break;
                    case "35442":
                        ZW = "P";
                        break;
                    case "34656":
                        ZW = "F";
                        break;
                    case "55458":
                        ZW = "J";
                        break;
                    case "55533":
                        ZW = "S";
                        break;
                    case "57287":
                        ZW = "K";
                        break;
                    case "57566":
                        ZW = "O";
                        break;
                    case "36489":
                        ZW = "Z";
                        break;
                    case "57578":
                        ZW = "C";
                        break;
                    case "60088":
                        ZW = "G";
                        break;
                    case "37506":
                        ZW = "N";
                        break;
                }

                return ZW;
            }
        }
        #endregion
    }
}
