/*
 * Holds tower-climbing options as plain auto-properties with no logic of their own: the booleans
 * switch single alerts and behaviours on or off, and the integers hold counts, thresholds and
 * layer limits.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【爬塔信息】
    /// </summary>
    public class SetTowerInfo
    {
        public bool TowerIsFuHuo { set; get; }//关闭AWS复活以后挂机
        public bool TowerStatus3016 { set; get; }//中的气泡+2失败提示
        public bool TowerStatus3017 { set; get; }//0人品升级失败提示
        public bool TowerStatus3018 { set; get; }//0人品进度
        public bool TowerStatus3004 { set; get; }//背包已达上限
        public bool TowerZengYao { set; get; }//找不到升级保护怪物增幅药
        public bool TowerZengYaoHou { set; get; }//升级第层结束增幅药
        public int TowerShuLe { set; get; }//人品改变数量
        public int TowerChaoGuoShuXing { set; get; }//人品超过什么的时候关闭升级
        public int TowerCloseShuXing { set; get; }//停止人品升级保护
        /// <summary>
        /// Nothing here ties TowerStopLayer to TowerMaxLayer or checks their ranges, so the reader
        /// of these values must handle any ordering between them.
        /// </summary>
        public int TowerStopLayer { set; get; }//停止升级第多少层
        public int TowerMaxLayer { set; get; }//最大爬塔层数
        public bool TowerShare { set; get; }//显示上轮转增信息
    }
}
