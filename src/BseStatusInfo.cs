/*
 * The options shared by the four event status objects: each *Check switches one goods or action on,
 * its *Hour holds the stored hour text, the Use* and ZengYaoCheck switches pick the goods used, and
 * Lose and IsNeedUse are run flags that LoadProfileInit clears.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【状态信息】
    /// </summary>
    public class BseStatusInfo
    {
        public bool AutoPkCheck { set; get; }
        public string AutoPkHour { set; get; }
        public bool SiWeiCheck { set; get; }
        public string SiWeiHour { set; get; }
        public bool JinChuangYaoCheck { set; get; }
        public string JinChuangYaoHour { set; get; }
        public bool TuHaoJinCheck { set; get; }
        public string TuHaoJinHour { set; get; }
        public bool Use3016 { set; get; }
        public bool Use3017 { set; get; }
        public bool Use3018 { set; get; }
        public bool Use3004 { set; get; }
        public bool ZengYaoCheck { set; get; }
        public bool DaJcyCheck { set; get; }
        public string DaJcyHour { set; get; }
        public bool JianShangHaiCheck { set; get; }
        public string JianShangHaiHour { set; get; }
        public bool Status30Check { set; get; }
        public string Status30Hour { set; get; }
        public bool Status31Check { set; get; }
        public string Status31Hour { set; get; }
        public bool Status32Check { set; get; }
        public string Status32Hour { set; get; }
        public bool Lose { set; get; }
        public bool IsNeedUse { set; get; }

        public BseStatusInfo()
        {
            AutoPkHour = ss.sv.E();
            SiWeiHour = ss.sv.E();
            JinChuangYaoHour = ss.sv.E();
            TuHaoJinHour = ss.sv.E();
            DaJcyHour = ss.sv.E();
            JianShangHaiHour = ss.sv.E();
            Status30Hour = ss.sv.E();
            Status31Hour = ss.sv.E();
            Status32Hour = ss.sv.E();
        }
    }
}
