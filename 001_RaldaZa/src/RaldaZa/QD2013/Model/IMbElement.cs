/*
 * Contract of two settable strings, Ver and MBID.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IMbElement
    {
        string Ver { get; set; }
        string MBID { get; set; }
    }
}
