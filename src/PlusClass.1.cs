/*
 * The part of PlusClass that starts it: Dele runs every top-level daily chore once, in the order
 * the files hold them except that aS goes before ao (ao closes aS's key for the day), on a fresh
 * ResultInfo. Each chore gates itself on its key, the week or the settings. The chores that
 * another chore calls are left to their callers. EP carries the list from AoyiQuxiao to
 * AoyiXuanze.
 */
using Newtonsoft.Json.Linq;

namespace QQFightClassLibrary
{
    public partial class PlusClass : BasePlusClass
    {
        private JArray EP;

        private int HuoYueDu;

        public void Dele()
        {
            Dele(RunChores);
        }

        private void RunChores()
        {
            ResultInfo = new PubResultInfo();
            autouppets();
            autoupcs();
            autoupbuilding();
            autoupldevelopment();
            autoupskill();
            autoup();
            autoupfacility();
            autoupslot();
            autoupsetting();
            autorepeattask();
            autoclaimpost();
            autoclaimpage();
            autoclaimcount();
            aD(); ad(); aE(); ae(); aF(); af(); aG(); ag(); aH(); ah(); aI(); ai();
            aJ(); aj(); aK(); ak(); aL(); al(); aM(); am(); aN(); an(); aO(); aS(); ao(); aP(); ap(); aQ(); B(1); aq(); aR();
            ar(); @as(); aT(); at(); au(); aV(); av();
        }
    }
}
