// The timed tasks run once each against the stand-in (tests/StandIn.cs); replies are written in
// the hidden-string tokens the code reads (a success reply is <r><G>e</G><g>msg</g></r>).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;
using sv = ss.sv;

namespace QQFightClassLibrary.Tests
{
    public class TaskTests
    {
        /// <summary>Messages and the end of one run of a task.</summary>
        private sealed class TaskLog
        {
            private readonly List<QQFightMsgEventArgs> msgs = new List<QQFightMsgEventArgs>();
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public TaskLog(BasePlusClass task)
            {
                task.QQFightMsg += (s, e) => { lock (msgs) msgs.Add(e); };
                task.ShowResult += (s, e) => Done.Set();
            }

            public List<QQFightMsgEventArgs> All { get { lock (msgs) return msgs.ToList(); } }

            public bool Has(QQFightMsgType type, string text) => All.Any(m => m.MsgType == type && m.MsgContent == text);

            public void WaitFor(Func<bool> cond, int ms)
            {
                for (var end = DateTime.Now.AddMilliseconds(ms); !cond() && DateTime.Now < end;) Thread.Sleep(50);
                Assert.True(cond(), "timed out");
            }
        }

        private static string El(string name, string inner) => "<" + name + ">" + inner + "</" + name + ">";

        /// <summary>An XML reply: name, value, name, value, ... under a root r.</summary>
        private static string Xml(params string[] nv)
        {
            string x = "";
            for (int i = 0; i < nv.Length; i += 2) x += El(nv[i], nv[i + 1]);
            return El("r", x);
        }

        private static string Ok(string msg) => Xml(sv.G(), sv.e(), sv.g(), msg);

        private static JObject JOk(string msg) => new JObject { [sv.G()] = sv.e(), [sv.g()] = msg };

        /// <summary>A fresh session state for the parts the tasks read.</summary>
        private static MyQZone Reset()
        {
            var q = MyQZone.Instance;
            q.WebConfigTimeList.Clear();
            q.SettingInfo = new SettingInfoClass();
            q.BaseProfileInfo = new BaseProfileInfoClass();
            Array.Clear(q.BagList, 0, q.BagList.Length);
            q.ProfileLoadCount = 0;
            q.Uin = "12345";
            return q;
        }

        /// <summary>Calls an asynchronous Dele and waits for ShowResult.</summary>
        private static TaskLog Run(BasePlusClass task, Action dele, int ms = 20000)
        {
            var log = new TaskLog(task);
            dele();
            Assert.True(log.Done.Wait(ms), "ShowResult was not raised");
            return log;
        }

        /// <summary>The requests since the last StandIn.Game, game-base URLs without the base.</summary>
        private static List<string> Paths() =>
            StandIn.Requests().Select(u => u.StartsWith(MyUtils.qpzone_url) ? u.Substring(MyUtils.qpzone_url.Length) : u).ToList();

        private static void Game(Dictionary<string, object> game) => StandIn.Game(game);

        private static DateTime Tomorrow => MyUtils.GetNextDay();

        [Fact]
        public void Wish_ClaimsAndReportsDayCount()
        {
            Reset();
            Game(new Dictionary<string, object>
            {
                [sv.sf() + "1"] = Xml(sv.G(), sv.e(), sv.sD(), sv.dj(), sv.se(), "3"),
                [sv.sf() + "2"] = Ok("claimed"),
                [sv.sf() + "6"] = Ok("bonus")
            });
            var wish = new WishClass();
            Run(wish, wish.Dele);

            Assert.Equal(new[] { sv.sf() + "1", sv.sf() + "2", sv.sf() + "1", sv.sf() + "6" }, Paths());
            Assert.Equal(new[] { QQFightMsgType.操作成功, QQFightMsgType.系统正确 }, wish.ResultInfo.ListMsg.Select(m => m.Type).ToArray());
            Assert.Equal(new[] { sv.sE() + "claimed", sv.sF() + "bonus" }, wish.ResultInfo.ListMsg.Select(m => m.Content));
            Assert.Equal(Tomorrow, wish.NextTime);
        }

