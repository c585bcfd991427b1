#region


#endregion

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Declares no members; XML reading and writing live in XmlSerialize.
    /// </summary>
    public class XmlHelper
    {
    }
}
