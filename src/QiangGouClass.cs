/*
 * Makes repeated purchase requests around a start time that the user sets. Dele is the public
 * entry point: once NextTime has passed and the clock is within 300 seconds either side of
 * QiangGouTime, it starts a timer that fires every JianKongTime milliseconds. Each tick sends up
 * to five requests and logs the outcome. After the window closes, the tick moves NextTime to the
 * next day and stops the timer. NextTime and ErrCount live in the base class and are shared by all
 * of these steps.
 */
using System;
using System.Threading;
using System.Timers;
using System.Xml;

namespace QQFightClassLibrary
{
    /// <summary>
    /// 抢购
    /// </summary>
    public class QiangGouClass : BasePlusClass
    {
        #region  初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public QiangGouClass()
        {
            Title = "抢购";
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// 监控时间
        /// </summary>
        private int JianKongTime = 200;

        /// <summary>
        /// 抢购定时器
        /// </summary>
        private System.Timers.Timer QQTimerQiangGou;

        /// <summary>
        /// 定时锁
        /// </summary>
        private bool QQTimerQiangGouLock;
        #endregion

        #region 方法

        /// <summary>
        /// 被调用方法
        /// </summary>
        public void Dele()
        {
            // No work is done until NextTime has passed. After a window closes, NextTime is moved
            // to the next day, so this check stops the timer from restarting on the same day.
            if ((DateTime.Now - NextTime).TotalSeconds > 0)
            {
                DateTime TimeBegin = MyQZone.Instance.SettingInfo.MyPubInfo.QiangGouTime;//用户设定的开始时间

                double value = (DateTime.Now - TimeBegin).TotalSeconds;
                // Example: with QiangGouTime at 10:00:00, any call from 09:55:01 to 10:04:59
                // starts the timer, because both bounds are exclusive.
                if (value > -300 && value < 300)
                {
                    DaoJiShi();

                }
            }
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        void DaoJiShi()
        {
            // A timer is created only when none exists, so repeated Dele calls inside the window
            // don't add extra timers.
            if (QQTimerQiangGou == null)
            {


                //计时器
                QQTimerQiangGou = new System.Timers.Timer();
                //定时器事件
                QQTimerQiangGou.Elapsed += new System.Timers.ElapsedEventHandler(timer_DaoJiShiEvent);
                QQTimerQiangGou.Interval = JianKongTime;
                //定时器开关
                QQTimerQiangGou.Enabled = true;
            }
        }

        /// <summary>
        /// 停止倒计时
        /// </summary>
        public void JianKongStop()
        {

            if (QQTimerQiangGou != null)
            {
                //定时器开关
                QQTimerQiangGou.Enabled = false;
                QQTimerQiangGou.Dispose();
                // Clearing the field lets a later DaoJiShi build a fresh timer. When no timer
                // exists, the method does nothing.
                QQTimerQiangGou = null;
            }
        }

        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_DaoJiShiEvent(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on pool threads, and a tick of five network calls
            // can outlast 200 ms. A tick that finds the flag already set therefore returns at
            // once.
            if (QQTimerQiangGouLock)
            {
                return;
            }
            QQTimerQiangGouLock = true;
            for (int i = 0; i < 5; i++)
            {
                // g_tk is the upper-case MD5 from QQPassNew.md5 of the key returned by GetSKey,
                // with a fixed suffix appended.
                string UrlStr = MyUtils.qpzone_url + "mall_v7/goto/sendflower/confirm?gifttype=" + MyQZone.Instance.Uin + "&pid=" +
                    MyQZone.Instance.SettingInfo.MyPubInfo.QiangGouId + "&num=" + MyQZone.Instance.SettingInfo.MyPubInfo.QiangGouType +
                "&objuin=" + MyQZone.Instance.SettingInfo.MyPubInfo.QiangGouNum +
                "&g_tk=" + QQPassNew.md5(MyQZone.Instance.GetSKey(MyQZone.Instance.QZoneCookie, false) + "xjl");

                XmlDocument myXml = MyQZone.Instance.GetData(UrlStr);
                string message = MyUtils.GetNodeValue(myXml, "message");
                // A code node of 0 counts as success. The loop still goes on to the remaining
                // requests of this tick.
                if (MyUtils.GetNodeValue(myXml, "code") == "0")
                {
                    AddMessage(QQFightMsgType.操作成功, message);
                    
                }
                else
                {
                    // Only failures seen while ErrCount is 0, 20, 40 and so on are logged, which
                    // keeps a 200 ms loop from flooding the messages.
                    if (ErrCount % 20 == 0)
                    {
                        AddMessage(QQFightMsgType.系统错误, message);
                    }
                    // This server message ends the attempt: the timer is stopped and the remaining
                    // requests of the tick are skipped. The window check below still runs.
                    if (message.IndexOf("亲，您的专属推广位已不存在") > -1)
                    {
                        //失败了，就关闭监控
                        JianKongStop();
                        break;
                    }
                    ErrCount++;

                }

            }
            // Once more than 300 seconds have passed since the start time, the window is over. The
            // message is logged, NextTime moves to the next day so Dele stays quiet until then,
            // the timer stops and the error count is reset.
            if ((DateTime.Now - MyQZone.Instance.SettingInfo.MyPubInfo.QiangGouTime).TotalSeconds > 300)
            {
                AddMessage(QQFightMsgType.系统错误, "时间到了，购买失败");
                NextTime = MyUtils.GetNextDay();
                JianKongStop();
                ErrCount = 0;
            }
            QQTimerQiangGouLock = false;
            
        }
        #endregion


    }
}
