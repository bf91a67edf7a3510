/*
 * Names the kinds of message a task reports; the caller picks how to show each kind.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【消息类型】
    /// </summary>
    public enum QQFightMsgType
    {
        系统,
        系统显示,
        系统正确,
        系统错误,
        操作成功,
        BOSS输的,
        BOSS赢的
    }
}
