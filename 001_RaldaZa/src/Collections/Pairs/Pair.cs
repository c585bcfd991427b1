/*
 * Bundles two values of unrelated types and returns each only through a getter, so neither can be
 * changed after construction.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Collections.Pairs
{
    sealed class Pair<TFieldItem, TMathStr>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TFieldItem fieldItemValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TMathStr mathstrValue;

        public TFieldItem fieldItem
        {
            // NoInlining keeps this getter a real method call instead of letting the JIT inline
            // it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fieldItemValue;
            }
        }

        public TMathStr mathstr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mathstrValue;
            }
        }
    }
}
