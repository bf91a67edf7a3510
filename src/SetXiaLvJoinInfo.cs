/*
 * Holds partner join options; the constructor gives each string property a starting value, while
 * the three Zhou flags keep their default of false until set.
 */
namespace QQFightClassLibrary
{
    /// <summary>
    /// 【虾侣信息】
    /// </summary>
    public class SetXiaLvJoinInfo
    {
        public string InfoId { set; get; }
        public string InfoIsPhone { set; get; }
        public string InfoLevel { set; get; }
        public bool Zhou2Check { set; get; }
        public bool Zhou5Check { set; get; }
        public bool ZhouRiCheck { set; get; }



        public SetXiaLvJoinInfo()
        {
            InfoId = ss.sv.E();
            InfoIsPhone = ss.sv.E() ;
            InfoLevel = ss.sv.E();
        }





    }
}
