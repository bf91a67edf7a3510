/*
 * XML and time helpers the tasks share, and the game web API's base address.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;

namespace QQFightClassLibrary
{
    public static class MyUtils
    {
        /// <summary>
        /// The game web API's base address; MyQZone joins every address that is not absolute to it.
        /// </summary>
        public static string qpzone_url = "http://155032.qzoneol.com/";

        public static readonly Random Rnd = new Random();

        /// <summary>
        /// The InnerXml of the child element name, "" when there is none.
        /// </summary>
        public static string GetXmlInnerXml(XmlElement element, string name)
        {
            XmlNode node = element[name];
            return node == null ? "" : node.InnerXml;
        }

        /// <summary>
        /// The InnerText of the node path selects under the document element; "" when the document
        /// is null or empty or nothing matches.
        /// </summary>
        public static string GetNodeValue(XmlDocument doc, string path)
        {
            if (doc == null || doc.DocumentElement == null)
            {
                return "";
            }
            XmlNode node = doc.DocumentElement.SelectSingleNode(path);
            return node == null ? "" : node.InnerText;
        }

        public static DateTime GetNextDay()
        {
            return DateTime.Today.AddDays(1);
        }

        public static string CleanEmptyStr(string str)
        {
            return Regex.Replace(str, @"\s+", "");
        }

        /// <summary>
        /// The current time in milliseconds since 1970.
        /// </summary>
        public static long GetLongTime()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }
}
