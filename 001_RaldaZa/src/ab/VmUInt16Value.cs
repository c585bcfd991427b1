/*
 * Holds a ushort for the VM. SetValue unboxes the common numeric types and narrows them with
 * unchecked casts, so out-of-range values wrap instead of throwing. Any other type goes to
 * Convert.ToUInt16, which does range-check. The To* methods truncate or reinterpret the bits.
 */
using System;
using System.Reflection.Emit;

namespace ab
{
    public sealed class VmUInt16Value : VmValue
    {
        private ushort _value;

        public VmUInt16Value(UInt16 value)
        {
            _value = value;
        }

        public override void SetValue(Object value)
        {
            if (value is System.Int16)
            {
                // Unboxing must name the exact boxed type, which is why there is one branch per
                // type. As an Int16, -1 becomes 65535.
                _value = (ushort)(Int16)value;
                return;
            }

            else if (value is System.Int32)
            {
                // Only the low 16 bits are kept, so 70000 becomes 4464.
                _value = (ushort)(Int32)value;
                return;
            }

            else if (value is System.Int64)
            {
                _value = (UInt16)((Int64)value);
                return;
            }

            else if (value is System.UInt32)
            {
                _value = (UInt16)((UInt32)value);
                return;
            }

            else if (value is System.UInt64)
            {
                _value = (UInt16)((UInt64)value);
                return;
            }

            else if (value is System.Single)
            {
                // The float branches truncate toward zero, so 3.9 gives 3.
                _value = (UInt16)((Single)value);
                return;
            }

            else if (value is System.Double)
            {
                _value = (UInt16)((Double)value);
                return;
            }

            // Byte, SByte, UInt16, Decimal, String and other types reach this line.
            // Convert.ToUInt16 throws OverflowException here, so a boxed decimal -1 throws.
            _value = Convert.ToUInt16(value);
        }

        public override SByte ToSByte()
        {
            // Only the low 8 bits are kept, so 300 becomes 44.
            return (sbyte)_value;
        }

        public override Byte ToByte()
        {
            return (byte)_value;
        }

        public override Int16 ToInt16()
        {
            return (short)_value;
        }

        public override UInt32 ToUInt32()
        {
            return _value;
        }
    }
}
