/*
 * Holds join options for one weekly event entry, with every string property given a starting value
 * and IsKaQu left false.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【无量塔信息】
    /// </summary>
    public class SetWuLinJoinInfo
    {
        public string InfoId { set; get; } = ss.sv.E();
        public int InfoHour { set; get; }
        public string InfoIsPhone { set; get; } = ss.sv.E();
        public string InfoLevel { set; get; }
        public string WeekList { set; get; }
        public bool IsKaQu { set; get; }
        /// <summary>
        /// Property initializers run before this body, so InfoId and InfoIsPhone are already set
        /// when the remaining defaults are assigned here.
        /// </summary>
        public SetWuLinJoinInfo()
        {
            InfoHour = 0;
            InfoLevel = ss.sv.E();
            WeekList = ss.sv.FF();
        }
    }
}
