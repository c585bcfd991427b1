
/*
 * Eight settable string properties; IClInfo extends this contract, and IClInfoFinder both takes it
 * as input and constrains its result to it.
 */
namespace RaldaZa.QD2013.Model
{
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
}
