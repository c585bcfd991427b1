/*
 * A base price with two settable strings, BL and BM.
 */
namespace RaldaZa.QD2013.Model.基础单价
{
    public interface IBasePrice
    {
        string BL { get; set; }
        string BM { get; set; }
    }
}
