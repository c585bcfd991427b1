/*
 * Holds a bool for the VM. Clone copies the flag into a new instance, and Value returns it boxed.
 */
using System;
using System.Reflection.Emit;

namespace ab
{
    public sealed partial class VmBooleanValue : VmValue
    {
        private bool _value;

        public override VmValue Clone()
        {
            VmBooleanValue copy = new VmBooleanValue(_value);
            return copy;
        }

        public override Object Value()
        {
            return _value;
        }

        public override Int32 ToInt32()
        {
            const int zero = 0;
            bool flag = _value;
            // This is an unsigned compare of 1 or 0 against zero, so true yields 1 and false
            // yields 0.
            bool result = (UInt32)(flag ? 1 : 0) > (UInt32)zero;
            return result ? 1 : 0;
        }
    }
}