        private static void WuLinSettings(MyQZone q)
        {
            q.SettingInfo.MyWuLinJoinInfo.InfoLevel = "5";
            q.SettingInfo.MyWuLinJoinInfo.WeekList = string.Join(sv.BQ(), Enumerable.Range(0, 7));
        }

        [Fact]
        public void WuLin_JoinsAndWaitsForNextDay()
        {
            WuLinSettings(Reset());
            // The war id comes from the third sv.iw() node; this list has none, so it stays sv.e().
            Game(new Dictionary<string, object>
            {
                [sv.sG() + "5"] = Xml(sv.G(), sv.e()),
                [sv.sJ() + sv.e()] = Xml(sv.G(), sv.dj()), // sv.dj() goes on to WarData like sv.e()
                [sv.sK() + sv.e()] = Ok("joined")
            });
            var wulin = new WuLinJoinClass { ErrCount = 3 };
            Run(wulin, wulin.Dele);

            Assert.Equal(new[] { sv.sG() + "5", sv.sJ() + sv.e(), sv.sK() + sv.e() }, Paths());
            Assert.Equal(QQFightMsgType.操作成功, wulin.MsgInfo.Type);
            Assert.Equal(sv.sj() + "joined", wulin.MsgInfo.Content);
            Assert.Equal(Tomorrow, wulin.NextTime);
            Assert.Equal(0, wulin.ErrCount);
        }

        [Fact]
        public void WuLin_ErrCount_ReportsFirstFailureThenEveryTwentieth()
        {
            WuLinSettings(Reset());
            Game(new Dictionary<string, object>
            {
                [sv.sG() + "5"] = Xml(sv.G(), sv.e()),
                [sv.sJ() + sv.e()] = Xml(sv.G(), "x", sv.g(), "full")
            });
            var wulin = new WuLinJoinClass();
            var reported = new List<int>();
            for (int i = 0; i < 21; i++)
            {
                Run(wulin, wulin.Dele);
                if (wulin.MsgInfo.Type == QQFightMsgType.系统错误 && wulin.MsgInfo.Content == sv.sj() + "full") reported.Add(i);
            }

            Assert.Equal(new[] { 0, 20 }, reported);
            Assert.Equal(21, wulin.ErrCount);
            Assert.True(wulin.NextTime < DateTime.Now);
        }

        [Fact]
        public void XiaLv_JoinsInsideWindow()
        {
            var q = Reset();
            var x = q.SettingInfo.MyXiaLvJoinInfo;
            x.InfoId = "9";
            x.Zhou2Check = x.Zhou5Check = x.ZhouRiCheck = true;
            Game(new Dictionary<string, object>
            {
                [sv.Rc()] = Xml(sv.G(), sv.e(), sv.hW(), "grp"),
                [sv.sn() + "grp9"] = Xml(sv.G(), sv.e())
            });
            // With all three checks on: Week 0, 2 and 5 from 13:00, the other days until 22:59.
            Func<bool> inWindow = () => new[] { 0, 2, 5 }.Contains(q.Week) ? DateTime.Now.Hour >= 13 : DateTime.Now.Hour < 23;
            bool before = inWindow();
            var xialv = new XiaLvJoinClass();
            Run(xialv, xialv.Dele);
            if (before != inWindow()) return; // the hour turned during the run

            if (before)
            {
                Assert.Equal(new[] { sv.Rc(), sv.sn() + "grp9" }, Paths());
                Assert.Equal(QQFightMsgType.操作成功, xialv.MsgInfo.Type);
                Assert.Equal(sv.so(), xialv.MsgInfo.Content);
                Assert.Equal(Tomorrow, xialv.NextTime);
            }
            else
            {
                Assert.Empty(Paths());
                Assert.True(xialv.NextTime < DateTime.Now);
            }
        }

        [Fact]
        public void ZhuLu_MakesOneAttemptThenWaitsForNextDay()
        {
            var q = Reset();
            q.SettingInfo.MyPubInfo.ZhuLuObj = new JObject { [sv.G()] = sv.e(), [sv.sp()] = sv.e(), [sv.sq()] = sv.e(), [sv.sR()] = "1" };
            Game(new Dictionary<string, object> { [sv.sS()] = JOk("joined") });
            var zhulu = new ZhuLuJoinClass();
            var log = new TaskLog(zhulu);
            zhulu.Dele();
            zhulu.Dele();

            Assert.Equal(new[] { sv.sS() }, Paths());
            Assert.True(log.Has(QQFightMsgType.操作成功, sv.sP() + "joined"));
            Assert.Equal(Tomorrow, zhulu.NextTime);
        }

