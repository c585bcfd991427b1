/*
 * Result code with two values, None as 0 and CloseProject as 1.
 */
namespace RaldaZa.QD2013.QdViewShare.实名制
{
    public enum CheckRet
    {
        None = 0,
        CloseProject = 1
    }
}
