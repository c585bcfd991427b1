/*
 * Holds a byte for the VM and reports TypeCode.Byte. Clone copies the byte, and ToStack builds a
 * VmInt32Value from ToInt32. The wider conversions return the byte unchanged because every value
 * from 0 to 255 fits in them.
 */
using System;

namespace ab
{
    public sealed class VmByteValue : VmValue
    {
        private byte _value;

        public VmByteValue(Byte value)
        {
            _value = value;
        }

        public override TypeCode CalcTypeCode()
        {
            return TypeCode.Byte;
        }

        public override VmValue Clone()
        {
            VmByteValue copy = new VmByteValue(_value);
            return copy;
        }

        public override Object Value()
        {
            return _value;
        }

        /// <summary>
        /// Widened to Int32 before being wrapped in VmInt32Value.
        /// </summary>
        public override VmStackValue ToStack()
        {
            return new VmInt32Value(ToInt32());
        }

        public override Byte ToByte()
        {
            return _value;
        }

        public override Int16 ToInt16()
        {
            // This is an implicit widening with no loss, so 200 stays 200 as an Int16.
            return _value;
        }

        public override UInt16 ToUInt16()
        {
            return _value;
        }

        public override UInt32 ToUInt32()
        {
            return _value;
        }
    }
}
