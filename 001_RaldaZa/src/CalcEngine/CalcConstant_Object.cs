#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Constant holding an Object value.
	/// </summary>
	public sealed class CalcConstant_Object : CalcConstant
	{
		#region Field

		/// <summary>
		/// May be null, and may hold any runtime type, boxed numbers included.
		/// </summary>
		private System.Object value;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcConstant_Object"/> class public constructor.
		/// </summary>
		/// <param name="value">value.</param>
		public CalcConstant_Object(System.Object value)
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
			// Reports Object whatever the runtime type of the held value is, including when it is
			// null.
			return System.TypeCode.Object;
		}
		#endregion
	}
}
