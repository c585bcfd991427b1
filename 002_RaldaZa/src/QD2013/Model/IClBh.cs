/*
 * IClBh exposes a read-only BH string, and IBaseReadClInfo inherits it.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IClBh
    {
        string BH { get; }
    }
}
