/*
 * Loads one account's stored XML options into typed setting objects, one per activity, and clears
 * the flags those objects carry during a run. The constructor builds a template of named switches
 * with their default values. It fills SetList from that template, so every template name is
 * present before any account is loaded, and it creates the activity objects that LoadSetting later
 * writes into. LoadSetting finds the account's Item by its Uin attribute and reads each option by
 * element name, passing each read its own default. LoadProfileInit changes only run-state flags
 * and leaves the loaded options alone, so it can run between runs without a reload.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace QQFightClassLibrary {
    /// <summary>
    /// Holds one account's options: a map from switch name to on/off state, plus one object per
    /// activity. All of them are created in the constructor, so LoadSetting can assign into them
    /// directly.
    /// </summary>
    public class SettingInfoClass {

        /// <summary>
        /// Template of Item elements, each giving a switch name and its default Value. LoadSetting
        /// walks this document, not the account's, to decide which names to read, so a name missing
        /// here is never loaded into SetList. Replacing it through SetXml after construction
        /// changes the names LoadSetting reads, while SetList keeps the keys it got from the old
        /// template.
        /// </summary>
        private XmlDocument _setXml;

        public XmlDocument SetXml { get => _setXml; set => _setXml = value; }


        /// <summary>
        /// Switch name to on/off state. Keys start as the template names. LoadSetting overwrites
        /// their values and, for a wulin account, also sets eight names the template does not
        /// contain.
        /// </summary>
        private Dictionary<string, bool> _setList;


        public Dictionary<string, bool> SetList { get => _setList; set => _setList = value; }


        /// <summary>
        /// Neither the constructor nor LoadSetting assigns this, so it starts as false, the default
        /// for a bool field.
        /// </summary>
        private bool _isLoseLogin;


        public bool IsLoseLogin { get => _isLoseLogin; set => _isLoseLogin = value; }


        /// <summary>
        /// The constructor sets this to false and LoadSetting never changes it, the same as
        /// ProfileIng and IsOnlyProfile, so reloading an account keeps whatever value a caller has
        /// set.
        /// </summary>
        private bool _autoRunCheck;


        public bool AutoRunCheck { get => _autoRunCheck; set => _autoRunCheck = value; }


        private bool _profileIng;


        public bool ProfileIng { get => _profileIng; set => _profileIng = value; }


        private bool _isOnlyProfile;


        public bool IsOnlyProfile { get => _isOnlyProfile; set => _isOnlyProfile = value; }


        /// <summary>
        /// Starts at 20 in the constructor, and LoadSetting reads it from the account's
        /// RunTimeValue element, again passing 20 as the default.
        /// </summary>
        private int _runTimeValue;

        public int RunTimeValue { get => _runTimeValue; set => _runTimeValue = value; }


        /// <summary>
        /// Join and status objects for the same activity are kept apart. The join object gets the
        /// XiaLv_Info* text and the Zhou* switches. The status object gets the XiaLv_ item-use and
        /// hour options, plus the Lose and IsNeedUse flags that LoadProfileInit clears.
        /// </summary>
        private SetXiaLvJoinInfo _myXiaLvJoinInfo;

        public SetXiaLvJoinInfo MyXiaLvJoinInfo { get => _myXiaLvJoinInfo; set => _myXiaLvJoinInfo = value; }


        private SetXiaLvStatusInfo _myXiaLvStatusInfo;

        public SetXiaLvStatusInfo MyXiaLvStatusInfo { get => _myXiaLvStatusInfo; set => _myXiaLvStatusInfo = value; }


        private SetWuLinJoinInfo _myWuLinJoinInfo;

        public SetWuLinJoinInfo MyWuLinJoinInfo { get => _myWuLinJoinInfo; set => _myWuLinJoinInfo = value; }


        private SetWuLinStatusInfo _myWuLinStatusInfo;

        public SetWuLinStatusInfo MyWuLinStatusInfo { get => _myWuLinStatusInfo; set => _myWuLinStatusInfo = value; }


        /// <summary>
        /// Filled from elements whose names start with TaBang_, not BangZhan_.
        /// </summary>
        private SetBangZhanStatusInfo _myBangZhanStatusInfo;

        public SetBangZhanStatusInfo MyBangZhanStatusInfo { get => _myBangZhanStatusInfo; set => _myBangZhanStatusInfo = value; }


        private SetJieBaiStatusInfo _myJieBaiStatusInfo;

        public SetJieBaiStatusInfo MyJieBaiStatusInfo { get => _myJieBaiStatusInfo; set => _myJieBaiStatusInfo = value; }


        private SetKuangDongInfo _myKuangDongInfo;

        public SetKuangDongInfo MyKuangDongInfo { get => _myKuangDongInfo; set => _myKuangDongInfo = value; }

        /// <summary>
        /// Holds the four list documents that LoadSetting reloads, along with many single options.
        /// LoadProfileInit gives it a new ResultInfo.
        /// </summary>
        private SetPubInfo _myPubInfo;

        public SetPubInfo MyPubInfo { get => _myPubInfo; set => _myPubInfo = value; }


        private SetFriendListInfo _myFriendListInfo;

        public SetFriendListInfo MyFriendListInfo { get => _myFriendListInfo; set => _myFriendListInfo = value; }


        private SetTowerInfo _myTowerInfo;

        public SetTowerInfo MyTowerInfo { get => _myTowerInfo; set => _myTowerInfo = value; }


        private SetManorInfo _myManorInfo;

        public SetManorInfo MyManorInfo { get => _myManorInfo; set => _myManorInfo = value; }


        private SetDianFengInfo _myDianFengInfo;

        public SetDianFengInfo MyDianFengInfo { get => _myDianFengInfo; set => _myDianFengInfo = value; }


        /// <summary>
        /// Sets a usable default state without any account: every template switch is in SetList,
        /// RunTimeValue is 20, and each activity object exists.
        /// </summary>
        public SettingInfoClass() {
            SetList = new Dictionary<string, bool>();

            // Must be assigned before LoadSetting runs, because the loop there reads its names and
            // defaults from this template.
            SetXml = GetSetInitXmlDocument();
            // SetList.Add throws ArgumentException on a name already present. The map is new and
            // empty here, so only a Name repeated inside the template can cause that.
            foreach (XmlElement m in SetXml.SelectNodes("/Root/Item")) {
                // Here only the exact text 1 turns a switch on. With the built-in template,
                // Check8001, Check3001 and Check3011 start true and every other switch starts
                // false.
                bool v = m.GetAttribute("Value") == "1";
                SetList.Add(m.GetAttribute("Name"), v);
            }

            // Every new instance starts with these run-state values; of them, LoadSetting later
            // reloads only RunTimeValue.
            RunTimeValue = 20;
            AutoRunCheck = false;
            ProfileIng = false;
            IsOnlyProfile = false;

            // Each activity object is created once here. Neither LoadSetting nor the code below
            // assigns a new object to these properties, so existing references to them stay valid
            // across reloads.
            MyXiaLvJoinInfo = new SetXiaLvJoinInfo();
            MyXiaLvStatusInfo = new SetXiaLvStatusInfo();
            MyWuLinJoinInfo = new SetWuLinJoinInfo();
            MyWuLinStatusInfo = new SetWuLinStatusInfo();
            MyBangZhanStatusInfo = new SetBangZhanStatusInfo();
            MyJieBaiStatusInfo = new SetJieBaiStatusInfo();
            MyKuangDongInfo = new SetKuangDongInfo();
            MyPubInfo = new SetPubInfo();
            MyFriendListInfo = new SetFriendListInfo();
            MyTowerInfo = new SetTowerInfo();
            MyManorInfo = new SetManorInfo();
            MyDianFengInfo = new SetDianFengInfo();
        }


        /// <summary>
        /// Copies one account's options out of x, whose /Root/Item elements carry a Uin attribute
        /// and one child element per option. Values are looked up by element name on the matched
        /// Item, so element order does not matter. Each numeric parse passes its own default. With
        /// iswulinhao true, eight switches are forced off after the stored switches are read.
        /// </summary>
        public void LoadSetting(XmlDocument x, string uin, bool iswulinhao = false) {
            string a = "";
            // uin is joined into the XPath without quotes, so a uin of 12345 gives
            // /Root/Item[@Uin=12345], an XPath numeric comparison against each Item's Uin
            // attribute. Only the first matching Item is used.
            var n = (XmlElement)x.SelectSingleNode("/Root/Item[@Uin=" + uin + "]");
            // Throws before anything on this object has changed, so an unknown account leaves the
            // previous settings in place.
            if (n == null) {
                throw new Exception("无此帐号名单的信息.");
            }

            RunTimeValue = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "RunTimeValue"), 20);
            // For each template Name, the account element with the same name is read, and the
            // template's own Value is passed as the default. Example: stored text 0 for Check8001
            // gives false, and stored 2 also gives false, since only 1 counts as on. When the text
            // is not a number, the outcome depends on the default 1 that Utils.StrToInt is given.
            foreach (XmlElement m in SetXml.SelectNodes("/Root/Item")) {
                // Unlike the constructor, this parses the template Value as a number. The two
                // readings agree only while every template Value is exactly 0 or 1.
                var sv = Utils.StrToInt(m.GetAttribute("Value"), 0);
                SetList[m.GetAttribute("Name")] = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, m.GetAttribute("Name")), sv) == 1;
            }

            // Runs after the template loop, so these forced values override anything stored.
            // Check2001 and Check3401 to Check3408 are not in the template, so these lines add
            // those keys to SetList. Once added, the keys stay false on later loads without
            // iswulinhao, because the template loop never touches them.
            if (iswulinhao) {
                SetList["Check2001"] = false;
                SetList["Check3401"] = false;
                SetList["Check3403"] = false;
                SetList["Check3406"] = false;
                SetList["Check3408"] = false;
                SetList["Check3404"] = false;
                SetList["Check3402"] = false;
                SetList["Check3405"] = false;
            }

            // The default is two below whatever MyFriendListInfo.LiLianBase holds at this moment.
            // For example, a LiLianBase of 10 would pass 8.
            MyFriendListInfo.LiLianS = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "LiLianS"), MyFriendListInfo.LiLianBase - 2);
            // LiLianE is read with a fixed default of 150, independent of LiLianS and of
            // LiLianBase.
            MyFriendListInfo.LiLianE = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "LiLianE"), 150);

            MyFriendListInfo.ShowLineValue = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "ShowLineValue"), 50);
            // Two ways of reading a switch appear from here on. StrToInt(...) == 1 lets the passed
            // default decide when the stored text is not a number, so CombatCheck defaults to on.
            // An exact == "1" test, as in NuCheck, is off unless the stored text is exactly 1, so
            // " 1" with a space also reads as off.
            MyFriendListInfo.CombatCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "CombatCheck"), 1) == 1;
            // Numeric thresholds in this block default to CombatValue 999, ZoneLevelValue 100 and
            // ShowLineValue 50.
            MyFriendListInfo.CombatValue = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "CombatValue"), 999);
            MyFriendListInfo.ZoneCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "ZoneCheck"), 0) == 1;
            MyFriendListInfo.ZoneLevelValue = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "ZoneLevelValue"), 100);
            MyFriendListInfo.NuCheck = MyUtils.GetXmlInnerXml(n, "NuCheck") == "1";
            MyFriendListInfo.MemberCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "MemberCheck"), 1) == 1;
            // MemberCheck, ShiTuCheck, Status6Check and Status7Check default to on. ReCheck,
            // MoShengRenCheck, Use6Check and Use7Check default to off.
            MyFriendListInfo.ShiTuCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "ShiTuCheck"), 1) == 1;
            MyFriendListInfo.ReCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "ReCheck"), 0) == 1;
            MyFriendListInfo.MoShengRenCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "MoShengRenCheck"), 0) == 1;
            MyFriendListInfo.Status6Check = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "Status6Check"), 1) == 1;
            MyFriendListInfo.Status7Check = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "Status7Check"), 1) == 1;
            MyFriendListInfo.Use6Check = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "Use6Check"), 0) == 1;
            MyFriendListInfo.Use7Check = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "Use7Check"), 0) == 1;
            // Kept as trimmed text, not parsed, so whatever format it uses is handled by the code
            // that reads SkillStr.
            MyFriendListInfo.SkillStr = MyUtils.GetXmlInnerXml(n, "SkillStr").Trim();

            MyFriendListInfo.WuShiNuCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "WuShiNuCheck"), 0) == 1;
            // WuShiNuValue defaults to 500. Its switch, WuShiNuCheck, defaults to off, as do
            // GongXianDuCheck and ZhanDouZhengXuCheck.
            MyFriendListInfo.WuShiNuValue = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "WuShiNuValue"), 500);
            MyFriendListInfo.GongXianDuCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "GongXianDuCheck"), 0) == 1;
            MyFriendListInfo.ZhanDouZhengXuCheck = Utils.StrToInt(
                MyUtils.GetXmlInnerXml(n, "ZhanDouZhengXuCheck"), 0) == 1;

            // These six item switches use the exact-text test, so they are off for any account
            // that never stored them.
            MyFriendListInfo.TiLiZhenCheck = MyUtils.GetXmlInnerXml(n, "TiLiZhenCheck") == "1";
            MyFriendListInfo.TiLiDaCheck = MyUtils.GetXmlInnerXml(n, "TiLiDaCheck") == "1";
            MyFriendListInfo.TiLiZhongCheck = MyUtils.GetXmlInnerXml(n, "TiLiZhongCheck") == "1";
            MyFriendListInfo.TiLiXiaoCheck = MyUtils.GetXmlInnerXml(n, "TiLiXiaoCheck") == "1";
            MyFriendListInfo.HuoLiCheck = MyUtils.GetXmlInnerXml(n, "HuoLiCheck") == "1";
            MyFriendListInfo.XiaoHuoLiCheck = MyUtils.GetXmlInnerXml(n, "XiaoHuoLiCheck") == "1";

            a = "JieBai_";
            {
                // The four status blocks read the same suffixes under the prefixes JieBai_,
                // XiaLv_, WuLin_ and TaBang_. Each *Check uses the exact-text test and defaults to
                // off. Each *Hour is kept as raw, untrimmed text with no parsing. Use3016,
                // Use3017, Use3018, Use3004 and ZengYaoCheck default to on.
                var _with1 = MyJieBaiStatusInfo;
                _with1.AutoPkCheck = MyUtils.GetXmlInnerXml(n, "JieBai_AutoPkCheck") == "1";
                _with1.AutoPkHour = MyUtils.GetXmlInnerXml(n, "JieBai_AutoPkHour");
                _with1.SiWeiCheck = MyUtils.GetXmlInnerXml(n, "JieBai_SiWeiCheck") == "1";
                _with1.SiWeiHour = MyUtils.GetXmlInnerXml(n, "JieBai_SiWeiHour");
                _with1.JinChuangYaoCheck = MyUtils.GetXmlInnerXml(n, "JieBai_JinChuangYaoCheck") == "1";
                _with1.JinChuangYaoHour = MyUtils.GetXmlInnerXml(n, "JieBai_JinChuangYaoHour");
                _with1.TuHaoJinCheck = MyUtils.GetXmlInnerXml(n, "JieBai_TuHaoJinCheck") == "1";
                _with1.TuHaoJinHour = MyUtils.GetXmlInnerXml(n, "JieBai_TuHaoJinHour");
                _with1.Use3016 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "JieBai_Use3016"), 1) == 1;
                _with1.Use3017 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "JieBai_Use3017"), 1) == 1;
                _with1.Use3018 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "JieBai_Use3018"), 1) == 1;
                _with1.Use3004 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "JieBai_Use3004"), 1) == 1;
                _with1.ZengYaoCheck = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "JieBai_ZengYaoCheck"), 1) == 1;

                // The DaJcy, JianShangHai and Status30 to Status32 pairs follow the same rule: a
                // Check is on only for the exact text 1, and its Hour is kept as stored text.
                _with1.DaJcyCheck = MyUtils.GetXmlInnerXml(n, "JieBai_DaJcyCheck") == "1";
                _with1.DaJcyHour = MyUtils.GetXmlInnerXml(n, "JieBai_DaJcyHour");
                _with1.JianShangHaiCheck = MyUtils.GetXmlInnerXml(n, "JieBai_JianShangHaiCheck") == "1";
                _with1.JianShangHaiHour = MyUtils.GetXmlInnerXml(n, "JieBai_JianShangHaiHour");
                _with1.Status30Check = MyUtils.GetXmlInnerXml(n, "JieBai_Status30Check") == "1";
                _with1.Status30Hour = MyUtils.GetXmlInnerXml(n, "JieBai_Status30Hour");
                _with1.Status31Check = MyUtils.GetXmlInnerXml(n, "JieBai_Status31Check") == "1";
                _with1.Status31Hour = MyUtils.GetXmlInnerXml(n, "JieBai_Status31Hour");
                _with1.Status32Check = MyUtils.GetXmlInnerXml(n, "JieBai_Status32Check") == "1";
                _with1.Status32Hour = MyUtils.GetXmlInnerXml(n, "JieBai_Status32Hour");
            }

            {
                // InfoIsPhone, InfoId and InfoLevel are kept as raw text. InfoIsPhone is not
                // compared with 1 here, unlike the switches.
                var _with2 = MyXiaLvJoinInfo;
                _with2.InfoIsPhone = MyUtils.GetXmlInnerXml(n, "XiaLv_InfoIsPhone");
                _with2.InfoId = MyUtils.GetXmlInnerXml(n, "XiaLv_InfoId");
                _with2.InfoLevel = MyUtils.GetXmlInnerXml(n, "XiaLv_InfoLevel");
                // The three Zhou* switches default to on, so an account that stored nothing has
                // all three enabled.
                _with2.Zhou2Check = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_Zhou2Check"), 1) == 1;
                _with2.Zhou5Check = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_Zhou5Check"), 1) == 1;
                _with2.ZhouRiCheck = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_ZhouRiCheck"), 1) == 1;
            }

            {
                // Same layout as the JieBai_ block, with the XiaLv_ prefix.
                var _with3 = MyXiaLvStatusInfo;
                _with3.AutoPkCheck = MyUtils.GetXmlInnerXml(n, "XiaLv_AutoPkCheck") == "1";
                _with3.AutoPkHour = MyUtils.GetXmlInnerXml(n, "XiaLv_AutoPkHour");
                _with3.SiWeiCheck = MyUtils.GetXmlInnerXml(n, "XiaLv_SiWeiCheck") == "1";
                _with3.SiWeiHour = MyUtils.GetXmlInnerXml(n, "XiaLv_SiWeiHour");
                _with3.JinChuangYaoCheck = MyUtils.GetXmlInnerXml(n, "XiaLv_JinChuangYaoCheck") == "1";
                _with3.JinChuangYaoHour = MyUtils.GetXmlInnerXml(n, "XiaLv_JinChuangYaoHour");
                _with3.TuHaoJinCheck = MyUtils.GetXmlInnerXml(n, "XiaLv_TuHaoJinCheck") == "1";
                _with3.TuHaoJinHour = MyUtils.GetXmlInnerXml(n, "XiaLv_TuHaoJinHour");
                _with3.Use3016 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_Use3016"), 1) == 1;
                _with3.Use3017 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_Use3017"), 1) == 1;
                _with3.Use3018 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_Use3018"), 1) == 1;
                _with3.Use3004 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_Use3004"), 1) == 1;
                _with3.ZengYaoCheck = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "XiaLv_ZengYaoCheck"), 1) == 1;

                _with3.DaJcyCheck = MyUtils.GetXmlInnerXml(n, "XiaLv_DaJcyCheck") == "1";
                _with3.DaJcyHour = MyUtils.GetXmlInnerXml(n, "XiaLv_DaJcyHour");
                _with3.JianShangHaiCheck = MyUtils.GetXmlInnerXml(n, "XiaLv_JianShangHaiCheck") == "1";
                _with3.JianShangHaiHour = MyUtils.GetXmlInnerXml(n, "XiaLv_JianShangHaiHour");
                _with3.Status30Check = MyUtils.GetXmlInnerXml(n, "XiaLv_Status30Check") == "1";
                _with3.Status30Hour = MyUtils.GetXmlInnerXml(n, "XiaLv_Status30Hour");
                _with3.Status31Check = MyUtils.GetXmlInnerXml(n, "XiaLv_Status31Check") == "1";
                _with3.Status31Hour = MyUtils.GetXmlInnerXml(n, "XiaLv_Status31Hour");
                _with3.Status32Check = MyUtils.GetXmlInnerXml(n, "XiaLv_Status32Check") == "1";
                _with3.Status32Hour = MyUtils.GetXmlInnerXml(n, "XiaLv_Status32Hour");
            }

            {
                // Unlike the XiaLv_ join object, this one also has an hour, parsed with 13 as its
                // default, and a WeekList text in place of the Zhou* switches.
                var _with4 = MyWuLinJoinInfo;
                _with4.InfoIsPhone = MyUtils.GetXmlInnerXml(n, "WuLin_InfoIsPhone");
                _with4.InfoId = MyUtils.GetXmlInnerXml(n, "WuLin_InfoId");
                _with4.InfoHour = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "WuLin_InfoHour"), 13);
                _with4.InfoLevel = MyUtils.GetXmlInnerXml(n, "WuLin_InfoLevel");
                // Trimmed first, so text made only of spaces counts as empty and is replaced by
                // the built-in list.
                _with4.WeekList = MyUtils.GetXmlInnerXml(n, "WuLin_WeekList").Trim();
                // An empty WeekList is never kept. The fixed list of seven comma-separated digits
                // takes its place, so code reading WeekList always finds some text after a load.
                if (_with4.WeekList == "") {
                    _with4.WeekList = "4,5,6,0,1,2,3";
                }
            }

            {
                // Same layout as the JieBai_ block, with the WuLin_ prefix.
                var _with5 = MyWuLinStatusInfo;
                _with5.AutoPkCheck = MyUtils.GetXmlInnerXml(n, "WuLin_AutoPkCheck") == "1";
                _with5.AutoPkHour = MyUtils.GetXmlInnerXml(n, "WuLin_AutoPkHour");
                _with5.SiWeiCheck = MyUtils.GetXmlInnerXml(n, "WuLin_SiWeiCheck") == "1";
                _with5.SiWeiHour = MyUtils.GetXmlInnerXml(n, "WuLin_SiWeiHour");
                _with5.JinChuangYaoCheck = MyUtils.GetXmlInnerXml(n, "WuLin_JinChuangYaoCheck") == "1";
                _with5.JinChuangYaoHour = MyUtils.GetXmlInnerXml(n, "WuLin_JinChuangYaoHour");
                _with5.TuHaoJinCheck = MyUtils.GetXmlInnerXml(n, "WuLin_TuHaoJinCheck") == "1";
                _with5.TuHaoJinHour = MyUtils.GetXmlInnerXml(n, "WuLin_TuHaoJinHour");
                _with5.Use3016 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "WuLin_Use3016"), 1) == 1;
                _with5.Use3017 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "WuLin_Use3017"), 1) == 1;
                _with5.Use3018 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "WuLin_Use3018"), 1) == 1;
                _with5.Use3004 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "WuLin_Use3004"), 1) == 1;
                _with5.ZengYaoCheck = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "WuLin_ZengYaoCheck"), 1) == 1;

                _with5.DaJcyCheck = MyUtils.GetXmlInnerXml(n, "WuLin_DaJcyCheck") == "1";
                _with5.DaJcyHour = MyUtils.GetXmlInnerXml(n, "WuLin_DaJcyHour");
                _with5.JianShangHaiCheck = MyUtils.GetXmlInnerXml(n, "WuLin_JianShangHaiCheck") == "1";
                _with5.JianShangHaiHour = MyUtils.GetXmlInnerXml(n, "WuLin_JianShangHaiHour");
                _with5.Status30Check = MyUtils.GetXmlInnerXml(n, "WuLin_Status30Check") == "1";
                _with5.Status30Hour = MyUtils.GetXmlInnerXml(n, "WuLin_Status30Hour");
                _with5.Status31Check = MyUtils.GetXmlInnerXml(n, "WuLin_Status31Check") == "1";
                _with5.Status31Hour = MyUtils.GetXmlInnerXml(n, "WuLin_Status31Hour");
                _with5.Status32Check = MyUtils.GetXmlInnerXml(n, "WuLin_Status32Check") == "1";
                _with5.Status32Hour = MyUtils.GetXmlInnerXml(n, "WuLin_Status32Hour");
            }

            // Keys in this block are built from a, so each name is TaBang_ plus the suffix, for
            // example TaBang_AutoPkCheck. Changing a renames every key the block reads.
            a = "TaBang_";
            {
                var _with6 = MyBangZhanStatusInfo;
                _with6.AutoPkCheck = MyUtils.GetXmlInnerXml(n, a + "AutoPkCheck") == "1";
                _with6.AutoPkHour = MyUtils.GetXmlInnerXml(n, a + "AutoPkHour");
                _with6.SiWeiCheck = MyUtils.GetXmlInnerXml(n, a + "SiWeiCheck") == "1";
                _with6.SiWeiHour = MyUtils.GetXmlInnerXml(n, a + "SiWeiHour");
                _with6.JinChuangYaoCheck = MyUtils.GetXmlInnerXml(n, a + "JinChuangYaoCheck") == "1";
                _with6.JinChuangYaoHour = MyUtils.GetXmlInnerXml(n, a + "JinChuangYaoHour");
                _with6.TuHaoJinCheck = MyUtils.GetXmlInnerXml(n, a + "TuHaoJinCheck") == "1";
                _with6.TuHaoJinHour = MyUtils.GetXmlInnerXml(n, a + "TuHaoJinHour");
                _with6.Use3016 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, a + "Use3016"), 1) == 1;
                _with6.Use3017 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, a + "Use3017"), 1) == 1;
                _with6.Use3018 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, a + "Use3018"), 1) == 1;
                _with6.Use3004 = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, a + "Use3004"), 1) == 1;
                _with6.ZengYaoCheck = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, a + "ZengYaoCheck"), 1) == 1;

                _with6.DaJcyCheck = MyUtils.GetXmlInnerXml(n, a + "DaJcyCheck") == "1";
                _with6.DaJcyHour = MyUtils.GetXmlInnerXml(n, a + "DaJcyHour");
                _with6.JianShangHaiCheck = MyUtils.GetXmlInnerXml(n, a + "JianShangHaiCheck") == "1";
                _with6.JianShangHaiHour = MyUtils.GetXmlInnerXml(n, a + "JianShangHaiHour");
                _with6.Status30Check = MyUtils.GetXmlInnerXml(n, a + "Status30Check") == "1";
                _with6.Status30Hour = MyUtils.GetXmlInnerXml(n, a + "Status30Hour");
                _with6.Status31Check = MyUtils.GetXmlInnerXml(n, a + "Status31Check") == "1";
                _with6.Status31Hour = MyUtils.GetXmlInnerXml(n, a + "Status31Hour");
                _with6.Status32Check = MyUtils.GetXmlInnerXml(n, a + "Status32Check") == "1";
                _with6.Status32Hour = MyUtils.GetXmlInnerXml(n, a + "Status32Hour");
            }

            {
                // Defaults here: Max 13 and MinHp 10000. IsFuHuo, IsJiangLi and JsModeCheck
                // default to on, and HpModeCheck to off.
                var _with7 = MyKuangDongInfo;
                _with7.Max = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "KuangDong_Max"), 13);
                _with7.IsFuHuo = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "KuangDong_IsFuHuo"), 1) == 1;
                _with7.IsJiangLi = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "KuangDong_IsJiangLi"), 1) == 1;

                _with7.HpModeCheck = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "KuangDong_HpModeCheck"), 0) == 1;
                _with7.JsModeCheck = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "KuangDong_JsModeCheck"), 1) == 1;
                _with7.MinHp = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "KuangDong_MinHp"), 10000);
            }

            {
                // TowerIsFuHuo, TowerShare and TowerZengYaoHou default to off. The four
                // TowerStatus switches and TowerZengYao default to on.
                var _with8 = MyTowerInfo;
                _with8.TowerIsFuHuo = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerIsFuHuo"), 0) == 1;
                _with8.TowerStatus3016 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerStatus3016"), 1) == 1;
                _with8.TowerStatus3017 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerStatus3017"), 1) == 1;
                _with8.TowerStatus3018 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerStatus3018"), 1) == 1;
                _with8.TowerStatus3004 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerStatus3004"), 1) == 1;
                _with8.TowerShare = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerShare"), 0) == 1;
                _with8.TowerZengYao = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerZengYao"), 1) == 1;
                _with8.TowerZengYaoHou = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerZengYaoHou"), 0) == 1;
                // The numeric Tower defaults are TowerShuLe 3, TowerChaoGuoShuXing 50,
                // TowerCloseShuXing 100, TowerStopLayer 100 and TowerMaxLayer 70. Each is read on
                // its own and none is limited by another.
                _with8.TowerShuLe = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerShuLe"), 3);
                _with8.TowerChaoGuoShuXing = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerChaoGuoShuXing"), 50);
                _with8.TowerCloseShuXing = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerCloseShuXing"), 100);
                _with8.TowerStopLayer = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerStopLayer"), 100);
                _with8.TowerMaxLayer = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Tower_TowerMaxLayer"), 70);
            }

            {
                // The Goods switches and ZengYaoCheck default to off here, the opposite of the
                // status blocks.
                var _with9 = MyManorInfo;
                _with9.Goods3016 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_Goods3016"), 0) == 1;
                _with9.Goods3017 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_Goods3017"), 0) == 1;
                _with9.Goods3018 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_Goods3018"), 0) == 1;
                _with9.Goods3004 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_Goods3004"), 0) == 1;
                _with9.ZengYaoCheck = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_ZengYaoCheck"), 0) == 1;

                // The four SettingLevel switches default to on. SettingAutoExp, SettingAutoQiang,
                // SettingIsTip and XiaoHaoCheck below default to off.
                _with9.SettingLevel1 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingLevel1"), 1) == 1;
                _with9.SettingLevel2 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingLevel2"), 1) == 1;
                _with9.SettingLevel3 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingLevel3"), 1) == 1;
                _with9.SettingLevel4 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingLevel4"), 1) == 1;
                // The default is the last index of MyQZone.Instance.PubManorlevel, computed before
                // Utils.StrToInt is called. An array of 5 entries gives 4, and an empty one gives
                // -1. MyQZone.Instance and its PubManorlevel must be non-null whenever LoadSetting
                // runs, even for accounts that store their own value.
                _with9.SettingType = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingType"), MyQZone.Instance.PubManorlevel.Length - 1);
                _with9.SettingOwnerLevel = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingOwnerLevel"), 150);
                // ExpValue defaults to 50, CombatValue to 999 and XiaoHaoNeedNum to 100.
                _with9.ExpValue = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_ExpValue"), 50);
                _with9.CombatValue = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_CombatValue"), 999);
                _with9.SettingAutoExp = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingAutoExp"), 0) == 1;
                _with9.SettingAutoQiang = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingAutoQiang"), 0) == 1;
                _with9.SettingIsTip = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_SettingIsTip"), 0) == 1;
                _with9.XiaoHaoCheck = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_XiaoHaoCheck"), 0) == 1;
                _with9.XiaoHaoNeedNum = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Manor_XiaoHaoNeedNum"), 100);
            }

            {
                // Every DianFeng_ switch defaults to off, and Pai defaults to 0.
                var _with10 = MyDianFengInfo;
                _with10.Pai = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, "DianFeng_Pai"), 0);
                _with10.FuHuoCheck = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "DianFeng_FuHuoCheck"), 0) == 1;
                _with10.Use3016 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "DianFeng_Use3016"), 0) == 1;
                _with10.Use3017 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "DianFeng_Use3017"), 0) == 1;
                _with10.Use3018 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "DianFeng_Use3018"), 0) == 1;
                _with10.Use3004 = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "DianFeng_Use3004"), 0) == 1;
                _with10.ZengYaoCheck = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "DianFeng_ZengYaoCheck"), 0) == 1;
            }

            // Each of the four lists is stored as XML text inside its own element of the account's
            // Item.
            string _jingmai, _shoulivu, _lilian, _pub;
            _jingmai = MyUtils.GetXmlInnerXml(n, "JingMaiXml");
            _shoulivu = MyUtils.GetXmlInnerXml(n, "ShouLiWuXml");
            _lilian = MyUtils.GetXmlInnerXml(n, "LiLianXml");
            _pub = MyUtils.GetXmlInnerXml(n, "PubXml");

            // Each LoadXml replaces the whole content of its document. Empty text is swapped for a
            // bare Root element, so each document always has a root. Stored text that is not
            // well-formed XML makes LoadXml throw XmlException. That stops LoadSetting here, with
            // the options above already updated and MyPubInfo's remaining fields unchanged.
            MyPubInfo.JingMaiXml.LoadXml(_jingmai != "" ? _jingmai : GetPubExampleXml());
            MyPubInfo.ShouLiWuXml.LoadXml(_shoulivu != "" ? _shoulivu : GetPubExampleXml());
            MyPubInfo.LiLianXml.LoadXml(_lilian != "" ? _lilian : GetPubExampleXml());
            MyPubInfo.PubXml.LoadXml(_pub != "" ? _pub : GetPubExampleXml());

            {
                // This block mixes raw text, trimmed text and numbers. Only some numeric reads
                // trim before parsing: Zodiac_SceneId does, but FactionTaskGongFengId does not.
                var _with11 = MyPubInfo;
                // HuiLiuUin, HuiLiuPass and HuiLiuSid are copied as raw, untrimmed text.
                _with11.HuiLiuUin = MyUtils.GetXmlInnerXml(n, "HuiLiuUin");
                _with11.HuiLiuPass = MyUtils.GetXmlInnerXml(n, "HuiLiuPass");
                _with11.HuiLiuSid = MyUtils.GetXmlInnerXml(n, "HuiLiuSid");
                _with11.FactionTaskGongFengId = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "FactionTaskGongFengId"), 0);
                _with11.FactionTaskXiuLianId = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "FactionTaskXiuLianId"), 0);
                _with11.ShareAutoDel = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "ShareAutoDel"), 1) == 1;
                // ZodiacUinList is kept as trimmed text. ZodiacMianFei defaults to on,
                // ZodiacShouFei to off, and ZodiacShouFeiNum to 1.
                _with11.ZodiacUinList = MyUtils.GetXmlInnerXml(n, "Zodiac_UinList").Trim();
                _with11.ZodiacSceneId = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Zodiac_SceneId").Trim(), 0);
                _with11.ZodiacShouFeiNum = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Zodiac_ShouFeiNum").Trim(), 1);
                _with11.ZodiacMianFei = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Zodiac_MianFei"), 1) == 1;
                _with11.ZodiacShouFei = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Zodiac_ShouFei"), 0) == 1;
                // The default is midnight at the start of the current local day, taken at load
                // time. A missing value therefore gives a different date on each day the account
                // is loaded.
                _with11.QiangGouTime = Utils.StrToDateTime(
                    MyUtils.GetXmlInnerXml(n, "QiangGou_Time").Trim(), DateTime.Now.Date);
                _with11.QiangGouNum = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "QiangGou_Num").Trim(), 0);
                _with11.QiangGouType = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "QiangGou_Type").Trim(), 0);
                _with11.QiangGouId = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "QiangGou_Id").Trim(), 0);
                _with11.JieBai_Join_InfoId = MyUtils.GetXmlInnerXml(n, "JieBai_Join_InfoId");
                _with11.JieBai_Join_InfoLevel = MyUtils.GetXmlInnerXml(n, "JieBai_Join_InfoLevel");
                // JieBai_ZhuWeiGid defaults to 4. The two JieBai_Join_ values above stay as raw
                // text.
                _with11.JieBai_ZhuWeiGid = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "JieBai_ZhuWeiGid"), 4);
                _with11.Cargo_AutoJieBiaoHour = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_AutoJieBiaoHour"), 0);

                // Cargo_ defaults: AutoJieBiaoExp 50, AutoJieBiaoLv 150 and AutoJieBiaoCombat
                // 9999. YaBiaoEWaiNum defaults to 1 and YaBiaoMoRen to on. The other Cargo_
                // switches default to off.
                _with11.Cargo_AutoJieBiao = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_AutoJieBiao"), 0) == 1;
                _with11.Cargo_AutoJieBiaoExp = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_AutoJieBiaoExp").Trim(), 50);
                _with11.Cargo_AutoJieBiaoLv = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_AutoJieBiaoLv").Trim(), 150);
                // Both BiaoShi values are kept as trimmed text, not parsed.
                _with11.Cargo_AutoJieBiaoBiaoShi = MyUtils.GetXmlInnerXml(n, "Cargo_AutoJieBiaoBiaoShi").Trim();
                _with11.Cargo_AutoJieBiaoCombat = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_AutoJieBiaoCombat").Trim(), 9999);
                _with11.Cargo_AutoJieBiaoShuXingYao = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_AutoJieBiaoShuXingYao"), 0) == 1;
                _with11.Cargo_YaBiao = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_YaBiao"), 0) == 1;
                _with11.Cargo_YaBiaoZhaoHuan = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_YaBiaoZhaoHuan"), 0) == 1;
                _with11.Cargo_YaBiaoBiaoShi = MyUtils.GetXmlInnerXml(n, "Cargo_YaBiaoBiaoShi").Trim();
                _with11.Cargo_YaBiaoMianFei = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_YaBiaoMianFei"), 0) == 1;
                _with11.Cargo_YaBiaoEWai = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_YaBiaoEWai"), 0) == 1;
                _with11.Cargo_YaBiaoEWaiNum = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_YaBiaoEWaiNum").Trim(), 1);
                _with11.Cargo_YaBiaoMoRen = Utils.StrToInt(
                    MyUtils.GetXmlInnerXml(n, "Cargo_YaBiaoMoRen"), 1) == 1;

                // These four element names come from MyPubInfo's *_Text members, not from
                // literals, so the stored names follow those members. Yqs_IsVip and
                // JiTan_ShuXingYao default to off, JiTan_Hour to 0 and Wlmz_ground_id to 3.
                _with11.Yqs_IsVip = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, MyPubInfo.Yqs_IsVip_Text), 0) == 1;
                _with11.JiTan_Hour = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, MyPubInfo.JiTan_Hour_Text), 0);
                _with11.JiTan_ShuXingYao = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, MyPubInfo.JiTan_ShuXingYao_Text), 0) == 1;
                _with11.Wlmz_ground_id = Utils.StrToInt(MyUtils.GetXmlInnerXml(n, MyPubInfo.Wlmz_ground_id_Text), 3);
            }
        }


        /// <summary>
        /// Resets run state only. ResultInfo gets a new PubResultInfo, IsJingYanYaoEnd becomes
        /// false, and Lose and IsNeedUse become false on all four status objects. SetList, the join
        /// objects and every loaded option are left as they are, so this can run any number of
        /// times between loads.
        /// </summary>
        public void LoadProfileInit() {
            {
                var _with12 = MyPubInfo;
                _with12.ResultInfo = new PubResultInfo();
                _with12.IsJingYanYaoEnd = false;
                // Both flags are cleared on all four status objects, including
                // MyBangZhanStatusInfo, whose options come from TaBang_ elements.
                MyWuLinStatusInfo.Lose = false;
                MyXiaLvStatusInfo.Lose = false;
                MyBangZhanStatusInfo.Lose = false;
                MyJieBaiStatusInfo.Lose = false;
                MyWuLinStatusInfo.IsNeedUse = false;
                MyXiaLvStatusInfo.IsNeedUse = false;
                MyBangZhanStatusInfo.IsNeedUse = false;
                MyJieBaiStatusInfo.IsNeedUse = false;
            }
        }

        /// <summary>
        /// Returns the bare root that LoadSetting loads when an account has stored no list.
        /// </summary>
        private string GetPubExampleXml() {
            return "<Root></Root>";
        }

        /// <summary>
        /// Builds the switch template fresh on each call. The constructor calls it once per
        /// instance, so instances never share one template document.
        /// </summary>
        private XmlDocument GetSetInitXmlDocument() {
            // Each Item needs a unique Name, because the constructor adds them with
            // Dictionary.Add. Each Value should be 0 or 1: the constructor reads it as text and
            // LoadSetting as a number, and a value such as 01 would read off in one and on in the
            // other. The spaces between elements are ignored by the /Root/Item query.
            var s = "<Root>"
                     + "<Item Name=\"Check1011\" Value=\"0\" /> "
                     + "<Item Name=\"Check4013\" Value=\"0\" /> "
                     + "<Item Name=\"Check8001\" Value=\"1\" /> "
                     + "<Item Name=\"Check2014\" Value=\"0\" /> "
                     + "<Item Name=\"Check3001\" Value=\"1\" /> "
                     + "<Item Name=\"Check3002\" Value=\"0\" /> "
                     + "<Item Name=\"Check3011\" Value=\"1\" /> "
                     + "<Item Name=\"Check3012\" Value=\"0\" /> "
                    + "<Item Name=\"Check3013\" Value=\"0\" /> "
                    + "<Item Name=\"Check4001\" Value=\"0\" /> "
                     + "<Item Name=\"Check2002\" Value=\"0\" /> "
                     + "<Item Name=\"Check3014\" Value=\"0\" /> "
                     + "<Item Name=\"Check3015\" Value=\"0\" /> "
                     + "<Item Name=\"Check3601\" Value=\"0\" /> "
                     + "<Item Name=\"Check3604\" Value=\"0\" /> "
                     + "<Item Name=\"Check3605\" Value=\"0\" /> "
                     + "<Item Name=\"Check3606\" Value=\"0\" /> "
                     + "<Item Name=\"Check3007\" Value=\"0\" /> "
                    + "<Item Name=\"Check5001\" Value=\"0\" /> "
                    + "<Item Name=\"Check5002\" Value=\"0\" /> "
                   + "<Item Name=\"Check4016\" Value=\"0\" /> "
                    + "<Item Name=\"Check4017\" Value=\"0\" /> "

                    + "<Item Name=\"Check3701\" Value=\"0\" /> "

                    + "<Item Name=\"Check9005\" Value=\"0\" /> "
                    + "<Item Name=\"Check9006\" Value=\"0\" /> "
                    + "<Item Name=\"Check9007\" Value=\"0\" /> "
                    + "<Item Name=\"Check9008\" Value=\"0\" /> "
                    + "<Item Name=\"Check9009\" Value=\"0\" /> "
                    + "<Item Name=\"Check9010\" Value=\"0\" /> "
                    + "<Item Name=\"Check9011\" Value=\"0\" /> "
                    + "<Item Name=\"Check9012\" Value=\"0\" /> "
                    + "<Item Name=\"Check9013\" Value=\"0\" /> "
                    + "<Item Name=\"Check9014\" Value=\"0\" /> "
                    + "<Item Name=\"Check9001\" Value=\"0\" /> "
                    + "<Item Name=\"Check9016\" Value=\"0\" /> "
                    + "<Item Name=\"Check9015\" Value=\"0\" /> "
                    + "<Item Name=\"Check9017\" Value=\"0\" /> "
                    + "<Item Name=\"Check9018\" Value=\"0\" /> "
                    + "<Item Name=\"Check9019\" Value=\"0\" /> "
                    + "<Item Name=\"Check9020\" Value=\"0\" /> "
                    + "<Item Name=\"Check9021\" Value=\"0\" /> "
                     + "<Item Name=\"Check6001\" Value=\"0\" /> "
                    + "<Item Name=\"Check6002\" Value=\"0\" /> "
                    + "<Item Name=\"Check6004\" Value=\"0\" /> "
                     + "<Item Name=\"Check4019\" Value=\"0\" /> "
                     + "<Item Name=\"Check9002\" Value=\"0\" /> "
                     + "<Item Name=\"Check3901\" Value=\"0\" /> "

                    + "</Root>";
            // LoadXml throws XmlException if the text above is not well-formed, which would make
            // every constructor call fail.
            var _x = new XmlDocument();
            _x.LoadXml(s);
            return _x;
        }
    }
}
