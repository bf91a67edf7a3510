/*
 * Computes the g_tk value sent with QQ web requests from a skey or p_skey (used by
 * QZoneLoginWeb): a hash that starts at 5381 and adds (hash << 5) + char code for every char,
 * kept to 31 bits and returned as decimal text.
 */
namespace QQFightTool
{
    public class QQPassword
    {
        public static string GetGtk(string skey)
        {
            int hash = 5381;
            foreach (char c in skey)
            {
                hash += (hash << 5) + c;
            }
            return (hash & 0x7fffffff).ToString();
        }
    }
}
