#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Constant holding a SByte value.
	/// </summary>
	public sealed class CalcConstant_SByte : CalcObject
	{
		#region Field

		/// <summary>
		/// Conversions below keep only the low bits unless overflow checking is on. They do not
		/// raise errors.
		/// </summary>
		private System.SByte value;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcConstant_SByte"/> class public constructor.
		/// </summary>
		/// <param name="value">value.</param>
		public CalcConstant_SByte(System.SByte value)
		{
			this.value = value;
		}
		#endregion

		#region Method

		/// <summary>
		/// Calculate type code.
		/// </summary>
		/// <returns>Calculated type code.</returns>
		public override System.TypeCode CalcTypeCode()
		{
			// Always SByte, whatever the conversions below return.
			return System.TypeCode.SByte;
		}

		/// <summary>
		/// Returns stack sized by the value.
		/// </summary>
		/// <returns>Stack sized by the value.</returns>
		public override CalcConstant ToStack()
		{
			// The stack size is taken from ToInt32, which this class inherits rather than
			// overrides.
			CalcStack stack = new CalcStack(ToInt32());

			return stack;
		}

		#endregion

		#region Cast Method

		/// <summary>
		/// Converts to <see cref="System.SByte"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_SByte.value"/>.
		/// </returns>
		public override System.SByte ToSByte()
		{
			return this.value;
		}

		/// <summary>
		/// Converts to <see cref="System.Byte"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_SByte.value"/> converted to <see cref="System.Byte"/>.
		/// </returns>
		public override System.Byte ToByte()
		{
			// Reinterprets the bits unless overflow checking is on: -1 becomes 255, while 100
			// stays 100.
			return (System.Byte)this.value;
		}

		/// <summary>
		/// Converts to <see cref="System.Int16"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_SByte.value"/> converted to <see cref="System.Int16"/>.
		/// </returns>
		public override System.Int16 ToInt16()
		{
			// Implicit widening: every SByte value fits, so -5 stays -5.
			return this.value;
		}

		/// <summary>
		/// Converts to <see cref="System.UInt16"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_SByte.value"/> converted to <see cref="System.UInt16"/>.
		/// </returns>
		public override System.UInt16 ToUInt16()
		{
			// Sign-extends, then keeps the low 16 bits: -1 becomes 65535.
			return (System.UInt16)this.value;
		}
		#endregion
	}
}
