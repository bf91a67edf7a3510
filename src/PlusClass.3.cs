/*
 * Automates a set of recurring game chores, one private method per chore, each sending requests
 * through MyQZone.Instance.GetDataByJson and reading the JSON reply. Most chores follow one
 * pattern: take a label string, skip early when PlusNoTime or PlusOutTime returns true for it,
 * query a status or list, act on each qualifying entry, and then call PlusNextDay with the same
 * label. A reply counts as success when its field read with sv.G() matches sv.e(). Successes go to
 * ResultInfo.ListMsg as 操作成功 and other replies as 系统显示, with the content built from the label, the
 * sv.JH() separator and the reply's sv.g() message. PlusMethod holds this logging for the single
 * requests in aQ, while aq and aR write a time ahead into WebConfigTimeList under their label
 * instead of calling PlusNextDay.
 */
using System;
using Newtonsoft.Json.Linq;
using ss;

namespace QQFightClassLibrary
{
    public partial class PlusClass : BasePlusClass
    {
        /// <summary>
        /// Feeds each listed pet with one request, built from sv.Ps(), the pet id and sv.PT(). No
        /// PlusNoTime or PlusNextDay call gates this chore, so its requests go out on every call.
        /// </summary>
        private void aJ()
        {
            //饲养宠物
            var str1 = sv.Pq();
            // A null reply or a non-matching status ends the chore before any pet is touched.
            var Data = MyQZone.Instance.GetDataByJson(sv.PR());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            var pets = Data[sv.Pr()] as JArray;
            if (pets.Count == 0)
            {
                // An empty pet list ends the chore with nothing logged.
                return;
            }
            foreach (var pet in pets)
            {
                var sPetId = pet[sv.PS()].ToString();
                var Data2 = MyQZone.Instance.GetDataByJson(sv.Ps() + sPetId + sv.PT());
                if (Data2 != null)
                {
                    var str2 = Data2[sv.g()].ToString();
                    if (Data2[sv.G()].ToString() != sv.e())
                    {
                        // A failure whose message contains the sv.Pt() text is left out of the
                        // log; other failures and every success are logged.
                        if (str2.IndexOf(sv.Pt()) == -1)
                        {
                            ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                        }
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                    }
                }
            }

        }
        /// <summary>
        /// Sends two requests one after the other and inspects neither reply, so a null or failed
        /// reply leaves no log entry. With no time gate, both are sent on every call.
        /// </summary>
        private void aj()
        {
            //月常规
            var Data = MyQZone.Instance.GetDataByJson(sv.PU());
            Data = MyQZone.Instance.GetDataByJson(sv.Pu());
        }

