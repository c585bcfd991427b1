/*
 * Declares SpecialtyUtils as an empty static class with no members.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.Text;

namespace RaldaZa.QD2013.QDCommon
{
    public static class SpecialtyUtils
    {
    }
}
