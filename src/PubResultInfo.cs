/*
 * Gathers the outcome of an operation: one headline message in MsgInfo, a list of further messages
 * in ListMsg, and a free text flag in FlagStr. The faction dungeon code reads ListMsg from the
 * result of a profile check and forwards each entry to its own log, so the list is the part that
 * consumers loop over. The setters accept any value, null included, with no check.
 */
using System.Collections.Generic;

namespace QQFightClassLibrary
{
    /// <summary>
    /// 返回的结果类
    /// </summary>
    public class PubResultInfo
    {
        #region 消息

        /// <summary>
        /// 提示消息
        /// </summary>
        private PubMsgInfo _MsgInfo;

        /// <summary>
        /// 获取或设置提示消息
        /// </summary>
        public PubMsgInfo MsgInfo
        {
            get
            {
                return _MsgInfo;
            }
            set
            {
                _MsgInfo = value;
            }
        }

        /// <summary>
        /// 提示消息列表
        /// </summary>
        private List<PubMsgInfo> _ListMsg;

        /// <summary>
        /// 获取或设置提示消息列表
        /// </summary>
        public List<PubMsgInfo> ListMsg
        {
            get
            {
                return _ListMsg;
            }
            set
            {
                _ListMsg = value;
            }
        }
        #endregion

        #region 附加标志

        /// <summary>
        /// 附加标志
        /// </summary>
        private string _FlagStr;

        /// <summary>
        /// 获取或设置附加标志
        /// </summary>
        public string FlagStr
        {
            get
            {
                return _FlagStr;
            }
            set
            {
                _FlagStr = value;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        public PubResultInfo()
        {
            // Every member is created here, so a fresh result has an empty list that can be
            // counted or looped over at once, and an empty flag string.
            MsgInfo = new PubMsgInfo();
            ListMsg = new List<PubMsgInfo>();
            FlagStr = "";
        }
        #endregion
    }
}
