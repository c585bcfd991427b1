/*
 * Holds a set of boolean markers on an Element subclass, each a public read-write auto-property
 * that starts false. The class itself reads and sets none of them and has no other state, so every
 * marker means only what the code that sets and reads it decides.
 */
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Adding a marker means adding another property of this shape. Since every marker defaults to
    /// false, a FixedList that never had a marker set reports all of them off.
    /// </summary>
    public class FixedList : Element
    {
        /// <summary>
        /// The = false initializer is the value a bool already gets by default, so it changes
        /// nothing at runtime.
        /// </summary>
        public bool FixQtf20210401
        {
            // NoInlining on each accessor keeps the getter and setter as real calls that the JIT
            // won't inline. The same pattern repeats on every marker below.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixCsFy20210402
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixCsFy20210609
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixKzjCacl20220411
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixSqCacl20220411
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixSyncZjcszxInZjhz20220524
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixHZRGHJ20220608
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixWjtz20230223
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixFytj20240104
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixFxtc20240730
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixXmfxfTempName20240813
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixAqwmsgfFl20241015
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixLjjz20241022
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        /// <summary>
        /// Unlike the other markers, this name doesn't start with Fix, but the property is declared
        /// and initialized the same way.
        /// </summary>
        public bool IsTransFromWxToFixCancelDeWjtz
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixNewDekw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixZbTzxs20250401
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixFeatureDisplay20250606
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;

        public bool FixEstimatedCost20250627
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = false;
    }
}
