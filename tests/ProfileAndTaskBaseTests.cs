using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Xunit;
using sv = ss.sv;

namespace QQFightClassLibrary.Tests
{
    public class ProfileAndTaskBaseTests
    {
        // A profile document: root named sv.H(), result code sv.G() and the values beside it.
        private static XmlDocument Profile(string code, params string[] groups)
        {
            string x = El(sv.G(), code) + El(sv.g(), "msg") + El(sv.h(), "12345") + El(sv.I(), "name")
                + El(sv.i(), "7") + El(sv.J(), "x") + El(sv.N(), "00000000000" + sv.U())
                + El(sv.Q(), "manor");
            foreach (var g in groups) x += El(sv.v(), El(sv.W(), g));
            var d = new XmlDocument();
            d.LoadXml(El(sv.H(), x));
            return d;
        }

        private static string El(string name, string inner) => "<" + name + ">" + inner + "</" + name + ">";

        [Fact]
        public void Init_FillsProfileFromDocument()
        {
            var p = new BaseProfileInfoClass { ProfileXml = Profile("0", "3", "13") };
            p.Init();

            Assert.Equal(0, p.Result);
            Assert.Equal("msg", p.Msg);
            Assert.Equal("12345", p.Uin);
            Assert.Equal("name", p.QqName);
            Assert.Equal(7, p.Sp);
            Assert.Equal(0, p.Energy);            // not a number
            Assert.Equal(-1, p.KaiPingUserType);  // absent, fallback -1
            Assert.Equal("manor", p.ManorName);
            Assert.True(p.IsKjHuoLiOpen);         // 12th char of Auto is sv.U()
            Assert.True(p.IsShuXingYao);          // second group is 13
        }

        [Fact]
        public void Init_NonZeroResult_LeavesProfileAlone()
        {
            var p = new BaseProfileInfoClass { ProfileXml = Profile("5", "13") };
            p.Init();

            Assert.Equal(5, p.Result);
            Assert.Equal("msg", p.Msg);
            Assert.Equal(sv.E(), p.QqName);
            Assert.Equal(0, p.Sp);
            Assert.False(p.IsShuXingYao);
        }

        [Fact]
        public void Init_NoMatchingGroup_IsShuXingYaoFalse()
        {
            var p = new BaseProfileInfoClass { ProfileXml = Profile("0", "3", "x", "15") };
            p.Init();

            Assert.Equal("name", p.QqName);
            Assert.False(p.IsShuXingYao);
        }

        private class RecordingTask : TaskBase
        {
            public readonly List<string> Log = new List<string>();
            public void Add(string s) { lock (Log) Log.Add(s); }
            protected override void Run()
            {
                Add("Run pool=" + Thread.CurrentThread.IsThreadPoolThread);
                Process = 1f;
            }
        }

        [Fact]
        public void Execute_RunsOnPoolAndRaisesEventsInOrder()
        {
            var t = new RecordingTask();
            var done = new ManualResetEvent(false);
            t.BeforeRunTask += (s, e) => t.Add("Before");
            t.StatusChanged += (s, e) => t.Add(t.Status.ToString());
            t.ProcessChanged += (s, e) => t.Add("Process " + t.Process);
            t.AfterRunTask += (s, e) => { t.Add("After"); done.Set(); };

            t.Execute();

            Assert.True(done.WaitOne(10000));
            Assert.Equal(new[] { "等待执行", "Before", "正在执行", "Run pool=True", "Process 1",
                                 "任务完成", "After" }, t.Log);
            Assert.Equal(TaskStatus.任务完成, t.Status);
        }
    }
}
