/*
 * Adds no members to BseStatusInfo and only gives the partner status its own type.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【虾侣状态信息】
    /// </summary>
    public class SetXiaLvStatusInfo : BseStatusInfo
    {

        public SetXiaLvStatusInfo()
        { }
    };
}
