/*
 * The three states a TaskBase passes through, in this order.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【任务状态】
    /// </summary>
    public enum TaskStatus
    {
        等待执行,
        正在执行,
        任务完成
    }
}
