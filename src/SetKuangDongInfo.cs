/*
 * Holds the faction dungeon options as plain auto-properties.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【矿洞信息】
    /// </summary>
    public class SetKuangDongInfo
    {
        public int Max { set; get; }
        public bool IsFuHuo { set; get; }
        public bool IsJiangLi { set; get; }
        public bool HpModeCheck { set; get; }
        public bool JsModeCheck { set; get; }
        public int MinHp { set; get; }
    }
}
