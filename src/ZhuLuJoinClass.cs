/*
 * Joins an event whose state comes from the shared ZhuLuObj. Dele may first send a code. It then
 * either starts a one-second polling timer in a window around a fixed time when Week is 5, or
 * makes a single attempt. Both paths share ErrCount and NextTime. Success schedules the next day,
 * and the day is also given up after more than 600 failed polls or more than 20 single attempts.
 */
using System;
using Newtonsoft.Json.Linq;
using ss;

namespace QQFightClassLibrary
{
	public class ZhuLuJoinClass : BasePlusClass
	{
		private System.Timers.Timer timer;

		private bool timerBool;

		public ZhuLuJoinClass()
		{
			Title = sv.sP();
		}

		public void Dele()
		{
			JObject zhuLuObj = MyQZone.Instance.SettingInfo.MyPubInfo.ZhuLuObj;
			if (zhuLuObj == null || zhuLuObj[sv.G()].ToString() != sv.e())
			{
				return;
			}
			if (zhuLuObj[sv.sp()].ToString() != sv.e())
			{
				SendZhuLuCode();
			}
			// While NextTime is still ahead, ErrCount is cleared so the next day starts reporting
			// from zero.
			if ((System.DateTime.Now - NextTime).TotalSeconds <= 0.0)
			{
				ErrCount = 0L;
				return;
			}
			DateTime dateTime = Convert.ToDateTime(sv.sQ());
			// totalSeconds is how far now is past the sv.sQ() time. Polling starts from two
			// minutes before until ten minutes after it: -60 starts the timer, 700 does not.
			double totalSeconds = (System.DateTime.Now - dateTime).TotalSeconds;
			if (MyQZone.Instance.Week == 5 && totalSeconds > -120.0 && totalSeconds < 600.0)
			{
				ZhuLu_TimerStart();
			}
			else if (!(zhuLuObj[sv.sq()].ToString() != sv.e()) && zhuLuObj[sv.sR()].ToString() != sv.e())
			{
				ZhuLuOpen();
			}
		}

		private void SendZhuLuCode()
		{
			string requestUrl = sv.sr();
			JObject dataByJson = MyQZone.Instance.GetDataByJson(requestUrl);
			if (dataByJson != null)
			{
				string content = dataByJson[sv.g()].ToString();
				if (dataByJson[sv.G()].ToString() == sv.e())
				{
					AddMessage(QQFightMsgType.操作成功, content);
				}
			}
		}

		private void ZhuLu_TimerStart()
		{
			int num = 1000;
			if (timer == null)
			{
				timer = new System.Timers.Timer();
				timer.Interval = num;
				timer.Enabled = true;
				timer.Elapsed += timer_Tick;
			}
		}

		public void JianKongStop()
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
			// Skips a tick while the previous one-second poll is still running.
			if (!timerBool)
			{
				timerBool = true;
				ZhuLu_UpdateNewInfo();
				timerBool = false;
			}
		}

		private void ZhuLu_UpdateNewInfo()
		{
			string requestUrl = sv.sS();
			JObject dataByJson = MyQZone.Instance.GetDataByJson(requestUrl);
			if (dataByJson == null)
			{
				return;
			}
			string content = dataByJson[sv.g()].ToString();
			if (dataByJson[sv.G()].ToString() == sv.e())
			{
				AddMessage(QQFightMsgType.操作成功, content);
				NextTime = MyUtils.GetNextDay();
				JianKongStop();
				ErrCount = 0L;
				return;
			}
			if (ErrCount % 20 == 0L)
			{
				AddMessage(QQFightMsgType.系统错误, content);
			}
			// Polling stops for the day once ErrCount passes 600; until then every 20th failure is
			// reported.
			if (ErrCount > 600)
			{
				AddMessage(QQFightMsgType.系统错误, sv.Ia());
				NextTime = MyUtils.GetNextDay();
				JianKongStop();
				ErrCount = 0L;
			}
			ErrCount++;
		}

		private void ZhuLuOpen()
		{
			string requestUrl = sv.sS();
			JObject dataByJson = MyQZone.Instance.GetDataByJson(requestUrl);
			if (dataByJson == null)
			{
				return;
			}
			string content = dataByJson[sv.g()].ToString();
			if (dataByJson[sv.G()].ToString() == sv.e())
			{
				AddMessage(QQFightMsgType.操作成功, content);
				NextTime = MyUtils.GetNextDay();
				JianKongStop();
				ErrCount = 0L;
				return;
			}
			// The single path reports every 5th failure and gives up for the day after more than
			// 20.
			if (ErrCount % 5 == 0L)
			{
				AddMessage(QQFightMsgType.系统错误, content);
			}
			if (ErrCount > 20)
			{
				AddMessage(QQFightMsgType.系统错误, sv.Ib() + ErrCount + sv.IC());
				NextTime = MyUtils.GetNextDay();
				ErrCount = 0L;
			}
			ErrCount++;
		}
	}
}
