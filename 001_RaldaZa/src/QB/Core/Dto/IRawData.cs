/*
 * Declares two read-only raw record contracts, one for items and one for materials; both extend
 * ICanSetZY and expose every field, including BH and MC, as a string.
 */
using QB.Model;

namespace QB.Core.Dto
{
	public interface IRawXmData : ICanSetZY
	{
		string BH { get; }
		string MC { get; }
		string DW { get; }
		string SL { get; }
		string DJ { get; }
		string HJ { get; }

        string XMTZ { get; }
        string JSGZ { get; }
    }

    public interface IRawClData : ICanSetZY
    {
        string BH { get; }
        string MC { get; }

        string GG { get; }
        string DW { get; }
        string SQDJ { get; }
        string SHDJ { get; }

        string LB { get; }

    }

}
