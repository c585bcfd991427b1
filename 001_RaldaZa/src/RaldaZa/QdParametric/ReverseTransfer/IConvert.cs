using System.Collections.Generic;

namespace RaldaZa.QdParametric.ReverseTransfer
{
    /// <summary>
    /// Gives the matching rules (regular expressions) of a name.
    /// </summary>
    public interface IConvertMatching
    {
        List<string> GetRegulars(string name, string regular = "");
    }

    /// <summary>
    /// Picks the parameters of a type out of the words a conversion found.
    /// </summary>
    public interface IConvertResult
    {
        List<string> GetParams(Dictionary<string, List<string>> words, string type);
    }
}
