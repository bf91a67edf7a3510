/*
 * Joins an event inside weekly windows chosen in settings, at most once per NextTime period. It
 * first requires the ground setting, an InfoId and at least one window. It builds a target from
 * the server's sv.hW() value plus InfoId and joins through a mobile page or a data request.
 * Success, or a reply containing sv.sl(), moves NextTime to the next day.
 */
using System;
using System.Xml;
using ss;

namespace QQFightClassLibrary
{
	public class XiaLvJoinClass : BasePlusClass
	{
		public void Dele()
		{
			Dele(Getdata);
		}

		private void Getdata()
		{
			MsgInfo = new PubMsgInfo();
			if (MyQZone.Instance.SettingInfo.MyPubInfo.XiaLvJoinGround != sv.E() || MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.InfoId == sv.E() || (!MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.Zhou2Check && !MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.Zhou5Check && !MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.ZhouRiCheck))
			{
				return;
			}
			DateTime now = System.DateTime.Now;
			bool flag = false;
			// Each window runs from 13:00 on its first Week value to before 23:00 on its last.
			// Zhou5Check covers Week 2 from 13:00 and Weeks 3 and 4 until 22:59.
			if (MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.Zhou2Check)
			{
				if (MyQZone.Instance.Week == 0 && now.Hour >= 13)
				{
					flag = true;
				}
				else if (MyQZone.Instance.Week == 1 && now.Hour < 23)
				{
					flag = true;
				}
			}
			if (MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.Zhou5Check)
			{
				if (MyQZone.Instance.Week == 2 && now.Hour >= 13)
				{
					flag = true;
				}
				else if ((MyQZone.Instance.Week == 3 || MyQZone.Instance.Week == 4) && now.Hour < 23)
				{
					flag = true;
				}
			}
			if (MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.ZhouRiCheck)
			{
				if (MyQZone.Instance.Week == 5 && now.Hour >= 13)
				{
					flag = true;
				}
				else if (MyQZone.Instance.Week == 6 && now.Hour < 23)
				{
					flag = true;
				}
			}
			// The block runs only when a window matched and NextTime has passed; the
			// non-short-circuit | still evaluates the time test.
			if (!(!flag | ((System.DateTime.Now - NextTime).TotalMinutes <= 0.0)))
			{
				XmlDocument data = MyQZone.Instance.GetData(sv.Rc());
				if (!(MyUtils.GetNodeValue(data, sv.G()) != sv.e()))
				{
					bool flag2 = false;
					string text = MyUtils.GetNodeValue(data, sv.hW()) + MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.InfoId;
					if (MyQZone.Instance.SettingInfo.MyXiaLvJoinInfo.InfoIsPhone == sv.U())
					{
						string requestUri = sv.sk() + text;
						string wapHtml = MyQZone.Instance.GetWapHtml(requestUri, MyQZone.Instance.QZoneCookie);
						if (wapHtml.IndexOf(sv.sL()) > -1)
						{
							flag2 = true;
						}
						else
						{
							if (wapHtml.IndexOf(sv.sl()) > -1)
							{
								// A reply containing sv.sl() stops further tries until the next
								// day, though it is still reported as an error.
								NextTime = MyUtils.GetNextDay();
							}
							// Errors are shown on the first failure and every 20th after it.
							if (ErrCount % 20 == 0L)
							{
								string indexOfStr = Utils.GetIndexOfStr(wapHtml, sv.sM(), sv.sm());
								MsgInfo.Type = QQFightMsgType.系统错误;
								MsgInfo.Content = sv.sN() + MyUtils.CleanEmptyStr(Utils.RemoveHtml(indexOfStr)).Trim();
							}
							ErrCount++;
						}
					}
					else
					{
						XmlDocument data2 = MyQZone.Instance.GetData(sv.sn() + text);
						if (MyUtils.GetNodeValue(data2, sv.G()) == sv.e())
						{
							flag2 = true;
						}
						else
						{
							if (MyUtils.GetNodeValue(data2, sv.g()).IndexOf(sv.sl()) > -1)
							{
								NextTime = MyUtils.GetNextDay();
							}
							if (ErrCount % 20 == 0L)
							{
								MsgInfo.Type = QQFightMsgType.系统错误;
								MsgInfo.Content = sv.sO() + MyUtils.GetNodeValue(data2, sv.g());
							}
							ErrCount++;
						}
					}
					if (flag2)
					{
						NextTime = MyUtils.GetNextDay();
						MsgInfo.Type = QQFightMsgType.操作成功;
						MsgInfo.Content = sv.so();
						ErrCount = 0L;
					}
				}
			}
		}
	}
}
