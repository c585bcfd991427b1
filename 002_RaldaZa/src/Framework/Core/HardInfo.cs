/*
 * Describes one machine through identifying text fields (machine name, base board, volume, MAC
 * addresses) that callers set and read through plain properties, and combines them into one
 * comparable string with GetFormatString. A static Current property hands out one shared instance.
 * The nested class _ exposes static processor strings that belong to the type rather than to any
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using RaldaZa.Framework.Extension;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Hard information
    /// </summary>
    public class HardInfo
    {
        /// <summary>
        /// Nested holder read as HardInfo._.Processors and HardInfo._.ProcessorsId; its members are
        /// static, so these values are shared by every HardInfo instance.
        /// </summary>
        public class _
        {
            public static string Processors
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return _Processors; }
            }
            /// <summary>
            /// Starts null, and since there is no setter only this nested class can fill it.
            /// </summary>
            static string _Processors = null;
            /// <summary>
            /// Read-only like Processors, backed by _ProcessorsId, which starts null.
            /// </summary>
            public static string ProcessorsId
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return _ProcessorsId; }
            }
            static string digitProcessorsID = null;
            static string _ProcessorsId = null;  
        }

        #region properties

        /// <summary>
        /// Machine name
        /// </summary>
        public string MachineName
        {
            // Plain get/set with no validation; a null name stays null, and GetFormatString turns
            // it into an empty field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _MachineName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _MachineName = value; }
        }
        string _MachineName = null;

        /// <summary>
        /// Base board text, the second field of GetFormatString.
        /// </summary>
        public string BaseBoard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _BaseBoard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _BaseBoard = value; }
        }
        string _BaseBoard = null;

        /// <summary>
        /// 卷标识
        /// </summary>
        public string Volume
        {
            // Volume identifier and the third field of GetFormatString; like the other setters it
            // accepts any string, null included.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Volume; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Volume = value; }
        }
        string _Volume = null;

        /// <summary>
        /// MAC address
        /// </summary>
        public string Macs
        {
            // MAC address text kept as one string and used as the last field of GetFormatString;
            // any separators inside it are kept as given.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Macs; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Macs = value; }
        }
        string _Macs = null;
        private string _ProcessorsFeatures = null;

        private long _MemorySize = 0;
        int CpuCount = 0;
        private int CpuSpeed = 0;
        long FreeMemorySize = 0;
        string MemoryType = null;
        string Memory = null;

        #endregion

        /// <summary>
        /// The machine's identifying fields in one text (machine name, base board, volume, MAC
        /// addresses, joined by '|', an unset field as ""), so two records of the same hardware give
        /// the same text.
        /// </summary>
        public string GetFormatString()
        {
            // The ?? "" keeps the field count fixed at four, so a missing field leaves an empty
            // slot instead of shifting the others. For example, MachineName "PC1", BaseBoard null,
            // Volume "V" and Macs "AA" give "PC1||V|AA".
            return string.Join("|", MachineName ?? "", BaseBoard ?? "", Volume ?? "", Macs ?? "");
        }
        
        /// <summary>
        /// Current
        /// </summary>
        public static HardInfo Current
        {
            // Returns the shared instance in _Current; with no setter, only code inside this class
            // can change it.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Ok")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Current; }
        }
        /// <summary>
        /// One instance for the whole process, shared by all callers; it starts null.
        /// </summary>
        private static HardInfo _Current = null;
    }
}
