/*
 * Operation kinds numbered 0 to 10; the explicit values continue from Restore, which is 6.
 */
namespace RaldaZa.QD2013.Model.定额勘误.Oprs
{
    public enum DekwOprKind
    {
        None,
        Add,
        Delete,
        Modify,
        Replace,
        Cancel,
        Restore,
        DekwIsDekw = 7,
        Unknown = 8,
        工 = 9,
        材 = 10,
    }
}
