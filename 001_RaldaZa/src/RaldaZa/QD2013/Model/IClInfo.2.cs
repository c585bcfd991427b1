
/*
 * The read-only contracts build up from IClBh, with one getter, to IBaseReadClInfo, with five;
 * IClInfo instead extends the settable IBasseClInfo with two settable doubles.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IClBh
    {
        string BH { get; }
    }
    public interface IBaseReadClInfo : IClBh
    {
        string MC { get; }
        string DW { get; }
        string GG { get; }
        string LB { get; }
    }
    public interface IClInfo : IBasseClInfo
    {
        double DJ { get; set; }
        double XTZZSL { get; set; }
    }
}