        [Fact]
        public void WenDingQiang_StartsWatchAndJoinsFirstMatch()
        {
            Reset();
            Game(new Dictionary<string, object>
            {
                [sv.pl()] = new JObject { [sv.G()] = sv.e(), [sv.pM()] = new JObject { [sv.pm()] = "7", [sv.pN()] = new JObject { [sv.pn()] = sv.e() } } },
                [sv.pO() + "7" + sv.po()] = new JObject { [sv.G()] = sv.e(), [sv.pD()] = "1" },
                [sv.pP()] = new JObject { [sv.G()] = sv.e(), [sv.pR()] = new JArray(new JObject { [sv.pn()] = "99" }) },
                [sv.pr() + "99"] = JOk("joined")
            });
            var wdq = new WenDingQiangClass();
            var log = Run(wdq, wdq.Dele);
            Assert.Equal(new[] { sv.pl(), sv.pO() + "7" + sv.po() }, Paths());

            log.WaitFor(() => log.All.Count > 0, 20000); // the timer ticks every 15 s
            Assert.True(log.Has(QQFightMsgType.操作成功, sv.sc() + "joined"));
            Assert.Equal(sv.pP() + "1" + sv.pp() + "7" + sv.pQ() + "0" + sv.pq() + "2", Paths()[2]);
            Assert.Equal(sv.pr() + "99", Paths().Last());
        }

        [Fact]
        public void QiangGou_WindowStartsTimerAndClosingStopsIt()
        {
            var q = Reset();
            q.SettingInfo.MyPubInfo.QiangGouTime = DateTime.Now.AddSeconds(-299); // the window closes in 1 s
            Game(new Dictionary<string, object> { ["mall_v7/goto/sendflower/confirm"] = "<r><code>0</code><message>ok</message></r>" });
            var qg = new QiangGouClass();
            var log = new TaskLog(qg);
            qg.Dele();

            log.WaitFor(() => log.Has(QQFightMsgType.系统错误, "抢购时间到了，购买失败"), 5000);
            Assert.True(log.Has(QQFightMsgType.操作成功, "抢购ok"));
            Assert.Equal(Tomorrow, qg.NextTime);
            qg.Dele(); // NextTime is ahead: no new timer
            Thread.Sleep(400);
            int n = Paths().Count;
            Thread.Sleep(600);
            Assert.Equal(n, Paths().Count);
            Assert.Equal(1, log.All.Count(m => m.MsgContent == "抢购时间到了，购买失败"));
        }

        private const string Mission = "fcs_cgi/FacatloCgi?";

        private static Dictionary<string, object> FactionGame(string rewardNum) => new Dictionary<string, object>
        {
            [Mission + "r="] = new JObject
            {
                ["code"] = "0", ["gofight_end_time"] = "1", ["fight_count_done"] = "1", ["boss_reward_num"] = rewardNum,
                ["boss_reward_detail"] = "detail", ["boss_stat_hp"] = "500", ["boss_stat_hp_full"] = "1000"
            },
            [Mission + "cmd=19"] = "<r><code>0</code><message>reward</message></r>",
            [Mission + "cmd=15"] = new JObject
            {
                ["code"] = "0", ["reware_name"] = "gold", ["opponent_name"] = "boss", ["opponent_uin"] = "1", ["report"] = "boss邪恶地笑起来"
            },
            ["con=goods&opp=list"] = "<r><item id=\"5182\" num=\"2\"/></r>",
            ["con=goods&opp=use&goods_id=5182"] = Ok("used")
        };

        private static MyQZone FactionSettings(string options)
        {
            var q = Reset();
            q.BaseProfileInfo.FactionId = 1;
            q.SettingInfo.SetList["Check3901"] = true;
            // A start with a dash is parsed as it is (a bare "00:00" gets "-1", a UTC offset).
            q.SettingInfo.MyPubInfo.PubXml.LoadXml("<Root><Item Name=\"FactionMine\" NoTimeBegin=\"2000-01-01\" " + options + " /></Root>");
            return q;
        }

