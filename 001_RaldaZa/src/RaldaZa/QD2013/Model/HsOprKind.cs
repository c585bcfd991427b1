/*
 * Operation kinds numbered 0 to 15, with None as 0; unlike HsType, none of them carries a
 * Description attribute.
 */
namespace RaldaZa.QD2013.Model
{
    public enum HsOprKind : int
    {
        None = 0,
        HlSlXs = 1,
        HlDjXs = 2,
        AddDeMc = 3,
        DeleteDeMc = 4,
        HlPorp = 5,
        AddHl = 6,
        ReplaceHl = 7,
        UnReplaceHl = 8,
        DeleteHl = 9,
        AddDeLink = 10,
        DeleteDeLink = 11,
        ManualUpdateHlProp = 12,
        JxtzHs = 13,
        HsWzgOpr = 14,
        HsDxxsOpr = 15,
    }
}