        /// <summary>
        /// Speeds up crystals when the count read with sv.PW() allows it, sending a batch of
        /// requests and stopping at the first failure.
        /// </summary>
        private void aK()
        {
            //晶体加速
            var str1 = sv.PV();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.Pv());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            // The count must be at least 200. For example, 150 sends nothing and closes the chore
            // with PlusNextDay, while 250 goes on to the loop.
            if (Utils.StrToInt(Data[sv.PW()].ToString(), 0) < 200)
            {
                MyQZone.Instance.PlusNextDay(str1);
                return;
            }
            // Sends at most ten requests. Each success is logged and the loop goes on, and the
            // first failure is logged and ends the chore. Only a failure containing the sv.PX()
            // text calls PlusNextDay, so other failures, and ten straight successes, leave the
            // chore open for a later call.
            for (int i = 0; i < 10; i++)
            {
                var Data2 = MyQZone.Instance.GetDataByJson(sv.Pw());
                if (Data2 != null)
                {
                    var str2 = Data2[sv.g()].ToString();
                    if (Data2[sv.G()].ToString() != sv.e())
                    {
                        if (str2.IndexOf(sv.PX()) > -1)
                        {
                            MyQZone.Instance.PlusNextDay(str1);
                        }
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                        return;
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                    }
                }
            }
        }
        /// <summary>
        /// Sends a research request for each entry whose two flags, read with sv.PZ() and sv.Pz(),
        /// both equal sv.U(). The entry's type from sv.W() is placed between sv.pA() and sv.pa() to
        /// form the request.
        /// </summary>
        private void ak()
        {
            //研究晋升
            var str1 = sv.Px();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.PY());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            var ans = Data[sv.Py()] as JArray;
            // An empty list returns before PlusNextDay, so the chore is tried again on the next
            // call.
            if (ans.Count == 0)
            {
                return;
            }
            foreach (var an in ans)
            {
                if (an[sv.PZ()].ToString() != sv.U() || an[sv.Pz()].ToString() != sv.U())
                {
                    continue;
                }
                var sNanoTechType = an[sv.W()].ToString();
                var Data2 = MyQZone.Instance.GetDataByJson(sv.pA() + sNanoTechType + sv.pa());
                if (Data2 != null)
                {
                    var str2 = Data2[sv.g()].ToString();
                    if (Data2[sv.G()].ToString() != sv.e())
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                    }
                }
            }
            // Reached after the loop whatever the replies said, so one pass closes the chore even
            // if every request failed.
            MyQZone.Instance.PlusNextDay(str1);
        }


        /// <summary>
        /// Learns skills as many times as the count read with sv.pD() allows, holding some uses
        /// back for players without VIP.
        /// </summary>
        private void aL()
        {
            //学习祭战技能
            var str1 = sv.pB();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.pb());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            int iStatus = Utils.StrToInt(Data[sv.pC()].ToString(), 0);
            int iFlag = Utils.StrToInt(Data[sv.pc()].ToString(), 0);
            int iValue = Utils.StrToInt(Data[sv.pD()].ToString(), 0);
            // The chore closes unless the flag is exactly 1, the count is positive and the status
            // is nonzero. A failed status request instead returns without closing it.
            if (iFlag != 1 || iValue <= 0 || iStatus == 0)
            {
                MyQZone.Instance.PlusNextDay(str1);
                return;
            }
            int iValue2 = iValue;
            //VIP
            if (!MyQZone.Instance.SettingInfo.MyPubInfo.Yqs_IsVip)
            {
                // Non-VIP players keep five uses back. With iValue 8 the loop runs 3 times, while
                // a VIP player sends all 8.
                iValue2 = iValue - 5;
                // A non-VIP count of 5 or less sends nothing and returns without PlusNextDay, so
                // the chore is checked again on a later call.
                if (iValue <= 5)
                {
                    return;
                }
            }
            for (int i = 0; i < iValue2; i++)
            {
                var Data2 = MyQZone.Instance.GetDataByJson(sv.pd());
                if (Data2 != null)
                {
                    var str2 = Data2[sv.g()].ToString();
                    if (Data2[sv.G()].ToString() != sv.e())
                    {
                        // A failure containing either the sv.pE() or the sv.pe() text closes the
                        // chore. Any failure is logged and stops the loop.
                        if (str2.IndexOf(sv.pE()) > -1 || str2.IndexOf(sv.pe()) > -1)
                        {
                            MyQZone.Instance.PlusNextDay(str1);
                        }
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                        return;
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                    }
                }
            }
        }
        /// <summary>
        /// Claims a medal with a single request when the count read with sv.pG() is positive, and
        /// then closes the chore.
        /// </summary>
        private void al()
        {
            //长征领章
            var str1 = sv.pF();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.pf());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            // A count of zero or less closes the chore without sending the claim.
            if (Utils.StrToInt(Data[sv.pG()].ToString(), 0) <= 0)
            {
                MyQZone.Instance.PlusNextDay(str1);
                return;
            }
            var Data2 = MyQZone.Instance.GetDataByJson(sv.pg());
            if (Data2 != null)
            {
                var str2 = Data2[sv.g()].ToString();
                if (Data2[sv.G()].ToString() != sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                }
            }
            // Called whether the claim reply was null, a failure or a success.
            MyQZone.Instance.PlusNextDay(str1);
        }
        /// <summary>
        /// Collects ore in up to six rounds, and each round fetches the list again before acting on
        /// it.
        /// </summary>
        private void aM()
        {
            //采集挖晶矿
            var str1 = sv.pH();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            for (int i = 0; i < 6; i++)
            {
                var Data = MyQZone.Instance.GetDataByJson(sv.ph());
                // A failed list request returns without PlusNextDay, leaving the chore open.
                if (Data == null || Data[sv.G()].ToString() != sv.e())
                {
                    return;
                }
                var golds = Data[sv.pI()] as JArray;
                // An empty list means nothing is left to collect, so the chore is closed.
                if (golds.Count == 0)
                {
                    MyQZone.Instance.PlusNextDay(str1);
                    return;
                }
                foreach (var gold in golds)
                {
                    // Only entries whose sv.pi() field equals sv.U() are collected, by appending
                    // the entry's sv.h() value to sv.pJ().
                    if (gold[sv.pi()].ToString() != sv.U())
                    {
                        continue;
                    }
                    var Data2 = MyQZone.Instance.GetDataByJson(sv.pJ() + gold[sv.h()].ToString());
                    if (Data2 != null)
                    {
                        var str2 = Data2[sv.g()].ToString();
                        if (Data2[sv.G()].ToString() != sv.e())
                        {
                            ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                            // A failure containing the sv.pj() text closes the chore and stops.
                            // Any other failure only breaks out of this round's list, and the next
                            // round fetches the list again.
                            if (str2.IndexOf(sv.pj()) > -1)
                            {
                                MyQZone.Instance.PlusNextDay(str1);
                                return;
                            }
                            break;
                        }
                        else
                        {
                            ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                        }
                    }
                }
            }
            // After six rounds the chore is closed even if collectable entries remain.
            MyQZone.Instance.PlusNextDay(str1);
        }

        /// <summary>
        /// Runs only when Week is 0 or 6 and the local hour is 7 or later; at 06:59 the hour is 6
        /// and the method returns. This check comes after PlusNoTime and does not close the chore,
        /// so it is tried again on later calls.
        /// </summary>
        private void am()
        {
            //上古AI
            var str1 = sv.pK();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            var nowDate = DateTime.Now;
            if ((MyQZone.Instance.Week != 0 && MyQZone.Instance.Week != 6) || (nowDate.Hour <= 6))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.pk());
            if (Data != null)
            {
                var str2 = Data[sv.g()].ToString();
                if (Data[sv.G()].ToString() != sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                }
                // PlusNextDay is called for any non-null reply, success or failure, but not for a
                // null reply.
                MyQZone.Instance.PlusNextDay(str1);
            }
        }


        /// <summary>
        /// Challenges a tower through a chain of four requests, each depending on the one before.
        /// The status reply gives the tower list number and a challenge object, a second request
        /// checks a count, a third lists targets, and the fourth acts on the first target's id. Any
        /// failed step returns without a log entry, and with no PlusNoTime or PlusNextDay call the
        /// chain is tried on every call except when Week is 0.
        /// </summary>
        private void aN()
        {
            //周五梦魇
            if (MyQZone.Instance.Week == 0)
            {
                return;
            }
            var str1 = sv.pL();
            var Data = MyQZone.Instance.GetDataByJson(sv.pl());
            if (Data != null)
            {
                if (Data[sv.G()].ToString() != sv.e())
                {
                    return;
                }
            }
            else
            {
                return;
            }
            var DataCha = Data[sv.pM()] as JObject;
            if (DataCha == null)
            {
                return;
            }
            var monTowerListNo = DataCha[sv.pm()].ToString();
            // The list number is later placed into URLs as text. A value equal to sv.e() stops the
            // chain here.
            if (monTowerListNo == sv.e())
            {
                return;
            }
            var oCha = DataCha[sv.pN()] as JObject;
            // A missing challenge object, or one whose sv.pn() field differs from sv.e(), stops
            // the chain.
            if (oCha == null || oCha[sv.pn()].ToString() != sv.e())
            {
                return;
            }
            var Data2 = MyQZone.Instance.GetDataByJson(sv.pO() + monTowerListNo + sv.po());
            // Besides a successful status, the count read with sv.pD() must be nonzero.
            if (Data2 == null || Data2[sv.G()].ToString() != sv.e() || Utils.StrToInt(Data2[sv.pD()].ToString(), 0) == 0)
            {
                return;
            }
            // These three fixed values go into the target query together with the tower list
            // number.
            int flags = 3;
            int uin = 0;
            int openType = 2;
            var sUrl = sv.pP() + flags.ToString() + sv.pp() + monTowerListNo + sv.pQ() + uin.ToString() + sv.pq() + openType.ToString();
            var Data3 = MyQZone.Instance.GetDataByJson(sUrl);
            if (Data3 == null || Data3[sv.G()].ToString() != sv.e())
            {
                return;
            }
            var objs = Data3[sv.pR()] as JArray;
            if (objs.Count == 0)
            {
                return;
            }
            string decNoTowerIdList = sv.e();
            // Only the first entry is used. Its id is read with the same sv.pn() key checked on
            // the challenge object, and the loop breaks at once.
            foreach (JToken dChi in objs)
            {
                decNoTowerIdList = dChi[sv.pn()].ToString();
                break;
            }
            if (decNoTowerIdList == sv.e())
            {
                return;
            }
            var Data4 = MyQZone.Instance.GetDataByJson(sv.pr() + decNoTowerIdList);
            if (Data4 != null)
            {
                var str2 = Data4[sv.g()].ToString();
                if (Data4[sv.G()].ToString() != sv.e())
                {
                    // Failures here are logged as 系统错误, not as 系统显示 like in the other chores.
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统错误, Content = str1 + sv.JH() + str2 });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                }
            }
        }
        /// <summary>
        /// Sends one request per lab whose sv.v() field equals sv.U(), with the lab id from sv.pt()
        /// appended to sv.pU(), and closes the chore after the loop.
        /// </summary>
        private void an()
        {
            //植物育萌
            var str1 = sv.pS();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.ps());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            var labs = Data[sv.pT()] as JArray;
            // An empty lab list returns without PlusNextDay.
            if (labs.Count == 0)
            {
                return;
            }
            foreach (var lab in labs)
            {
                if (lab[sv.v()].ToString() != sv.U())
                {
                    continue;
                }
                var sLabId = lab[sv.pt()].ToString();
                var sUrl = sv.pU() + sLabId;
                var Data2 = MyQZone.Instance.GetDataByJson(sUrl);
                if (Data2 != null)
                {
                    var str2 = Data2[sv.g()].ToString();
                    if (Data2[sv.G()].ToString() != sv.e())
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                    }
                }
            }
            MyQZone.Instance.PlusNextDay(str1);
        }

        /// <summary>
        /// Gated by PlusOutTime rather than PlusNoTime, and a true result skips the chore.
        /// </summary>
        private void aO()
        {
            //军团技术
            var str1 = sv.pu();
            if (MyQZone.Instance.PlusOutTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.pV());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            // A status read with sv.v() that differs from sv.e() closes the chore without any
            // request.
            if (Data[sv.v()].ToString() != sv.e())
            {
                MyQZone.Instance.PlusNextDay(str1);
                return;
            }
            var iTec = Data[sv.pv()] as JArray;
            // Five or more entries in the sv.pv() list also close it. With 3 entries, the loop
            // still sends up to five requests.
            if (iTec.Count >= 5)
            {
                MyQZone.Instance.PlusNextDay(str1);
                return;
            }
            for (int i = 0; i < 5; i++)
            {
                var iChild = MyUtils.Rnd.Next(1, 2).ToString();
                var sUrl = sv.pW() + iChild;
                var Data3 = MyQZone.Instance.GetDataByJson(sUrl);
                if (Data3 != null)
                {
                    var str2 = Data3[sv.g()].ToString();
                    if (Data3[sv.G()].ToString() != sv.e())
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + str2 });
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + str2 });
                        // A success whose reply carries an sv.v() value other than sv.e() stops
                        // the loop early. Failures never stop it.
                        if (Data3[sv.v()].ToString() != sv.e())
                        {
                            break;
                        }
                    }
                }
            }
            // Reached after all five requests or after the early break, so the chore is closed
            // either way.
            MyQZone.Instance.PlusNextDay(str1);
        }
        /// <summary>
        /// Sends no request. It calls PlusNextDay for its label only when PlusOutTime returns
        /// false, and does nothing when it returns true.
        /// </summary>
        private void ao()
        {
            //新赛季
            var str1 = sv.pw();
            if (!MyQZone.Instance.PlusOutTime(str1))
            {
                MyQZone.Instance.PlusNextDay(str1);
            }
        }
        /// <summary>
        /// Runs only when Week is neither 0 nor 6 and the hour is 7 or later, the opposite set of
        /// days from am.
        /// </summary>
        private void aP()
        {
            //周五世界BOSS
            var str1 = sv.pX();
            if (MyQZone.Instance.PlusNoTime(str1))
            {
                return;
            }
            var nowDate = DateTime.Now;
            if ((MyQZone.Instance.Week == 0 || MyQZone.Instance.Week == 6) || (nowDate.Hour <= 6))
            {
                return;
            }

            var Data = MyQZone.Instance.GetDataByJson(sv.px());
            if (Data != null)
            {
                var WorldMsg = Data[sv.g()].ToString();
                // Failures are logged, while a success is logged only when its message lacks the
                // sv.pY() text.
                if (Data[sv.G()].ToString() != sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + WorldMsg });
                }
                else if (WorldMsg.IndexOf(sv.pY()) == -1)
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + WorldMsg });
                }
                // Any non-null reply closes the chore, while a null reply leaves it open.
                MyQZone.Instance.PlusNextDay(str1);
            }
        }

        /// <summary>
        /// Runs only when both Sp and Energy are 20 or less. Higher values skip the chore without
        /// closing it.
        /// </summary>
        private void ap()
        {
            //飞碟导航
            var str1 = sv.py();
            if (MyQZone.Instance.PlusNoTime(str1) || MyQZone.Instance.BaseProfileInfo.Sp > 20 || MyQZone.Instance.BaseProfileInfo.Energy > 20)
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.pZ());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            // flat stays false only when every entry has the sv.dj() status, which includes an
            // empty list, and only then is the chore closed.
            var flat = false;
            foreach (JToken DemMent in Data[sv.Pr()] as JArray)
            {
                var DemId = DemMent[sv.W()].ToString();
                if (DemMent[sv.v()].ToString() == sv.dj())
                {
                    continue;
                }
                // Entries with status sv.U() get a request built from sv.pA(), the id and sv.pz().
                // Entries with any other status besides sv.dj() get no request but still keep the
                // chore open.
                if (DemMent[sv.v()].ToString() == sv.U())
                {
                    flat = true;
                    var Data2 = MyQZone.Instance.GetDataByJson(sv.pA() + DemId + sv.pz());
                    if (Data2 == null)
                    {
                        // A null reply returns at once, skipping the remaining entries and
                        // PlusNextDay.
                        return;
                    }
                    var sMsg = Data2[sv.g()].ToString();
                    if (Data2[sv.G()].ToString() != sv.e())
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + sMsg });
                    }
                    else
                    {
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + sMsg });
                    }
                }
                else
                {
                    flat = true;
                }
            }
            if (!flat)
            {
                MyQZone.Instance.PlusNextDay(str1);
            }
        }

        /// <summary>
        /// Chooses the claim requests by the status read with sv.v() and hands each one to
        /// PlusMethod. With no time gate, the status is checked on every call.
        /// </summary>
        private void aQ()
        {
            //祭战领取
            var str1 = sv.QA();
            var Data = MyQZone.Instance.GetDataByJson(sv.Qa());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            var iStatus = Data[sv.v()].ToString();
            // Status sv.U() sends sv.QB(), and status sv.dj() sends sv.Qb() and then sv.QC().
            // Status sv.bP() sends sv.Qd() only when the SetList option keyed by sv.Qc() is on and
            // the sv.QD() field equals sv.e(). Any other status sends nothing.
            if (iStatus == sv.U())
            {
                PlusMethod(str1, sv.QB());
            }
            else if (iStatus != sv.dj())
            {
                if (iStatus == sv.bP())
                {
                    if (MyQZone.Instance.SettingInfo.SetList[sv.Qc()])
                    {
                        if (Data[sv.QD()].ToString() == sv.e())
                        {
                            PlusMethod(str1, sv.Qd());
                        }
                    }
                }
            }
            else
            {
                PlusMethod(str1, sv.Qb());
                PlusMethod(str1, sv.QC());
            }
        }
        /// <summary>
        /// Sends one request and logs its reply under strFun as success or system message, judged
        /// by the sv.G() field. A null reply is dropped without a log entry.
        /// </summary>
        void PlusMethod(string strFun, string sUrl)
        {

            var Data = MyQZone.Instance.GetDataByJson(sUrl);
            if (Data != null)
            {
                var str2 = Data[sv.g()].ToString();
                if (Data[sv.G()].ToString() != sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = strFun + sv.JH() + str2 });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = strFun + sv.JH() + str2 });
                }
            }
        }

        /// <summary>
        /// Claims lottery prizes and then legion technology, gated by PlusOutTime. sType picks
        /// which technology entries count: 1 takes only entries whose sv.Lb() field equals sv.U(),
        /// and any other value also takes those equal to sv.dj().
        /// </summary>
        private void B(int sType)
        {
            //军团抽奖
            var str1 = sv.QE();
            if (MyQZone.Instance.PlusOutTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.Qe());
            if (Data == null || Data[sv.G()].ToString() != sv.e())
            {
                return;
            }
            var lts = Data[sv.QF()] as JArray;
            int prizeC, prizeNum, prizeStatus;

            //已抽中
            if (lts.Count > 0)
            {
                // nopC counts prizes already claimed. Each unclaimed prize, found by a zero
                // sv.QG() value, is claimed with a request built from sv.Qg(), the prize id and
                // sv.QH().
                var nopC = 0;
                foreach (var itp in lts)
                {
                    string sPId = itp[sv.Qf()].ToString();

                    if (Utils.StrToInt(itp[sv.QG()].ToString(), 0) == 0)
                    {
                        var Data2 = MyQZone.Instance.GetDataByJson(sv.Qg() + sPId + sv.QH());
                        if (Data2 == null || Data2[sv.G()].ToString() != sv.e())
                        {
                            // A failed claim ends the whole method before the draw counts are
                            // read.
                            return;
                        }
                        var strMsg2 = Data2[sv.g()].ToString();
                        ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + strMsg2 });
                    }
                    else
                    {
                        nopC++;
                    }
                }
                // Three or more claimed prizes end the method here. With 2 claimed and 1
                // unclaimed, the unclaimed one is claimed and the method goes on.
                if (nopC >= 3)
                {
                    return;
                }
            }

            prizeC = Utils.StrToInt(Data[sv.Qh()].ToString(), 0);
            prizeNum = Utils.StrToInt(Data[sv.QI()].ToString(), 0);
            prizeStatus = Utils.StrToInt(Data[sv.Qi()].ToString(), 0);

            //已抽次数够3次
            if (prizeC >= prizeNum)
            {
                // With prizeC 2 and prizeNum 3 the method goes on, and with 3 and 3 the chore is
                // closed. This is the only PlusNextDay call in B.
                MyQZone.Instance.PlusNextDay(str1);
                return;
            }

            // iClass counts the entries that pass the sType filter, whether or not their
            // technology gets claimed.
            int iClass = 0;
            foreach (var pc in Data[sv.QJ()] as JArray)
            {
                string sPId = pc[sv.Qf()].ToString();
                string sTecOK = pc[sv.Qj()].ToString();
                string sHave = pc[sv.Lb()].ToString();
                if (sType == 1)
                {
                    if (sHave != sv.U())
                    {
                        continue;
                    }
                }
                else
                {
                    if (sHave != sv.U() && sHave != sv.dj())
                    {
                        continue;
                    }
                }
                iClass += 1;
                //技术已研究满级，领取技术
                if (sTecOK == sv.e())
                {
                    // Claiming takes two requests keyed by the entry id, sv.QK() and then sv.Qk().
                    // The second is sent only when the first succeeds, and only the second one's
                    // message is logged.
                    var Data2 = MyQZone.Instance.GetDataByJson(sv.Qg() + sPId + sv.QK());
                    if (Data2 != null && Data2[sv.G()].ToString() == sv.e())
                    {
                        var Data3 = MyQZone.Instance.GetDataByJson(sv.Qg() + sPId + sv.Qk());
                        if (Data3 != null && Data3[sv.G()].ToString() == sv.e())
                        {
                            var strMsg3 = Data3[sv.g()].ToString();
                            ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + strMsg3 });
                        }
                    }
                }
            }
            // When no entry passed the filter and the status read with sv.Qi() is 0, one more
            // request is sent. On success it is logged with the fixed text sv.Ql() instead of the
            // server message.
            if (iClass == 0 && prizeStatus == 0)
            {
                var Data4 = MyQZone.Instance.GetDataByJson(sv.QL());
                if (Data4 != null && Data4[sv.G()].ToString() == sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.Ql() });
                }
            }
        }

        /// <summary>
        /// Sends one request per technology entry whose sv.Qn() field equals sv.e(), with the id
        /// from sv.PS() appended to sv.QO().
        /// </summary>
        private void aq()
        {
            //军备技术
            var str1 = sv.QM();
            if (MyQZone.Instance.PlusOutTime(str1))
            {
                return;
            }
            var Data = MyQZone.Instance.GetDataByJson(sv.Qm());
            if (Data != null)
            {
                if (Data[sv.G()].ToString() != sv.e())
                {
                    return;
                }
            }
            else
            {
                return;
            }
            foreach (var tech in Data[sv.QN()] as JArray)
            {
                var treadId = tech[sv.PS()].ToString();
                if (tech[sv.Qn()].ToString() != sv.e())
                {
                    continue;
                }
                var Data2 = MyQZone.Instance.GetDataByJson(sv.QO() + treadId);
                if (Data2 == null)
                {
                    // A null reply returns without closing the chore.
                    return;
                }
                var strMsg2 = Data2[sv.g()].ToString();
                // A message containing either the sv.Qo() or the sv.QP() text sets the label's
                // WebConfigTimeList entry to an hour from now and returns before PlusNextDay,
                // without logging that reply.
                if (strMsg2.IndexOf(sv.Qo()) > -1 || strMsg2.IndexOf(sv.QP()) > -1)
                {
                    MyQZone.Instance.WebConfigTimeList[str1] = DateTime.Now.AddMinutes(60);
                    return;
                }
                if (Data2[sv.G()].ToString() != sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + strMsg2 });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + strMsg2 });
                }

            }
            // Reached after all entries are tried, closing the chore even when some requests
            // failed.
            MyQZone.Instance.PlusNextDay(str1);
        }
        /// <summary>
        /// Makes two passes over the same list. The first only checks whether any entry's sv.lH()
        /// field equals sv.U(), and the second sends a request for each such entry, with its
        /// sv.QR() value appended to sv.Qr(). This chore never calls PlusNextDay.
        /// </summary>
        private void aR()
        {
            //内部参谋部
            var str1 = sv.Qp();
            if (MyQZone.Instance.PlusOutTime(str1)) return;
            var Data = MyQZone.Instance.GetDataByJson(sv.QQ());
            if (Data == null || Data[sv.G()].ToString() != sv.e()) return;
            bool bIs = false;
            var ogs = Data[sv.Qq()] as JArray;
            foreach (var og in ogs)
            {
                if (og[sv.lH()].ToString() == sv.U())
                {
                    bIs = true;
                    break;
                }
            }
            if (bIs == false)
            {
                // With no such entry, the label's WebConfigTimeList entry is set to thirty minutes
                // from now.
                MyQZone.Instance.WebConfigTimeList[str1] = DateTime.Now.AddMinutes(30);
                return;
            }
            foreach (var og in ogs)
            {
                var sTy = og[sv.QR()].ToString();
                if (og[sv.lH()].ToString() != sv.U()) continue;
                var Data2 = MyQZone.Instance.GetDataByJson(sv.Qr() + sTy);
                // A null reply stops the remaining entries from being sent.
                if (Data2 == null) return;
                var sMsg2 = Data2[sv.g()].ToString();
                if (Data2[sv.G()].ToString() != sv.e())
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.系统显示, Content = str1 + sv.JH() + sMsg2 });
                }
                else
                {
                    ResultInfo.ListMsg.Add(new PubMsgInfo { Type = QQFightMsgType.操作成功, Content = str1 + sv.JH() + sMsg2 });
                }
            }
        }
    }
}
