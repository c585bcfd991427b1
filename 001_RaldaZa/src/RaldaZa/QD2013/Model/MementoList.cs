using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Records of changes, in the order they were made (RollBackCalculator undoes them).
    /// </summary>
    public class MementoList : List<IMemento>
    {
    }
}
