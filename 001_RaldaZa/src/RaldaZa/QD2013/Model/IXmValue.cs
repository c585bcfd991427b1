/*
 * Extends IBaseValue with settable MC, DW, SL, DJ and HJ, of which the last three are doubles.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IXmValue : IBaseValue
    {
        string MC { set; get; }
        string DW { get; set; }
        double SL { get; set; }
        double DJ { set; get; }
        double HJ { set; get; }
    }
}
