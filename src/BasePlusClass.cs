/*
 * Base class for background tasks. It holds shared state for results, messages, the next run time
 * and an error count, runs a subclass's DelegateMain asynchronously, and raises ShowResult once
 * that delegate returns. AddMessage prefixes Title to a message and raises QQFightMsg. Both events
 * fire on whichever thread calls them, including the pool thread that runs the async callback, so
 * any handler that touches controls must marshal to the UI thread itself.
 */
using System;
using System.Threading;
using DevComponents.DotNetBar;
using System.Runtime.Remoting.Messaging;

namespace QQFightClassLibrary
{
	/// <summary>
	/// Summary description for BasePlusClass.
	/// </summary>
	public class BasePlusClass
	{
		#region 声明

        public delegate void ShowResultEventHandler(object sender, EventArgs e);
        public delegate void QQFightMsgEventHandler(object sender, QQFightMsgEventArgs e);


        public event ShowResultEventHandler ShowResult;
        public event QQFightMsgEventHandler QQFightMsg;

        /// <summary>
        /// This field is only stored and returned; nothing in this class starts or stops the
        /// thread.
        /// </summary>
        private Thread myThread;
		private PubResultInfo resultInfo;
		private PubMsgInfo msgInfo;
		private DateTime nextTime;
        private string title;
        private string msg;
        private long errCount;

		public  Thread MyThread
		{
			get{return myThread;}
			set{myThread=value;}
		}

		/// <summary>
		/// 操作返回信息
		/// </summary>
		public PubResultInfo ResultInfo
		{
			get{return resultInfo;}
			set{resultInfo=value;}
		}
        
		/// <summary>
		/// 消息信息
		/// </summary>
		public PubMsgInfo MsgInfo
		{
			get{return msgInfo;}
			set{msgInfo=value;}
		}

		/// <summary>
		/// 下次处理时间
		/// </summary>
		public DateTime NextTime
		{
			get{return nextTime;}
			set{nextTime=value;}
		}
		/// <summary>
		/// 处理标题
		/// </summary>
		public string Title
		{
			get{return title;}
			set{title=value;}
		}
		/// <summary>
		/// 处理消息
		/// </summary>
		public string Msg
		{
			get{return msg;}
			set{msg=value;}
		}

		/// <summary>
		/// 错误总量
		/// </summary>
		public long ErrCount
		{
			get{return errCount;}
			set{errCount=value;}
		}
        #endregion
        #region 事件

		protected virtual void OnShowResult(EventArgs e)
		{
			// if has OnShowResult main form register's show information event，else do nothing.
            if (ShowResult != null)
            {
                // Handlers receive this instance as sender, so a listener can read ResultInfo,
                // MsgInfo or Title from it.
                ShowResult(this, e);
            }
		}

        protected virtual void OnQQFightMsg(QQFightMsgEventArgs e)
        {
            // if has OnQQFightMsg main form register's message event，else do nothing.
            if (QQFightMsg != null)
            {
                QQFightMsg(this, e);
            }
        }
        #endregion

		#region 构造函数

		public BasePlusClass()
		{
            resultInfo= new PubResultInfo();
			msgInfo=new PubMsgInfo();
			// Convert.ToDateTime parses with the current culture and throws a FormatException if
			// the value from ss.sv.f() cannot be parsed.
			nextTime=Convert.ToDateTime(ss.sv.f());
			title=ss.sv.E();
			msg=ss.sv.E();
		}

		#endregion

		protected void Dele(DelegateMain body)
		{
			// BeginInvoke runs body on a thread-pool thread and returns at once, and
			// CallBackShowResult is called when body finishes.
			body.BeginInvoke(new AsyncCallback( CallBackShowResult),null);
			// Sleep(0) gives up the rest of the current time slice so the queued work can start.
			Thread.Sleep(0);
		}

		protected void CallBackShowResult(System.IAsyncResult ar)
		{
			AsyncResult ar1= (AsyncResult)ar;
			DelegateMain srt = (DelegateMain)ar1.AsyncDelegate;
			// EndInvoke rethrows any exception thrown by body, in which case the OnShowResult call
			// below is skipped.
			srt.EndInvoke(ar);
			OnShowResult(new EventArgs());
		}

        protected void AddMessage(QQFightMsgType msgType,string str)
        {

            // Every message carries the task's Title as a prefix, so listeners can tell which task
            // it came from.
            str = title + str;

            QQFightMsgEventArgs e =new QQFightMsgEventArgs();
            e.MsgType = msgType;
            e.MsgContent = str;

            OnQQFightMsg(e);

        }
	}
}
