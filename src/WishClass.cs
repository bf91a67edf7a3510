/*
 * Claims a daily wish reward once NextTime has passed. Status from act 1 yields a flag. One flag
 * value reads act 3 and reports it; the other claims through act 2 and moves NextTime to the next
 * day. When the day count is at least 3, act 6 is requested. Each run collects its messages in a
 * fresh ResultInfo.
 */
using System.Xml;
using ss;

namespace QQFightClassLibrary
{
	public class WishClass : BasePlusClass
	{
		private string _SentFlag;

		private string _Days;

		public string FLag
		{
			get
			{
				return _SentFlag;
			}
			set
			{
				_SentFlag = value;
			}
		}

		public string Days
		{
			get
			{
				return _Days;
			}
			set
			{
				_Days = value;
			}
		}

		public WishClass()
		{
			FLag = sv.ih();
			Days = sv.E();
		}

		public void Dele()
		{
			Dele(Getdata);
		}

		private void Getdata()
		{
			ResultInfo = new PubResultInfo();
			if (!((System.DateTime.Now - NextTime).TotalMinutes <= 0.0))
			{
				XmlDocument dataReadGetWish = GetDataReadGetWish(1);
				if (!(MyUtils.GetNodeValue(dataReadGetWish, sv.G()) != sv.e()))
				{
					FLag = MyUtils.GetNodeValue(dataReadGetWish, sv.sD());
					if (FLag == sv.U())
					{
						XmlDocument dataReadGetWish2 = GetDataReadGetWish(3);
						if (MyUtils.GetNodeValue(dataReadGetWish2, sv.G()) == sv.e())
						{
							PubMsgInfo pubMsgInfo = new PubMsgInfo();
							pubMsgInfo.Type = QQFightMsgType.操作成功;
							pubMsgInfo.Content = sv.sd() + MyUtils.GetNodeValue(dataReadGetWish2, sv.I()) + sv.bR() + MyUtils.GetNodeValue(dataReadGetWish2, sv.Jj());
							ResultInfo.ListMsg.Add(pubMsgInfo);
						}
					}
					else if (FLag == sv.dj())
					{
						XmlDocument dataReadGetWish3 = GetDataReadGetWish(2);
						if (MyUtils.GetNodeValue(dataReadGetWish3, sv.G()) == sv.e())
						{
							PubMsgInfo pubMsgInfo2 = new PubMsgInfo();
							pubMsgInfo2.Type = QQFightMsgType.操作成功;
							pubMsgInfo2.Content = sv.sE() + MyUtils.GetNodeValue(dataReadGetWish3, sv.g());
							ResultInfo.ListMsg.Add(pubMsgInfo2);
							NextTime = MyUtils.GetNextDay();
							// Status is fetched again after the claim so the day count read below
							// reflects it.
							dataReadGetWish = GetDataReadGetWish(1);
						}
					}
					Days = MyUtils.GetNodeValue(dataReadGetWish, sv.se());
					// At 3 or more days the act 6 text is reported without checking that reply's
					// sv.G() value.
					if (Utils.StrToInt(Days, 0) >= 3)
					{
						XmlDocument dataReadGetWish4 = GetDataReadGetWish(6);
						PubMsgInfo item = new PubMsgInfo
						{
							Type = QQFightMsgType.系统正确,
							Content = sv.sF() + MyUtils.GetNodeValue(dataReadGetWish4, sv.g())
						};
						ResultInfo.ListMsg.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Each call appends ActID to the same sv.sf() prefix, so the number alone selects the
		/// request.
		/// </summary>
		private XmlDocument GetDataReadGetWish(int ActID)
		{
			return MyQZone.Instance.GetData(sv.sf() + ActID);
		}
	}
}
