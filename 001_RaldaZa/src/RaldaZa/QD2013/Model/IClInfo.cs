/*
 * Interfaces for material records: a read-only code, a read-only record built on it, and a
 * settable record. A price form adds a unit price and a quantity, and a further form adds FDJ.
 * There is also a finder that takes a settable record, and a [Flags] enum of matched attributes.
 */
using System;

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

    /// <summary>
    /// IBasseClInfo extends neither IClBh nor IBaseReadClInfo, so a type that needs both forms must
    /// implement each separately.
    /// </summary>
    public interface IBasseClInfo
    {
        string BH { get; set; }
        string MC { get; set; }
        string DW { get; set; }
        string GG { get; set; }
        string LB { get; set; }
        string PP { get; set; }
        string Gyfs { get; set; }
        string BZ { get; set; }
    }

    public interface IClInfo : IBasseClInfo
    {
        double DJ { get; set; }
        double XTZZSL { get; set; }
    }

    public interface IClJgInfo : IClInfo
    {
        string FDJ { get; set; }
    }

    public interface IClInfoFinder<T> where T : IBasseClInfo
    {
        T Find(IBasseClInfo clInfo);
    }

    public interface IXxClInfo
    {
        string BH { get; }
        string LB { get; }
        string CLINFOBH { get; }
    }

    /// <summary>
    /// Flags combine, for example Bh | Mc = 3 means both the code and the name matched; None is 0.
    /// </summary>
    [Flags]
    public enum XxjMatchedAtt
    {
        None = 0,
        Bh = 1 << 0,
        Mc = 1 << 1,
        Gg = 1 << 2,
        Dw = 1 << 3,
    }
}
