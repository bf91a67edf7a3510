using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QQFightClassLibrary.Tests
{
    public class SignInAndUpdateTests
    {
        [Fact]
        public void SignIn_KnownAccount_EndsWithTheSessionCookies()
        {
            StandIn.Game(new { }, new Dictionary<string, object> { ["10001"] = new { nick = "Tester" } });
            var login = new QZoneLoginWeb("10001", "secret");
            login.Check();
            Assert.Equal(0, login.Code);
            login.Login();

            Assert.Equal(0, login.Code);
            var cookies = login.MyCookie.GetCookies(new Uri("https://ptlogin2.qq.com/"));
            Assert.NotNull(cookies["skey"]);
            Assert.NotNull(cookies["p_skey"]);
            // the authorize POST carried the session cookies, so its redirect was followed
            Assert.Contains("https://wiki.connect.qq.com/en/show/120?code=standin_code", StandIn.Requests());
            Assert.Contains(StandIn.Requests(), u => u.StartsWith("https://wiki.connect.qq.com/"));
        }

        [Fact]
        public void SignIn_UnknownAccount_IsRefused()
        {
            StandIn.Game(new { });
            var login = new QZoneLoginWeb("99999", "secret");
            login.Check();
            login.Login();

            Assert.Equal(-1, login.Code);
            Assert.Equal("账号不存在", login.Msg);
        }

        [Fact]
        public void CheckForUpdate_CountsNewAndNewerEntries()
        {
            string local = Application.StartupPath + ss.sv.B();
            File.Delete(local);
            StandIn.Game(new { }, updates: "<c><x D=\"core\" d=\"2\" /><x D=\"ui\" d=\"5\" /></c>");

            // First run: the local list is created empty, so both served entries count.
            Assert.Equal(2, new AppUpdater().CheckForUpdate());
            Assert.True(File.Exists(local));

            // An older core and the same ui: only core counts.
            File.WriteAllText(local, "<c><x D=\"core\" d=\"1\" /><x D=\"ui\" d=\"5\" /></c>");
            Assert.Equal(1, new AppUpdater().CheckForUpdate());
            File.Delete(local);
        }
    }
}
