/*
 * Carries the values a login exchange needs, as one mutable object whose properties any caller may
 * read or replace in any order. Nothing here checks the values or links them to each other; the
 * constructor only gives each one a starting value.
 */
namespace QQFightClassLibrary
{
	  public class PtLoginModel
    {
    	  // 登录参数
        public string login_uin { get; set; }
        public string login_pass { get; set; }
        public string login_sig { get; set; }
        public string vcode { get; set; }
        public string verifysession { get; set; }
        public string cap_cd { get; set; }
        public string salt { get; set; }
        public string isRandSalt { get; set; }
        public int checkRet { get; set; }
        public string vsig { get; set; }

        public int pt_vcode_v1 { get; set; }
        public string ptui_version { get; set; }
        public string pt_qzone_sig { get; set; }
        public int pt_randsalt { get; set; }
        public string sess { get; set; }
        public string websig { get; set; }
        public string sid { get; set; }
        public string ptdrvs { get; set; }

        /// <summary>
        /// Every string starts empty rather than null, so callers can join or compare them at once.
        /// checkRet is not set here and keeps the language default of 0.
        /// </summary>
        public PtLoginModel()
        {
            login_uin = "";
            login_pass = "";
            login_sig = "";
            vcode = "";
            verifysession = "";
            cap_cd = "";
            salt = "";
            isRandSalt = "";
            vsig = "";
            pt_vcode_v1 = 0;
            ptui_version = "";
            // This one field starts with the text 是 instead of empty; the settings checks in the
            // faction dungeon code compare against the same text.
            pt_qzone_sig = "是";
            pt_randsalt = 0;
            sess = "";
            websig = "";
            sid = "";
            ptdrvs = "";
        }
    }
}
