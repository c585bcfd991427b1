/*
 * Holds a string as a VmStackValue and reports TypeCode.String. Value and ToString both return the
 * stored reference unchanged.
 */
using System;
using System.Reflection.Emit;

namespace ab
{
    public sealed class VmStringValue : VmStackValue
    {
        private String _value;

        public VmStringValue(String value)
        {
            _value = value;
        }

        public override TypeCode CalcTypeCode()
        {
            return TypeCode.String;
        }

        public override Object Value()
        {
            return _value;
        }

        public override String ToString()
        {
            // This returns the wrapped text rather than the type name, so a null string yields
            // null.
            return _value;
        }
    }
}
