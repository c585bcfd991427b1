/*
 * Pairs an item with a filter value, both read-only, though only the filter can be read from
 * outside, through its getter.
 */
namespace Filtering
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    sealed class FilterHolder<TItem, TFilter>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem itemValue;
        /// <summary>
        /// Hidden from debugger views so that only the filter property is shown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TFilter filterValue;

        public TFilter filter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.filterValue;
            }
        }
    }
}
