using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public static class MementoListExtensions
    {
        /// <summary>
        /// The mementos as one group, undone as one step.
        /// </summary>
        public static MementoGroup StartGroup(this IEnumerable<IMemento> mementos)
        {
            return new MementoGroup(mementos);
        }
    }
}
