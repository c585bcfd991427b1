#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Constant holding a UInt32 value.
	/// </summary>
	public sealed partial class CalcConstant_UInt32 : CalcObject
	{
		#region Field

		/// <summary>
		/// The narrowing casts below keep only the low bits unless overflow checking is on. For
		/// example, 200 becomes SByte -56 and 40000 becomes Int16 -25536.
		/// </summary>
		private System.UInt32 value;
		#endregion

		#region Constructor

		public CalcConstant_UInt32(System.UInt32 value)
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
			return System.TypeCode.UInt32;
		}

		/// <summary>
		/// Returns cloned constant object.
		/// </summary>
		/// <returns>cloned constant object.</returns>
		public override CalcObject Clone()
		{
			// The clone holds its own copy of the UInt32, so changing either object later does not
			// affect the other.
			CalcConstant_UInt32 obj = new CalcConstant_UInt32(this.value);

			return obj;
		}

		/// <summary>
		/// Returns internal managed value which of runtime type is <see cref="System.UInt32"/> object.
		/// </summary>
		/// <returns>Value.</returns>
		public override object Value()
		{
			// Each call boxes a fresh copy of the value.
			return value;
		}
		#endregion

		#region Bridge Method


		/// <summary>
		/// Returns stack sized by the value.
		/// </summary>
		/// <returns>Stack sized by the value.</returns>
		public override CalcConstant ToStack()
		{
			// The stack size comes from ToInt32 of the value.
			CalcStack stack = new CalcStack(ToInt32());

			return stack;
		}

		#endregion

		#region Cast Method

		/// <summary>
		/// Converts to <see cref="System.SByte"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_UInt32.value"/> converted to <see cref="System.SByte"/>.
		/// </returns>
		public override System.SByte ToSByte(){ return (System.SByte)this.value; }

		/// <summary>
		/// Converts to <see cref="System.Int16"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_UInt32.value"/> converted to <see cref="System.Int16"/>.
		/// </returns>
		public override System.Int16 ToInt16(){ return (System.Int16)this.value; }

		/// <summary>
		/// Converts to <see cref="System.UInt32"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_UInt32.value"/>.
		/// </returns>
		public override System.UInt32 ToUInt32(){ return this.value; }
		#endregion
	}
}