        [Fact]
        public void FactionMine_ClaimsRewardAndFightsInFixedCountMode()
        {
            var q = FactionSettings("NoTimeValue=\"3\" AttackAdd=\"是\"");
            Game(FactionGame("1"));
            var fm = new QQFight_FactionMine();
            var log = Run(fm, fm.Dele);

            var paths = Paths();
            Assert.Single(paths, p => p.Contains("cmd=19"));
            Assert.Single(paths, p => p.Contains("cmd=15"));
            Assert.Contains("con=goods&opp=use&goods_id=5182", paths);
            Assert.True(log.Has(QQFightMsgType.操作成功, "帮派副本reward"));
            Assert.True(log.Has(QQFightMsgType.操作成功, "帮派副本重置：used"));
            Assert.True(log.Has(QQFightMsgType.BOSS输的, "帮派副本帮派副本攻击BOSS：boss  1！获得战利品 [gold]"));
            Assert.Equal("已经挑战1/3次，", fm.FightStatus);
            Assert.Equal("detail（Boss当前血量500）", fm.BossStatus);
            Assert.Equal(1, q.ProfileLoadCount);
        }

        [Fact]
        public void FactionMine_WatchModeRefusedWhileTimeEnded()
        {
            var q = FactionSettings("BossYes=\"是\" BossValue=\"600\"");
            Game(FactionGame("0"));
            var fm = new QQFight_FactionMine();
            var log = Run(fm, fm.Dele);

            Assert.True(q.IsTimeEnd);
            Assert.True(log.Has(QQFightMsgType.系统错误, "帮派副本使用时间已到期，帮派副本监控未开启"));
            Assert.Single(Paths()); // the status only: no claim, no fight, no timer
        }

        private const string PetsInfo = "con=pets&opp=qdgw&typess=4";
        private const string PetsKey = "yard_automatic_up_pets";

        private static JObject Pets(string vigor) =>
            new JObject { ["code"] = "1", ["vigor"] = vigor, ["physique"] = "2", ["lethality"] = "3", ["guard"] = "4" };

        [Fact]
        public void PlusDele_RunsChoresAndClosesFinishedOne()
        {
            var q = Reset();
            Game(new Dictionary<string, object> { [PetsInfo] = Pets("1") }); // no counter at zero
            var plus = new PlusClass();
            Run(plus, plus.Dele);
            var paths = Paths();
            Assert.Equal(PetsInfo, paths[0]);
            Assert.Contains("con=cs&opp=info&types=1", paths);
            Assert.True(paths.Count > 40);
            Assert.Equal(Tomorrow, q.WebConfigTimeList[PetsKey]);
            Assert.Contains(sv.Qu(), paths); // aS asks its status before ao closes its key
            Assert.Equal(Tomorrow, q.WebConfigTimeList[sv.pw()]);

            Run(plus, plus.Dele); // closed: not asked again
            Assert.Single(Paths(), p => p == PetsInfo);
        }

        [Fact]
        public void PlusChore_NullRefusedAndDayEndingReplies()
        {
            const string up = "pets&opp=up_power_pets&typess=6&pet_infos=1_1_0_266"; // as the code writes it
            var q = Reset();
            var plus = new PlusClass();
            Func<string, List<PubMsgInfo>> petMsgs = text => plus.ResultInfo.ListMsg.Where(m => m.Content == "宠物自动升级:" + text).ToList();

            // No reply: the chore returns quietly and stays open.
            Game(new Dictionary<string, object>());
            Run(plus, plus.Dele);
            Assert.DoesNotContain(up, Paths());
            Assert.False(q.WebConfigTimeList.ContainsKey(PetsKey));

            // Refused: shown while ProfileLoadCount < 2, the chore stays open.
            Game(new Dictionary<string, object> { [PetsInfo] = Pets("0"), [up] = "<r><code>0</code><msg>busy</msg></r>" });
            Run(plus, plus.Dele);
            Assert.Contains(up, Paths());
            Assert.Equal(QQFightMsgType.系统显示, Assert.Single(petMsgs("busy")).Type);
            Assert.False(q.WebConfigTimeList.ContainsKey(PetsKey));

            // A failure message with 次 ends the chore for the day; at ProfileLoadCount 2 it is not shown.
            q.ProfileLoadCount = 2;
            Game(new Dictionary<string, object> { [PetsInfo] = Pets("0"), [up] = "<r><code>0</code><msg>3次</msg></r>" });
            Run(plus, plus.Dele);
            Assert.Contains(up, Paths());
            Assert.Empty(petMsgs("3次"));
            Assert.Equal(Tomorrow, q.WebConfigTimeList[PetsKey]);
        }

