/*
 * The caller's part, and no more: signs in, hands the session to MyQZone, loads the profile and
 * the account's settings, runs each task once and prints what the tasks report.
 * Usage: QQFightExample.exe <account> <password> <settings.xml>
 */
using System;
using System.Threading;
using System.Xml;
using QQFightClassLibrary;

internal static class Program
{
    private static int Main(string[] args)
    {
        QZoneLoginWeb login = new QZoneLoginWeb(args[0], args[1]);
        login.Check();
        if (login.Code == 0)
        {
            login.Login();
        }
        Console.WriteLine("sign-in: code " + login.Code + " " + login.Msg);
        if (login.Code != 0)
        {
            return 1;
        }

        MyQZone.Instance.Uin = args[0];
        MyQZone.Instance.QZoneCookie = login.MyCookie;
        MyQZone.Instance.LoadProfile();
        BaseProfileInfoClass profile = MyQZone.Instance.BaseProfileInfo;
        Console.WriteLine("profile: " + profile.QqName + " result " + profile.Result + ", loads " + MyQZone.Instance.ProfileLoadCount);

        XmlDocument settings = new XmlDocument();
        settings.Load(args[2]);
        MyQZone.Instance.SettingInfo.LoadSetting(settings, args[0]);
        MyQZone.Instance.SettingInfo.LoadProfileInit();
        Console.WriteLine("settings: run time " + MyQZone.Instance.SettingInfo.RunTimeValue);

        WishClass wish = new WishClass();
        Run(wish, wish.Dele);
        WuLinJoinClass wuLin = new WuLinJoinClass();
        Run(wuLin, wuLin.Dele);
        XiaLvJoinClass xiaLv = new XiaLvJoinClass();
        Run(xiaLv, xiaLv.Dele);
        ZhuLuJoinClass zhuLu = new ZhuLuJoinClass();
        Run(zhuLu, zhuLu.Dele, false);
        WenDingQiangClass wenDing = new WenDingQiangClass();
        Run(wenDing, wenDing.Dele);
        QiangGouClass qiangGou = new QiangGouClass();
        Run(qiangGou, qiangGou.Dele, false);
        QQFight_FactionMine factionMine = new QQFight_FactionMine();
        Run(factionMine, factionMine.Dele);
        PlusClass plus = new PlusClass();
        Run(plus, plus.Dele);

        // The watches that some tasks started (WenDingQiang ticks every 15 s) report on their own.
        Thread.Sleep(16000);
        return 0;
    }

    /// <summary>
    /// Starts one task and prints its messages; a task that runs on the pool is waited for until
    /// it shows its result.
    /// </summary>
    private static void Run(BasePlusClass task, Action dele, bool showsResult = true)
    {
        string name = task.GetType().Name;
        ManualResetEvent done = new ManualResetEvent(false);
        task.QQFightMsg += (s, e) => Console.WriteLine("  [" + name + "] " + e.MsgType + ": " + e.MsgContent);
        task.ShowResult += (s, e) =>
        {
            if (task.MsgInfo.Content != "")
            {
                Console.WriteLine("  [" + name + "] " + task.MsgInfo.Type + ": " + task.MsgInfo.Content);
            }
            foreach (PubMsgInfo msg in task.ResultInfo.ListMsg)
            {
                Console.WriteLine("  [" + name + "] " + msg.Type + ": " + msg.Content);
            }
            done.Set();
        };
        Console.WriteLine(name + ":");
        dele();
        if (showsResult)
        {
            done.WaitOne(120000);
        }
    }
}
