
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Static conversion utilities, made abstract so it is never instantiated.
    /// </summary>
    public abstract class HsUtils
    {
    }
}
