/*
 * Signs in to the QQ web login service with a number and password and keeps the resulting session
 * in one shared CookieContainer. The constructor fixes the app id, redirect target and xlogin page
 * URL. Check must run before Login: it resets the cookies through Init, reads the pt_login_sig
 * cookie, calls the check endpoint and stores the salt, verify code and session values in Ptinfo
 * through CheckCb. Login then encrypts the password with those values, follows the URL the server
 * returns, posts an authorize request in GetLocation and finishes with WapDoSetp3 or DoSetp3.
 * Outcomes are reported through Code and Msg rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QQFightTool;

namespace QQFightClassLibrary
{
    public class QZoneLoginWeb
    {
        //这些参数随着客户端版本的更新可能会更改
        private string _appID;
        private string _xuiUrl;

        /// <summary>
        /// The one cookie jar every request in this class reads and writes; Init replaces it with a
        /// new instance, so a reference taken before Check no longer sees the session.
        /// </summary>
        private CookieContainer _myCookie;

        /// <summary>
        /// Carries the credentials and everything the check step learns (salt, vcode, sid and
        /// session values) into Login.
        /// </summary>
        private PtLoginModel _ptinfo;
        /// <summary>
        /// Set to -1 at the start of Check and Login so any early exit reads as failure; 0 after a
        /// passing check or a successful login, otherwise the code the server returned.
        /// </summary>
        private int _code;
        private string _msg;
        /// <summary>
        /// True only when the check reply code is 2; the verify value then sits in cap_cd and
        /// Ptinfo.vcode is empty.
        /// </summary>
        private bool _isVerify;

        private bool _isWapLogin;

        private string _redirect_uri;
        private string _client_id;
        private string _s_url;

        public string APPID
        {
            get => _appID;
            set => _appID = value;
        }

        public string XuiUrl
        {
            get => _xuiUrl;
            set => _xuiUrl = value;
        }

        public CookieContainer MyCookie
        {
            get => _myCookie;
            set => _myCookie = value;
        }

        public PtLoginModel Ptinfo
        {
            get => _ptinfo;
            set => _ptinfo = value;
        }

        public int Code
        {
            get => _code;
            set => _code = value;
        }

        public string Msg
        {
            get => _msg;
            set => _msg = value;
        }

        public bool IsVerify
        {
            get => _isVerify;
            set => _isVerify = value;
        }

        public bool IsWapLogin
        {
            get => _isWapLogin;
            set => _isWapLogin = value;
        }

        public string redirect_uri
        {
            get => _redirect_uri;
            set => _redirect_uri = value;
        }

        public string client_id
        {
            get => _client_id;
            set => _client_id = value;
        }

        public string s_url
        {
            get => _s_url;
            set => _s_url = value;
        }

        /// <summary>
        /// Only stores the credentials and builds fixed URLs; no request is sent until Check.
        /// </summary>
        public QZoneLoginWeb(string uin, string pass)
        {
            Ptinfo = new PtLoginModel {login_uin = uin, login_pass = pass};
            Msg = "";
            Ptinfo.ptui_version = "20500";
            s_url = "https://qzs.qzone.qq.com/qzone/v5/loginsucc.html?para=izone";
            client_id = "YOUR_CLIENT_ID";
            // Read just below to choose APPID and redirect_uri, and read again in Login to pick
            // WapDoSetp3 or DoSetp3 as the final step.
            IsWapLogin = true; //设定登陆入口
            //wap版
            if (IsWapLogin)
            {
                APPID = "YOUR_APP_ID";
                redirect_uri = "https://wiki.connect.qq.com/en/show/120";
            }
            else
            {
                APPID = "YOUR_APP_ID";
                redirect_uri = "https://qzs.qzone.qq.com/qzone/v5/loginsucc.html?para=izone";
            }

            // Built once from APPID, s_url and client_id, so changing those properties afterwards
            // does not change XuiUrl; Login also sends it as the referer.
            XuiUrl = "https://xui.ptlogin2.qq.com/cgi-bin/xlogin?appid=" + APPID +
                     "&style=25&s_url=" +
                     s_url + "&maskOpacity=60&daid=5&hide_title_bar=1&hide_border=1&proxy_url=http://xui.ptlogin2.qq.com/proxy.html&pt_wxtest=1&pt_3rd_aid=" + client_id +
                     "&pt_wxtest=1&hide_close_icon=1&low_login=1&low_login_enable=1&low_login_hour=720&hide_uin_tip=1&sid=" + client_id +
                     "&pt_qzone_sig=1&pt_light=0&pt_vcode_v1=0";
        }

        /// <summary>
        /// 验证码检测
        /// </summary>
        public void Check()
        {
            // Marks failure up front; it only changes if a check reply is parsed and handed to
            // CheckCb.
            Code = -1;
            Init();

            //需处理ptvfsession（from Set-Cookie）
            //需处理ptui_loginuin，这个是设置或修改帐号时填进去的
            string url = string.Format(
                "https://ssl.ptlogin2.qq.com/check?regmaster=0&pt_tea=1&pt_vcode={0}&uin={1}&appid={2}&js_ver={3}&js_type=1&login_sig={4}&u1={5}&r={6}&pt_uistyle=25&sid={7}",
                Ptinfo.pt_vcode_v1, Ptinfo.login_uin, APPID, Ptinfo.ptui_version, Ptinfo.login_sig, s_url,
                DateTime.Now.Ticks, client_id
            );
            // Every "\x" sequence is stripped from the reply before it is split.
            string result = MyQZone.Instance.GetResponseText(url, "https://ssl.ptlogin2.qq.com/",
                MyCookie).Replace("\\x", "");

            if (result.IndexOf("ptui_checkVC(", StringComparison.Ordinal) > -1)
            {
                // Drops the call wrapper and the trailing ");" so only the argument list is left.
                result = result.Replace("ptui_checkVC(", "").TrimEnd(';').TrimEnd(')');
                // Split on plain commas, so the reply must yield at least seven parts or the
                // indexing that follows throws, and a value containing a comma would shift every
                // later position.
                var arr = result.Split(',');
                //二次修改
                CheckCb(Utils.StrToInt(arr[0], 3), arr[1], arr[2], arr[3], arr[4], arr[5], arr[6]);
            }
            else
                Msg = "Invalid Request!";
        }

        /// <summary>
        /// 第一步：确定checksig有效性，取得Cookie
        /// </summary>
        private void Init()
        {
            // A fresh jar discards any earlier session, which makes each Check start a new
            // sign-in.
            MyCookie = new CookieContainer(); //重置Cookie
            // Clearing pt_vcode_v1 here matters to Login, whose early return needs it to be 1.
            Ptinfo.pt_vcode_v1 = 0;
            //为空表示没有或不使用验证码
            Ptinfo.login_sig = "";
            //set xlogin Cookie
            string url = "https://xui.ptlogin2.qq.com/ssl/check_sig" +
                         "?pttype=1&uin=&service=ptqrlogin&nodirect=0&ptsigx=&aid=" + client_id + "&s_url=" + redirect_uri +
                         "&ptlang=2052&ptredirect=100&daid=381&j_later=0&low_login_hour=0&regmaster=0&pt_login_type=3&pt_aid=0&pt_aaid=16&pt_light=0&pt_3rd_aid=0";

            // Both responses are discarded; these two GETs exist only to collect cookies, and
            // pt_login_sig is read afterwards from the ssl.ptlogin2.qq.com cookies.
            MyQZone.Instance.GetResponseText(url, "", MyCookie);
            MyQZone.Instance.GetResponseText(XuiUrl, "", MyCookie);

            foreach (Cookie ck in
                MyCookie.GetCookies(new Uri("https://ssl.ptlogin2.qq.com/")))
            {
                // The first matching cookie wins; if none arrives, login_sig stays empty and is
                // sent that way to check and login.
                if (ck.Name == "pt_login_sig")
                {
                    Ptinfo.login_sig = ck.Value;
                    break;
                }
            }

            //add chrome2/FF Cookie,如果需要的话 (名称随便)
            var guid = Guid.NewGuid().ToString().ToUpper();
            // A random upper-case GUID stored as qrsig for .qzone.qq.com; GetLocation later reads
            // a qrsig value from the ptlogin2.qq.com cookies and fails if none is there.
            MyCookie.Add(new Cookie("qrsig", guid, "/", ".qzone.qq.com"));
        }

        /// <summary>
        /// Stores the seven reply values by position: salt into salt, the fifth into isRandSalt,
        /// the sixth into ptdrvs, the seventh into sid and the fourth into verifysession. Codes 0,
        /// -6 and -51 become 0 with no verify step, and an empty vcode is replaced by "!VJM"; code
        /// 2 becomes 0 with IsVerify set and the value moved to cap_cd; any other code stays in
        /// Code unchanged. The returned string is always empty.
        /// </summary>
        private string CheckCb(int code, string vcode, string salt, string isRandSalt,
            string ptdrvs, string verifysession, string sid)
        {
            Ptinfo.isRandSalt = ptdrvs;
            Ptinfo.salt = salt;
            Ptinfo.checkRet = code;
            Ptinfo.ptdrvs = verifysession;
            Ptinfo.sid = sid;

            Code = code;
            switch (code.ToString())
            {
                case "0":
                case "-6":
                case "-51":
                    Code = 0;
                    Ptinfo.vcode = vcode != "" ? vcode : "!VJM";
                    IsVerify = false;
                    break;
                case "2":
                    Code = 0;
                    IsVerify = true;
                    Ptinfo.vcode = ""; //验证码
                    Ptinfo.cap_cd = vcode;
                    break;
            }

            Ptinfo.verifysession = isRandSalt;
            // Parses the fifth reply value with a default of 0; the number goes into the login URL
            // as pt_randsalt.
            Ptinfo.pt_randsalt = Utils.StrToInt(Ptinfo.isRandSalt, 0);

            return "";
        }

        /// <summary>
        /// 登录/注册应用信息
        /// </summary>
        public void Login()
        {
            // Stops only when pt_vcode_v1 is 1 and the check did not pass.
            if (Ptinfo.pt_vcode_v1 == 1 && Code != 0)
                return;

            Code = -1;
            // The password is encrypted with the salt and vcode from the check step, so calling
            // Login before Check uses empty values.
            string secret = QQPassNew.GetEncryptionNew(Ptinfo.login_pass, Ptinfo.salt, Ptinfo.vcode);
            // Placeholders {0} to {12} map in order to the format arguments below; {12} is the raw
            // ptdrvs value added as its own query fragment.
            const string url =
                "https://ssl.ptlogin2.qq.com/login?u={0}&p={4}&verifycode={1}&pt_vcode_v1={2}&pt_verifysession_v1={3}&pt_randsalt={5}" +
                "&u1={6}&ptredirect=0&h=1&t=1&g=1&from_ui=1&ptlang=2052&action=2-3-{7}&js_ver={8}&js_type=1&login_sig={9}&pt_uistyle=25&aid={10}&daid=5&sid={11}&{12}";

            var mUrl = string.Format(url, Ptinfo.login_uin, Ptinfo.vcode, Ptinfo.pt_vcode_v1, Ptinfo.verifysession, secret, Ptinfo.pt_randsalt,
                s_url,
                MyUtils.GetLongTime(), Ptinfo.ptui_version, Ptinfo.login_sig, APPID, client_id, Ptinfo.ptdrvs);

            // Adds the sid from the check reply as one more query fragment ending in "-43-1=".
            mUrl = mUrl + "&" + Ptinfo.sid + "-43-1=";
            string result = MyQZone.Instance.GetResponseText(mUrl, XuiUrl, MyCookie);
            // A ptuiCB reply is parsed positionally: arr[0] is the code, arr[2] the next URL,
            // arr[4] the message, so at least five parts are needed.
            if (result.IndexOf("ptuiCB") > -1)
            {
                result = result.Replace("ptuiCB(", "").TrimEnd(';').TrimEnd(')');
                result = result.Replace("\\x", "");
                string[] arr = result.Split(',');
                Code = Utils.StrToInt(arr[0], 0);
                Msg = arr[4];
                if (Code == 0)
                {
                    // The next URL is followed only when it contains "http"; otherwise Code stays
                    // 0 and the extra steps are skipped.
                    string url1 = arr[2];
                    if (url1.IndexOf("http") > -1)
                    {
                        // 获取p_skey
                        result = MyQZone.Instance.GetResponseText(url1, XuiUrl, MyCookie);

                        #region 处理二次跳转问题

                        // Returns an empty string when the cookie jar holds no ptlogin2.qq.com
                        // cookies or no p_skey.
                        string url2 = GetLocation();
                        if (IsWapLogin)
                        {
                            if (!WapDoSetp3(url2))
                            {
                                Code = -1;
                                Msg = "to sid is error";
                                return;
                            }
                        }
                        else
                        {
                            if (!DoSetp3(url2))
                            {
                                Code = -1;
                                Msg = "to access_token is error";
                                return;
                            }
                        }
                        #endregion
                    }
                }
                else if (Code == 10009)
                {
                    // Code 10009 is reported as an unknown account; any other non-zero code is
                    // left as the server sent it, with arr[4] as the message.
                    Code = -1;
                    Msg = "账号不存在";
                    return;
                }
            }
            else
            {
                // Code stays -1 here, and the message carries the reply with its HTML removed.
                Msg = "解析登录结果的时候发生异常" + Utils.RemoveHtml(result);
            }
        }



        /// <summary>
        /// Turns the ptlogin2 cookies into an authorize post and returns what LoginPostLocation
        /// gives back, which Login hands to the final step.
        /// </summary>
        private string GetLocation()
        {
            #region 获取必要参数

            // The cookie collection can hold one name more than once; only the first value of each
            // name is kept.
            Dictionary<string, string> valueAll = new Dictionary<string, string>();
            foreach (Cookie ck in
                MyCookie.GetCookies(new Uri("https://ptlogin2.qq.com")))
            {
                if (!valueAll.ContainsKey(ck.Name))
                {
                    valueAll.Add(ck.Name, ck.Value);
                }
            }

            if (valueAll.Count == 0)
            {
                return "";
            }

            string pskey = valueAll.ContainsKey("p_skey") ? valueAll["p_skey"] : "";
            if (pskey == "")
            {
                return "";
            }

            // The indexer throws KeyNotFoundException if any of qrsig, skey, uin, p_uin,
            // ptui_loginuin or pt4_token is absent; only p_skey is checked first.
            string qrsig = valueAll["qrsig"];
            string skey = valueAll["skey"];

            // A hand-built Cookie header of seven name=value pairs, each followed by ";", passed
            // to LoginPostLocation along with the jar.
            string mcookie = "qrsig=" + qrsig + ";uin=" + valueAll["uin"] + ";p_uin=" + valueAll["p_uin"] +
                             ";ptui_loginuin=" + valueAll["ptui_loginuin"] + ";skey=" + skey + ";p_skey=" + pskey +
                             ";pt4_token=" + valueAll["pt4_token"] + ";";

            // The ui field is the qrsig value in upper case.
            string ui = qrsig.ToUpper();
            string scope = "all";
            // Current UTC time as a Unix timestamp, sent as auth_time.
            string authTime = Utils.ConvertToUnixTimestamp(DateTime.UtcNow).ToString();

            #endregion

            // g_tk is derived from p_skey, which is why GetLocation returns early without it.
            string gtk = QQPassword.GetGtk(pskey);
            string accesusUrl = "https://graph.qq.com/oauth2.0/authorize";
            string postData =
                "response_type=token&client_id=" + client_id + "&redirect_uri=" + redirect_uri + "&scope=" +
                scope + "&state=&switch=&from_ptlogin=1&src=1&update_auth=1&openapi=1010_1001&g_tk=" + gtk + "&auth_time=" +
                authTime + "&ui=" + ui;

            // The same check_sig URL that Init requests, passed to LoginPostLocation as its third
            // argument.
            string locationUrl = "https://xui.ptlogin2.qq.com/ssl/check_sig" +
                                 "?pttype=1&uin=&service=ptqrlogin&nodirect=0&ptsigx=&aid=" + client_id + "&s_url=" + redirect_uri +
                                 "&ptlang=2052&ptredirect=100&daid=381&j_later=0&low_login_hour=0&regmaster=0&pt_login_type=3&pt_aid=0&pt_aaid=16&pt_light=0&pt_3rd_aid=0";

            return MyQZone.Instance.LoginPostLocation(accesusUrl, "3gnew", locationUrl, "application/x-www-form-urlencoded",
                MyCookie, postData, mcookie);
        }

        private bool DoSetp3(string responseUrl)
        {
            string finalPost = responseUrl.Replace("https://graph.qq.com/oauth2.0/authorize?", "");

            string finalUrl = "https://graph.qq.com/oauth2.0/authorize?show_download=1&" + finalPost;

            // The as cast yields null when the reply parses to something other than a JSON object;
            // text that is not JSON makes DeserializeObject throw.
            JObject jsonRe2 =
                JsonConvert.DeserializeObject(MyQZone.Instance.GetResponseText(finalUrl, "", MyCookie)) as
                    JObject;
            if (jsonRe2 == null)
                return false;
            // Expects the keys code, uuid, access_token and domainCookies; success requires code
            // to read "0".
            if (jsonRe2[@"code"].ToString() != "0")
                return false;

            string accesID = jsonRe2[@"uuid"].ToString();
            string token = jsonRe2[@"access_token"].ToString();
            string uDomain = jsonRe2[@"domainCookies"].ToString();

            // 这几个cookie是拿到的参数，之后就可以操作好友礼物等操作，拿到access_id，加到cookie中
            MyCookie.Add(new Cookie("access_id", accesID, "/", ".qq.com"));
            // The four cookies go on .qq.com so later requests to any qq.com host carry them.
            MyCookie.Add(new Cookie("QZ_USERTRAIL", MyQZone.Instance.WhereFrom, "/", ".qq.com"));
            MyCookie.Add(new Cookie("access_token", token, "/", ".qq.com"));
            MyCookie.Add(new Cookie("domainCookies", uDomain, "/", ".qq.com"));
            return true;
        }

        /// <summary>                                                                                                                         
        /// 手机登陆解析最后一步
        /// </summary>
        /// <returns></returns>
        private bool WapDoSetp3(string loginResUrl)
        {
            // The reply is ignored; this GET only adds the login result's cookies to the jar.
            MyQZone.Instance.GetResponseText(loginResUrl, "", MyCookie);
            string url2 = "https://wiki.connect.qq.com/";
            string res = MyQZone.Instance.GetWapHtml(url2, MyCookie);
            // Success is judged only by the wiki page containing this title text.
            if (res.IndexOf("QQ登录WiKi百科Connect") > -1)
            {
                return true;
            }

            return false;
        }
    }
}
