/*
 * Adds nothing to BseStatusInfo; it only gives that base its own type name.
 */
namespace QQFightClassLibrary
{
    public class SetJieBaiStatusInfo:BseStatusInfo
    {
    }
}
