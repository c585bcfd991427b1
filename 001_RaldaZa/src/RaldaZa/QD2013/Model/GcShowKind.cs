/*
 * Show kinds numbered 0 to 3, with NoSet as 0; none of them carries a Description attribute.
 */
namespace RaldaZa.QD2013.Model
{
    public enum GcShowKind : int
    {
        NoSet = 0,
        Show = 1,
        DisableShow = 2,
        肯定显示 = 3,
    }
}
