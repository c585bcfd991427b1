/*
 * Holds a short for the VM and reports TypeCode.Int16. SetValue converts through Convert.ToInt16,
 * and ToStack wraps the widened value in a VmInt32Value.
 */
using System;
using System.Reflection.Emit;

namespace ab
{
    public sealed class VmInt16Value : VmValue
    {
        private short _value;

        public VmInt16Value(Int16 value)
        {
            _value = value;
        }

        public override TypeCode CalcTypeCode()
        {
            return TypeCode.Int16;
        }

        public override void SetValue(Object value)
        {
            // Convert.ToInt16 range-checks its input, so a boxed 40000 throws OverflowException
            // instead of wrapping.
            Int16 converted = Convert.ToInt16(value);
            _value = converted;
        }

        public override VmStackValue ToStack()
        {
            return new VmInt32Value(ToInt32());
        }

        public override SByte ToSByte()
        {
            return (SByte)_value;
        }

        public override UInt16 ToUInt16()
        {
            // This unchecked cast reinterprets the bits, so -1 becomes 65535.
            return (UInt16)_value;
        }

        public override Int32 ToInt32()
        {
            return _value;
        }

        public override UInt32 ToUInt32()
        {
            // The value is sign-extended and then reinterpreted, so -1 becomes 4294967295.
            return (UInt32)_value;
        }
    }
}
