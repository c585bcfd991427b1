using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

using Microsoft.Win32.SafeHandles;

namespace RaldaZa.Framework.Common.SystemLayer
{
    /// <summary>
    /// Processor
    /// </summary>
    public abstract class Processor
    {
        /// <summary>
        /// Gets the native architecture. Note, this does not answer whether
        /// a 32-bit process can or not run on a 64-bit operating system. 
        /// For that, use Environment.Is64BitProcess property.
        /// </summary>
        public static ProcessorArchitecture NativeArchitecture
        {
            // Always reports X64 whatever the machine actually is; nothing here queries the
            // hardware.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProcessorArchitecture.X64; }
        }

        /// <summary>
        /// Gets the name of the CPU. This is usually identifying description of the CPU. 
        /// Different vendors will likely provide different values for this property.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts", Justification = "Justification")]
        public static string CpuName
        {
            // Each read calls ProcessorApis; the _CpuName field is not used by this getter.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProcessorApis.GetProcessorName(); }
        }

        public static int LogicalCpuCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The value comes from PlatBasicApis.MakeApi, with the exact processor count as
                // the alternative source and a guard accepting only positive counts.
                return PlatBasicApis.MakeApi(alternativeApi: () =>
                {
                    return Processor.ConcreteLogicalCpuCount;
                }, guard: (p) =>
                {
                    return p > 0;
                });
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The stored value is never read by this getter, so setting it does not change
                // what LogicalCpuCount returns here.
                _LogicalCpuCount = value;
            }
        }
        static int _LogicalCpuCount = 0;
        /// <summary>
        /// Gets the number of logical CPU.
        /// </summary>
        public static int ConcreteLogicalCpuCount
        {
            // Each read calls ProcessorApis again; nothing is cached in this class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProcessorApis.GetExactLocalProcessorCount(); }
        }
        static string _CpuName = null;

        /// <summary>
        /// Current processor
        /// </summary>
        static Processor Cur = null;

        /// <summary>
        /// Processor feature
        /// </summary>
        static ProcessorFeature Feature = null;
    }
}
