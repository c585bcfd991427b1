/*
 * Generic event-argument class that carries one value of type TArg on top of System.EventArgs, so
 * handlers get a typed payload without a custom args class.
 */
using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// EventArgs&lt;TArg&gt;
    /// </summary>
    /// <typeparam name="TArg">参数类</typeparam>
    [System.Runtime.InteropServices.ComVisible(true), Serializable]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1010:GenericInterfacesShouldBeImplementedAlongsideTheirNonGenericVersions", Justification = "Legacy")]
    public class EventArgs<TArg> : EventArgs
    {
        /// <summary>
        /// argments
        /// </summary>
        TArg _Arg;

        /// <summary>
        /// Leaves Arg at default(TArg), which is null for reference types and 0 for int.
        /// </summary>
        public EventArgs()
        {
        }

        public EventArgs(TArg arg)
        {
            // Stores the argument as given; Arg only exposes it for reading.
            _Arg = arg;
        }

        /// <summary>
        /// Arg
        /// </summary>
        public TArg Arg
        {
            get { return _Arg; }
        }
    }
}
