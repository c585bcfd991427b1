/*
 * CfgFilterType chooses All or Visible; CfgType chooses Sys, User or Gc.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public enum CfgFilterType
    {
        All = 0,
        Visible = 1,
    }

    public enum CfgType
    {
        Sys = 0,
        User = 1,
        Gc = 2,
    }
}
