#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Base of the engine's typed values: constants, variables and accessors.
	/// A derived class overrides the accessor of its own type; the others bridge to it through
	/// <see cref="Value"/> and <see cref="System.Convert"/>.
	/// </summary>
	public abstract class CalcObject
	{
		#region Method

		/// <summary>
		/// Returns the managed type of the value.
		/// </summary>
		public virtual System.Type Type()
		{
			return typeof(System.Object);
		}

		/// <summary>
		/// Calculate type code.
		/// </summary>
		public virtual System.TypeCode CalcTypeCode()
		{
			return System.Type.GetTypeCode(Type());
		}

		/// <summary>
		/// Returns cloned object.
		/// </summary>
		public virtual CalcObject Clone()
		{
			return (CalcObject)MemberwiseClone();
		}

		/// <summary>
		/// Returns the managed value, boxed from the accessor that matches the type code.
		/// </summary>
		public virtual System.Object Value()
		{
			switch(CalcTypeCode())
			{
				case System.TypeCode.Boolean: return ToBoolean();
				case System.TypeCode.SByte: return ToSByte();
				case System.TypeCode.Byte: return ToByte();
				case System.TypeCode.Int16: return ToInt16();
				case System.TypeCode.UInt16: return ToUInt16();
				case System.TypeCode.UInt32: return ToUInt32();
				default: throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Set managed value. Constants refuse it.
		/// </summary>
		public virtual void SetValue(System.Object value)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes a field of the value; a boxed struct is stored back after the write.
		/// </summary>
		public virtual void SetFieldValue(System.Reflection.FieldInfo field, System.Object value)
		{
			System.Object target = Value();

			field.SetValue(target, value);
			if(target is System.ValueType)
			{
				SetValue(target);
			}
		}

		/// <summary>
		/// Returns stack sized by the value.
		/// </summary>
		public virtual CalcConstant ToStack()
		{
			return new CalcStack(ToInt32());
		}

		/// <summary>
		/// Wraps a managed value into the constant of its type.
		/// </summary>
		protected static CalcObject Unbox(System.Object value)
		{
			if(value is System.IntPtr)
			{
				System.IntPtr pointer = (System.IntPtr)value;

				if(System.IntPtr.Size == 4)
				{
					return new CalcConstant_UInt32(unchecked((System.UInt32)pointer.ToInt32()));
				}
				return new CalcConstant_UInt64(unchecked((System.UInt64)pointer.ToInt64()));
			}

			switch(System.Convert.GetTypeCode(value))
			{
				case System.TypeCode.SByte: return new CalcConstant_SByte((System.SByte)value);
				case System.TypeCode.UInt32: return new CalcConstant_UInt32((System.UInt32)value);
				case System.TypeCode.UInt64: return new CalcConstant_UInt64((System.UInt64)value);
			}

			if(value is System.ValueType)
			{
				return new CalcConstant_Value(value);
			}
			return new CalcConstant_Object(value);
		}
		#endregion

		#region Bridge Method

		public virtual System.Boolean ToBoolean() { return System.Convert.ToBoolean(Value()); }

		public virtual System.SByte ToSByte() { return System.Convert.ToSByte(Value()); }

		public virtual System.Byte ToByte() { return System.Convert.ToByte(Value()); }

		public virtual System.Int16 ToInt16() { return System.Convert.ToInt16(Value()); }

		public virtual System.UInt16 ToUInt16() { return System.Convert.ToUInt16(Value()); }

		public virtual System.Int32 ToInt32() { return System.Convert.ToInt32(Value()); }

		public virtual System.UInt32 ToUInt32() { return System.Convert.ToUInt32(Value()); }

		public virtual System.IntPtr ToIntPtr() { return new System.IntPtr(System.Convert.ToInt64(Value())); }
		#endregion
	}

	/// <summary>
	/// A value that can be read but not assigned.
	/// </summary>
	public abstract class CalcConstant : CalcObject
	{
	}

	/// <summary>
	/// A storage place that can be read and assigned.
	/// </summary>
	public abstract class CalcVariable : CalcObject
	{
	}

	/// <summary>
	/// Stack of a fixed number of slots.
	/// </summary>
	public sealed class CalcStack : CalcConstant
	{
		private CalcObject[] slots;

		public CalcStack(System.Int32 size)
		{
			this.slots = new CalcObject[size];
		}

		public override System.Object Value()
		{
			return this.slots;
		}
	}
}
