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
    /// <summary>Messages and the end of one run of a task.</summary>
    internal sealed class TaskLog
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

    public class TaskTests
    {
        internal static string El(string name, string inner) => "<" + name + ">" + inner + "</" + name + ">";

        /// <summary>An XML reply: name, value, name, value, ... under a root r.</summary>
        internal static string Xml(params string[] nv)
        {
            string x = "";
            for (int i = 0; i < nv.Length; i += 2) x += El(nv[i], nv[i + 1]);
            return El("r", x);
        }

        internal static string Ok(string msg) => Xml(sv.G(), sv.e(), sv.g(), msg);

        internal static JObject JOk(string msg) => new JObject { [sv.G()] = sv.e(), [sv.g()] = msg };

        /// <summary>A fresh session state for the parts the tasks read.</summary>
        internal static MyQZone Reset()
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
        internal static TaskLog Run(BasePlusClass task, Action dele, int ms = 20000)
        {
            var log = new TaskLog(task);
            dele();
            Assert.True(log.Done.Wait(ms), "ShowResult was not raised");
            return log;
        }

        /// <summary>The requests since the last StandIn.Game, game-base URLs without the base.</summary>
        internal static List<string> Paths() =>
            StandIn.Requests().Select(u => u.StartsWith(MyUtils.qpzone_url) ? u.Substring(MyUtils.qpzone_url.Length) : u).ToList();

        internal static void Game(Dictionary<string, object> game) => StandIn.Game(game);

        [Fact]
        public void PlusDele_RunsChoresAndClosesFinishedOne()
        {
            Reset();
            Game(new Dictionary<string, object>
            {
                ["con=pets&opp=qdgw&typess=4"] = new JObject { ["code"] = "1", ["vigor"] = "1", ["physique"] = "2", ["lethality"] = "3", ["guard"] = "4" }
            });
            var plus = new PlusClass();
            var t0 = DateTime.Now;
            Run(plus, plus.Dele, 60000);
            var paths = Paths();
            Console.WriteLine((DateTime.Now - t0) + " " + paths.Count + "\n" + string.Join("\n", paths));
            Assert.Equal(MyUtils.GetNextDay(), MyQZone.Instance.WebConfigTimeList["yard_automatic_up_pets"]);
        }
    }
}
