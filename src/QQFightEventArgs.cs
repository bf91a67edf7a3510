/*
 * Event data carrying one string, one int and one bool, each a plain property over a private
 * field. No constructor is declared, so a new instance has a null StrValue, an IntValue of 0 and a
 * BoolValue of false until they are set. The code that raises an event decides which of the three
 * it fills in.
 */
using System;

namespace QQFightClassLibrary
{
	/// <summary>
	/// 类型的说明
	/// </summary>
	public class QQFightEventArgs: System.EventArgs
	{
		/// <summary>
        /// 字符串参数
        /// </summary>
        private string _StrValue;

        /// <summary>
        /// 整形参数
        /// </summary>
        private int _IntValue;

        /// <summary>
        /// 布尔类型参数
        /// </summary>
        private bool _BoolValue;

        
        /// <summary>
        /// 获取或设置字符串参数
        /// </summary>
        public string StrValue
        {
            get
            {
                return _StrValue;
            }
            set
            {
                _StrValue = value;
            }
        }
         /// <summary>
        /// 获取或设置整形参数
        /// </summary>
        public int IntValue
        {
            get
            {
                return _IntValue;
            }
            set
            {
                _IntValue = value;
            }
        }
         /// <summary>
        /// 获取或设置布尔类型参数
        /// </summary>
        public bool BoolValue
        {
            get
            {
                return _BoolValue;
            }
            set
            {
                _BoolValue = value;
            }
        }
	}
}
