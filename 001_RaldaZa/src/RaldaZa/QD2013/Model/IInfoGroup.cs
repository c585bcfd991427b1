/*
 * A named group that enumerates its IInfoItem entries.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public interface IInfoGroup : IInfoBase
    {
        IEnumerable<IInfoItem> GetInfoItems();
    }
}
