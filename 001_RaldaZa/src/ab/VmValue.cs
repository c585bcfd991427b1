/*
 * VmValue is the abstract base of VM values: subclasses supply Clone, Value and SetValue, and the
 * base builds conversions on Value through System.Convert. It also reads reflected fields and
 * throws for conversions a subclass does not support. VmStackValue marks values that are already
 * in stack form.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ab
{
    public abstract partial class VmValue
    {
        protected VmValue()
        {
        }

        public abstract VmValue Clone();

        public abstract object Value();

        public abstract void SetValue(object value);

        public virtual object GetFieldValue(FieldInfo field)
        {
            object target = Value();
            // A primitive value read from a field of a struct is taken as the struct's address.
            if (target != null
                && field.DeclaringType != null
                && field.DeclaringType.IsValueType
                && target.GetType().IsPrimitive)
            {
                IntPtr address = ToIntPtr();
                // The struct is copied out of unmanaged memory at that address, and the field is
                // then read from the copy.
                target = Marshal.PtrToStructure(address, field.DeclaringType);
            }
            return field.GetValue(target);
        }

        public virtual bool IsReference()
        {
            return false;
        }

        public virtual VmValue ToUnsigned()
        {
            return this;
        }

        public virtual char ToChar()
        {
            return Convert.ToChar(Value());
        }

        /// <summary>
        /// Convert range-checks, so a negative boxed int throws OverflowException here, while
        /// VmInt32Value's override bit-casts it instead.
        /// </summary>
        public virtual uint ToUInt32()
        {
            return Convert.ToUInt32(Value());
        }

        public virtual float ToSingle()
        {
            return Convert.ToSingle(Value());
        }

        public virtual unsafe void* ToPointer()
        {
            // Only subclasses that override this can act as pointers.
            throw new InvalidOperationException();
        }

        public virtual object Conv_ovf(Type type, bool un)
        {
            throw new InvalidOperationException();
        }
    }

    public abstract class VmStackValue : VmValue
    {
        protected VmStackValue()
        {
        }

        public override VmStackValue ToStack()
        {
            // It is already a stack value, so no conversion is needed.
            return this;
        }

        public override TypeCode CalcTypeCode()
        {
            // TypeCode.Empty is the fallback; VmInt32Value overrides it to report Int32.
            return TypeCode.Empty;
        }
    }
}
