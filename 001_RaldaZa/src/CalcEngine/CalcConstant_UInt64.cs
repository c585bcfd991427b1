#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Constant holding a UInt64 value.
	/// </summary>
	public sealed class CalcConstant_UInt64 : CalcObject
	{
		#region Field

		/// <summary>
		/// The narrowing casts below keep only the low bits unless overflow checking is on. For
		/// example, 300 becomes SByte 44, 70000 becomes Int16 and UInt16 4464, and 4294967301
		/// becomes UInt32 5.
		/// </summary>
		private System.UInt64 value;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcConstant_UInt64"/> class public constructor.
		/// </summary>
		/// <param name="value">value.</param>
		public CalcConstant_UInt64(System.UInt64 value)
		{
			this.value = value;
		}
		#endregion

		#region Method

		/// <summary>
		/// Returns cloned constant object.
		/// </summary>
		/// <returns>cloned constant object.</returns>
		public override CalcObject Clone()
		{
			// The clone holds its own UInt64, independent of this one.
			CalcConstant_UInt64 obj = new CalcConstant_UInt64(this.value);

			return obj;
		}

		/// <summary>
		/// Returns internal managed value which of runtime type is <see cref="System.UInt64"/> object.
		/// </summary>
		/// <returns>Value.</returns>
		public override object Value()
		{
			// Each call boxes a fresh copy of the value.
			return value;
		}
		#endregion

		#region Cast Method

		/// <summary>
		/// Converts to <see cref="System.SByte"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_UInt64.value"/> converted to <see cref="System.SByte"/>.
		/// </returns>
		public override System.SByte ToSByte(){ return (System.SByte)this.value; }

		/// <summary>
		/// Converts to <see cref="System.Int16"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_UInt64.value"/> converted to <see cref="System.Int16"/>.
		/// </returns>
		public override System.Int16 ToInt16(){ return (System.Int16)this.value; }

		/// <summary>
		/// Converts to <see cref="System.UInt16"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_UInt64.value"/> converted to <see cref="System.UInt16"/>.
		/// </returns>
		public override System.UInt16 ToUInt16(){ return (System.UInt16)this.value; }

		/// <summary>
		/// Converts to <see cref="System.UInt32"/> object.
		/// </summary>
		/// <returns>
		/// <see cref="CalcConstant_UInt64.value"/> converted to <see cref="System.UInt32"/>.
		/// </returns>
		public override System.UInt32 ToUInt32(){ return (System.UInt32)this.value; }
		#endregion
	}
}
