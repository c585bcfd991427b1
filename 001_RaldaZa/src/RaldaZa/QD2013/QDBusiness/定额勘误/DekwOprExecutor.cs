/*
 * Declares DekwOprExecutor, a static class with no members or state.
 */
using static RaldaZa.QD2013.Model.XmItem;
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using RaldaZa.QD2013.Model;
using DevExpress.Data.Filtering;

namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
    public static class DekwOprExecutor
    {
    }
}
