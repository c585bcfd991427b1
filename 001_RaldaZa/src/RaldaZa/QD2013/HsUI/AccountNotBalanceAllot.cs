using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 三算不平干扰信息: after a bill item's rations changed, the item's totals are no longer balanced with its
    /// rations until it is calculated again; the item is marked for calculation.
    /// </summary>
    public static class AccountNotBalanceAllot
    {
        public static void Allot(XmItem xm)
        {
            if (xm != null)
                xm.RealValue();
        }
    }
}
