#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Constant holding a pointer-sized value.
	/// </summary>
	public sealed partial class CalcConstant_IntPtr : CalcConstant
	{
		#region Field

		/// <summary>
		/// The raw value is kept as given, so Clone can rebuild the unboxed form from it.
		/// </summary>
		private System.Object value;
		/// <summary>
		/// Stored separately and returned by Type(), so it need not match value.GetType().
		/// </summary>
		private System.Type type;
		/// <summary>
		/// Computed once in the constructor. Every conversion below reads from this, not from
		/// value.
		/// </summary>
		private CalcObject unboxed;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcConstant_IntPtr"/> class public constructor.
		/// </summary>
		/// <param name="value">value.</param>
		/// <param name="type">type.</param>
		public CalcConstant_IntPtr(System.Object value, System.Type type)
		{
			this.value = value;
			this.type = type;

			// Runs last so both fields are set first. A Clone runs it again on the same value.
			this.unboxed = Unbox(value);
		}
		#endregion

		#region Method

		/// <summary>
		/// Returns type.
		/// </summary>
		/// <returns>type.</returns>
		public override System.Type Type()
		{
			return this.type;
		}

		/// <summary>
		/// Calculate type code.
		/// </summary>
		/// <returns>Calculated type code.</returns>
		public override System.TypeCode CalcTypeCode()
		{
			// Follows process bitness: 4-byte pointers give Int32, otherwise Int64. The code is
			// signed in both cases.
			if (System.IntPtr.Size ==4 )
			{
				return System.TypeCode.Int32;
			}
			else
			{
				return System.TypeCode.Int64;
			}
		}

		/// <summary>
		/// Returns cloned constant object.
		/// </summary>
		/// <returns>cloned constant object.</returns>
		public override CalcObject Clone()
		{
			// Rebuilt from the raw value and type, so the clone gets its own unboxed object.
			CalcConstant_IntPtr obj = new CalcConstant_IntPtr(this.value, this.type);

			return obj;
		}
		#endregion

		#region Bridge Method

		/// <summary>
		/// Converts to <see cref="System.Int16"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_IntPtr.unboxed"/> converted to <see cref="System.Int16"/>.
		/// </returns>
		public override System.Int16 ToInt16()
		{
			// Conversions delegate to the unboxed object, so its narrowing rules apply here.
			return this.unboxed.ToInt16();
		}

		/// <summary>
		/// Converts to <see cref="System.Int32"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_IntPtr.unboxed"/> converted to <see cref="System.Int32"/>.
		/// </returns>
		public override System.Int32 ToInt32()
		{
			return this.unboxed.ToInt32();
		}

		/// <summary>
		/// Converts to <see cref="System.UInt16"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_IntPtr.unboxed"/> converted to <see cref="System.UInt16"/>.
		/// </returns>
		public override System.UInt16 ToUInt16()
		{
			return this.unboxed.ToUInt16();
		}

		/// <summary>
		/// Converts to <see cref="System.IntPtr"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_IntPtr.unboxed"/> converted to <see cref="System.IntPtr"/>.
		/// </returns>
		public override System.IntPtr ToIntPtr()
		{
			return this.unboxed.ToIntPtr();
		}
		#endregion
	}
}
