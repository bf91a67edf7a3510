/*
 * Gathers the fixed base addresses into one static class of compile-time constants, some built
 * from others.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 运行时对外连接：API / 热更 / 静态资源 / 网站
    /// 修改域名：在此处集中改常量即可
    /// </summary>
    public static class ProductEndpoints
    {
        /// <summary>API 前缀，末尾保留斜杠</summary>
        public const string ApiBase = "https://service.example/index.php/api/";

        /// <summary>
        /// 热更：根地址（末尾保留斜杠）。
        /// </summary>
        public const string UpdateSite = "https://service.example/qqfightupdate/";

        public const string FlashSite  = "https://service.example/qqfightflash/";

        /// <summary>
        /// Aliases UpdateSite, so changing that constant changes both.
        /// </summary>
        public const string OssBase    = UpdateSite;

        /// <summary>官网根地址。</summary>
        public const string Website = "https://service.example";

        /// <summary>
        /// Appends uin directly to the ss.sv.bN() prefix.
        /// </summary>
        public static string GamePlayerPage(string uin) =>
            ss.sv.bN() + uin;

        /// <summary>
        /// Website has no trailing slash, so the path supplies its own.
        /// </summary>
        public const string PricePage = Website + "/price";
    }
}
