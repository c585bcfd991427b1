/*
 * Holds a char for the VM, reports TypeCode.Char, and converts it by its UTF-16 code unit.
 */
using System;

namespace ab
{
    public sealed class VmCharValue : VmValue
    {
        private char _value;

        public override TypeCode CalcTypeCode()
        {
            return TypeCode.Char;
        }

        public override SByte ToSByte()
        {
            return (sbyte)_value;
        }

        public override Int32 ToInt32()
        {
            return _value;
        }

        public override UInt32 ToUInt32()
        {
            return _value;
        }
    }
}
