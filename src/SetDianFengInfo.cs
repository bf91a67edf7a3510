/*
 * Holds the peak battle settings as plain properties, each reading and writing one private field
 * with no checks. A new instance has Pai set to 0 and every flag false.
 */
namespace QQFightClassLibrary
{
    public class SetDianFengInfo
    {
        /// <summary>
        /// Any int is accepted; nothing here limits its range.
        /// </summary>
        int pai ;
        //是否还魂（还魂草）
        bool fuHuoCheck;
        //疗毒雪莲（解毒）
        bool use3016;
        //重生雪莲（无论什么状态均可复活）
        bool use3017;
        //净化雪莲（解除封印）
        bool use3018;
        //还魂铃（对死亡好友使用，解封，取消累积次数）
       bool use3004 ;
        //启用计划单（相当于计划表）
        bool zengYaoCheck ;

        /// <summary>
        /// Returns the last stored value, 0 if never set.
        /// </summary>
        public int Pai
        {
            get
            {
                return pai;
            }

            set
            {
                pai = value;
            }
        }

        public bool FuHuoCheck
        {
            get
            {
                return fuHuoCheck;
            }

            set
            {
                fuHuoCheck = value;
            }
        }

        /// <summary>
        /// Each Use flag is independent; any combination can be stored.
        /// </summary>
        public bool Use3016
        {
            get
            {
                return use3016;
            }

            set
            {
                use3016 = value;
            }
        }

        public bool Use3017
        {
            get
            {
                return use3017;
            }

            set
            {
                use3017 = value;
            }
        }

        public bool Use3018
        {
            get
            {
                return use3018;
            }

            set
            {
                use3018 = value;
            }
        }

        /// <summary>
        /// Like the other Use flags, it only stores a bool.
        /// </summary>
        public bool Use3004
        {
            get
            {
                return use3004 ;
            }

            set
            {
                use3004  = value;
            }
        }

        /// <summary>
        /// Stored on its own; setting it does not change the other flags.
        /// </summary>
        public bool ZengYaoCheck
        {
            get
            {
                return zengYaoCheck ;
            }

            set
            {
                zengYaoCheck  = value;
            }
        }
    }
}
