/*
 * Finds a T for a given IBasseClInfo, where T itself implements IBasseClInfo.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IClInfoFinder<T> where T : IBasseClInfo
    {
        T Find(IBasseClInfo clInfo);
    }
}
