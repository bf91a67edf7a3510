/*
 * Measures text width by counting ASCII chars as one and every other UTF-16 char as two, and fits
 * a string to a target width. cutTrueLength uses trueLength to choose between padding and trimming
 * from the end, and measures again after each trimmed char.
 */
using System;

namespace QQFightClassLibrary
{
    public class TrueStrLength
    {
        #region 计算字符串的真实长度
        public static int trueLength(string str)
        {
            //英文按1个字符算 中文按2个字符算
            int len = 0;
            int strLen = str.Length;
            for (int i = 0; i < strLen; i++)
            {
                // Each half of a surrogate pair counts separately, so one such character adds 4.
                int ch = Convert.ToChar(str.Substring(i, 1));
                // Example: "ab中" gives 1 + 1 + 2 = 4.
                if (ch >= 0x0000 && ch <= 0x007F)
                {
                    len = len + 1;
                }
                else
                {
                    len = len + 2;
                }
            }
            return len;
        } 
        #endregion
        #region trueLength(截取字符串通用方法)
        /// <summary>
        /// cutTrueLength(截取字符串通用方法)
        /// </summary>
        /// <param name="strOriginal">要截取的字符串</param>
        /// <param name="maxTrueLength">最大真实长度</param>
        /// <param name="chrPad">如果少于最大真实长度则补此字符</param>
        /// <param name="blnCutTail">是否截取尾部</param>
        /// <returns>返回截取的字符串</returns>
        public static string cutTrueLength(string strOriginal, int maxTrueLength, char chrPad, bool blnCutTail)

        {
            string strNew = strOriginal;

            if (strOriginal == null || maxTrueLength <= 0) return "";

            int intOriginalLen = trueLength(strOriginal);

            if (intOriginalLen > maxTrueLength)
            {
                // When blnCutTail is false, too-wide text is returned unchanged.
                if (blnCutTail)
                {
                    // The loop stops at i == 1, so the shortest result is the first char alone,
                    // even if that char is wider than maxTrueLength.
                    for (int i = strOriginal.Length - 1; i > 0; i--)
                    {
                        strNew = strNew.Substring(0, i);
                        if (trueLength(strNew) == maxTrueLength)
                        {
                            break;
                        }
                        else if (trueLength(strNew) < maxTrueLength)
                        {
                            // Dropping a wide char can leave the text one unit short, and one pad
                            // fills the gap: "中文" cut to 3 becomes "中" (2) plus the pad (3).
                            strNew += chrPad;
                            break;
                        }
                    }
                }
                else
                {
                    //暂不提供截取头部功能
                }
            }
            else
            {
                // Adds one pad per missing unit, so "ab" at width 5 gets three pads; a non-ASCII
                // pad adds two units each.
                for (int i = 0; i < maxTrueLength - intOriginalLen; i++)
                {
                    strNew += chrPad;
                }
            }
            return strNew;
        }
        #endregion
    }
}
