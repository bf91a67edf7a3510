/*
 * Holds the alchemy settings as plain properties, each reading and writing one private field with
 * no checks or side effects. A new instance has every bool false, every int 0 and DanYaoList null
 * until a caller sets them.
 */
namespace QQFightClassLibrary
{
    public class SetAlchemyInfo
    {
        /// <summary>
        /// A single string; its format is not parsed or checked here.
        /// </summary>
        string danYaoList;
        /// <summary>
        /// Stored as given; no range is enforced here.
        /// </summary>
        int touExpValue;
        bool touWanMeiCheck;
        bool touChanLiangCheck;
        bool touExpCheck;
        bool touFriendLevelCheck;
        /// <summary>
        /// TouFriendLevelS and TouFriendLevelE are stored on their own; nothing here keeps one
        /// below or equal to the other.
        /// </summary>
        int touFriendLevelS;
        int touFriendLevelE;
        bool touIsClean;
        /// <summary>
        /// Two separate ints with no link between them; setting one does not affect the other.
        /// </summary>
        int tiLiShouXuan;
        int tiLiBeiXuan;

        /// <summary>
        /// These three flags are independent of the flags above; any mix of true and false can be
        /// stored.
        /// </summary>
        bool touOnlyBestCheck;
        bool touHaoYouCheck;
        bool touBangYouCheck;

        /// <summary>
        /// Returns exactly what was last assigned, null included.
        /// </summary>
        public string DanYaoList
        {
            get
            {
                return danYaoList;
            }

            set
            {
                danYaoList = value;
            }
        }

        public int TouExpValue
        {
            get
            {
                return touExpValue;
            }

            set
            {
                touExpValue = value;
            }
        }

        public bool TouWanMeiCheck
        {
            get
            {
                return touWanMeiCheck;
            }

            set
            {
                touWanMeiCheck = value;
            }
        }

        public bool TouChanLiangCheck
        {
            get
            {
                return touChanLiangCheck;
            }

            set
            {
                touChanLiangCheck = value;
            }
        }

        public bool TouExpCheck
        {
            get
            {
                return touExpCheck;
            }

            set
            {
                touExpCheck = value;
            }
        }

        public bool TouFriendLevelCheck
        {
            get
            {
                return touFriendLevelCheck;
            }

            set
            {
                touFriendLevelCheck = value;
            }
        }

        /// <summary>
        /// Any int is accepted, negatives included.
        /// </summary>
        public int TouFriendLevelS
        {
            get
            {
                return touFriendLevelS;
            }

            set
            {
                touFriendLevelS = value;
            }
        }

        public int TouFriendLevelE
        {
            get
            {
                return touFriendLevelE;
            }

            set
            {
                touFriendLevelE = value;
            }
        }

        public bool TouIsClean
        {
            get
            {
                return touIsClean;
            }

            set
            {
                touIsClean = value;
            }
        }

        public int TiLiShouXuan
        {
            get
            {
                return tiLiShouXuan;
            }

            set
            {
                tiLiShouXuan = value;
            }
        }

        public int TiLiBeiXuan
        {
            get
            {
                return tiLiBeiXuan;
            }

            set
            {
                tiLiBeiXuan = value;
            }
        }

        /// <summary>
        /// Setting this flag does not clear or change any other flag.
        /// </summary>
        public bool TouOnlyBestCheck
        {
            get
            {
                return touOnlyBestCheck;
            }

            set
            {
                touOnlyBestCheck = value;
            }
        }

        public bool TouHaoYouCheck
        {
            get
            {
                return touHaoYouCheck;
            }

            set
            {
                touHaoYouCheck = value;
            }
        }

        /// <summary>
        /// Like every property here, it only reads and writes its field.
        /// </summary>
        public bool TouBangYouCheck
        {
            get
            {
                return touBangYouCheck;
            }

            set
            {
                touBangYouCheck = value;
            }
        }
    }
}
