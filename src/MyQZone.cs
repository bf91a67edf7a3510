/*
 * The signed-in session that every task runs through: the account, its cookies, settings,
 * profile and bag, the schedule of the daily chores, and the HTTP calls to the game. An address
 * that is absolute is used as it is; anything else is joined to the game's base address
 * (MyUtils.qpzone_url). Requests go through .NET's default proxy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;
using QQFightTool;

namespace QQFightClassLibrary
{
    public class MyQZone
    {
        private static readonly MyQZone instance = new MyQZone();

        public static MyQZone Instance
        {
            get { return instance; }
        }

        // The game addresses of the requests this class makes itself.
        private const string ProfileUrl = "con=profile&opp=info";
        private const string GoodsListUrl = "con=goods&opp=list";
        private const string GoodsUseUrl = "con=goods&opp=use&goods_id=";
        private const string ZhuLuUrl = "con=zhulu&opp=info";
        private const string WapUserAgent = "Mozilla/5.0 (Linux; Android 4.0.4) AppleWebKit/534.30 Mobile Safari/534.30";

        /// <summary>
        /// The goods CheckProfileStatus uses for its six options, in the order of its parameters.
        /// </summary>
        private static readonly int[] FightAddGoods = { 5182, 5183, 5184, 5185, 5186, 5187 };

        public string Uin { set; get; }
        public CookieContainer QZoneCookie { set; get; }
        public SettingInfoClass SettingInfo { set; get; }
        public BaseProfileInfoClass BaseProfileInfo { set; get; }
        /// <summary>
        /// Goods count by goods id.
        /// </summary>
        public int[] BagList { set; get; }
        public int[] PubManorlevel { set; get; }
        public string WhereFrom { set; get; }
        public int FactionMineTime { set; get; }
        public long ProfileLoadCount { set; get; }
        public Dictionary<string, DateTime> WebConfigTimeList { set; get; }

        /// <summary>
        /// The program's usage-expiry flag: true until a licence check says otherwise, and no such
        /// check is part of this library.
        /// </summary>
        public bool IsTimeEnd
        {
            get { return true; }
        }

        /// <summary>
        /// Today, 0 for Sunday to 6 for Saturday (DayOfWeek).
        /// </summary>
        public int Week
        {
            get { return (int)DateTime.Now.DayOfWeek; }
        }

        private MyQZone()
        {
            Uin = ss.sv.E();
            QZoneCookie = new CookieContainer();
            SettingInfo = new SettingInfoClass();
            BaseProfileInfo = new BaseProfileInfoClass();
            BagList = new int[10000];
            PubManorlevel = new int[] { 1, 2, 3, 4 };
            WhereFrom = ss.sv.E();
            FactionMineTime = 5000;
            WebConfigTimeList = new Dictionary<string, DateTime>();
        }

        #region 资料

        /// <summary>
        /// Loads the profile, the bag and the ZhuLu status, and counts the load.
        /// </summary>
        public void LoadProfile()
        {
            BaseProfileInfo.ProfileXml = GetData(ProfileUrl);
            BaseProfileInfo.Init();
            XmlDocument goods = GetData(GoodsListUrl);
            if (goods.DocumentElement != null)
            {
                Array.Clear(BagList, 0, BagList.Length);
                foreach (XmlElement item in goods.DocumentElement.SelectNodes("item"))
                {
                    int id = Utils.StrToInt(item.GetAttribute("id"), -1);
                    if (id >= 0 && id < BagList.Length)
                    {
                        BagList[id] = Utils.StrToInt(item.GetAttribute("num"), 0);
                    }
                }
            }
            SettingInfo.MyPubInfo.ZhuLuObj = GetDataByJson(ZhuLuUrl);
            ProfileLoadCount++;
        }

        public XmlDocument UseGoods(int goodsId)
        {
            return GetData(GoodsUseUrl + goodsId);
        }

        /// <summary>
        /// Loads the profile again and uses the goods of each option that is on, when the bag holds
        /// it; one message per goods used or refused.
        /// </summary>
        public PubResultInfo CheckProfileStatus(BseStatusInfo status, string title, bool attackAdd, bool heiZiAdd,
            bool agentAdd, bool deviousAdd, bool whoreAdd, bool hideWeaponAdd)
        {
            PubResultInfo result = new PubResultInfo();
            LoadProfile();
            bool[] options = { attackAdd, heiZiAdd, agentAdd, deviousAdd, whoreAdd, hideWeaponAdd };
            for (int i = 0; i < options.Length; i++)
            {
                if (!options[i])
                {
                    continue;
                }
                int id = FightAddGoods[i];
                if (BagList[id] <= 0)
                {
                    result.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统错误, Content = title + "：背包中没有物品" + id });
                    continue;
                }
                XmlDocument reply = UseGoods(id);
                bool ok = MyUtils.GetNodeValue(reply, ss.sv.G()) == ss.sv.e();
                result.ListMsg.Add(new PubMsgInfo
                {
                    Type = ok ? QQFightMsgType.操作成功 : QQFightMsgType.系统错误,
                    Content = title + "：" + MyUtils.GetNodeValue(reply, ss.sv.g())
                });
            }
            return result;
        }

        /// <summary>
        /// The Item of PubXml named name; a new empty Item of that name when there is none.
        /// </summary>
        public XmlElement GetPubSetting(string name)
        {
            XmlDocument pub = SettingInfo.MyPubInfo.PubXml;
            if (pub.DocumentElement != null)
            {
                foreach (XmlElement item in pub.DocumentElement.SelectNodes("Item"))
                {
                    if (item.GetAttribute("Name") == name)
                    {
                        return item;
                    }
                }
            }
            XmlElement empty = pub.CreateElement("Item");
            empty.SetAttribute("Name", name);
            return empty;
        }

        #endregion

        #region 定时

        public bool PlusNoTime(string key)
        {
            DateTime next;
            return WebConfigTimeList.TryGetValue(key, out next) && next > DateTime.Now;
        }

        public bool PlusOutTime(string key)
        {
            return PlusNoTime(key);
        }

        public void PlusNextDay(string key)
        {
            WebConfigTimeList[key] = MyUtils.GetNextDay();
        }

        #endregion

        #region HTTP

        private static string FullUrl(string url)
        {
            return url.StartsWith("http://") || url.StartsWith("https://") ? url : MyUtils.qpzone_url + url;
        }

        private static HttpWebRequest CreateRequest(string url, string referer, CookieContainer cookies)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(FullUrl(url));
            request.CookieContainer = cookies;
            if (!string.IsNullOrEmpty(referer))
            {
                request.Referer = referer;
            }
            return request;
        }

        private static void WriteBody(HttpWebRequest request, string postData)
        {
            request.Method = "POST";
            if (request.ContentType == null)
            {
                request.ContentType = "application/x-www-form-urlencoded";
            }
            byte[] body = Encoding.UTF8.GetBytes(postData);
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
        }

        /// <summary>
        /// The response text, "" when the request fails.
        /// </summary>
        private static string ReadText(HttpWebRequest request)
        {
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException)
            {
                return "";
            }
        }

        public string GetResponseText(string url)
        {
            return GetResponseText(url, "", QZoneCookie);
        }

        public string GetResponseText(string url, string referer, CookieContainer cookies)
        {
            return ReadText(CreateRequest(url, referer, cookies));
        }

        public string PostResponseText(string url, string postData)
        {
            HttpWebRequest request = CreateRequest(url, "", QZoneCookie);
            WriteBody(request, postData);
            return ReadText(request);
        }

        public string GetWapHtml(string url, CookieContainer cookies)
        {
            HttpWebRequest request = CreateRequest(url, "", cookies);
            request.UserAgent = WapUserAgent;
            return ReadText(request);
        }

        /// <summary>
        /// Posts with cookieHeader as its Cookie header, without following the redirect, and
        /// returns the Location it points to, "" when there is none. The cookies the reply sets go
        /// into the jar. The jar is not put on the request, since the request would then send only
        /// the jar's cookies for this host in place of cookieHeader.
        /// </summary>
        public string LoginPostLocation(string url, string ua, string referer, string contentType,
            CookieContainer cookies, string postData, string cookieHeader)
        {
            HttpWebRequest request = CreateRequest(url, referer, null);
            request.AllowAutoRedirect = false;
            request.UserAgent = ua;
            request.ContentType = contentType;
            request.Headers[HttpRequestHeader.Cookie] = cookieHeader;
            try
            {
                WriteBody(request, postData);
                using (WebResponse response = request.GetResponse())
                {
                    string setCookie = response.Headers[HttpResponseHeader.SetCookie];
                    if (!string.IsNullOrEmpty(setCookie))
                    {
                        cookies.SetCookies(response.ResponseUri, setCookie);
                    }
                    return response.Headers[HttpResponseHeader.Location] ?? "";
                }
            }
            catch (WebException)
            {
                return "";
            }
        }

        /// <summary>
        /// The reply as XML; an empty document when the request fails or the reply is not XML.
        /// </summary>
        public XmlDocument GetData(string url)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(GetResponseText(url));
            }
            catch (XmlException)
            {
                doc = new XmlDocument();
            }
            return doc;
        }

        /// <summary>
        /// The reply as a JSON object; null when the request fails or the reply is not one.
        /// </summary>
        public JObject GetDataByJson(string url)
        {
            try
            {
                return JToken.Parse(GetResponseText(url)) as JObject;
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return null;
            }
        }

        #endregion

        #region Cookie

        /// <summary>
        /// The value of the skey cookie (p_skey when pSkey is true), "" when there is none.
        /// </summary>
        public string GetSKey(CookieContainer cookies, bool pSkey)
        {
            Cookie cookie = cookies.GetCookies(new Uri("https://ptlogin2.qq.com/"))[pSkey ? "p_skey" : "skey"];
            return cookie == null ? "" : cookie.Value;
        }

        public string GetTK(CookieContainer cookies)
        {
            return QQPassword.GetGtk(GetSKey(cookies, false));
        }

        #endregion
    }
}
