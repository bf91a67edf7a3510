using System.Xml;
using Xunit;

namespace QQFightClassLibrary.Tests
{
    public class SettingInfoTests
    {
        // Two accounts; 222 stores a mix of values, bad numbers and lists, and misses the rest.
        private static XmlDocument Settings()
        {
            var x = new XmlDocument();
            x.LoadXml("<Root><Item Uin=\"111\"><RunTimeValue>5</RunTimeValue></Item>"
                + "<Item Uin=\"222\"><RunTimeValue>30</RunTimeValue><Check1011>1</Check1011>"
                + "<Check3001>2</Check3001><Check8001>x</Check8001><KuangDong_Max>abc</KuangDong_Max>"
                + "<XiaLv_AutoPkCheck>1</XiaLv_AutoPkCheck><XiaLv_AutoPkHour>9</XiaLv_AutoPkHour>"
                + "<PubXml><Root><Item Id=\"7\" /></Root></PubXml>"
                + "<Check2001>1</Check2001><Check3405>1</Check3405></Item></Root>");
            return x;
        }

        [Fact]
        public void LoadSetting_ReadsTheAccountsItem()
        {
            var s = new SettingInfoClass();
            s.LoadSetting(Settings(), "222");

            Assert.Equal(30, s.RunTimeValue);
            Assert.True(s.SetList["Check1011"]);   // stored 1
            Assert.False(s.SetList["Check3001"]);  // only 1 is on
            Assert.True(s.SetList["Check8001"]);   // not a number: template default 1
            Assert.Equal(13, s.MyKuangDongInfo.Max);           // not a number
            Assert.Equal(150, s.MyFriendListInfo.LiLianE);     // absent
            Assert.Equal(MyQZone.Instance.PubManorlevel.Length - 1, s.MyManorInfo.SettingType);
            Assert.Equal("7", s.MyPubInfo.PubXml.SelectSingleNode("/Root/Item/@Id").Value);
            Assert.Equal("<Root></Root>", s.MyPubInfo.JingMaiXml.OuterXml);
            Assert.True(s.MyXiaLvStatusInfo.AutoPkCheck);
            Assert.Equal("9", s.MyXiaLvStatusInfo.AutoPkHour);
            Assert.Equal("4,5,6,0,1,2,3", s.MyWuLinJoinInfo.WeekList);
            Assert.False(s.SetList.ContainsKey("Check2001"));
        }

        [Fact]
        public void LoadSetting_UnknownAccount_ThrowsAndKeepsSettings()
        {
            var s = new SettingInfoClass();
            s.LoadSetting(Settings(), "111");

            var e = Assert.Throws<System.Exception>(() => s.LoadSetting(Settings(), "333"));

            Assert.Equal("无此帐号名单的信息.", e.Message);
            Assert.Equal(5, s.RunTimeValue);
        }

        [Fact]
        public void LoadSetting_WuLinAccount_ForcesEightSwitchesOff()
        {
            var s = new SettingInfoClass();
            s.LoadSetting(Settings(), "222", true);

            foreach (var k in new[] { "Check2001", "Check3401", "Check3402", "Check3403",
                                      "Check3404", "Check3405", "Check3406", "Check3408" })
            {
                Assert.False(s.SetList[k], k);
            }
            Assert.True(s.SetList["Check1011"]);
        }

        [Fact]
        public void LoadProfileInit_ClearsRunFlagsOnly()
        {
            var s = new SettingInfoClass();
            s.LoadSetting(Settings(), "222");
            var status = new BseStatusInfo[] { s.MyXiaLvStatusInfo, s.MyWuLinStatusInfo,
                                               s.MyBangZhanStatusInfo, s.MyJieBaiStatusInfo };
            foreach (var st in status) { st.Lose = true; st.IsNeedUse = true; }
            s.MyPubInfo.IsJingYanYaoEnd = true;
            var old = s.MyPubInfo.ResultInfo;

            s.LoadProfileInit();

            foreach (var st in status) { Assert.False(st.Lose); Assert.False(st.IsNeedUse); }
            Assert.False(s.MyPubInfo.IsJingYanYaoEnd);
            Assert.NotNull(s.MyPubInfo.ResultInfo);
            Assert.NotSame(old, s.MyPubInfo.ResultInfo);
            Assert.Equal("9", s.MyXiaLvStatusInfo.AutoPkHour);
            Assert.Equal(30, s.RunTimeValue);
        }
    }
}
