/*
 * Watches for a match to join. Getdata reads the current event id into _AktStr and, if a second
 * lookup passes, starts a 15-second timer. Each tick tries six match-list queries in a fixed order
 * and takes the first id found. It then posts one request with that id, reports the reply and
 * stops the timer. _AktStr is shared between the lookup and every query.
 */
using Newtonsoft.Json.Linq;
using ss;

namespace QQFightClassLibrary
{
	public class WenDingQiangClass : BasePlusClass
	{
		private bool timerBool;

		private System.Timers.Timer timer;

		private string _AktStr = sv.e();

		public WenDingQiangClass()
		{
			Title = sv.sc();
		}

		public void Dele()
		{
			Dele(Getdata);
		}

		private void Getdata()
		{
			JObject dataByJson = MyQZone.Instance.GetDataByJson(sv.pl());
			// A reply is used only when its sv.G() field equals sv.e(); the same test picks the
			// success branch in the later replies.
			if (dataByJson == null || !(dataByJson[sv.G()].ToString() == sv.e()))
			{
				return;
			}
			JObject jObject = dataByJson[sv.pM()] as JObject;
			if (jObject == null)
			{
				return;
			}
			_AktStr = jObject[sv.pm()].ToString();
			if (!(_AktStr == sv.e()))
			{
				JObject jObject2 = jObject[sv.pN()] as JObject;
				if (jObject2 != null && !(jObject2[sv.pn()].ToString() != sv.e()))
				{
					JObject dataByJson2 = MyQZone.Instance.GetDataByJson(sv.pO() + _AktStr + sv.po());
					// The timer starts only if the follow-up reply passes that test and its
					// sv.pD() field converts to a nonzero int.
					if (dataByJson2 != null && !(dataByJson2[sv.G()].ToString() != sv.e()) && Utils.StrToInt(dataByJson2[sv.pD()].ToString(), 0) != 0)
					{
						SaiShi_TimerStart();
					}
				}
			}
		}

		private void SaiShi_TimerStart()
		{
			if (timer == null)
			{
				timer = new System.Timers.Timer();
				timer.Interval = 15000.0;
				timer.Enabled = true;
				timer.Elapsed += timer_Tick;
			}
		}

		private void SaiShi_TimerStop()
		{
			if (timer != null)
			{
				timer.Enabled = false;
				timer.Dispose();
				timer = null;
			}
		}

		private void timer_Tick(object sender, System.Timers.ElapsedEventArgs e)
		{
			// timerBool makes a tick return at once while the previous tick's requests are still
			// running, since Elapsed fires every 15 seconds regardless.
			if (!timerBool)
			{
				timerBool = true;
				SaiShi_UpdateNewInfo();
				timerBool = false;
			}
		}

		private void SaiShi_UpdateNewInfo()
		{
			// Mode 1 is tried before mode 2, each with last argument 2, then 1, then 0. If (1,0,2)
			// and (1,0,1) return sv.e() but (1,0,0) returns an id, mode 2 is never queried.
			string text = MatchGetData(1, 0, 2);
			if (text == sv.e())
			{
				text = MatchGetData(1, 0, 1);
			}
			if (text == sv.e())
			{
				text = MatchGetData(1, 0, 0);
			}
			if (text == sv.e())
			{
				text = MatchGetData(2, 0, 2);
			}
			if (text == sv.e())
			{
				text = MatchGetData(2, 0, 1);
			}
			if (text == sv.e())
			{
				text = MatchGetData(2, 0, 0);
			}
			if (!(text == sv.e()))
			{
				JObject dataByJson = MyQZone.Instance.GetDataByJson(sv.pr() + text);
				if (dataByJson != null)
				{
					string content = dataByJson[sv.g()].ToString();
					if (dataByJson[sv.G()].ToString() != sv.e())
					{
						AddMessage(QQFightMsgType.系统错误, content);
					}
					else
					{
						AddMessage(QQFightMsgType.操作成功, content);
					}
					// Any non-null reply, success or error, stops the timer, so each started watch
					// makes one join attempt.
					SaiShi_TimerStop();
				}
			}
		}

		private string MatchGetData(int smModeID, int MatchID, int MatchOnLine)
		{
			string requestUrl = sv.pP() + smModeID + sv.pp() + _AktStr + sv.pQ() + MatchID + sv.pq() + MatchOnLine;
			JObject dataByJson = MyQZone.Instance.GetDataByJson(requestUrl);
			if (dataByJson == null || dataByJson[sv.G()].ToString() != sv.e())
			{
				return sv.e();
			}
			JArray jArray = dataByJson[sv.pR()] as JArray;
			if (jArray.Count == 0)
			{
				return sv.e();
			}
			string result = sv.e();
			using (System.Collections.Generic.IEnumerator<JToken> enumerator = jArray.GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					JToken current = enumerator.Current;
					result = current[sv.pn()].ToString();
				}
			}
			return result;
		}
	}
}
