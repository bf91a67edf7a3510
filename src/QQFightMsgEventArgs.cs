/*
 * Event data for one log line: a QQFightMsgType category and its text. Both properties can be set
 * as well as read. With no constructor, MsgContent starts null and MsgType starts at the enum's
 * zero value.
 */
using System;

namespace QQFightClassLibrary
{
	/// <summary>
	/// 类型的说明
	/// </summary>
	public class QQFightMsgEventArgs: System.EventArgs
	{
		#region 消息类型
        /// <summary>
        /// 消息类型
        /// </summary>
        private QQFightMsgType _MsgType;
      
        /// <summary>
        /// 获取消息类型
        /// </summary>
        public QQFightMsgType MsgType
        {
            get
            {
                return _MsgType;
            }
            set
            {
                _MsgType = value;
            }
        }
        #endregion

        #region 消息内容
        /// <summary>
        /// 消息内容
        /// </summary>
        private string _MsgContent;
       
        /// <summary>
        /// 获取消息内容
        /// </summary>
        public string MsgContent
        {
            get
            {
                return _MsgContent;
            }
            set
            {
                _MsgContent = value;
            }
        }
        #endregion
	}
}
