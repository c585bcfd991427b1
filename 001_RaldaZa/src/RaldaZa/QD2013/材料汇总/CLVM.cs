/*
 * Wraps a ClHzItem so a list can show its XH text through DisplayMC, which throws while ClHzItem
 * is null.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
namespace RaldaZa.QD2013.材料汇总
{
    public class CLVM
    {
        private ClHzItem clHzItem;
        public string DisplayMC
        {
            get
            {
                return ClHzItem.XH;
            }
        }

        public ClHzItem ClHzItem { get => clHzItem; set => clHzItem = value; }
    }
}
