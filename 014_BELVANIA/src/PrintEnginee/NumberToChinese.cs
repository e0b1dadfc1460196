/*
 * Converts numbers to Chinese financial numerals in two separate ways. GetChinaMoney formats a
 * decimal to two places and gives every digit a unit letter chosen by its position, then maps each
 * digit and letter to a character, so every zero is written out with its unit. ConvertToChinese
 * splits a long into four-digit groups from the low end, renders each group with ConvertPart, and
 * appends 万, 亿 or 兆 by group index. The two paths share no state, and the static tables are only
 * read.
 */
namespace BELVANIA.PrintEnginee
{
    public class NumberToChinese
    {
        public static string GetChinaMoney(decimal money)
        {
            string strNumToMoney = "";

            string strChinaMoney = "";

            // The result always has two decimals, so its length is the integer digit count plus 3.
            // For example, 5 becomes "5.00" (length 4) and 1234567.8 becomes "1234567.80" (length
            // 10).
            string s = money.ToString("0.00");

            // Lengths 4 to 12 cover 1 to 9 integer digits. Each case skips the index of the '.'
            // and puts a unit letter after every digit. Any other length leaves strNumToMoney
            // empty, so the loop below adds nothing and the method returns an empty string.
            switch (s.Trim().Length)
            {
                case 4:
                    strNumToMoney = s[0].ToString() + "y" + s[2].ToString() + "j" + s[3].ToString() + "f";
                    break;

                case 5:
                    strNumToMoney = s[0].ToString() + "s" + s[1].ToString() + "y" + s[3].ToString() + "j" + s[4].ToString() + "f";
                    break;

                // Worked case: 123.45 gives "123.45" (length 6), which becomes "1b2s3y4j5f" and
                // then 壹佰贰拾叁元肆角伍分.
                case 6:
                    strNumToMoney = s[0].ToString() + "b" + s[1].ToString() + "s" + s[2].ToString() + "y" + s[4].ToString() + "j" + s[5].ToString() + "f";
                    break;

                case 7:
                    strNumToMoney = s[0].ToString() + "q" + s[1].ToString() + "b" + s[2].ToString() + "s" + s[3].ToString() + "y" + s[5].ToString() + "j" + s[6].ToString() + "f";
                    break;

                case 8:
                    strNumToMoney = s[0].ToString() + "w" + s[1].ToString() + "q" + s[2].ToString() + "b" + s[3].ToString() + "s" + s[4].ToString() + "y" + s[6].ToString() + "j" + s[7].ToString() + "f";
                    break;

                case 9:
                    strNumToMoney = s[0].ToString() + "s" + s[1].ToString() + "w" + s[2].ToString() + "q" + s[3].ToString() + "b" + s[4].ToString() + "s" + s[5].ToString() + "y" + s[7].ToString() + "j" + s[8].ToString() + "f";
                    break;

                case 10:
                    strNumToMoney = s[0].ToString() + "b" + s[1].ToString() + "s" + s[2].ToString() + "w" + s[3].ToString() + "q" + s[4].ToString() + "b" + s[5].ToString() + "s" + s[6].ToString() + "y" + s[8].ToString() + "j" + s[9].ToString() + "f";
                    break;

                case 11:
                    strNumToMoney = s[0].ToString() + "q" + s[1].ToString() + "b" + s[2].ToString() + "s" + s[3].ToString() + "w" + s[4].ToString() + "q" + s[5].ToString() + "b" + s[6].ToString() + "s" + s[7].ToString() + "y" + s[9].ToString() + "j" + s[10].ToString() + "f";
                    break;

                case 12:
                    strNumToMoney = s[0].ToString() + "m" + s[1].ToString() + "q" + s[2].ToString() + "b" + s[3].ToString() + "s" + s[4].ToString() + "w" + s[5].ToString() + "q" + s[6].ToString() + "b" + s[7].ToString() + "s" + s[8].ToString() + "y" + s[10].ToString() + "j" + s[11].ToString() + "f";
                    break;

            }
            // Digits and letters map one-to-one and zeros are not merged, so 100.00 gives
            // "1b0s0y0j0f" and then 壹佰零拾零元零角零分.
            for (int i = 0; i < strNumToMoney.Trim().Length; i++)
            {
                switch (strNumToMoney[i])
                {
                    case '0':
                        strChinaMoney += "零";
                        break;
                    case '1':
                        strChinaMoney += "壹";
                        break;
                    case '2':
                        strChinaMoney += "贰";
                        break;
                    case '3':
                        strChinaMoney += "叁";
                        break;
                    case '4':
                        strChinaMoney += "肆";
                        break;
                    case '5':
                        strChinaMoney += "伍";
                        break;
                    case '6':
                        strChinaMoney += "陆";
                        break;
                    case '7':
                        strChinaMoney += "柒";
                        break;
                    case '8':
                        strChinaMoney += "捌";
                        break;
                    case '9':
                        strChinaMoney += "玖";
                        break;
                    case 'b':
                        strChinaMoney += "佰";
                        break;
                    case 'f':
                        strChinaMoney += "分";
                        break;
                    case 'j':
                        strChinaMoney += "角";
                        break;
                    case 'm':
                        strChinaMoney += "亿";
                        break;
                    case 'q':
                        strChinaMoney += "仟";
                        break;
                    case 's':
                        strChinaMoney += "拾";
                        break;
                    case 'w':
                        strChinaMoney += "万";
                        break;
                    case 'y':
                        strChinaMoney += "元";
                        break;

                }
            }
            return strChinaMoney;
        }

