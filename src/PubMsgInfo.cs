/*
 * Pairs a QQFightMsgType category with its text, the unit that result objects and log calls pass
 * around. The properties are plain get and set wrappers over private fields and do no checks.
 */
using System;

namespace QQFightClassLibrary
{
    /// <summary>
    /// 消息信息类
    /// </summary>
    public class PubMsgInfo
    {
        #region 消息类型
        /// <summary>
        /// 消息类型
        /// </summary>
        private QQFightMsgType _Type;

        /// <summary>
        /// 获取或设置消息类型
        /// </summary>
        public QQFightMsgType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        #endregion

        #region 消息内容
        /// <summary>
        /// 消息内容
        /// </summary>
        private string _Content;

        /// <summary>
        /// 获取或设置消息内容
        /// </summary>
        public string Content
        {
            get
            {
                return _Content;
            }
            set
            {
                _Content = value;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        public PubMsgInfo()
        {
            // A fresh message is a 系统 message with empty content, so its Content can be used
            // without a null check even if the caller never sets it.
            Type = QQFightMsgType.系统;
            Content = "";
        }
        #endregion

    }
}
