/*
 * The body of a task that BasePlusClass.Dele runs asynchronously.
 */
namespace QQFightClassLibrary
{
    public delegate void DelegateMain();
}
