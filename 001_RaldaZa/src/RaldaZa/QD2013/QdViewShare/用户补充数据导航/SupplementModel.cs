/*
 * Mode switch with two values, SupplementRation as 0 and SupplementCl as 1.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    public enum SupplementModel
    {
        SupplementRation = 0,
        SupplementCl = 1
    }
}
