/*
 * Automates a set of daily account chores, each in its own parameterless method that follows one
 * pattern. The method checks a per-chore key with PlusOutTime or PlusNoTime and returns early when
 * that check is true. It then fetches the current state as JSON or XML, decides whether anything
 * is left to do, sends one action request and appends a success or notice PubMsgInfo to
 * ResultInfo.ListMsg. When the state shows nothing left, or the reply signals the limit,
 * PlusNextDay closes the key until the next day; a null reply or a non-"1" code just returns, so a
 * later call retries. Some chores chain: autoupbuilding runs autoupbuildg, autoupldevelopment runs
 * autouptalentjg, autoupskill may run autouptalent, and autoclaimpost calls claimpostnext with the
 * same token.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Web;
using System.Data;
using System.Resources;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Threading;
using Aspose.Cells;



namespace QQFightClassLibrary
{
    public partial class PlusClass : BasePlusClass
    {
        #region 自动升级

        /// <summary>
        /// Each call sends at most one pet upgrade, for the first stat counter that reads zero, so
        /// repeated calls work through the four counters one at a time.
        /// </summary>
        void autouppets()
        {
            string ot = "yard_automatic_up_pets";
            if (MyQZone.Instance.PlusOutTime(ot)) return;
            JObject jo = MyQZone.Instance.GetDataByJson("con=pets&opp=qdgw&typess=4");
            if (jo == null)
            {
                return;
            }
            if (jo["code"].ToString() != "1")
            {
                return;
            }
            // pids and pnumber are parallel arrays: vigor pairs with 266, physique with 267,
            // lethality with 268 and guard with 269. A missing or non-numeric counter becomes -1,
            // so it is never treated as zero.
            int[] pids = new int[]{266,267,268,269};
            int[] pnumber = new int[] { Utils.StrToInt(jo["vigor"].ToString(),-1), Utils.StrToInt(jo["physique"].ToString(), -1), Utils.StrToInt(jo["lethality"].ToString(), -1), Utils.StrToInt(jo["guard"].ToString(), -1)};
            int pcode = 0;
            // Example: vigor 3, physique 0, lethality 0, guard 5 gives pcode 267, because the loop
            // stops at the first zero.
            for (int i = 0; i < 4; ++i)
            {
                if (pnumber[i] == 0)
                {
                    pcode = pids[i]; break;
                }
            }
            // No counter at zero means there is nothing to upgrade, so the key is closed for the
            // day.
            if (pcode == 0)
            {
                MyQZone.Instance.PlusNextDay(ot);
                return;
            }


            XmlDocument xx = MyQZone.Instance.GetData("pets&opp=up_power_pets&typess=6&pet_infos=1_1_0_" + pcode.ToString());
            string ss = MyUtils.GetNodeValue(xx, "msg");
            if (MyUtils.GetNodeValue(xx, "code") != "1")
            {
                // Failure text is shown only while ProfileLoadCount is below 2; after that,
                // failures add no message.
                if (MyQZone.Instance.ProfileLoadCount < 2)
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = "宠物自动升级:" + ss });
                }
                // A failure text containing 次 ends the chore for the day. Any other failure leaves
                // the key open so the next call tries again.
                if (ss.IndexOf("次") > -1)
                {
                    MyQZone.Instance.PlusNextDay(ot); //结束任务
                    return;
                }
            }
            else
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "宠物自动升级:" + ss });
            }
        }

        void autoupcs()
        {
            string ot = "yard_automatic_up_cs";
            if (MyQZone.Instance.PlusOutTime(ot)) return;
            JObject jo = MyQZone.Instance.GetDataByJson("con=cs&opp=info&types=1");
            if (jo == null)
            {
                return;
            }
            if (jo["code"].ToString() != "1")
            {
                return;
            }


            // Five or more entries in arr count as complete, and the key is closed for the day.
            JArray ja1=jo["arr"] as JArray;
            if (ja1.Count >= 5)
            {
                MyQZone.Instance.PlusNextDay(ot);
                return;
            }

            int itp = Utils.StrToInt(jo["tp"].ToString(), 0);
            // The upgrade is sent only when the tp points can bring arr up to five entries.
            // Example: 3 entries with tp 1 gives 4 and returns; with tp 2 it reaches 5 and
            // proceeds. With tp 0 or below, or when the sum falls short, the method returns
            // without closing the key, so a later call checks again.
            if (itp <= 0 || (ja1.Count + itp) < 5)
            {
                return;
            }

            XmlDocument xx = MyQZone.Instance.GetData("con=cs&opp=uplv_info");
            string ss = MyUtils.GetNodeValue(xx, "msg");
            if (MyUtils.GetNodeValue(xx, "code") != "1")
            {
                if (MyQZone.Instance.ProfileLoadCount < 2)
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = "铁坯自动升级:" + ss });
                }
                if (ss.IndexOf("次") > -1)
                {
                    MyQZone.Instance.PlusNextDay(ot); //结束任务
                    return;
                }
            }
            else
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "铁坯自动升级:" + ss });
            }
        }

        /// <summary>
        /// autoupbuildg runs first on every call, before this chore's own time check, so it is
        /// attempted even when this method then returns early.
        /// </summary>
        void autoupbuilding()
        {
            autoupbuildg();

            string ot = "yard_automatic_up_building";
            if (MyQZone.Instance.PlusOutTime(ot)) return;


            // The sess_id cookie goes into the shared QZoneCookie container before the request, so
            // every later request through MyQZone.Instance also carries it.
            MyQZone.Instance.QZoneCookie.Add(new System.Net.Cookie("sess_id", "407", ss.sv.BK(), "155032.qzoneol.com"));
            // One request covers all four building types listed in b_type.
            XmlDocument xx = MyQZone.Instance.GetData("event=building&b_type=154,155,156,340");
            string msg = MyUtils.GetNodeValue(xx, "msg");
            if (MyUtils.GetNodeValue(xx, "code") != "1")
            {
                if (MyQZone.Instance.ProfileLoadCount < 2)
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = "造成升级:" + msg });
                }
                // As in the other chores, only a failure text containing 次 closes the key; other
                // failures are retried on the next call.
                if (msg.IndexOf("次") > -1)
                {
                    MyQZone.Instance.PlusNextDay(ot); //结束任务
                    return;
                }
            }
            else
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "造成升级:" + msg });
            }

        }


        /// <summary>
        /// This method uses the same key as autoupbuilding, gated here by PlusNoTime, so a
        /// PlusNextDay call here marks the key that autoupbuilding also checks.
        /// </summary>
        void autoupbuildg()
        {

            string ot = "yard_automatic_up_building";
            if (MyQZone.Instance.PlusNoTime(ot)) return;

            JObject jo = MyQZone.Instance.GetDataByJson("con=find_new&opp=day_order");
            if (jo == null)
            {
                return;
            }
            if (jo["code"].ToString() != "1")
            {
                return;
            }

            // Each b_ flag set to 1 marks the building at the same position in bids as ready. A
            // missing or non-numeric flag becomes 0 and is skipped.
            int b_one = Utils.StrToInt(jo["b_one"].ToString(), 0);
            int b_two = Utils.StrToInt(jo["b_two"].ToString(), 0);
            int b_three = Utils.StrToInt(jo["b_three"].ToString(), 0);
            int[] bids = new int[] { 157, 158, 159 };
            int[] bids_flag = new int[] { b_one,b_two,b_three};
            bool noup = true;
            int pos = 0;
            // The foreach yields values rather than indexes, so pos is advanced for every flag to
            // keep bids[pos] aligned. Example: flags 0,1,1 send requests for 158 and then 159.
            foreach (int i in bids_flag)
            {
                if (i == 1)
                {
                    noup = false;
                    XmlDocument xx = MyQZone.Instance.GetData("find_new&opp=build_time&signs=" + bids[pos].ToString() + "&nums=3");
                    string ss = MyUtils.GetNodeValue(xx, "msg");
                    if (MyUtils.GetNodeValue(xx, "code") == "1")
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "造成升级:" + ss });

                    }
                    else
                    {
                        // The first failed request stops the loop, and the remaining flagged
                        // buildings wait for a later call.
                        break;
                    }
                }
                pos++;
            }

           
            // The key is closed only when no flag was 1. If any request was sent, even one that
            // failed, the key stays open.
            if (noup)  MyQZone.Instance.PlusNextDay(ot);
        }

        void autoupldevelopment()
        {
            // This chore does work only when Week is 5, 6 or 7. On day 5 it also returns early
            // until a fixed cut-off has passed.
            if (MyQZone.Instance.Week == 5 || MyQZone.Instance.Week == 6 || MyQZone.Instance.Week == 7)
            {
                if (MyQZone.Instance.Week == 5 && DateTime.Now < Convert.ToDateTime("2014-7-31"))
                {
                    return;
                }
                // The talent chore runs before this chore's own key check, so it is attempted even
                // when this key is already closed.
                autouptalentjg();

                string ot = "yard_automatic_up_development";
                if (MyQZone.Instance.PlusNoTime(ot)) return;

                XmlDocument xx1 = MyQZone.Instance.GetData("con=uplvs&opp=list&npc=-1");
                if (MyUtils.GetNodeValue(xx1, "code") != "1")
                {
                    return;
                }

                // The XPath selects tec elements under /root/arr whose state child is 0, and only
                // the first match's tid is used.
                XmlNodeList xnl = xx1.SelectNodes("/root/arr/tec[state='0']");
                string sid = "-1";

                foreach (XmlElement ele in xnl)
                {
                    sid = ele.SelectSingleNode("tid").InnerText;
                    break;
                }

                // sid keeps its "-1" default when no tech matched.
                if (sid != "-1")
                {
                    XmlDocument xx = MyQZone.Instance.GetData("con=uplvs&opp=uptec_info&typess=5&tec_id=" + sid);
                    string ss = MyUtils.GetNodeValue(xx, "msg");
                    if (MyUtils.GetNodeValue(xx, "code") != "1")
                    {
                        if (MyQZone.Instance.ProfileLoadCount < 2)
                        {
                            ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = "科技升级:" + ss });
                        }
                        if (ss.IndexOf("次") > -1)
                        {
                            MyQZone.Instance.PlusNextDay(ot); //结束任务
                            return;
                        }
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "科技升级:" + ss });
                        return;
                    }
                }
                else if(MyQZone.Instance.Week == 6 || MyQZone.Instance.Week == 7)
                {
                    MyQZone.Instance.PlusNextDay(ot);
                }
            }
        }


        /// <summary>
        /// Sends a single request and logs its message. The key is closed only when a failure
        /// message contains either of the two texts from ss.sv.NW or ss.sv.Nw.
        /// </summary>
        void autouptalentjg()
        {
            string ot = "up_talent_ding_fla";
            if (MyQZone.Instance.PlusNoTime(ot)) return;

            XmlDocument xx1 = MyQZone.Instance.GetData("con=plvs&opp=info");
            string msg = MyUtils.GetNodeValue(xx1, "msg");
            if (MyUtils.GetNodeValue(xx1, "code") != "1")
            {
                if (MyQZone.Instance.ProfileLoadCount < 2)
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = "天赋升级:" + msg });
                }
                if (msg.IndexOf(ss.sv.NW()) > -1 || msg.IndexOf(ss.sv.Nw()) > -1)
                {
                    MyQZone.Instance.PlusNextDay(ot); //结束任务
                    return;
                }
            }
            else
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "天赋升级:" + msg });
            }
        }


        void autoupskill()
        {
            string ot = "yard_automatic_up_skill";
            if (MyQZone.Instance.PlusNoTime(ot)) return;

            JObject jo = MyQZone.Instance.GetDataByJson("con=uplvs&opp=info&page=2&types=1");
            if (jo == null)
            {
                return;
            }
            if (jo["code"].ToString() != "1")
            {
                return;
            }

            // An att value of "1" triggers one autouptalent call, and fp_one gives how many skill
            // upgrade requests to send.
            string sat = jo["att"].ToString();
            int siOne = Utils.StrToInt(jo["fp_one"].ToString(), -1);
            if (sat == "1")
            {
                autouptalent();
            }
            // A missing fp_one gives -1, which passes this check, but then the loop below runs
            // zero times.
            if (siOne == 0) return;
            XmlElement xe = MyQZone.Instance.GetPubSetting("yard_automatic_up_skill_p");
            // The yard_automatic_up_skill_p setting must exist and have s="1", or no skill is
            // upgraded.
            if (xe == null || xe.GetAttribute("s") != "1") return;
            bool iBingJie = (xe.GetAttribute("i") == "1");
            bool iTianJiang = (xe.GetAttribute("t") == "1");
            bool iYuZhan= (xe.GetAttribute("y") == "1");
            string s = xe.GetAttribute("p").TrimEnd(new char[] { ',' });
            // The three flags are applied in the order i, t, y, and each later one overwrites
            // plan. When y is set, the configured p value wins over the random choices.
            string plan = "";
            if (iBingJie)
            {
                // Rnd.Next(1, 5) yields 1 to 4. The i option uses one draw for both slots, while
                // the t option draws each slot separately.
                string sr=MyUtils.Rnd.Next(1, 5).ToString();
                plan = sr + ss.sv.BQ() + sr;
            }
            if (iTianJiang)
            {
                plan = MyUtils.Rnd.Next(1, 5).ToString() + ss.sv.BQ() + MyUtils.Rnd.Next(1, 5).ToString();
            }
            if (iYuZhan)
            {
                plan=s;
                // When p does not contain the ss.sv.BQ text, the single value is repeated on both
                // sides of it.
                if(s.IndexOf(ss.sv.BQ())==-1) plan = s + ss.sv.BQ() + s;
            }

            string[] petCents = plan.Split(new char[] { ',' });
            // Split always returns at least one element, so this check never returns. With no flag
            // set, plan is empty, and StrToInt turns the empty entry into skill 1.
            if (petCents.Length == 0) return;
            int skillid = 1;

            // Only the first two iterations read petCents; later iterations reuse the last
            // skillid. Example: siOne 3 with entries "2","4" upgrades skills 2, 4 and 4.
            for (int i = 0; i < siOne; ++i)
            {
                if (i < 2)
                {
                    skillid = Utils.StrToInt(petCents[i], 1);
                }
                JObject job2 = MyQZone.Instance.GetDataByJson("con=uplvs&opp=uplv_skill&skill_id=" + skillid.ToString());
                if (job2 == null)
                {
                    // A null reply stops the remaining upgrades. A non-"1" code is logged as an
                    // error, and the loop goes on.
                    break;
                }
                if (job2["code"].ToString() != "1")
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统错误, Content = "战术升级:" + job2["msg"].ToString() });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "战术升级:" + job2["msg"].ToString() });
                }
            }

        }

        /// <summary>
        /// This method has no key of its own and runs whenever autoupskill calls it; only a success
        /// is logged.
        /// </summary>
        void autouptalent()
        {
            JObject job = MyQZone.Instance.GetDataByJson("con=uplvs&opp=up_plv&typess=4");
            if (job == null) return;

            if (job["code"].ToString() == "1")
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "战术升级:" + job["msg"].ToString() });
            }

        }


        void autoup()
        {
            string ot = "yard_automatic_up_s";
            if (MyQZone.Instance.PlusOutTime(ot)) return;

            JObject jo = MyQZone.Instance.GetDataByJson("con=page_random&opp=day_request");
            if (jo == null)
            {
                return;
            }
            if (jo["code"].ToString() != "1")
            {
                return;
            }
            // A msg containing the ss.sv.nO text closes the key for the day before any upgrade is
            // tried.
            if (jo["msg"].ToString().IndexOf(ss.sv.nO()) > -1)
            {
                MyQZone.Instance.PlusNextDay(ot);
                return;
            }
            int state = Utils.StrToInt(jo[ss.sv.no()].ToString(), 0);
            int count = Utils.StrToInt(jo[ss.sv.nP()].ToString(), 0);
            // State 2 or a count of 0 returns without closing the key, so the check is repeated on
            // later calls.
            if (state == 2 || count == 0)
            {
                return;
            }
            JObject job2 = MyQZone.Instance.GetDataByJson("con=page_random&opp=day_twen_random_up");
            if (job2 == null)
            {
                return;
            }
            if (job2["code"].ToString() != "1")
            {
                // Only a failure containing 尚未开通 closes the key, using the same literal key as ot;
                // every failure is still logged as an error.
                if (job2["msg"].ToString().IndexOf("尚未开通") > -1)
                {
                    MyQZone.Instance.PlusNextDay("yard_automatic_up_s");
                }
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统错误, Content = "全面升级:" + job2["msg"].ToString() });
                return;
            }

            ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = "全面升级:" + job2["msg"].ToString() });
            
        }
        #endregion

        #region 其他
        void autoupfacility()
        {
            // The key, both request strings and the message prefixes all come from ss.sv.
            string ot = ss.sv.NX();
            if (MyQZone.Instance.PlusOutTime(ot)) return;

            // This adds the same sess_id cookie as autoupbuilding to the shared cookie container.
            MyQZone.Instance.QZoneCookie.Add(new System.Net.Cookie("sess_id", "407", ss.sv.BK(), "155032.qzoneol.com"));
            JObject jo = MyQZone.Instance.GetDataByJson(ss.sv.Nx());
            if (jo == null)
            {
                return;
            }
            if (jo["code"].ToString() != "1")
            {
                return;
            }

            // done is read before the claim request, so the claim's outcome cannot change it. The
            // claim runs whenever the ss.sv.Ny field is above zero, even when done is 1.
            int done = Utils.StrToInt(jo[ss.sv.NY()].ToString(), 0);
            if (Utils.StrToInt(jo[ss.sv.Ny()].ToString(), 0) > 0)
            {
                XmlDocument xx = MyQZone.Instance.GetData(ss.sv.NZ());
                if (MyUtils.GetNodeValue(xx, "code") == "1")
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = ss.sv.Nz() + MyUtils.GetNodeValue(xx, "msg") });
                }
            }
            // When done is 1, a notice is logged and the day is closed without sending the second
            // request.
            if (done == 1)
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = ss.sv.nA() });
                MyQZone.Instance.PlusNextDay(ot); //结束任务
                return;
            }

            // The follow-up request is logged only on success, and the key stays open so the next
            // call repeats the check.
            XmlDocument xx1 = MyQZone.Instance.GetData(ss.sv.na());
            string msg = MyUtils.GetNodeValue(xx1, "msg");
            if (MyUtils.GetNodeValue(xx1, "code") == "1")
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = ss.sv.Nz() + msg });
            }
        }

        void autoupslot()
        {
            string ot = ss.sv.nB();
            if (MyQZone.Instance.PlusOutTime(ot)) return;

            JObject jo = MyQZone.Instance.GetDataByJson(ss.sv.nb());
            if (jo == null)
            {
                return;
            }
            if (jo["code"].ToString() != "1")
            {
                return;
            }

            // found and pos locate the first array entry equal to "1", and that zero-based index
            // is appended to the request.
            bool found = false;
            int pos = 0;
            foreach (JToken item in (IEnumerable<JToken>)jo[ss.sv.v()])
            {
                if (item.ToString() == "1")
                {
                    found = true;
                    break;
                }
                pos++;
            }

            // When no entry is "1", the key is closed. A successful request leaves it open, so the
            // next call handles the next ready slot.
            if (found)
            {
                XmlDocument xx = MyQZone.Instance.GetData(ss.sv.nC() + pos.ToString());
                string msg = MyUtils.GetNodeValue(xx, "msg");
                if (MyUtils.GetNodeValue(xx, "code") != "1")
                {
                    if (MyQZone.Instance.ProfileLoadCount < 2)
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = ss.sv.nc() + msg });
                    }
                    // A failure closes the key only when its message contains the ss.sv.MT text.
                    if (msg.IndexOf(ss.sv.MT()) > -1)
                    {
                        MyQZone.Instance.PlusNextDay(ot); //结束任务
                        return;
                    }
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = ss.sv.nc() + msg });
                    return;
                }
            }
            else
            {
                MyQZone.Instance.PlusNextDay(ot);
            }
        }

        void autoupsetting()
        {
            string ot = ss.sv.nj();
            if (MyQZone.Instance.PlusNoTime(ot)) return;

            // The target comes from a setting attribute, and 0, missing or non-numeric, means
            // nothing is configured.
            int target = Utils.StrToInt(MyQZone.Instance.GetPubSetting(ss.sv.nK()).GetAttribute(ss.sv.W()), 0);
            if (target == 0) return;

            JObject jo = MyQZone.Instance.GetDataByJson(ss.sv.nk());
            if (jo == null)
            {
                return;
            }
            // A value of 0 in the ss.sv.nL field stops the chore. A missing value becomes -1 and
            // does not stop it.
            if (jo["code"].ToString() != "1" || Utils.StrToInt(jo[ss.sv.nL()].ToString(), -1) == 0)
            {
                return;
            }

            // The target is placed between the two ss.sv parts of the request. The key is never
            // closed here, so the chore repeats on every due call.
            JObject job2 = MyQZone.Instance.GetDataByJson(ss.sv.nl() + target.ToString() + ss.sv.nM());
            if (job2 == null)
            {
                return;
            }
            if (job2["code"].ToString() != "1")
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统错误, Content = ss.sv.nm() + job2["msg"].ToString() });
                return;
            }
            ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = ss.sv.nm() + job2["msg"].ToString() });
        }

        void autorepeattask()
        {
            string ot = ss.sv.nr();
            if (MyQZone.Instance.PlusNoTime(ot)) return;

            // tk is derived once from the current cookies and reused in every URL built below.
            string tk = MyQZone.Instance.GetTK(MyQZone.Instance.QZoneCookie);
            XmlElement xe = MyQZone.Instance.GetPubSetting(ss.sv.nS());
            if (xe == null) return;

            // Each comma-separated id from the setting gets up to five attempts, with a 4-second
            // sleep before each one. Example: three ids can mean 15 requests and 60 seconds of
            // blocking.
            foreach (string id in xe.GetAttribute(ss.sv.ns()).Split(new char[] { ',' }))
            {
                for (int i = 0; i < 5; ++i)
                {
                    Thread.Sleep(4000);
                    // Tick values are placed in the URL at request time, so each request URL
                    // differs.
                    string url = ss.sv.nT() + id + ss.sv.nt() + DateTime.Now.Ticks.ToString() + ss.sv.nU() + id + ss.sv.nu() + tk + ss.sv.nV() + id + ss.sv.nv() + MyQZone.Instance.Uin + ss.sv.nW() + MyQZone.Instance.Uin + ss.sv.nw() + MyQZone.Instance.Uin + ss.sv.nX() + DateTime.Now.Ticks.ToString();
                    string text = MyQZone.Instance.GetResponseText(url);
                    // A reply without the expected wrapper text ends the whole chore without
                    // closing the key, so every id is retried on a later call.
                    if (text.IndexOf(ss.sv.nx()) == -1) return;
                    text = text.Replace(ss.sv.nx(), ss.sv.E()).Trim();
                    // The as cast yields null for JSON that is not an object, and that also
                    // returns without closing the key.
                    JObject jo = JsonConvert.DeserializeObject(text) as JObject;
                    if (jo == null) return;

                    string msg;
                    if (jo[ss.sv.nY()].ToString() == "1")
                    {
                        msg = jo[ss.sv.ny()].ToString() + ss.sv.nZ();
                        ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = ot + ss.sv.JH() + msg });
                    }
                    else
                    {
                        // A failure is logged as a notice and breaks out to the next id, while a
                        // success continues with another attempt for the same id.
                        msg = ss.sv.nz() + jo["msg"].ToString();
                        ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统显示, Content = ot + ss.sv.JH() + msg });
                        break;
                    }
                }
            }
            // The key is closed only after every id has been processed.
            MyQZone.Instance.PlusNextDay(ot); //结束任务
        }

        void autoclaimpost()
        {
            string ot = ss.sv.OA();
            if (MyQZone.Instance.PlusOutTime(ot)) return;

            string tk = MyQZone.Instance.GetTK(MyQZone.Instance.QZoneCookie);
            string postData = ss.sv.Oa() + tk + ss.sv.OB();
            string url = ss.sv.Ob();
            string text = MyQZone.Instance.PostResponseText(url, postData);
            // The reply must contain the ss.sv.OC marker before it is parsed; otherwise the method
            // returns with the key still open.
            if (text.IndexOf(ss.sv.OC()) == -1) return;
            JObject jo = JsonConvert.DeserializeObject(text) as JObject;
            if (jo == null) return;

            // When the ss.sv.nY field equals the ss.sv.Hs value, the day is closed with no
            // message.
            if (jo[ss.sv.nY()].ToString() == ss.sv.Hs())
            {
                MyQZone.Instance.PlusNextDay(ot); //结束任务
                return;
            }
            JObject data = jo[ss.sv.Oc()] as JObject;
            if (data != null)
            {
                // The message is a success when the ss.sv.OD field is "1" and a notice otherwise.
                // Its text is the ss.sv.OE field with every ss.sv.JH text replaced by ss.sv.ab.
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = data[ss.sv.OD()].ToString() == "1" ? QQFightMsgType.操作成功 : QQFightMsgType.系统显示, Content = ss.sv.Od() + data[ss.sv.OE()].ToString().Replace(ss.sv.JH(), ss.sv.ab()) });
                // The follow-up claim is sent once, and only when the first reply held a data
                // object.
                claimpostnext(tk);
            }
            // The key is closed whether or not data was present, so this claim is tried at most
            // once per day once it gets a parseable reply.
            MyQZone.Instance.PlusNextDay(ot); //结束任务
        }

        /// <summary>
        /// Sends the same POST as autoclaimpost with a different leading field and the caller's tk.
        /// It has no key of its own and only logs the result.
        /// </summary>
        void claimpostnext(string tk)
        {
            string postData = ss.sv.Oe() + tk + ss.sv.OB();
            string url = ss.sv.Ob();
            string text = MyQZone.Instance.PostResponseText(url, postData);
            if (text.IndexOf(ss.sv.OC()) == -1) return;
            JObject jo = JsonConvert.DeserializeObject(text) as JObject;
            if (jo == null || jo[ss.sv.nY()].ToString() == ss.sv.Hs()) return;

            JObject data = jo[ss.sv.Oc()] as JObject;
            if (data != null)
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = data[ss.sv.OD()].ToString() == "1" ? QQFightMsgType.操作成功 : QQFightMsgType.系统显示, Content = ss.sv.Od() + data[ss.sv.OE()].ToString().Replace(ss.sv.JH(), ss.sv.ab()) });
            }
        }

        void autoclaimpage()
        {
            string ot = ss.sv.OF();
            if (MyQZone.Instance.PlusOutTime(ot)) return;

            string appId = ss.sv.Of();
            string appKey = ss.sv.OG();
            string actId = ss.sv.Og();
            string tk = MyQZone.Instance.GetTK(MyQZone.Instance.QZoneCookie);
            string url = ss.sv.OH() + actId;
            string text = MyQZone.Instance.GetResponseText(url);
            // A page without the token marker closes the day immediately.
            if (text.IndexOf(ss.sv.Oh()) == -1)
            {
                MyQZone.Instance.PlusNextDay(ot); //结束任务
                return;
            }

            // token and sign are the texts between their markers and ss.sv.F. sign is URL-encoded
            // because it goes into form data, where it appears twice.
            string token = Utils.GetIndexOfStr(text, ss.sv.Oh(), ss.sv.F());
            string sign = Utils.GetIndexOfStr(text, ss.sv.OI(), ss.sv.F());
            sign = Utils.UrlEncode(sign);
            string postData = ss.sv.Oi() + MyQZone.Instance.Uin + ss.sv.OJ() + appId + ss.sv.Oj() + appKey + ss.sv.dy() + tk + ss.sv.OK() + actId + ss.sv.Ok() + MyQZone.Instance.Uin + ss.sv.OL() + token + ss.sv.Ol() + sign + ss.sv.OM() + sign;
            url = ss.sv.Om() + appId + ss.sv.OK() + actId + ss.sv.ON() + actId;
            text = MyQZone.Instance.PostResponseText(url, postData);
            // A POST reply without the ss.sv.OC marker also closes the day.
            if (text.IndexOf(ss.sv.OC()) == -1)
            {
                MyQZone.Instance.PlusNextDay(ot); //结束任务
                return;
            }

            JObject jo = JsonConvert.DeserializeObject(text) as JObject;
            if (jo == null) return;

            JObject data = jo[ss.sv.Oc()] as JObject;
            // When the ss.sv.nY field equals the ss.sv.On value, the message is read from the
            // ss.sv.OO object instead of ss.sv.Oc.
            if (jo[ss.sv.nY()].ToString() == ss.sv.On())
            {
                data = jo[ss.sv.OO()] as JObject;
            }
            if (data != null)
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = data[ss.sv.OD()].ToString() == "1" ? QQFightMsgType.操作成功 : QQFightMsgType.系统显示, Content = ss.sv.Oo() + data[ss.sv.OE()].ToString().Replace(ss.sv.JH(), ss.sv.ab()) });
            }
            // After a parseable reply the key is always closed, whether or not a message was
            // logged.
            MyQZone.Instance.PlusNextDay(ot); //结束任务
        }

        void autoclaimcount()
        {
            string ot = ss.sv.OP();
            if (MyQZone.Instance.PlusOutTime(ot)) return;

            JObject jo = MyQZone.Instance.GetDataByJson(ss.sv.Op());
            if (jo == null)
            {
                return;
            }
            // The claim is sent only when the ss.sv.OQ count is above zero. A missing value
            // becomes 0 and skips the claim.
            if (jo["code"].ToString() != "1" || Utils.StrToInt(jo[ss.sv.OQ()].ToString(), 0) <= 0)
            {
                return;
            }

            JObject job2 = MyQZone.Instance.GetDataByJson(ss.sv.Oq());
            if (job2 == null)
            {
                return;
            }
            // This chore never calls PlusNextDay, so it repeats on every due call and logs either
            // an error or a success.
            if (job2["code"].ToString() != "1")
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.系统错误, Content = ss.sv.OR() + job2["msg"].ToString() });
                return;
            }
            ResultInfo.ListMsg.Add(new PubMsgInfo() { Type = QQFightMsgType.操作成功, Content = ss.sv.OR() + job2["msg"].ToString() });
        }
        #endregion
    }
}
