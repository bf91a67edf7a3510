/*
 * Event data for the outcome of a duel: the account in Uin, the character name, the result text
 * and the duel type. All four are strings, so the result and the type are free text rather than
 * enum values, and nothing checks them. With no constructor, every field starts null, so any
 * property the raiser leaves unset reaches handlers as null.
 */
using System;

namespace QQFightClassLibrary
{
	/// <summary>
	/// 类型的说明
	/// </summary>
	public class QQFightPkMsgEventArgs: System.EventArgs
	{
		#region 账号
        /// <summary>
        /// 账号
        /// </summary>
        private string _Uin;
      
        /// <summary>
        /// 获取账号
        /// </summary>
        public string Uin
        {
            get
            {
                return _Uin;
            }
            set
            {
                _Uin = value;
            }
        }
        #endregion

        #region 人物姓名
        /// <summary>
        /// 人物姓名
        /// </summary>
        private string _Name;
       
        /// <summary>
        /// 获取人物姓名
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        #endregion

        #region 战斗结果
        /// <summary>
        /// 战斗结果
        /// </summary>
        private string _Result;
       
        /// <summary>
        /// 获取战斗结果
        /// </summary>
        public string Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
            }
        }
        #endregion

        #region 切磋类型
        /// <summary>
        /// 切磋类型
        /// </summary>
        private string _MsgType;
       
        /// <summary>
        /// 获取切磋类型
        /// </summary>
        public string MsgType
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
	}
}