        [Fact]
        public void OpenJinNang_UsesListedGoods()
        {
            Reset();
            // The list is read with SelectNodes(sv.JJ()) on the document: the root is the one item.
            Game(new Dictionary<string, object>
            {
                [sv.Ji() + "12345"] = El(sv.JJ(), El(sv.G(), sv.e()) + El(sv.Jj(), "2") + El(sv.W(), "77") + El(sv.I(), "x" + sv.qo())),
                ["con=goods&opp=use&goods_id=77"] = Ok("used")
            });
            var plus = new PlusClass();
            var log = new TaskLog(plus);
            plus.OpenJinNang();

            Assert.Equal(new[] { sv.Ji() + "12345", "con=goods&opp=use&goods_id=77", "con=goods&opp=use&goods_id=77" }, Paths());
            Assert.Equal(new[] { QQFightMsgType.操作成功, QQFightMsgType.操作成功, QQFightMsgType.系统 }, log.All.Select(m => m.MsgType).ToArray());
            Assert.Equal(plus.Title + sv.qR() + "used", log.All[0].MsgContent);
            Assert.Equal(plus.Title + sv.qr() + "2" + sv.qS(), log.All[2].MsgContent);
        }

        [Fact]
        public void Aoyi_QuxiaoThenXuanzeUsesStoredChoice()
        {
            Reset();
            Game(new Dictionary<string, object>
            {
                [sv.qT()] = new JObject
                {
                    [sv.G()] = sv.e(), [sv.iY()] = "3",
                    [sv.qU()] = new JArray(new JObject { [sv.qV()] = "1", [sv.qW()] = "11" }, new JObject { [sv.qV()] = "0", [sv.qW()] = "12" })
                },
                [sv.qX() + "11"] = new JObject
                {
                    [sv.G()] = sv.e(),
                    [sv.qx()] = new JArray(new JObject { [sv.qY()] = "0", [sv.W()] = "54" }, new JObject { [sv.qY()] = sv.U(), [sv.W()] = "55" })
                },
                [sv.qy() + "11"] = JOk("off"),
                [sv.Ra() + "55" + sv.RB() + "11"] = JOk("on")
            });
            var plus = new PlusClass();
            var log = new TaskLog(plus);
            plus.AoyiQuxiao();
            Assert.Equal(new[] { sv.qT(), sv.qX() + "11", sv.qy() + "11" }, Paths());
            Assert.True(log.Has(QQFightMsgType.操作成功, plus.Title + sv.qs() + sv.qv() + "11" + sv.qZ()));
            Assert.True(log.Has(QQFightMsgType.系统显示, plus.Title + sv.qs() + sv.qv() + "12" + sv.qw()));

            plus.AoyiXuanze();
            Assert.Equal(sv.Ra() + "55" + sv.RB() + "11", Paths().Last());
            Assert.True(log.Has(QQFightMsgType.操作成功, plus.Title + sv.qz() + sv.qv() + "11" + sv.Rb()));
            Assert.Equal(4, Paths().Count); // item 12 has no choice: no request
        }

        [Fact]
        public void AoyiXuanze_Alone_ReportsNothingToDo()
        {
            Reset();
            Game(new Dictionary<string, object>());
            var plus = new PlusClass();
            var log = new TaskLog(plus);
            plus.AoyiXuanze();

            Assert.Empty(Paths());
            Assert.True(log.Has(QQFightMsgType.系统错误, plus.Title + sv.qz() + sv.RA()));
        }
    }
}
