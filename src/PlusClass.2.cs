/*
 * Runs a series of daily game chores, each as a private method on the shared PlusClass partial,
 * against the server through MyQZone.Instance. Most chores follow one shape: take a key string
 * from ss.sv, return early if PlusOutTime or PlusNoTime says so, fetch a status payload with
 * GetDataByJson or GetData, then send claim requests built from ss.sv strings plus an index, id or
 * count. Each response's field keyed by ss.sv.G() is compared with ss.sv.e() to choose between a
 * 操作成功 message and a 系统显示 or 系统错误 message, all appended to ResultInfo.ListMsg. PlusNextDay(func)
 * closes a chore once it is finished or refused with a known text. ah hands off to A when a
 * response message equals ss.sv.E().
 */
using System;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace QQFightClassLibrary {
    public partial class PlusClass {
        /// <summary>
        /// Handles three parts from one status payload: a one-time action when the Os() field is 0,
        /// a row of threshold rewards in the bI() array tested against the counter num, and a row
        /// of time-window rewards in the OT() array. PlusNextDay is reached only when the status
        /// fetch succeeds and, if the one-time action is sent, its response is not null.
        /// </summary>
        private void aD() {
            string func = ss.sv.Or();
            if (MyQZone.Instance.PlusOutTime(func)) {
                return;
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.OS());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            // num is the count the thresholds below test against; a missing or non-numeric value
            // becomes 0 through StrToInt's default, so no threshold reward is claimed.
            int num = Utils.StrToInt(jobject[ss.sv.Jj()].ToString(), 0);
            // num2 of 0 means the one-time action below is sent; any other value skips it.
            int num2 = Utils.StrToInt(jobject[ss.sv.Os()].ToString(), 0);
            JArray array = jobject[ss.sv.bI()] as JArray;
            JArray array2 = jobject[ss.sv.OT()] as JArray;
            if (num2 == 0) {
                JObject jobject2 = MyQZone.Instance.GetDataByJson(ss.sv.Ot());
                if (jobject2 == null) {
                    return;
                }

                if (jobject2[ss.sv.G()].ToString() != ss.sv.e()) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统错误,
                        Content = ss.sv.OU() + jobject2[ss.sv.g()].ToString()
                    });
                }
                else {
                    // A successful action raises the count locally by one so the thresholds below
                    // see the new value without a refetch; for example a count of 4 becomes 5, and
                    // slot 1 can be claimed in the same run.
                    num++;
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统正确,
                        Content = ss.sv.Ou() + num
                    });
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.操作成功,
                        Content = ss.sv.OU() + jobject2[ss.sv.g()].ToString()
                    });
                }
            }

            // num3 is the 1-based position in the bI() array and num4 the 1-based position in the
            // OT() array; each advances once per element, so the Nth element is tied to the Nth
            // condition below.
            int num3 = 1;
            int num4 = 1;
            foreach (JToken jtoken in array) {
                string text = jtoken.ToString();
                int num5 = 0;
                // Slot N is claimable only when its element equals ss.sv.e() and the count has
                // reached that slot's threshold: 5, 10, 20, 30 and 50 for slots 1 to 5. For
                // example with num at 12, slots 1 and 2 qualify and slot 3 does not; slots past 5
                // never match any condition.
                if (num >= 5 && text == ss.sv.e() && num3 == 1) {
                    num5 = num3;
                }

                if (num >= 10 && text == ss.sv.e() && num3 == 2) {
                    num5 = num3;
                }

                if (num >= 20 && text == ss.sv.e() && num3 == 3) {
                    num5 = num3;
                }

                if (num >= 30 && text == ss.sv.e() && num3 == 4) {
                    num5 = num3;
                }

                if (num >= 50 && text == ss.sv.e() && num3 == 5) {
                    num5 = num3;
                }

                // Each qualifying slot sends its own request with the slot number appended, so
                // several threshold rewards can be claimed in one pass.
                if (num5 > 0) {
                    JObject jobject3 = MyQZone.Instance.GetDataByJson(ss.sv.OV() + num5);
                    if (jobject3 != null) {
                        if (jobject3[ss.sv.G()].ToString() != ss.sv.e()) {
                            ResultInfo.ListMsg.Add(new PubMsgInfo {
                                Type = QQFightMsgType.系统错误,
                                Content = ss.sv.OU() + jobject3[ss.sv.g()].ToString()
                            });
                        }
                        else {
                            ResultInfo.ListMsg.Add(new PubMsgInfo {
                                Type = QQFightMsgType.操作成功,
                                Content = ss.sv.OU() + jobject3[ss.sv.g()].ToString()
                            });
                        }
                    }
                }

                num3++;
            }

            // The current time is read once, so every window check in the loop compares against
            // the same instant.
            DateTime now = DateTime.Now;
            // Unlike the threshold loop, this loop breaks at the first qualifying slot, so at most
            // one time-window reward is requested per run.
            int num6 = 0;
            foreach (JToken jtoken2 in array2) {
                string text2 = jtoken2.ToString();
                // Slot N qualifies when now lies strictly between that slot's two date-time
                // strings and its element equals ss.sv.e(); both bounds are parsed by
                // Convert.ToDateTime on every check. Slots past 8 never match.
                if (now > Convert.ToDateTime(ss.sv.Ov()) && now < Convert.ToDateTime(ss.sv.OW()) && text2 == ss.sv.e() && num4 == 1
                   ) {
                    num6 = num4;
                    break;
                }

                if (now > Convert.ToDateTime(ss.sv.Ow()) && now < Convert.ToDateTime(ss.sv.OX()) && text2 == ss.sv.e() && num4 == 2) {
                    num6 = num4;
                    break;
                }

                if (now > Convert.ToDateTime(ss.sv.Ox()) && now < Convert.ToDateTime(ss.sv.OY()) && text2 == ss.sv.e() && num4 == 3) {
                    num6 = num4;
                    break;
                }

                if (now > Convert.ToDateTime(ss.sv.Oy()) && now < Convert.ToDateTime(ss.sv.OZ()) && text2 == ss.sv.e() && num4 == 4) {
                    num6 = num4;
                    break;
                }

                if (now > Convert.ToDateTime(ss.sv.Oz()) && now < Convert.ToDateTime(ss.sv.oA()) && text2 == ss.sv.e() && num4 == 5) {
                    num6 = num4;
                    break;
                }

                if (now > Convert.ToDateTime(ss.sv.oa()) && now < Convert.ToDateTime(ss.sv.oB()) && text2 == ss.sv.e() && num4 == 6) {
                    num6 = num4;
                    break;
                }

                if (now > Convert.ToDateTime(ss.sv.ob()) && now < Convert.ToDateTime(ss.sv.oC()) && text2 == ss.sv.e() && num4 == 7) {
                    num6 = num4;
                    break;
                }

                if (now > Convert.ToDateTime(ss.sv.oc()) && now < Convert.ToDateTime(ss.sv.oD()) && text2 == ss.sv.e() && num4 == 8) {
                    num6 = num4;
                    break;
                }

                num4++;
            }

            if (num6 > 0) {
                // The chosen 1-based slot number is appended to the request string, as with the
                // threshold claims.
                JObject jobject4 = MyQZone.Instance.GetDataByJson(ss.sv.od() + num6);
                if (jobject4 != null) {
                    if (jobject4[ss.sv.G()].ToString() != ss.sv.e()) {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.系统错误,
                            Content = ss.sv.OU() + jobject4[ss.sv.g()].ToString()
                        });
                    }
                    else {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.操作成功,
                            Content = ss.sv.OU() + jobject4[ss.sv.g()].ToString()
                        });
                    }
                }
            }

            // Called after both reward passes, whatever the outcome of the individual claims.
            MyQZone.Instance.PlusNextDay(func);
        }

        /// <summary>
        /// Sends one request read as XML and closes the chore on success, or on a failure whose
        /// message contains the ss.sv.Nh() text; any other failure does not call PlusNextDay.
        /// </summary>
        private void ad() {
            string func = ss.sv.oE();
            if (MyQZone.Instance.PlusNoTime(func)) {
                return;
            }

            XmlDocument data = MyQZone.Instance.GetData(ss.sv.oe());
            string nodeValue = MyUtils.GetNodeValue(data, ss.sv.g());
            if (MyUtils.GetNodeValue(data, ss.sv.G()) != ss.sv.e()) {
                // Failure messages are logged only while ProfileLoadCount is below 2 (values 0 and
                // 1), so a repeating failure stops appearing once the count reaches 2.
                if (MyQZone.Instance.ProfileLoadCount < 2L) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = ss.sv.oF() + nodeValue
                    });
                }

                // Ordinal IndexOf compares characters by code value, independent of the current
                // culture.
                if (nodeValue.IndexOf(ss.sv.Nh(), StringComparison.Ordinal) > -1) {
                    MyQZone.Instance.PlusNextDay(func);
                    return;
                }
            }
            else {
                ResultInfo.ListMsg.Add(new PubMsgInfo {
                    Type = QQFightMsgType.操作成功,
                    Content = ss.sv.oF() + nodeValue
                });
                MyQZone.Instance.PlusNextDay(func);
            }
        }

        /// <summary>
        /// Same flow as ad with a different request, except that messages are prefixed with func
        /// and the ss.sv.JH() separator instead of a fixed label.
        /// </summary>
        private void aE() {
            string func = ss.sv.of();
            if (MyQZone.Instance.PlusNoTime(func)) {
                return;
            }

            XmlDocument data = MyQZone.Instance.GetData(ss.sv.oG());
            string nodeValue = MyUtils.GetNodeValue(data, ss.sv.g());
            if (MyUtils.GetNodeValue(data, ss.sv.G()) != ss.sv.e()) {
                if (MyQZone.Instance.ProfileLoadCount < 2L) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = func + ss.sv.JH() + nodeValue
                    });
                }

                if (nodeValue.IndexOf(ss.sv.Nh(), StringComparison.Ordinal) > -1) {
                    MyQZone.Instance.PlusNextDay(func);
                    return;
                }
            }
            else {
                ResultInfo.ListMsg.Add(new PubMsgInfo {
                    Type = QQFightMsgType.操作成功,
                    Content = func + ss.sv.JH() + nodeValue
                });
                MyQZone.Instance.PlusNextDay(func);
            }
        }

        /// <summary>
        /// Looks for the first entry equal to ss.sv.U() in each of two arrays from the status
        /// payload and claims that position in each; the chore is closed here only when neither
        /// array has such an entry or a failure message contains ss.sv.oJ().
        /// </summary>
        private void ae() {
            string func = ss.sv.og();
            if (MyQZone.Instance.PlusOutTime(func)) {
                return;
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.oH());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            // num and num3 hold a 0-based index, with -1 meaning no entry matched; for example
            // three entries where only the third matches give 2.
            int num = -1;
            int num2 = 0;
            foreach (JToken jtoken in (JArray)jobject[ss.sv.oh()]) {
                if (jtoken.ToString() == ss.sv.U()) {
                    num = num2;
                    break;
                }

                num2++;
            }

            int num3 = -1;
            int num4 = 0;
            foreach (JToken jtoken2 in (JArray)jobject[ss.sv.oI()]) {
                if (jtoken2.ToString() == ss.sv.U()) {
                    num3 = num4;
                    break;
                }

                num4++;
            }

            if (num == -1 && num3 == -1) {
                MyQZone.Instance.PlusNextDay(func);
                return;
            }

            // The 0-based index is appended to the request string as is.
            if (num > -1) {
                JObject jobject2 = MyQZone.Instance.GetDataByJson(ss.sv.oi() + num);
                if (jobject2 != null) {
                    string text = jobject2[ss.sv.g()].ToString();
                    if (jobject2[ss.sv.G()].ToString() != ss.sv.e()) {
                        if (MyQZone.Instance.ProfileLoadCount < 2L) {
                            ResultInfo.ListMsg.Add(new PubMsgInfo {
                                Type = QQFightMsgType.系统显示,
                                Content = func + ss.sv.JH() + text
                            });
                        }

                        // This IndexOf overload uses the current culture's comparison, unlike the
                        // ordinal search in ad.
                        if (text.IndexOf(ss.sv.oJ()) > -1) {
                            MyQZone.Instance.PlusNextDay(func);
                        }
                    }
                    else {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.操作成功,
                            Content = func + ss.sv.JH() + text
                        });
                    }
                }
            }

            // The second claim runs whatever happened to the first; a null response to it ends the
            // method without a message.
            if (num3 <= -1) {
                return;
            }

            JObject jobject3 = MyQZone.Instance.GetDataByJson(ss.sv.oj() + num3);
            if (jobject3 == null) {
                return;
            }

            string text2 = jobject3[ss.sv.g()].ToString();
            if (jobject3[ss.sv.G()].ToString() != ss.sv.e()) {
                if (MyQZone.Instance.ProfileLoadCount < 2L) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = func + ss.sv.JH() + text2
                    });
                }

                if (text2.IndexOf(ss.sv.oJ()) > -1) {
                    MyQZone.Instance.PlusNextDay(func);
                }
            }
            else {
                ResultInfo.ListMsg.Add(new PubMsgInfo {
                    Type = QQFightMsgType.操作成功,
                    Content = func + ss.sv.JH() + text2
                });
            }
        }

        /// <summary>
        /// Runs only when MyQZone.Instance.Week is 4 or 5 and a nonzero JieBai_ZhuWeiGid is set; it
        /// reads a list of groups, sums a numeric field over each group's entries, and sends one
        /// request for the group with the highest total.
        /// </summary>
        private void aF() {
            if (MyQZone.Instance.Week != 4 && MyQZone.Instance.Week != 5) {
                return;
            }

            int jieBai_ZhuWeiGid = MyQZone.Instance.SettingInfo.MyPubInfo.JieBai_ZhuWeiGid;
            if (jieBai_ZhuWeiGid == 0) {
                return;
            }

            string func = ss.sv.oK();
            if (MyQZone.Instance.PlusNoTime(func)) {
                return;
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.ok() + jieBai_ZhuWeiGid + ss.sv.oL());
            // Besides the success check, the ol() field must equal ss.sv.U(), or the method stops
            // without closing the chore.
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e() || jobject[ss.sv.ol()].ToString() != ss.sv.U()) {
                return;
            }

            // When the oM() field equals ss.sv.U() the chore is closed without sending anything.
            if (jobject[ss.sv.oM()].ToString() == ss.sv.U()) {
                MyQZone.Instance.PlusNextDay(func);
                return;
            }

            // num keeps the id of the best group so far and num2 its total; starting from 0f, a
            // group wins only with a total above 0, and a tie keeps the earlier group. For example
            // totals 3.5, 7 and 7 pick the second group.
            int num = 0;
            float num2 = 0f;
            foreach (JToken jtoken in (JArray)jobject[ss.sv.om()]) {
                // Ids and values that do not parse fall back to 0 and 0f.
                int num3 = Utils.StrToInt(jtoken[ss.sv.oN()].ToString(), 0);
                float num4 = 0f;
                foreach (JToken jtoken2 in (JArray)jtoken[ss.sv.on()]) {
                    float num5 = Utils.StrToFloat(jtoken2[ss.sv.oO()].ToString(), 0f);
                    num4 += num5;
                }

                if (num4 > num2) {
                    num = num3;
                    num2 = num4;
                }
            }

            // No group with a positive total, or a winner whose id parsed as 0, sends no request
            // and leaves the chore open.
            if (num == 0) {
                return;
            }

            // Neither outcome of this request calls PlusNextDay, so within this method the chore
            // is closed only through the oM() check above.
            XmlDocument data = MyQZone.Instance.GetData(ss.sv.oo() + num);
            string nodeValue = MyUtils.GetNodeValue(data, ss.sv.g());
            if (MyUtils.GetNodeValue(data, ss.sv.G()) != ss.sv.e()) {
                if (MyQZone.Instance.ProfileLoadCount < 2L) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = ss.sv.oP() + nodeValue
                    });
                }
            }
            else {
                ResultInfo.ListMsg.Add(new PubMsgInfo {
                    Type = QQFightMsgType.操作成功,
                    Content = ss.sv.oP() + nodeValue
                });
            }
        }

        /// <summary>
        /// Follows a chain of up to 100 requests, starting with the W() key of the first os() entry
        /// whose v() field equals ss.sv.e(); each success is logged, and the loop goes on until a
        /// response is null, fails, or contains the ss.sv.ou() text.
        /// </summary>
        private void af() {
            string func = ss.sv.op();
            if (MyQZone.Instance.PlusOutTime(func)) {
                return;
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.oQ());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            int num = Utils.StrToInt(jobject[ss.sv.ne()].ToString(), -1);
            int num2 = Utils.StrToInt(jobject[ss.sv.oq()].ToString(), -1);
            int num3 = Utils.StrToInt(jobject[ss.sv.oR()].ToString(), -1);
            int num4 = Utils.StrToInt(jobject[ss.sv.@or()].ToString(), -1);
            int num5 = Utils.StrToInt(jobject[ss.sv.oS()].ToString(), 0);
            // key starts as ss.sv.e() and keeps that value when no entry matches, so the first
            // request is still sent with it.
            string key = ss.sv.e();
            foreach (JToken jtoken in (JArray)jobject[ss.sv.os()]) {
                if (jtoken[ss.sv.v()].ToString() == ss.sv.e()) {
                    key = jtoken[ss.sv.W()].ToString();
                    break;
                }
            }

            // The cap of 100 bounds the loop if the stop text never arrives.
            for (int i = 0; i < 100; i++) {
                JObject jobject2 = MyQZone.Instance.GetDataByJson(ss.sv.oT() + key);
                if (jobject2 == null) {
                    break;
                }

                string text = jobject2[ss.sv.g()].ToString();
                // key is reset after the first request, so every later request in the chain is
                // sent with ss.sv.e() appended instead of the entry's key.
                key = ss.sv.e();
                // Any failure ends the whole method; it closes the chore only when the message
                // contains ss.sv.ot(), and logs the message as 系统错误 either way.
                if (jobject2[ss.sv.G()].ToString() != ss.sv.e()) {
                    if (text.IndexOf(ss.sv.ot()) > -1) {
                        MyQZone.Instance.PlusNextDay(func);
                    }

                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统错误,
                        Content = ss.sv.oU() + text
                    });
                    return;
                }

                ResultInfo.ListMsg.Add(new PubMsgInfo {
                    Type = QQFightMsgType.操作成功,
                    Content = ss.sv.oU() + text
                });
                // The ss.sv.ou() text in a success message ends the chain with one extra fixed
                // message; this path does not call PlusNextDay.
                if (text.IndexOf(ss.sv.ou()) > -1) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.操作成功,
                        Content = ss.sv.oV()
                    });
                    break;
                }
            }
        }

        /// <summary>
        /// Claims the first position in the ow() array whose entry equals ss.sv.e(), closing the
        /// chore when there is none or when a failure message contains ss.sv.Nh(); a plain success
        /// leaves it open.
        /// </summary>
        private void aG() {
            string func = ss.sv.ov();
            if (MyQZone.Instance.PlusOutTime(func)) {
                return;
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.oW());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            int num = -1;
            int num2 = 0;
            foreach (JToken jtoken in (JArray)jobject[ss.sv.ow()]) {
                if (jtoken.ToString() == ss.sv.e()) {
                    num = num2;
                    break;
                }

                num2++;
            }

            if (num == -1) {
                MyQZone.Instance.PlusNextDay(func);
                return;
            }

            if (num > -1) {
                JObject jobject2 = MyQZone.Instance.GetDataByJson(ss.sv.oX() + num);
                if (jobject2 == null) {
                    return;
                }

                string text = jobject2[ss.sv.g()].ToString();
                if (jobject2[ss.sv.G()].ToString() != ss.sv.e()) {
                    if (MyQZone.Instance.ProfileLoadCount < 2L) {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.系统显示,
                            Content = func + ss.sv.JH() + text
                        });
                    }

                    if (text.IndexOf(ss.sv.Nh()) > -1) {
                        MyQZone.Instance.PlusNextDay(func);
                    }
                }
                else {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.操作成功,
                        Content = func + ss.sv.JH() + text
                    });
                }
            }
        }

        /// <summary>
        /// Claims the first position equal to ss.sv.U() in a '|'-separated string field, but only
        /// when the oy() count parses above 0; this method never calls PlusNextDay.
        /// </summary>
        private void ag() {
            string func = ss.sv.ox();
            if (MyQZone.Instance.PlusOutTime(func)) {
                return;
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.oY());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            int num = Utils.StrToInt(jobject[ss.sv.oy()].ToString(), 0);
            int num2 = Utils.StrToInt(jobject[ss.sv.oZ()].ToString(), 0);
            if (num <= 0) {
                return;
            }

            int num3 = -1;
            int num4 = 0;
            // Split('|') on a string without the separator gives a one-element array, so index 0
            // is the only candidate; for "a|b|c" where "b" matches, num3 is 1.
            foreach (string a in jobject[ss.sv.lP()].ToString().Split('|')) {
                if (a.ToString() == ss.sv.U()) {
                    num3 = num4;
                    break;
                }

                num4++;
            }

            if (num3 == -1 || num3 <= -1) {
                return;
            }

            JObject jobject2 = MyQZone.Instance.GetDataByJson(ss.sv.oz() + num3);
            if (jobject2 != null) {
                string text = jobject2[ss.sv.g()].ToString();
                if (jobject2[ss.sv.G()].ToString() != ss.sv.e()) {
                    // Failures here are logged on every run, without the ProfileLoadCount limit
                    // used in other chores.
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = func + ss.sv.JH() + text
                    });
                }
                else {
                    // The success message is prefixed with the oZ() count reread from the status
                    // payload, parsed with 0 as fallback.
                    text = ss.sv.PA() + Utils.StrToInt(jobject[ss.sv.oZ()].ToString(), 0) + ss.sv.Pa() + text;
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.操作成功,
                        Content = func + ss.sv.JH() + text
                    });
                }
            }
        }

        /// <summary>
        /// Runs two one-off actions from a status payload holding two nested objects; each is sent
        /// only when its PD() field parses to 0. func serves only as a message prefix: this method
        /// checks no daily state and never calls PlusNextDay.
        /// </summary>
        private void aH() {
            string func = ss.sv.PB();
            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.Pb());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            JObject jobject2 = jobject[ss.sv.PC()] as JObject;
            JObject jobject3 = jobject[ss.sv.Pc()] as JObject;
            // The as cast yields null when the field is absent or not an object, so either missing
            // part ends the method.
            if (jobject2 == null || jobject3 == null) {
                return;
            }

            int num = Utils.StrToInt(jobject2[ss.sv.PD()].ToString(), 0);
            int num2 = Utils.StrToInt(jobject3[ss.sv.PD()].ToString(), 0);
            if (num == 0) {
                JObject jobject4 = MyQZone.Instance.GetDataByJson(ss.sv.Pd());
                if (jobject4 != null) {
                    string text = jobject4[ss.sv.g()].ToString();
                    if (jobject4[ss.sv.G()].ToString() != ss.sv.e()) {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.系统显示,
                            Content = func + ss.sv.JH() + text
                        });
                    }
                    else {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.操作成功,
                            Content = func + ss.sv.JH() + text
                        });
                    }
                }
            }

            // The second action does not depend on the first having succeeded.
            if (num2 != 0) {
                return;
            }

            JObject jobject5 = MyQZone.Instance.GetDataByJson(ss.sv.PE());
            if (jobject5 != null) {
                string text2 = jobject5[ss.sv.g()].ToString();
                if (jobject5[ss.sv.G()].ToString() != ss.sv.e()) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = func + ss.sv.JH() + text2
                    });
                    return;
                }

                ResultInfo.ListMsg.Add(new PubMsgInfo {
                    Type = QQFightMsgType.操作成功,
                    Content = func + ss.sv.JH() + text2
                });
            }
        }

        /// <summary>
        /// Returns before the current hour reaches JiTan_Hour, or when JiTan_ShuXingYao is set and
        /// the profile reports IsShuXingYao; &amp;&amp; binds tighter than ||, so the last two form
        /// one condition.
        /// </summary>
        private void ah() {
            if (DateTime.Now.Hour < MyQZone.Instance.SettingInfo.MyPubInfo.JiTan_Hour || MyQZone.Instance.SettingInfo.MyPubInfo.JiTan_ShuXingYao && MyQZone.Instance.BaseProfileInfo.IsShuXingYao) {
                return;
            }

            string func = ss.sv.Pe();
            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.PF());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            // num2 and num3 set how many times the same PI() request is repeated in the two loops
            // below; unparsable values become 0 and skip their loop.
            int num = Utils.StrToInt(jobject[ss.sv.Pf()].ToString(), 0);
            int num2 = Utils.StrToInt(jobject[ss.sv.PG()].ToString(), 0);
            int num3 = Utils.StrToInt(jobject[ss.sv.Pg()].ToString(), 0);
            // The PH() request runs when num is positive; its failure is not logged.
            if (num > 0) {
                JObject jobject2 = MyQZone.Instance.GetDataByJson(ss.sv.PH());
                if (jobject2 != null) {
                    string text = jobject2[ss.sv.g()].ToString();
                    if (jobject2[ss.sv.G()].ToString() == ss.sv.e()) {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.操作成功,
                            Content = func + ss.sv.JH() + text
                        });
                    }
                }
            }

            if (num2 > 0) {
                string func2 = ss.sv.Ph();
                // The first loop has its own key func2, so it can be closed separately while the
                // later loop keeps running.
                if (!MyQZone.Instance.PlusNoTime(func2)) {
                    for (int i = 0; i < num2; i++) {
                        JObject jobject3 = MyQZone.Instance.GetDataByJson(ss.sv.PI());
                        if (jobject3 != null) {
                            string text2 = jobject3[ss.sv.g()].ToString().Trim();
                            if (jobject3[ss.sv.G()].ToString() != ss.sv.e()) {
                                ResultInfo.ListMsg.Add(new PubMsgInfo {
                                    Type = QQFightMsgType.系统显示,
                                    Content = func + ss.sv.JH() + text2
                                });
                                // A failure always ends the loop; it closes func2 only when the
                                // message contains ss.sv.Pi().
                                if (text2.IndexOf(ss.sv.Pi()) <= -1) {
                                    break;
                                }

                                MyQZone.Instance.PlusNextDay(func2);
                                break;
                            }

                            // A success whose trimmed message equals ss.sv.E() hands the
                            // response's PJ() value to A and ends this loop; the second loop below
                            // still runs.
                            if (text2 == ss.sv.E()) {
                                string value3 = jobject3[ss.sv.PJ()].ToString();
                                A(func, value3);
                                break;
                            }

                            ResultInfo.ListMsg.Add(new PubMsgInfo {
                                Type = QQFightMsgType.操作成功,
                                Content = func + ss.sv.JH() + text2
                            });
                        }
                    }
                }
            }

            // The second loop repeats the steps of the first under key func3, but its Pi() failure
            // case and its E() case return from the method instead of breaking.
            if (num3 <= 0) {
                return;
            }

            string func3 = ss.sv.Pj();
            if (MyQZone.Instance.PlusNoTime(func3)) {
                return;
            }

            for (int j = 0; j < num3; j++) {
                JObject jobject4 = MyQZone.Instance.GetDataByJson(ss.sv.PI());
                if (jobject4 != null) {
                    string text3 = jobject4[ss.sv.g()].ToString().Trim();
                    if (jobject4[ss.sv.G()].ToString() != ss.sv.e()) {
                        ResultInfo.ListMsg.Add(new PubMsgInfo {
                            Type = QQFightMsgType.系统显示,
                            Content = func + ss.sv.JH() + text3
                        });
                        if (text3.IndexOf(ss.sv.Pi()) <= -1) {
                            break;
                        }

                        MyQZone.Instance.PlusNextDay(func3);
                        return;
                    }

                    if (text3 == ss.sv.E()) {
                        string value = jobject4[ss.sv.PJ()].ToString();
                        A(func, value);
                        return;
                    }

                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.操作成功,
                        Content = func + ss.sv.JH() + text3
                    });
                }
            }
        }

        /// <summary>
        /// Collects up to eight ids from a listing and sends one request per id with CZH appended,
        /// stopping at the first response whose message lacks ss.sv.Po(); lingQuKou only chooses
        /// which of two CZH strings is used.
        /// </summary>
        private void A(string msg, string lingQuKou) {
            string CZH = ss.sv.PK();
            if (lingQuKou == ss.sv.Pk()) {
                CZH = ss.sv.PL();
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.Pl());
            if (jobject == null || jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                return;
            }

            // Slots 0 to 6 take ids from the PM() array by position, and slot 7 (num - 1) is kept
            // for the id in the PN() object.
            int num = 8;
            string[] array = new string[num];
            JArray array2 = jobject[ss.sv.PM()] as JArray;
            if (array2.Count > 0) {
                int _i = 0;
                foreach (JToken jtoken in array2) {
                    // An entry fills its slot only when its Pm() field parses above 0; otherwise
                    // the slot stays null and is skipped later, while the position still advances.
                    if (Utils.StrToInt(jtoken[ss.sv.Pm()].ToString(), 0) > 0) {
                        array[_i] = jtoken[ss.sv.W()].ToString();
                    }

                    _i++;
                    // The check after the increment stops once _i passes 6, so at most the first
                    // seven entries are read; with ten entries, entries 0 to 6 are considered.
                    if (_i > num - 2) {
                        break;
                    }
                }
            }

            // The pattern match checks the type and binds jobject2 at once, so a missing or
            // non-object field leaves slot 7 null.
            if (jobject[ss.sv.PN()] is JObject jobject2) {
                array[num - 1] = jobject2[ss.sv.W()].ToString();
            }

            // Null slots are skipped without ending the loop, and a null response also moves on to
            // the next slot.
            for (int i = 0; i < num; i++) {
                if (array[i] != null) {
                    JObject jobject3 = MyQZone.Instance.GetDataByJson(ss.sv.Pn() + array[i] + ss.sv.PO() + CZH);
                    if (jobject3 != null) {
                        string text = jobject3[ss.sv.g()].ToString();
                        if (jobject3[ss.sv.G()].ToString() != ss.sv.e()) {
                            ResultInfo.ListMsg.Add(new PubMsgInfo {
                                Type = QQFightMsgType.系统显示,
                                Content = msg + ss.sv.JH() + text
                            });
                        }
                        else {
                            ResultInfo.ListMsg.Add(new PubMsgInfo {
                                Type = QQFightMsgType.操作成功,
                                Content = msg + ss.sv.JH() + text
                            });
                        }

                        // The stop test runs on both success and failure messages, so a failure
                        // that still contains ss.sv.Po() moves on to the next id.
                        if (text.IndexOf(ss.sv.Po()) <= -1) {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a single request built around MyQZone.Instance.Uin and closes the chore whatever
        /// the outcome, including a null response.
        /// </summary>
        private void aI() {
            string func = ss.sv.PP();
            if (MyQZone.Instance.PlusNoTime(func)) {
                return;
            }

            JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.JC() + MyQZone.Instance.Uin + ss.sv.Pp());
            if (jobject != null) {
                string text = jobject[ss.sv.g()].ToString();
                if (jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = func + ss.sv.JH() + text
                    });
                }
                else {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.操作成功,
                        Content = func + ss.sv.JH() + text
                    });
                }
            }

            MyQZone.Instance.PlusNextDay(func);
        }

        /// <summary>
        /// Tries each listed bag item id in turn, sending a request only for ids whose BagList
        /// count is positive, and closes the chore after the whole list whatever the outcomes.
        /// </summary>
        private void ai() {
            string func = ss.sv.PQ();
            if (MyQZone.Instance.PlusNoTime(func)) {
                return;
            }

            int[] array = {
                5182, 5183, 5184, 5185, 5186, 5187, 5417, 5418, 5419
            };
            foreach (int i in array) {
                // BagList is indexed directly by the item id; a skipped item or a null response
                // does not stop the rest of the list.
                if (MyQZone.Instance.BagList[i] <= 0) {
                    continue;
                }

                JObject jobject = MyQZone.Instance.GetDataByJson(ss.sv.JC() + MyQZone.Instance.Uin + ss.sv.hx() + i);
                if (jobject == null) {
                    continue;
                }

                string text = jobject[ss.sv.g()].ToString();
                if (jobject[ss.sv.G()].ToString() != ss.sv.e()) {
                    // Failure messages include the item id after the separator, so the log shows
                    // which item was refused; success messages do not.
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.系统显示,
                        Content = func + ss.sv.JH() + i + ss.sv.BQ() + text
                    });
                }
                else {
                    ResultInfo.ListMsg.Add(new PubMsgInfo {
                        Type = QQFightMsgType.操作成功,
                        Content = func + ss.sv.JH() + text
                    });
                }
            }

            MyQZone.Instance.PlusNextDay(func);
        }
    }
}
