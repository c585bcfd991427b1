/*
 * Read-only view of three strings, BH, LB and CLINFOBH, each with only a getter.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IXxClInfo
    {
        string BH 
        { 
            get; 
        }

        string LB 
        {
            get; 
        }

        string CLINFOBH 
        {
            get;        
        }
    }
}
