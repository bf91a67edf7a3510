/*
 * Holds the manor options as plain auto-properties: goods and level switches, and the numbers
 * that pick a manor and a target.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【领地信息】
    /// </summary>
    public class SetManorInfo
    {
        public bool Goods3016 { set; get; }
        public bool Goods3017 { set; get; }
        public bool Goods3018 { set; get; }
        public bool Goods3004 { set; get; }
        public bool ZengYaoCheck { set; get; }
        public bool SettingLevel1 { set; get; }
        public bool SettingLevel2 { set; get; }
        public bool SettingLevel3 { set; get; }
        public bool SettingLevel4 { set; get; }
        public int SettingType { set; get; }
        public int SettingOwnerLevel { set; get; }
        public int ExpValue { set; get; }
        public int CombatValue { set; get; }
        public bool SettingAutoExp { set; get; }
        public bool SettingAutoQiang { set; get; }
        public bool SettingIsTip { set; get; }
        public bool XiaoHaoCheck { set; get; }
        public int XiaoHaoNeedNum { set; get; }
    }
}
