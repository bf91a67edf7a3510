/*
 * Automates a set of timed game tasks. Most are private methods that follow the same steps: check
 * the schedule stored under the task's name in MyQZone.Instance, fetch a status JSON, decide
 * whether an action is due, send the action request, and record the outcome in ResultInfo.ListMsg
 * or through AddMessage. A response counts as a success only when its ss.sv.G() field equals
 * ss.sv.e(), and the text under ss.sv.g() is copied into the message. The outcome sets the next
 * run: either a later time written to WebConfigTimeList[name], or PlusNextDay(name). AoyiQuxiao
 * and AoyiXuanze share EP: the first fills it and the second consumes and clears it, so they must
 * run in that order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace QQFightClassLibrary
{
    public partial class PlusClass : BasePlusClass
    {
        /// <summary>
        /// Runs only when MyQZone.Instance.Week is 1, 3 or 5 and the hour is 12 or later, because
        /// &amp;&amp; binds tighter than ||. For example, Week 3 at 11:40 returns, Week 4 at 15:00
        /// returns, and Week 5 at 13:00 continues.
        /// </summary>
        private void ar()
        {
            string name = ss.sv.QS();
            if (MyQZone.Instance.PlusNoTime(name) || MyQZone.Instance.Week != 1 && MyQZone.Instance.Week != 3 && MyQZone.Instance.Week != 5 || DateTime.Now.Hour < 12)
            {
                return;
            }
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.Qs());
            // A null or unsuccessful status ends the method without writing a new time, so the
            // next attempt depends on the time already stored.
            if (dataByJson == null || dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                return;
            }
            int num = Utils.StrToInt(dataByJson[ss.sv.v()].ToString(), 0);
            Utils.StrToInt(dataByJson[ss.sv.QT()].ToString(), 0);
            int num2 = Utils.StrToInt(dataByJson[ss.sv.Qt()].ToString(), 0);
            // The action is attempted only when the value under ss.sv.v() is exactly 3; any other
            // value returns with the schedule unchanged.
            if (num != 3)
            {
                return;
            }
            // A positive count under ss.sv.Qt() is taken as already done, so the task moves to the
            // next day without sending a request.
            if (num2 > 0)
            {
                MyQZone.Instance.PlusNextDay(name);
            }
            else
            {
                // The request URL ends with Wlmz_ground_id from the settings, so that setting must
                // hold a usable value before this runs.
                JObject dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.QU() + MyQZone.Instance.SettingInfo.MyPubInfo.Wlmz_ground_id.ToString());
                if (dataByJson2 == null)
                {
                    return;
                }
                // The text is read before the status test so that both the failure message and the
                // success message can include it.
                string text = dataByJson2[ss.sv.g()].ToString();
                if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.系统显示,
                        Content = name + ss.sv.JH() + text
                    });
                    // A rejected request is retried in 30 minutes, while the accepted branch below
                    // ends the task for the day.
                    MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(30.0);
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.操作成功,
                        Content = name + ss.sv.JH() + text
                    });
                    MyQZone.Instance.PlusNextDay(name);
                }
            }
        }

        /// <summary>
        /// Checks PlusOutTime rather than PlusNoTime. A failed status call shows the server text
        /// through the ss.sv.QV() format and retries after 60 minutes.
        /// </summary>
        private void aS()
        {
            string name = ss.sv.pw();
            if (MyQZone.Instance.PlusOutTime(name))
            {
                return;
            }
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.Qu());
            if (dataByJson == null)
            {
                return;
            }
            if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = string.Format(ss.sv.QV(), name, dataByJson[ss.sv.g()])
                });
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
                return;
            }
            // A zero under ss.sv.Qv() means nothing is left to do, so a message is added and the
            // task ends until the next day.
            if (Utils.StrToInt(dataByJson[ss.sv.Qv()].ToString(), 0) == 0)
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = name + ss.sv.QW()
                });
                MyQZone.Instance.PlusNextDay(name);
                return;
            }
            // After this request both branches only add a message and leave WebConfigTimeList
            // untouched.
            JObject dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.Qw());
            if (dataByJson2 != null)
            {
                string text = dataByJson2[ss.sv.g()].ToString();
                if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.系统显示,
                        Content = name + ss.sv.JH() + text
                    });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.操作成功,
                        Content = name + ss.sv.JH() + text
                    });
                }
            }
        }

        /// <summary>
        /// Both a failed status call and a zero under ss.sv.PS() retry after 20 minutes. A
        /// completed request, accepted or not, waits 60 minutes.
        /// </summary>
        private void @as()
        {
            string name = ss.sv.QX();
            if (MyQZone.Instance.PlusOutTime(name))
            {
                return;
            }
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.Qx());
            if (dataByJson == null)
            {
                return;
            }
            if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(20.0);
                return;
            }
            if (Utils.StrToInt(dataByJson[ss.sv.PS()].ToString(), 0) == 0)
            {
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(20.0);
                return;
            }
            JObject dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.QY());
            if (dataByJson2 != null)
            {
                string text = dataByJson2[ss.sv.g()].ToString();
                if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.系统显示,
                        Content = name + ss.sv.JH() + text
                    });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.操作成功,
                        Content = name + ss.sv.JH() + text
                    });
                }
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
            }
        }

        /// <summary>
        /// Handles two independent flags, under ss.sv.Qz() and ss.sv.qA(), and each flag at 0
        /// triggers its own request. Flags 1 and 0 send only the ss.sv.qB() request and then
        /// schedule 30 minutes; flags 1 and 1 send nothing and wait 120 minutes.
        /// </summary>
        private void aT()
        {
            string name = ss.sv.Qy();
            if (MyQZone.Instance.PlusOutTime(name))
            {
                return;
            }
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.QZ());
            if (dataByJson == null)
            {
                return;
            }
            if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(20.0);
                return;
            }
            int num = Utils.StrToInt(dataByJson[ss.sv.Qz()].ToString(), 0);
            int num2 = Utils.StrToInt(dataByJson[ss.sv.qA()].ToString(), 0);
            if (num == 1 && num2 == 1)
            {
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(120.0);
                return;
            }
            if (num == 0)
            {
                // A null response here returns before the second flag is handled and before the
                // 30-minute reschedule at the end.
                JObject dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.qa());
                if (dataByJson2 == null)
                {
                    return;
                }
                string text = dataByJson2[ss.sv.g()].ToString();
                if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.系统,
                        Content = name + ss.sv.JH() + text
                    });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.操作成功,
                        Content = name + ss.sv.JH() + text
                    });
                }
            }
            if (num2 == 0)
            {
                JObject dataByJson3 = MyQZone.Instance.GetDataByJson(ss.sv.qB());
                if (dataByJson3 == null)
                {
                    return;
                }
                string value = dataByJson3[ss.sv.g()].ToString();
                if (dataByJson3[ss.sv.G()].ToString() != ss.sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.系统,
                        Content = name + ss.sv.JH() + value
                    });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.操作成功,
                        Content = name + ss.sv.JH() + value
                    });
                }
            }
            // Reached after one or both requests, whatever their results, so the next check comes
            // 30 minutes later.
            MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(30.0);
        }

        /// <summary>
        /// A value other than 1 under ss.sv.qc() is reported together with the text under
        /// ss.sv.qD(), and the task is checked again in 60 minutes.
        /// </summary>
        private void at()
        {
            string name = ss.sv.qb();
            if (MyQZone.Instance.PlusNoTime(name))
            {
                return;
            }
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.qC());
            if (dataByJson == null)
            {
                return;
            }
            if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = string.Format(ss.sv.QV(), name, dataByJson[ss.sv.g()])
                });
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
                return;
            }
            int num = Utils.StrToInt(dataByJson[ss.sv.qc()].ToString(), 0);
            string text = dataByJson[ss.sv.qD()].ToString();
            if (num != 1)
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = name + ss.sv.qd() + text + ss.sv.kl()
                });
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
                return;
            }
            JObject dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.qE());
            if (dataByJson2 != null)
            {
                string text2 = dataByJson2[ss.sv.g()].ToString();
                if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.系统显示,
                        Content = name + ss.sv.JH() + text2
                    });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.操作成功,
                        Content = name + ss.sv.JH() + text2
                    });
                }
                // Set on both acceptance and rejection, so any non-null action response leads to a
                // new check 60 minutes later.
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
            }
        }

        /// <summary>
        /// Has no schedule check of its own and is also entered from au when that method's
        /// ss.sv.qG() flag is 1.
        /// </summary>
        private void aU()
        {
            string name = ss.sv.qe();
            string text = MyQZone.Instance.GetResponseText(ss.sv.qF());
            // When the raw response contains the ss.sv.qf() marker, only the text between
            // ss.sv.Hb() and that marker is kept. It is then re-wrapped with ss.sv.Hb() and
            // ss.sv.HC() so JsonConvert gets a whole document; JsonConvert throws on text that is
            // not valid JSON.
            if (text.IndexOf(ss.sv.qf()) > -1)
            {
                text = Utils.GetIndexOfStr(text, ss.sv.Hb(), ss.sv.qf());
                text = ss.sv.Hb() + text + ss.sv.HC();
            }
            JObject jObject = JsonConvert.DeserializeObject(text) as JObject;
            if (jObject == null)
            {
                return;
            }
            if (jObject[ss.sv.G()].ToString() != ss.sv.e())
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = string.Format(ss.sv.QV(), name, jObject[ss.sv.g()])
                });
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(20.0);
                return;
            }
            // A value of 1 under ss.sv.qG() skips this round and checks again in 30 minutes.
            if (Utils.StrToInt(jObject[ss.sv.qG()].ToString(), 0) == 1)
            {
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(30.0);
                return;
            }
            // The first loop only decides whether any entry has ss.sv.qH() equal to ss.sv.e(). If
            // none does, the method waits 30 minutes without sending requests.
            bool flag = false;
            JArray jArray = jObject[ss.sv.qg()] as JArray;
            foreach (JToken item in jArray)
            {
                if (item[ss.sv.qH()].ToString() == ss.sv.e())
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(30.0);
                return;
            }
            // num is the 1-based position of each entry and counts every entry, not only matching
            // ones. If the entries at positions 2 and 4 match, two requests are sent, formatted
            // with 2 and 4.
            int num = 0;
            foreach (JToken item2 in jArray)
            {
                num++;
                if (!(item2[ss.sv.qH()].ToString() != ss.sv.e()))
                {
                    JObject dataByJson = MyQZone.Instance.GetDataByJson(string.Format(ss.sv.qh(), num));
                    if (dataByJson == null)
                    {
                        // A null response stops the whole loop, and the remaining matching entries
                        // are not handled in this run.
                        return;
                    }
                    string text2 = dataByJson[ss.sv.g()].ToString();
                    if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo
                        {
                            Type = QQFightMsgType.系统显示,
                            Content = name + ss.sv.JH() + text2
                        });
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo
                        {
                            Type = QQFightMsgType.操作成功,
                            Content = name + ss.sv.JH() + text2
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Parses the response the same way as aU, but here the list sits directly under ss.sv.qH()
        /// and each element is compared as a whole token. When ss.sv.qG() is 1, the work is handed
        /// to aU instead.
        /// </summary>
        private void au()
        {
            string name = ss.sv.qI();
            if (MyQZone.Instance.PlusNoTime(name))
            {
                return;
            }
            string text = MyQZone.Instance.GetResponseText(ss.sv.qi());
            if (text.IndexOf(ss.sv.qf()) > -1)
            {
                text = Utils.GetIndexOfStr(text, ss.sv.Hb(), ss.sv.qf());
                text = ss.sv.Hb() + text + ss.sv.HC();
            }
            JObject jObject = JsonConvert.DeserializeObject(text) as JObject;
            if (jObject == null)
            {
                return;
            }
            if (jObject[ss.sv.G()].ToString() != ss.sv.e())
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = string.Format(ss.sv.QV(), name, jObject[ss.sv.g()])
                });
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(20.0);
                return;
            }
            if (Utils.StrToInt(jObject[ss.sv.qG()].ToString(), 0) == 1)
            {
                aU();
                return;
            }
            bool flag = false;
            JArray jArray = jObject[ss.sv.qH()] as JArray;
            foreach (JToken item in jArray)
            {
                if (item.ToString() == ss.sv.e())
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(30.0);
                return;
            }
            // Positions are counted as in aU: the n-th element of the list, matching or not,
            // supplies n to the ss.sv.qJ() format.
            int num = 0;
            foreach (JToken item2 in jArray)
            {
                num++;
                if (!(item2.ToString() != ss.sv.e()))
                {
                    JObject dataByJson = MyQZone.Instance.GetDataByJson(string.Format(ss.sv.qJ(), num));
                    if (dataByJson == null)
                    {
                        return;
                    }
                    string text2 = dataByJson[ss.sv.g()].ToString();
                    if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo
                        {
                            Type = QQFightMsgType.系统显示,
                            Content = name + ss.sv.JH() + text2
                        });
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo
                        {
                            Type = QQFightMsgType.操作成功,
                            Content = name + ss.sv.JH() + text2
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Reads one list twice. The first pass counts entries whose ss.sv.v() value equals
        /// ss.sv.dj(), for the report; the second checks whether any entry equals ss.sv.U().
        /// </summary>
        private void aV()
        {
            string name = ss.sv.qj();
            if (MyQZone.Instance.PlusNoTime(name))
            {
                return;
            }
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.qK());
            if (dataByJson == null)
            {
                return;
            }
            if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = string.Format(ss.sv.QV(), name, dataByJson[ss.sv.g()])
                });
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
                return;
            }
            bool flag = false;
            JArray jArray = dataByJson[ss.sv.qk()] as JArray;
            int num = 0;
            foreach (JToken item in jArray)
            {
                if (item[ss.sv.v()].ToString() == ss.sv.dj())
                {
                    num++;
                }
            }
            foreach (JToken item2 in jArray)
            {
                if (item2[ss.sv.v()].ToString() == ss.sv.U())
                {
                    flag = true;
                    break;
                }
            }
            // With no entry equal to ss.sv.U(), the count and HuoYueDu are formatted into one
            // message and the task waits 60 minutes.
            if (!flag)
            {
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = string.Format(ss.sv.qL(), name, num, HuoYueDu)
                });
                MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
                return;
            }
            foreach (JToken item3 in jArray)
            {
                if (!(item3[ss.sv.v()].ToString() != ss.sv.U()))
                {
                    // Each request puts the matching entry's own ss.sv.W() value into the
                    // ss.sv.ql() format, so one request is sent per matching entry.
                    string requestUri = string.Format(ss.sv.ql(), item3[ss.sv.W()]);
                    JObject dataByJson2 = MyQZone.Instance.GetDataByJson(requestUri);
                    if (dataByJson2 == null)
                    {
                        // Returning here skips the 60-minute reschedule at the end, so the next
                        // run depends on the time already stored.
                        return;
                    }
                    string text = dataByJson2[ss.sv.g()].ToString();
                    if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo
                        {
                            Type = QQFightMsgType.系统显示,
                            Content = name + ss.sv.JH() + text
                        });
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo
                        {
                            Type = QQFightMsgType.操作成功,
                            Content = name + ss.sv.JH() + text
                        });
                    }
                }
            }
            MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
        }

        /// <summary>
        /// A null or unsuccessful status ends the method without rescheduling. A value of 1 under
        /// ss.sv.qN() reports the ss.sv.s() text and ends the task for the day.
        /// </summary>
        private void av()
        {
            string name = ss.sv.qM();
            if (MyQZone.Instance.PlusOutTime(name))
            {
                return;
            }
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.qm());
            if (dataByJson == null || dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                return;
            }
            if (Utils.StrToInt(dataByJson[ss.sv.qN()].ToString(), 0) == 1)
            {
                string text = dataByJson[ss.sv.s()].ToString();
                ResultInfo.ListMsg.Add(new PubMsgInfo
                {
                    Type = QQFightMsgType.系统,
                    Content = name + ss.sv.JH() + text
                });
                MyQZone.Instance.PlusNextDay(name);
                return;
            }
            JObject dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.qn());
            if (dataByJson2 != null)
            {
                string text2 = dataByJson2[ss.sv.g()].ToString();
                if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.系统显示,
                        Content = name + ss.sv.JH() + text2
                    });
                    // A rejected action retries in 60 minutes, while an accepted one ends the task
                    // until the next day.
                    MyQZone.Instance.WebConfigTimeList[name] = DateTime.Now.AddMinutes(60.0);
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo
                    {
                        Type = QQFightMsgType.操作成功,
                        Content = name + ss.sv.JH() + text2
                    });
                    MyQZone.Instance.PlusNextDay(name);
                }
            }
        }

        /// <summary>
        /// Works on an XML document from GetData, whose URL ends with the account Uin, and uses
        /// each listed item as many times as its ss.sv.Jj() count says.
        /// </summary>
        public void OpenJinNang()
        {
            string url = ss.sv.Ji() + MyQZone.Instance.Uin;
            XmlDocument data = MyQZone.Instance.GetData(url);
            if (MyUtils.GetNodeValue(data, ss.sv.G()) != ss.sv.e())
            {
                return;
            }
            int num = 0;
            foreach (XmlElement item in data.SelectNodes(ss.sv.JJ()))
            {
                int num2 = Utils.StrToInt(item.SelectSingleNode(ss.sv.Jj()).InnerText, 0);
                int groodsid = Utils.StrToInt(item.SelectSingleNode(ss.sv.W()).InnerText, 0);
                string innerText = item.SelectSingleNode(ss.sv.I()).InnerText;
                // An item is skipped when its ss.sv.I() text contains ss.sv.qO(), or when it
                // contains none of the five other substrings. Only items that pass both tests are
                // used.
                if (innerText.IndexOf(ss.sv.qO()) > -1 || innerText.IndexOf(ss.sv.qo()) == -1 && innerText.IndexOf(ss.sv.qP()) == -1 && innerText.IndexOf(ss.sv.qp()) == -1 && innerText.IndexOf(ss.sv.qQ()) == -1 && innerText.IndexOf(ss.sv.qq()) == -1)
                {
                    continue;
                }
                // The first failed use stops this item and moves on to the next. For example, a
                // count of 3 with the third use failing adds 2 to num.
                for (int i = 0; i < num2; i++)
                {
                    XmlDocument xmlDocument = MyQZone.Instance.UseGoods(groodsid);
                    if (MyUtils.GetNodeValue(xmlDocument, ss.sv.G()) != ss.sv.e())
                    {
                        AddMessage(QQFightMsgType.系统错误, ss.sv.qR() + MyUtils.GetNodeValue(xmlDocument, ss.sv.g()));
                        break;
                    }
                    num++;
                    AddMessage(QQFightMsgType.操作成功, ss.sv.qR() + MyUtils.GetNodeValue(xmlDocument, ss.sv.g()));
                    // Application.DoEvents lets the Windows Forms message loop run between uses,
                    // so the window keeps responding during a long run.
                    Application.DoEvents();
                }
            }
            // num holds the total number of successful uses across all items.
            AddMessage(QQFightMsgType.系统, ss.sv.qr() + num.ToString() + ss.sv.qS());
        }

        /// <summary>
        /// Fetches the list, sends two requests per item, and keeps the edited list in EP for
        /// AoyiXuanze. The one-second sleeps space out consecutive requests.
        /// </summary>
        public void AoyiQuxiao()
        {
            string text = ss.sv.qs();
            System.Threading.Thread.Sleep(1000);
            JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.qT());
            if (dataByJson == null)
            {
                return;
            }
            if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
            {
                AddMessage(QQFightMsgType.系统错误, text + ss.sv.JH() + dataByJson[ss.sv.g()].ToString());
                return;
            }
            // A value below 3 under ss.sv.iY() ends with an error message and leaves EP unchanged.
            if (Utils.StrToInt(dataByJson[ss.sv.iY()].ToString(), 0) < 3)
            {
                AddMessage(QQFightMsgType.系统错误, text + ss.sv.qt());
                return;
            }
            JArray jArray = dataByJson[ss.sv.qU()] as JArray;
            if (jArray == null)
            {
                return;
            }
            foreach (JToken item in jArray)
            {
                // Every item gets its ss.sv.qu() field set before any test, so AoyiXuanze can also
                // read it on skipped items. Without this, item[ss.sv.qu()] could be null there and
                // ToString would throw.
                item[ss.sv.qu()] = ss.sv.e();
                if (Utils.StrToInt(item[ss.sv.qV()].ToString(), 0) <= 0)
                {
                    AddMessage(QQFightMsgType.系统显示, text + ss.sv.qv() + item[ss.sv.qW()].ToString() + ss.sv.qw());
                    continue;
                }
                JObject dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.qX() + item[ss.sv.qW()].ToString());
                if (dataByJson2 == null || dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                {
                    continue;
                }
                JArray jArray2 = dataByJson2[ss.sv.qx()] as JArray;
                if (jArray2 == null)
                {
                    // A missing ss.sv.qx() array returns from the whole method, so EP keeps its
                    // previous value.
                    return;
                }
                string empty = ss.sv.e();
                // The first entry whose ss.sv.qY() equals ss.sv.U() supplies its ss.sv.W() value.
                // If no entry matches, the field keeps ss.sv.e() and AoyiXuanze skips the item.
                foreach (JToken item2 in jArray2)
                {
                    if (item2[ss.sv.qY()].ToString() == ss.sv.U())
                    {
                        empty = item2[ss.sv.W()].ToString();
                        break;
                    }
                }
                item[ss.sv.qu()] = empty;
                System.Threading.Thread.Sleep(1000);
                // The result of this request only adds a message; the stored choice stays in the
                // item either way.
                dataByJson2 = MyQZone.Instance.GetDataByJson(ss.sv.qy() + item[ss.sv.qW()].ToString());
                if (dataByJson2 != null)
                {
                    if (dataByJson2[ss.sv.G()].ToString() != ss.sv.e())
                    {
                        AddMessage(QQFightMsgType.系统错误, text + ss.sv.JH() + dataByJson2[ss.sv.g()].ToString());
                    }
                    else
                    {
                        AddMessage(QQFightMsgType.操作成功, text + ss.sv.qv() + item[ss.sv.qW()].ToString() + ss.sv.qZ());
                    }
                }
            }
            // EP now holds the same JArray whose items were edited in place in the loop above.
            EP = jArray;
        }

        /// <summary>
        /// Needs EP from an earlier AoyiQuxiao run; without it, the method reports an error and
        /// sends nothing.
        /// </summary>
        public void AoyiXuanze()
        {
            string text = ss.sv.qz();
            if (EP == null)
            {
                AddMessage(QQFightMsgType.系统错误, text + ss.sv.RA());
                return;
            }
            foreach (JToken item in EP)
            {
                string text2 = item[ss.sv.qu()].ToString();
                // Items whose stored choice equals ss.sv.e() are skipped without a request.
                if (!(text2 == ss.sv.e()))
                {
                    JObject dataByJson = MyQZone.Instance.GetDataByJson(ss.sv.Ra() + text2 + ss.sv.RB() + item[ss.sv.qW()].ToString());
                    if (dataByJson != null)
                    {
                        if (dataByJson[ss.sv.G()].ToString() != ss.sv.e())
                        {
                            AddMessage(QQFightMsgType.系统错误, text + ss.sv.JH() + dataByJson[ss.sv.g()].ToString());
                        }
                        else
                        {
                            AddMessage(QQFightMsgType.操作成功, text + ss.sv.qv() + item[ss.sv.qW()].ToString() + ss.sv.Rb());
                        }
                        // The pause follows only a non-null response.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            // Clearing EP means a second call reports an error until AoyiQuxiao fills EP again.
            EP = null;
        }
    }
}
