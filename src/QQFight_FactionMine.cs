/*
 * Watches the faction boss dungeon and fights it. Dele does nothing without a faction and
 * otherwise passes FactionFight to the base class's Dele overload. FactionFight reads the dungeon
 * status and claims any pending boss reward. It then either fights at once, under the night rule
 * or the fixed count, or starts a timer whose ticks run Check_BossBlood and fight when the boss's
 * health drops below a set value or percent. The item field holds the FactionMine setting loaded
 * in FactionFight, and FactionMineBattle and Check_BossBlood read it later, so FactionFight must
 * have loaded it first.
 */
using System;

using System.Timers;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace QQFightClassLibrary
{
    public class QQFight_FactionMine : BasePlusClass
    {
        #region  初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public QQFight_FactionMine()
        {
            Title = "帮派副本";
        }

        #endregion

        #region 私有变量
        /// <summary>
        /// 战斗监控
        /// </summary>
        private System.Timers.Timer QQTimerFactionMine;

        /// <summary>
        /// 定时锁
        /// </summary>
        private bool IsQQTimerFactionMineLock;

        /// <summary>
        /// 帮派副本设定
        /// </summary>
        private XmlElement item;

        /// <summary>
        /// Boss状态
        /// </summary>
        private string _BossStatus;

        /// <summary>
        /// 挑战状态
        /// </summary>
        private string _FightStatus;

        /// <summary>
        /// 连续的数量
        /// </summary>
        private long count;
        #endregion

        #region 属性

        /// <summary>
        /// Boss状态
        /// </summary>
        public string BossStatus
        {
            get
            {
                return _BossStatus;
            }
            set
            {
                _BossStatus = value;
            }
        }


        /// <summary>
        /// 挑战状态
        /// </summary>
        public string FightStatus
        {
            get
            {
                return _FightStatus;
            }
            set
            {
                _FightStatus = value;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 被调用方法
        /// </summary>
        public void Dele()
        {
            // A FactionId of 0 means the account has no faction: both status texts say so and no
            // request is sent.
            if (MyQZone.Instance.BaseProfileInfo.FactionId == 0)
            {
                FightStatus = "尚未加入帮派，请先加入帮派";
                BossStatus = "尚未加入帮派，请先加入帮派";
                return;
            }
            Dele(FactionFight);
        }
        
        /// <summary>
        /// 副本打BOSS
        /// </summary>
        void FactionFight()
        {
            //获取帮派副本的状态
            JObject ItemJObject = MyQZone.Instance.GetDataByJson("http://mission.imgo.qq.com/fcs_cgi/FacatloCgi?r=0.2362305358143151&back_gid=2267&dc=0&qqVersion=4.1.0.1970&deviceInfo=GT-I9108-V4.0.4-4.0.3-720-1280-HW-HUAWEI-WIFI&qua=V1_AND_SQ_4.1.0_457_YYB_D&fcs_implat=100&fcs_plat=100&fcs_subplat=100&fcs_user_auth=2");


            //正确
            if (ItemJObject != null && ((JObject)ItemJObject)["code"].ToString() == "0")
            {
                // A gofight_end_time of 0 is read as the boss already beaten, and nothing else is
                // done on this pass.
                if (((JObject)ItemJObject)["gofight_end_time"].ToString() == "0")
                {
                    BossStatus = "BOSS已经打败！";
                }
                else
                {
                    //已经挑战0/3次，还没打败 [获取帮派副本的状态] 成功！
                    int ValueFightCountDone = Utils.StrToInt(((JObject)ItemJObject)["fight_count_done"].ToString(), 0);
                    // The daily limit is fixed at three fights. A missing or unreadable
                    // fight_count_done uses the fallback of 0 given to StrToInt.
                    FightStatus = "已经挑战" + ValueFightCountDone.ToString() + "/3次，";
                    //未成功领取打Boss奖励
                    if (Utils.StrToInt(((JObject)ItemJObject)["boss_reward_num"].ToString(), 0) > 0)
                    {
                        // Any pending boss reward is claimed before the fight logic, whatever the
                        // later checks decide.
                        FactionReceivingBoss();
                    }

                    string ValueBoss_reward_detail = ((JObject)ItemJObject)["boss_reward_detail"].ToString();
                    int ValueHp = Utils.StrToInt(((JObject)ItemJObject)["boss_stat_hp"].ToString(), -1);
                    // Both health values fall back to -1, so an unreadable or zero full health
                    // leads to the finished branch below.
                    int ValueHp_max = Utils.StrToInt(((JObject)ItemJObject)["boss_stat_hp_full"].ToString(), -1);

                    BossStatus = ValueBoss_reward_detail + "（Boss当前血量" + ValueHp.ToString() + "）";

                    if (ValueHp_max <= 0)
                    {
                        BossStatus = "副本已经打完！";
                    }
                    else
                    {
                        // Example: with fight_count_done at 1, two fights remain. At 3 or more,
                        // the timer is stopped and no fight is made.
                        int ValueFightRemain = 3 - ValueFightCountDone;
                        //已经挑战3/3次
                        if (ValueFightRemain <= 0)
                        {
                            FightStatus = "今天已经挑战完，停止副本定时器";
                            FactionMineStop();
                        }
                        else
                        {                            
                            //判断是否监控数值
                            if (!MyQZone.Instance.SettingInfo.SetList["Check3901"])
                            {
                                // Check3901 turns the automatic part on. When it is off, a pass
                                // only updates the status texts and claims rewards.
                                return;
                            }
                            // Loads the FactionMine setting into the shared item field, which
                            // FactionMineBattle and Check_BossBlood read later.
                            item = MyQZone.Instance.GetPubSetting("FactionMine");

                            string ValueNoTimeBegin = item.GetAttribute("NoTimeBegin").Trim();
                            string ValueNoTimeEnd = item.GetAttribute("NoTimeEnd").Trim();
                            // NoTimeValue caps the total fights in the plain scheduled mode; a
                            // blank or unreadable value falls back to 3.
                            int ValueNoTimeValue = Utils.StrToInt(item.GetAttribute("NoTimeValue").Trim(), 3);

                            // Blank settings default to a start of 12:01 and an end of 00:59. A
                            // start without a dash then gets -1 appended before parsing.
                            if (ValueNoTimeBegin == "")
                            {
                                ValueNoTimeBegin = "12:01";
                            }
                            if (ValueNoTimeBegin.IndexOf("-") == -1)
                            {
                                ValueNoTimeBegin += "-1";
                            }
                            if (ValueNoTimeEnd == "")
                            {
                                ValueNoTimeEnd = "00:59";
                            }

                            DateTime DtNow = DateTime.Now;
                            // Values that fail to parse come back as the 1 Jan 1900 fallback, and
                            // the year checks below treat that year as a parse failure.
                            DateTime DtStart = Utils.StrToDateTime(ValueNoTimeBegin, Convert.ToDateTime("1900-1-1"));
                            DateTime DtEnd = Utils.StrToDateTime(ValueNoTimeEnd, Convert.ToDateTime("1900-1-1"));
                            //判断设置的时间错误，如果时间错误就不执行
                            if (DtStart.Year == 1900)
                            {
                                // An unreadable start ends the whole pass, while an unreadable end
                                // only skips the night rule.
                                return;
                            }
                            else if (DtEnd.Year != 1900)//夜晚跨月
                            {
                                // Night rule, with NoTimeYe on: if the hours of both now and the
                                // end time are under 6 and now is later than the end, all
                                // remaining fights run at once. Example: end 00:59 and now 01:30
                                // qualify.
                                if (item.GetAttribute("NoTimeYe") == "是" &&
                                    (DtNow.Hour < 6 && DtEnd.Hour < 6 && DtNow > DtEnd))
                                {
                                    AddMessage(QQFightMsgType.操作成功, "夜晚跨1A计时间，需要进行队伍战斗");
                                    FactionMineBattle(ValueFightRemain);
                                    return;
                                }
                                else if (item.GetAttribute("NoTimeYe") == "是" && (DtNow.Hour > 12 && DtEnd.Hour > 12 && DtNow > DtEnd))
                                {
                                    AddMessage(QQFightMsgType.操作成功, "夜晚跨1A计时间，需要进行队伍战斗");
                                    FactionMineBattle(ValueFightRemain);
                                    return;
                                }
                            }

                            // Nothing happens before the start time. With NoTimeAdd on, nothing
                            // happens either while IsShuXingYao is true on the profile.
                            if (DtNow < DtStart || (item.GetAttribute("NoTimeAdd") == "是" && MyQZone.Instance.BaseProfileInfo.IsShuXingYao == true))
                            {
                                return;
                            }
                            else
                            {

                                // If either health threshold mode is on, fighting is left to the
                                // polling timer. Otherwise one fight is made per pass until
                                // NoTimeValue fights are done.
                                if (item.GetAttribute("BossYes") == "是" || item.GetAttribute("BossPercentYes") == "是")
                                {
                                    // IsTimeEnd only blocks the timer mode, and logs a message
                                    // when it does; the fixed count mode below does not check it.
                                    if (MyQZone.Instance.IsTimeEnd)
                                    {
                                        AddMessage(QQFightMsgType.系统错误, "使用时间已到期，帮派副本监控未开启");
                                        return;
                                    }
                                    // CreateTimerFactionMine does nothing when a timer already
                                    // exists, so reaching this line on every pass does not add
                                    // timers.
                                    CreateTimerFactionMine();
                                }
                                else
                                {
                                    // Example: with NoTimeValue 2 and one fight done, one more
                                    // fight is made this pass; with two done, none is made.
                                    if (ValueFightCountDone < ValueNoTimeValue)
                                    {
                                        FactionMineBattle(1);
                                    }
                                }
                            }



                        }
                    }


                }


            }

        }

        /// <summary>
        /// 副本打BOSS领取奖励
        /// </summary>
        void FactionReceivingBoss()
        {
            string ValueTitle = "帮派副本领奖";
            // When PlusNoTime returns true for this title, the claim is skipped.
            if (MyQZone.Instance.PlusNoTime(ValueTitle))
            {
                return;
            }
            string Battle = "http://mission.imgo.qq.com/fcs_cgi/FacatloCgi?cmd=19&r=0.12264909052457991" +
                "&dc=0&qqVersion=4.1.0.1970&deviceInfo=GT-I9108-V4.0.4-4.0.3-720-1280-HW-HUAWEI-WIFI&qua=V1_AND_SQ_4.1.0_457_YYB_D&fcs_implat=100&fcs_plat=100&fcs_subplat=100&fcs_user_auth=2";

            XmlDocument myXml = MyQZone.Instance.GetData(Battle);
            string message = MyUtils.GetNodeValue(myXml, "message");
            if (MyUtils.GetNodeValue(myXml, "code") != "0")
            {
                // A failed claim is shown only while ProfileLoadCount is under 2, so later failed
                // claims stay silent.
                if (MyQZone.Instance.ProfileLoadCount < 2)
                {
                    AddMessage(QQFightMsgType.系统显示, message);
                }
            }
            else
            {
                AddMessage(QQFightMsgType.操作成功, message);
            }
        }

        /// <summary>
        /// 第二天进入帮派挑战战斗
        /// </summary>
        void FactionMineBattle(int valueNum)
        {
            // Reads six yes/no options from item, so item must already be set by FactionFight.
            // They go to CheckProfileStatus along with the 重置 mode before any fight is sent.
            bool ThisAttackAdd = item.GetAttribute("AttackAdd") == "是";
            bool ThisHeiZiAdd = item.GetAttribute("HeiZiAdd") == "是";
            bool ThisAgentAdd = item.GetAttribute("AgentAdd") == "是";

            bool ThisDeviousAdd = item.GetAttribute("DeviousAdd") == "是";
            bool ThisWhoreAdd = item.GetAttribute("WhoreAdd") == "是";
            bool ThisHideWeaponAdd = item.GetAttribute("HideWeaponAdd") == "是";

            PubResultInfo ResultInfo = MyQZone.Instance.CheckProfileStatus(null,
                  "重置", ThisAttackAdd,
                  ThisHeiZiAdd, ThisAgentAdd, ThisDeviousAdd, ThisWhoreAdd, ThisHideWeaponAdd);
            // Each message from the profile check is logged with the text 帮派副本 removed.
            if (ResultInfo.ListMsg.Count > 0)
            {
                foreach (PubMsgInfo Item in ResultInfo.ListMsg)
                {
                    Item.Content = Item.Content.Replace("帮派副本", "");
                    AddMessage(Item.Type, Item.Content);
                }
            }


            // valueNum is the number of fight requests. A null response is skipped and the loop
            // goes on, while a nonzero code logs the message and ends the whole run.
            for (int i = 0; i < valueNum; i++)
            {
                JObject ItemResult = MyQZone.Instance.GetDataByJson("http://mission.imgo.qq.com/fcs_cgi/FacatloCgi?cmd=15&r=0.3954466232361349" +
                "&dc=0&qqVersion=4.1.0.1970&deviceInfo=GT-I9108-V4.0.4-4.0.3-720-1280-HW-HUAWEI-WIFI&qua=V1_AND_SQ_4.1.0_457_YYB_D&fcs_implat=100&fcs_plat=100&fcs_subplat=100&fcs_user_auth=2");

                if (ItemResult != null)
                {

                    if (((JObject)ItemResult)["code"].ToString() != "0")
                    {
                        AddMessage(QQFightMsgType.系统错误, "帮派副本失败！" + ((JObject)ItemResult)["message"]);
                        return;
                    }
                    string ValueRewareName = ((JObject)ItemResult)["reware_name"].ToString();
                    string ValueOpponentName = ((JObject)ItemResult)["opponent_name"].ToString();
                    string ValueOpponentUin = ((JObject)ItemResult)["opponent_uin"].ToString();
                    string ValueReport = ((JObject)ItemResult)["report"].ToString();

                    // A report that contains 邪恶地笑起来 is logged as BOSS输的 and any other report as
                    // BOSS赢的; the reward name appears either way.
                    if (ValueReport.IndexOf("邪恶地笑起来") > -1)
                    {
                        AddMessage(QQFightMsgType.BOSS输的, "帮派副本攻击BOSS：" + ValueOpponentName + "  " + ValueOpponentUin +
                         "！获得战利品 [" + ValueRewareName + "]");
                    }
                    else
                        {
                            AddMessage(QQFightMsgType.BOSS赢的, "帮派副本挑战BOSS：" + ValueOpponentName + "  " + ValueOpponentUin +
                               "！获得战利品 [" + ValueRewareName + "]");
                        }
                }
            }
        }
        
        /// <summary>
        /// 帮派倒计时
        /// </summary>
        void CreateTimerFactionMine()
        {
            //第一次使用
            if (QQTimerFactionMine == null)
            {
                //计时器
                QQTimerFactionMine = new System.Timers.Timer();
                //定时器事件
                QQTimerFactionMine.Elapsed += new System.Timers.ElapsedEventHandler(timer_Tick);
                // The interval is read from FactionMineTime only when the timer is created, so a
                // later change takes effect only after the timer is stopped and built again.
                QQTimerFactionMine.Interval = MyQZone.Instance.FactionMineTime;
                //定时器开关
                QQTimerFactionMine.Enabled = true;
            }
        }

        /// <summary>
        /// 停止倒计时
        /// </summary>
        void FactionMineStop()
        {
            if (QQTimerFactionMine != null)
            {
                //定时器开关
                QQTimerFactionMine.Enabled = false;
                QQTimerFactionMine.Dispose();
                // Clearing the field lets CreateTimerFactionMine build a new timer on a later
                // pass.
                QQTimerFactionMine = null;
            }
        }

        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires on pool threads, and a health check followed by a fight can outlast
            // the interval. A tick that finds the flag already set does nothing.
            if (!IsQQTimerFactionMineLock)
            {
                IsQQTimerFactionMineLock = true;
                Check_BossBlood();
                IsQQTimerFactionMineLock = false;
            }
        }
        
        /// <summary>
        /// 检测Boss血量
        /// </summary>
        void Check_BossBlood()
        {
            JObject ItemJObject = MyQZone.Instance.GetDataByJson("http://mission.imgo.qq.com/fcs_cgi/FacatloCgi?r=0.2362305358143151&back_gid=2267&dc=0&qqVersion=4.1.0.1970&deviceInfo=GT-I9108-V4.0.4-4.0.3-720-1280-HW-HUAWEI-WIFI&qua=V1_AND_SQ_4.1.0_457_YYB_D&fcs_implat=100&fcs_plat=100&fcs_subplat=100&fcs_user_auth=2");
            // A missing or nonzero response just waits for the next tick.
            if ((ItemJObject == null) || (((JObject)ItemJObject)["code"].ToString() != "0"))
            {
                return;
            }

            //已经挑战3/3次
            int ValueFightCountDone = Utils.StrToInt(((JObject)ItemJObject)["fight_count_done"].ToString(), 0);
            int ValueFightRemain = 3 - ValueFightCountDone;
            // Once three fights are done, the timer stops itself.
            if (ValueFightRemain <= 0)
            {
                FactionMineStop();
                return;
            }

            string ValueBoss_reward_detail = ((JObject)ItemJObject)["boss_reward_detail"].ToString();
            double ValueHp = Utils.StrToInt(((JObject)ItemJObject)["boss_stat_hp"].ToString(), -1);
            // When the full health value is unreadable it falls back to 1, which keeps the
            // division defined in that case.
            double ValueHp_max = Utils.StrToInt(((JObject)ItemJObject)["boss_stat_hp_full"].ToString(), 1);
            // Example: 2500 of 10000 health gives 25.00. The value is rounded to two decimals
            // through a string round trip.
            double ValuePercent = Convert.ToDouble((ValueHp / ValueHp_max * 100).ToString("f2"));

            // A health of 0 or less, or an unreadable one (-1), means no fight on this tick.
            if (ValueHp <= 0)
            {
                return;
            }
            // count throttles the status log: it resets once past 100000, and the message is
            // logged whenever count is a multiple of 1200, the first tick included.
            if (count > 100000)
            {
                count = 0;
            }
            if (count % 1200 == 0)
            {
                AddMessage(QQFightMsgType.系统正确, ValueBoss_reward_detail + "-" + ValueHp.ToString() + "滴血，有空就杀");
            }
            count++;

            // Both thresholds fall back to -1 when unset. Health is above 0 here, so an empty
            // setting never triggers a fight.
            int ThisBossValue = Utils.StrToInt(item.GetAttribute("BossValue"), -1);
            float ThisBossPercent = Utils.StrToFloat(item.GetAttribute("BossPercent"), -1f);

            // The absolute value check takes priority, and the percent check runs only when
            // BossYes is off. Example: BossValue 5000 with 4200 health left fights once.
            if (item.GetAttribute("BossYes") == "是")
            {
                if (ValueHp < ThisBossValue)
                {
                    AddMessage(QQFightMsgType.操作成功, ValueBoss_reward_detail + "-" + ValueHp.ToString() + "滴血，有空就杀" + "");

                    FactionMineBattle(1);
                }
            }
            //百分比
            else if (item.GetAttribute("BossPercentYes") == "是")
            {
                // Example: BossPercent 10 with 8.5 percent left fights once. Each tick fights at
                // most once.
                if (ValuePercent < ThisBossPercent)
                {
                    AddMessage(QQFightMsgType.操作成功, ValueBoss_reward_detail + "-" + ValueHp.ToString() + "滴血，有空就杀" + "");
                    FactionMineBattle(1);
                }
            }
        }
        #endregion
    }
}