        // 定义大写数字和单位
        private static readonly string[] chineseNumbers = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        /// <summary>
        /// Indices 0 to 3 are the place units inside a four-digit group, used by ConvertPart.
        /// Indices 4 to 6 are group suffixes, which ConvertToChinese picks as unitPlace + 3.
        /// </summary>
        private static readonly string[] chineseUnits = { "", "拾", "佰", "仟", "万", "亿", "兆" };

        public static string ConvertToChinese(long number)
        {
            // A negative number skips the loop below and yields an empty string. Only exactly 0
            // gets 零.
            if (number == 0)
            {
                return chineseNumbers[0];
            }
            string result = "";
            // Counts four-digit groups from the low end: 0 for units, 1 for 万, 2 for 亿, 3 for 兆.
            int unitPlace = 0; // 记录當前数字的单位位置

            // 从低位到高位进行处理
            while (number > 0)
            {
                int part = (int)(number % 10000); // 取当前万的部分
                if (part != 0)
                {
                    // Group 0 gets no suffix. Groups 1 to 3 get 万, 亿 or 兆, and group 4 or above
                    // gets none because index 7 is past the table. Example: 10005 gives "伍" and
                    // then "壹万" + "伍" = 壹万伍.
                    string tmpPart = ConvertPart(part, 0) + (unitPlace > 0 && unitPlace + 3 < chineseUnits.Length ? chineseUnits[unitPlace + 3] : "");
                    result = tmpPart + result;
                }
                else
                {
                    // 补足万和亿之间的“零”
                    if (!result.StartsWith(chineseNumbers[0]))
                    {
                        result = chineseNumbers[0] + result;
                    }
                }

                number /= 10000; // 移动到下一个万
                unitPlace++;
            }

            return result;
        }

        // 转换四位数（万、千、百、十）的部分
        private static string ConvertPart(int part, int unitPlace)
        {
            // Digits are taken from the right, and unitPlace indexes 拾/佰/仟 by position.
            // ConvertToChinese passes 0, so a group of at most four digits stays within indices 0
            // to 3.
            string result = "";
            int tmpPart = part;
            bool addZero = false;

            while (tmpPart > 0)
            {
                int digit = tmpPart % 10;
                if (digit != 0)
                {
                    addZero = false;
                    // A nonzero digit ends a run of zeros, so a later zero may add 零 again.
                    result = chineseNumbers[digit] + chineseUnits[unitPlace] + result;
                }
                else
                {
                    // A run of zeros, trailing ones included, collapses to one 零. Example: 1200
                    // gives "零", then "贰佰零", then 壹仟贰佰零.
                    if (!addZero)
                    {
                        addZero = true;
                        result = chineseNumbers[0] + result; // 在前面加“零”
                    }
                }
                tmpPart /= 10;
                unitPlace++;
            }

            // 防止空字符串
            if (result == "")
            {
                // Reached when part is 0 or negative, because the loop above then never runs.
                result = chineseNumbers[0];
            }

            return result;
        }

    }
}
