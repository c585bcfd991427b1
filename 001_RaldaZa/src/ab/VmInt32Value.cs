/*
 * VmInt32Value and VmSingleValue hold a 32-bit integer and a 32-bit float as evaluation-stack
 * values and answer each conversion request with a plain C# cast. They report their own TypeCode,
 * and Clone copies the number into a new wrapper.
 */
using System;

namespace ab
{
    public sealed partial class VmInt32Value : VmStackValue
    {
        private int _value;

        public VmInt32Value(int value)
        {
            _value = value;
        }

        public override TypeCode CalcTypeCode()
        {
            return TypeCode.Int32;
        }

        public override VmValue Clone()
        {
            return new VmInt32Value(_value);
        }

        public override object Value()
        {
            return _value;
        }

        public override bool ToBoolean()
        {
            // Any nonzero value is true, negatives included: -1 becomes 0xFFFFFFFF, which is
            // greater than 0.
            return (uint)_value > 0u;
        }

        public override int ToInt32()
        {
            return _value;
        }

        public override long ToInt64()
        {
            return _value;
        }

        public override byte ToByte()
        {
            // Keeps only the low 8 bits in an unchecked context: 300 gives 44.
            return (byte)_value;
        }

        public override uint ToUInt32()
        {
            // Reinterprets the bits rather than range-checking: -1 gives 4294967295.
            return (uint)_value;
        }

        public override double ToDouble()
        {
            return _value;
        }

        public override UIntPtr ToUIntPtr()
        {
            // The value passes through uint, so it is zero-extended rather than sign-extended: -1
            // gives 0xFFFFFFFF even in a 64-bit process.
            return new UIntPtr((uint)_value);
        }
    }

    public sealed partial class VmSingleValue : VmStackValue
    {
        private float _value;

        public override TypeCode CalcTypeCode()
        {
            return TypeCode.Single;
        }

        public override short ToInt16()
        {
            // The cast truncates toward zero: 3.9f gives 3.
            return (short)_value;
        }

        public override uint ToUInt32()
        {
            return (uint)_value;
        }

        public override double ToDouble()
        {
            return _value;
        }

        public override IntPtr ToIntPtr()
        {
            // Goes through int in a 32-bit process and through long otherwise, so the number
            // matches the pointer width that IntPtr expects.
            long address = IntPtr.Size == 4 ? (int)_value : (long)_value;
            return new IntPtr(address);
        }
    }
}
