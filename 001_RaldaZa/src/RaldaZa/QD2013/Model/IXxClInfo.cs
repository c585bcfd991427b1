/*
 * Read-only contract of three strings: BH, LB and CLINFOBH.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IXxClInfo
    {
        string BH { get; }
        string LB { get; }
        string CLINFOBH { get; }
    }
}
