/*
 * Adds no members to BseStatusInfo and only gives this event's status its own type.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【无量塔状态信息】
    /// </summary>
    public class SetWuLinStatusInfo : BseStatusInfo
    {

        public SetWuLinStatusInfo()
        { }
    };
}
