/*
 * Five-value enum in which Project is 0 and therefore also the default.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public enum StartGc
    {
        Project,
        CurGc,
        CurDw,
        CurDx,
        CurFx
    }
}
