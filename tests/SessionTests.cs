using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace QQFightClassLibrary.Tests
{
    public class SessionTests
    {
        private static readonly string Profile =
            "<H><G>0</G><g>ok</g><h>10001</h><I>Tester</I><K>7</K><N>000000000000</N></H>";

        private static void Serve(string goods)
        {
            StandIn.Game(new Dictionary<string, object>
            {
                ["con=profile&opp=info"] = Profile,
                ["con=goods&opp=list"] = goods,
                ["con=zhulu&opp=info"] = new Dictionary<string, string> { [ss.sv.G()] = ss.sv.e() },
                ["con=goods&opp=use&goods_id=5182"] = "<r><G>e</G><g>used</g></r>"
            });
        }

        [Fact]
        public void LoadProfile_FillsProfileBagAndZhuLu()
        {
            Serve("<r><item id=\"5182\" num=\"2\" /><item id=\"5419\" num=\"1\" /></r>");
            var session = MyQZone.Instance;
            long before = session.ProfileLoadCount;

            session.LoadProfile();

            Assert.Equal("Tester", session.BaseProfileInfo.QqName);
            Assert.Equal(7, session.BaseProfileInfo.FactionId);
            Assert.Equal(2, session.BagList[5182]);
            Assert.Equal(1, session.BagList[5419]);
            Assert.Equal(ss.sv.e(), session.SettingInfo.MyPubInfo.ZhuLuObj[ss.sv.G()].ToString());
            Assert.Equal(before + 1, session.ProfileLoadCount);
        }

        [Fact]
        public void CheckProfileStatus_UsesGoodsInTheBagAndRefusesTheRest()
        {
            Serve("<r><item id=\"5182\" num=\"1\" /></r>");

            PubResultInfo result = MyQZone.Instance.CheckProfileStatus(null, "T", true, true, false, false, false, false);

            Assert.Equal(new[] { QQFightMsgType.操作成功, QQFightMsgType.系统错误 }, result.ListMsg.Select(m => m.Type).ToArray());
            Assert.Equal("T：used", result.ListMsg[0].Content);
            Assert.Single(StandIn.Requests(), u => u.Contains("opp=use"));
        }

        [Fact]
        public void Replies_NotJsonOrRefused_GiveNullOrAnEmptyDocument()
        {
            StandIn.Game(new Dictionary<string, object> { ["x"] = "<r><G>e</G></r>" });
            var session = MyQZone.Instance;

            Assert.Null(session.GetDataByJson("x"));
            Assert.Null(session.GetDataByJson("refused"));
            Assert.Equal("", MyUtils.GetNodeValue(session.GetData("refused"), ss.sv.G()));
        }

        [Fact]
        public void Schedule_KeyIsClosedUntilTomorrow()
        {
            var session = MyQZone.Instance;
            session.WebConfigTimeList.Clear();
            Assert.False(session.PlusNoTime("k"));

            session.PlusNextDay("k");

            Assert.True(session.PlusNoTime("k"));
            Assert.True(session.PlusOutTime("k"));
            Assert.Equal(System.DateTime.Today.AddDays(1), session.WebConfigTimeList["k"]);
        }

        [Fact]
        public void GetPubSetting_FindsTheNamedItemOrGivesAnEmptyOne()
        {
            var pub = MyQZone.Instance.SettingInfo.MyPubInfo.PubXml;
            pub.LoadXml("<Root><Item Name=\"A\" V=\"1\" /></Root>");

            Assert.Equal("1", MyQZone.Instance.GetPubSetting("A").GetAttribute("V"));
            XmlElement missing = MyQZone.Instance.GetPubSetting("B");
            Assert.Equal("B", missing.GetAttribute("Name"));
            Assert.Equal("", missing.GetAttribute("V"));
        }
    }
}
