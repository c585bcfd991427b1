/*
 * Wraps one ClHzItem and returns its MC through the read-only DisplayMC; reading it throws while
 * clHzItem is still null.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总VM
    /// </summary>
    public class ClItemViewModel
    {
        private ClHzItem clHzItem;
        private static ClItemViewModel instance;
        public string DisplayMC
        {
            get { return clHzItem.MC; }
        }
    }
}
