/*
 * Joins an event at most once per NextTime period. Getdata gates on settings, weekday, NextTime
 * and start hour. WarPrice then picks an id from the level's list and joins either by fetching a
 * mobile page or by a data request followed by WarData. Success moves NextTime to the next day and
 * clears ErrCount. Failures are counted, and only every 20th is reported.
 */
using System;
using System.Xml;
using ss;

namespace QQFightClassLibrary
{
	public class WuLinJoinClass : BasePlusClass
	{
		public void Dele()
		{
			Dele(Getdata);
		}

		private void Getdata()
		{
			MsgInfo = new PubMsgInfo();
			// All must hold: Peroid not above 0, a level set, the current Week found in WeekList,
			// and NextTime already passed.
			if (MyQZone.Instance.BaseProfileInfo.Peroid <= 0 && !(MyQZone.Instance.SettingInfo.MyWuLinJoinInfo.InfoLevel == sv.E()) && !((sv.BQ() + MyQZone.Instance.SettingInfo.MyWuLinJoinInfo.WeekList + sv.BQ()).IndexOf(sv.BQ() + MyQZone.Instance.Week + sv.BQ()) == -1) && !((System.DateTime.Now - NextTime).TotalMinutes <= 0.0))
			{
				int hour = System.DateTime.Now.Hour;
				if (hour >= MyQZone.Instance.SettingInfo.MyWuLinJoinInfo.InfoHour)
				{
					WarPrice();
				}
			}
		}

		private void WarPrice()
		{
			int num = Utils.StrToInt(MyQZone.Instance.SettingInfo.MyWuLinJoinInfo.InfoLevel, 0);
			if (num != 0)
			{
				XmlDocument data = MyQZone.Instance.GetData(sv.sG() + num);
				if (!(MyUtils.GetNodeValue(data, sv.G()) != sv.e()))
				{
					string text = sv.e();
					XmlNodeList xmlNodeList = data.SelectNodes(sv.iw());
					int num2 = 0;
					// Only the third node (index 2) supplies the id; with fewer than three nodes
					// text keeps the sv.e() value.
					foreach (XmlElement item in xmlNodeList)
					{
						if (num2 == 2)
						{
							text = item.SelectSingleNode(sv.W()).InnerText;
						}
						num2++;
					}
					bool flag = false;
					if (MyQZone.Instance.SettingInfo.MyWuLinJoinInfo.InfoIsPhone == sv.U())
					{
						string requestUri = sv.sg();
						string wapHtml = MyQZone.Instance.GetWapHtml(requestUri, MyQZone.Instance.QZoneCookie);
						if (wapHtml.IndexOf(sv.sH()) > -1)
						{
							flag = true;
							MsgInfo.Type = QQFightMsgType.操作成功;
							MsgInfo.Content = sv.sh();
						}
						else
						{
							// Reports the first failure and then every 20th, at counts 0, 20, 40,
							// while ErrCount grows on every failure.
							if (ErrCount % 20 == 0L)
							{
								string indexOfStr = Utils.GetIndexOfStr(wapHtml, sv.Bk(), sv.sI());
								MsgInfo.Type = QQFightMsgType.系统错误;
								MsgInfo.Content = sv.si() + MyUtils.CleanEmptyStr(Utils.RemoveHtml(indexOfStr));
							}
							ErrCount++;
						}
					}
					else
					{
						XmlDocument data2 = MyQZone.Instance.GetData(sv.sJ() + text);
						if (MyUtils.GetNodeValue(data2, sv.G()) == sv.e())
						{
							// The sv.e() and sv.dj() status values both go on to WarData; any
							// other value counts as a failure.
							flag = WarData(text);
						}
						else if (MyUtils.GetNodeValue(data2, sv.G()) == sv.dj())
						{
							flag = WarData(text);
						}
						else
						{
							if (ErrCount % 20 == 0L)
							{
								MsgInfo.Type = QQFightMsgType.系统错误;
								MsgInfo.Content = sv.sj() + MyUtils.GetNodeValue(data2, sv.g());
							}
							ErrCount++;
						}
					}
					if (flag)
					{
						NextTime = MyUtils.GetNextDay();
						ErrCount = 0L;
					}
				}
			}
		}

		private bool WarData(string WarID)
		{
			XmlDocument data = MyQZone.Instance.GetData(sv.sK() + WarID);
			if (MyUtils.GetNodeValue(data, sv.G()) == sv.e())
			{
				MsgInfo.Type = QQFightMsgType.操作成功;
				MsgInfo.Content = sv.sj() + MyUtils.GetNodeValue(data, sv.g());
				return true;
			}
			MsgInfo.Type = QQFightMsgType.系统错误;
			MsgInfo.Content = sv.sj() + MyUtils.GetNodeValue(data, sv.g());
			return false;
		}
	}
}
