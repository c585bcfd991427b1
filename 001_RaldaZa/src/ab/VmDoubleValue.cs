/*
 * Holds a double as a VmStackValue and converts it to other numeric types. The plain To* methods
 * use unchecked C# casts, which truncate toward zero; for NaN or out-of-range values the result is
 * unspecified. Conv_ovf uses checked casts that throw OverflowException when the value does not
 * fit. It handles IntPtr and UIntPtr first, then picks the target through an offset into TypeCode.
 */
using System;
using System.Reflection.Emit;

namespace ab
{
    public sealed class VmDoubleValue : VmStackValue
    {
        private double _value;

        public VmDoubleValue(double value)
        {
            _value = value;
        }

        public override TypeCode CalcTypeCode()
        {
            return TypeCode.Double;
        }

        public override VmValue Clone()
        {
            return new VmDoubleValue(_value);
        }

        public override Object Value()
        {
            return _value;
        }

        public override void SetValue(Object value)
        {
            // This unboxing cast throws InvalidCastException unless value is a boxed Double, so a
            // boxed float or int fails, and it throws NullReferenceException on null.
            _value = (Double)value;
        }

        public override SByte ToSByte()
        {
            return (SByte)(_value);
        }

        public override Int64 ToInt64()
        {
            double number = _value;
            return (Int64)number;
        }

        public override Char ToChar()
        {
            // The value goes through UInt16 first, which drops the fraction, so 65.7 becomes 65,
            // which is 'A'.
            return (Char)((UInt16)_value);
        }

        public override Byte ToByte()
        {
            double number = _value;
            return (Byte)number;
        }

        public override UInt16 ToUInt16()
        {
            double number = _value;
            return (UInt16)number;
        }

        public override UInt32 ToUInt32()
        {
            double number = _value;
            return (UInt32)number;
        }

        public override UInt64 ToUInt64()
        {
            double number = _value;
            return (UInt64)number;
        }

        public override Single ToSingle()
        {
            double number = _value;
            return (Single)number;
        }

        public override IntPtr ToIntPtr()
        {
            // This picks the IntPtr constructor that matches the process pointer size: a truncated
            // Int32 on 32-bit and a truncated Int64 otherwise. For example, -3.9 becomes -3.
            int pointerSize = IntPtr.Size;
            int size32 = 4;
            if (pointerSize == size32)
            {
                double number = _value;
                int truncated = (Int32)number;
                return new IntPtr(truncated);
            }

            double wideNumber = _value;
            Int64 wideTruncated = (Int64)wideNumber;
            return new IntPtr(wideTruncated);
        }

        public override Object Conv_ovf(Type type, bool un)
        {
            if (type == typeof(IntPtr))
            {
                // The checked cast throws for NaN or values outside Int64. On a 32-bit process,
                // the IntPtr constructor also throws for values beyond Int32.
                return new IntPtr(checked((Int64)_value));
            }

            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(checked((UInt64)_value));
            }

            TypeCode typeCode = Type.GetTypeCode(type);
            // TypeCode numbers SByte through Double as 5 to 14 in order, so the offset is 0 for
            // SByte and 9 for Double. Single (8) and codes below SByte (a negative offset) fall to
            // default.
            const int firstCode = (int)TypeCode.SByte;

            switch ((int)typeCode - firstCode)
            {
                case 0: // SByte
                    {
                        // For the unsigned variant, the value first goes through a checked uint
                        // conversion, so negatives throw, then through a checked narrowing. For
                        // example, 200.0 passes the first step and throws on the second.
                        if (un == true)
                        {
                            uint unsignedValue = checked((uint)_value);
                            sbyte narrowed = checked((sbyte)unsignedValue);
                            return narrowed;
                        }

                        sbyte ret = checked((sbyte)_value);
                        return ret;
                    }

                case 1: // Byte
                    {
                        byte ret = checked((byte)_value);
                        return ret;
                    }

                case 2: // Int16
                    {
                        if (un == true)
                        {
                            // Both casts sit in the checked context, so -1.0 throws at the uint
                            // step while 100.0 gives 100.
                            short narrowed = checked((short)(uint)_value);
                            return narrowed;
                        }

                        short ret = checked((short)_value);
                        return ret;
                    }

                case 3: // UInt16
                    {
                        ushort ret = checked((ushort)_value);
                        return ret;
                    }

                case 4: // Int32
                    {
                        int ret = checked((int)_value);
                        return ret;
                    }

                case 5: // UInt32
                    {
                        uint ret = checked((uint)_value);
                        return ret;
                    }

                case 6: // Int64
                    {
                        Int64 ret = checked((Int64)_value);
                        return ret;
                    }

                case 7: // UInt64
                    {
                        UInt64 ret = checked((UInt64)_value);
                        return ret;
                    }

                // Converting a double to Double needs no conversion, so the stored value is
                // returned as is.
                case 9: // Double
                    {
                        return _value;
                    }

                default:
                    break;
            }

            // Reached for Single, for non-numeric types and for any TypeCode below SByte.
            throw new ArgumentException();
        }
    }
}
