/*
 * Declares a public class HsHelper that has no members here.
 */
namespace RaldaZa.QD2013.QdViewShare.定额换算.HS
{
    public class HsHelper
    {
    }
}
