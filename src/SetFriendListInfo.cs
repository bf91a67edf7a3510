/*
 * Holds the friend list filter settings as plain properties, each reading and writing one private
 * field with no checks or side effects. A new instance has every int 0, every bool false and
 * SkillStr null. Several settings come as a check flag and a value, and the value is stored
 * whether or not its flag is set.
 */
namespace QQFightClassLibrary
{
   public class SetFriendListInfo
    {
        /// <summary>
        /// Any int is accepted; nothing here ties it to LiLianS or LiLianE.
        /// </summary>
        int liLianBase;
        /// <summary>
        /// Two fields declared together but set independently; nothing keeps LiLianS at or below
        /// LiLianE.
        /// </summary>
        int liLianS, liLianE;
        /// <summary>
        /// Stored as given, with no upper or lower limit.
        /// </summary>
        int showLineValue;

        /// <summary>
        /// CombatCheck and CombatValue are separate properties; CombatValue keeps its value even
        /// when CombatCheck is false.
        /// </summary>
        bool combatCheck;
        int combatValue;
        /// <summary>
        /// Same flag and value pairing as combat: ZoneLevelValue is kept regardless of ZoneCheck.
        /// </summary>
        bool zoneCheck;
        int zoneLevelValue;
        bool shiTuCheck;
        /// <summary>
        /// Four flags declared on one line, each with its own property; setting one never changes
        /// another.
        /// </summary>
        bool reCheck, nuCheck, moShengRenCheck, memberCheck;
        /// <summary>
        /// Four more independent flags; the 7 and 6 in their names are used as they stand.
        /// </summary>
        bool use7Check, use6Check, status7Check, status6Check;
        /// <summary>
        /// WuShiNuValue is kept whatever WuShiNuCheck holds.
        /// </summary>
        bool wuShiNuCheck;
        int wuShiNuValue;
        /// <summary>
        /// These two flags are stored separately; neither clears the other or SkillStr.
        /// </summary>
        bool isCleanCombat;
        bool isCleanSkill;
        /// <summary>
        /// Null until assigned; no format is enforced here.
        /// </summary>
        string skillStr;

        //新增体力，活力等
        bool tiLiZhenCheck, tiLiDaCheck, tiLiZhongCheck, tiLiXiaoCheck;
        /// <summary>
        /// Two independent flags, each with its own property.
        /// </summary>
        bool huoLiCheck, xiaoHuoLiCheck;
        bool gongXianDuCheck;
        bool zhanDouZhengXuCheck;

        /// <summary>
        /// Returns the stored value, 0 if never set.
        /// </summary>
        public int LiLianBase
        {
            get
            {
                return liLianBase;
            }

            set
            {
                liLianBase = value;
            }
        }

        /// <summary>
        /// Accepts any int, including a value above LiLianE.
        /// </summary>
        public int LiLianS
        {
            get
            {
                return liLianS;
            }

            set
            {
                liLianS = value;
            }
        }

        public int LiLianE
        {
            get
            {
                return liLianE;
            }

            set
            {
                liLianE = value;
            }
        }

        public int ShowLineValue
        {
            get
            {
                return showLineValue;
            }

            set
            {
                showLineValue = value;
            }
        }

        public bool CombatCheck
        {
            get
            {
                return combatCheck;
            }

            set
            {
                combatCheck = value;
            }
        }

        /// <summary>
        /// Any int is stored, negatives included.
        /// </summary>
        public int CombatValue
        {
            get
            {
                return combatValue;
            }

            set
            {
                combatValue = value;
            }
        }

        public bool ZoneCheck
        {
            get
            {
                return zoneCheck;
            }

            set
            {
                zoneCheck = value;
            }
        }

        public int ZoneLevelValue
        {
            get
            {
                return zoneLevelValue;
            }

            set
            {
                zoneLevelValue = value;
            }
        }

        public bool ShiTuCheck
        {
            get
            {
                return shiTuCheck;
            }

            set
            {
                shiTuCheck = value;
            }
        }

        public bool ReCheck
        {
            get
            {
                return reCheck;
            }

            set
            {
                reCheck = value;
            }
        }

        public bool NuCheck
        {
            get
            {
                return nuCheck;
            }

            set
            {
                nuCheck = value;
            }
        }

        public bool MoShengRenCheck
        {
            get
            {
                return moShengRenCheck;
            }

            set
            {
                moShengRenCheck = value;
            }
        }

        public bool MemberCheck
        {
            get
            {
                return memberCheck;
            }

            set
            {
                memberCheck = value;
            }
        }

        public bool Use7Check
        {
            get
            {
                return use7Check;
            }

            set
            {
                use7Check = value;
            }
        }

        public bool Use6Check
        {
            get
            {
                return use6Check;
            }

            set
            {
                use6Check = value;
            }
        }

        public bool Status7Check
        {
            get
            {
                return status7Check;
            }

            set
            {
                status7Check = value;
            }
        }

        public bool Status6Check
        {
            get
            {
                return status6Check;
            }

            set
            {
                status6Check = value;
            }
        }

        public bool WuShiNuCheck
        {
            get
            {
                return wuShiNuCheck;
            }

            set
            {
                wuShiNuCheck = value;
            }
        }

        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public int WuShiNuValue
        {
            get
            {
                return wuShiNuValue;
            }

            set
            {
                wuShiNuValue = value;
            }
        }

        public bool IsCleanCombat
        {
            get
            {
                return isCleanCombat;
            }

            set
            {
                isCleanCombat = value;
            }
        }

        public bool IsCleanSkill
        {
            get
            {
                return isCleanSkill;
            }

            set
            {
                isCleanSkill = value;
            }
        }

        /// <summary>
        /// Returns null if never assigned.
        /// </summary>
        public string SkillStr
        {
            get
            {
                return skillStr;
            }

            set
            {
                skillStr = value;
            }
        }

        /// <summary>
        /// These four flags are independent; any combination, including all true, can be stored.
        /// </summary>
        public bool TiLiZhenCheck
        {
            get
            {
                return tiLiZhenCheck;
            }

            set
            {
                tiLiZhenCheck = value;
            }
        }

        public bool TiLiDaCheck
        {
            get
            {
                return tiLiDaCheck;
            }

            set
            {
                tiLiDaCheck = value;
            }
        }

        public bool TiLiZhongCheck
        {
            get
            {
                return tiLiZhongCheck;
            }

            set
            {
                tiLiZhongCheck = value;
            }
        }

        public bool TiLiXiaoCheck
        {
            get
            {
                return tiLiXiaoCheck;
            }

            set
            {
                tiLiXiaoCheck = value;
            }
        }

        public bool HuoLiCheck
        {
            get
            {
                return huoLiCheck;
            }

            set
            {
                huoLiCheck = value;
            }
        }

        public bool XiaoHuoLiCheck
        {
            get
            {
                return xiaoHuoLiCheck;
            }

            set
            {
                xiaoHuoLiCheck = value;
            }
        }

        public bool GongXianDuCheck
        {
            get
            {
                return gongXianDuCheck;
            }

            set
            {
                gongXianDuCheck = value;
            }
        }

        /// <summary>
        /// Like every property here, it only reads and writes its field.
        /// </summary>
        public bool ZhanDouZhengXuCheck
        {
            get
            {
                return zhanDouZhengXuCheck;
            }

            set
            {
                zhanDouZhengXuCheck = value;
            }
        }
    }
}
