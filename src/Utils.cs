/*
 * Text helpers the tasks and settings use: parsing with a default, cutting a piece out of a
 * page, removing tags, URL encoding and Unix time.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;

namespace QQFightClassLibrary
{
    public static class Utils
    {
        /// <summary>
        /// The number, or def when the text is null, empty or not a number.
        /// </summary>
        public static int StrToInt(string str, int def)
        {
            int v;
            return int.TryParse(str, out v) ? v : def;
        }

        public static float StrToFloat(string str, float def)
        {
            float v;
            return float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        public static DateTime StrToDateTime(string str, DateTime def)
        {
            DateTime v;
            return DateTime.TryParse(str, out v) ? v : def;
        }

        /// <summary>
        /// The text between the first start and the next end after it; "" when either is missing.
        /// </summary>
        public static string GetIndexOfStr(string str, string start, string end)
        {
            int i = str.IndexOf(start);
            if (i == -1)
            {
                return "";
            }
            i += start.Length;
            int j = str.IndexOf(end, i);
            return j == -1 ? "" : str.Substring(i, j - i);
        }

        public static string RemoveHtml(string str)
        {
            return Regex.Replace(str, "<[^>]*>", "");
        }

        public static string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str);
        }

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC.
        /// </summary>
        public static long ConvertToUnixTimestamp(DateTime date)
        {
            return (long)(date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
