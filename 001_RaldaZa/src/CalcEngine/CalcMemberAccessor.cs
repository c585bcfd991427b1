#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Member accessor.
	/// </summary>
	public sealed partial class CalcMemberAccessor : CalcVariable
	{
		#region Field

		private System.Reflection.FieldInfo field;
		private CalcObject variable;
		#endregion

		#region Constructor

		public CalcMemberAccessor(System.Reflection.FieldInfo field, CalcObject variable)
		{
			this.field = field;
			this.variable = variable;
		}
		#endregion

		#region Method

		/// <summary>
		/// Returns cloned object.
		/// </summary>
		/// <returns>cloned object.</returns>
		public override CalcObject Clone()
		{
			// Shares the field and variable, so writes through either accessor reach the same
			// object.
			CalcMemberAccessor elementAccessor = new CalcMemberAccessor(this.field, this.variable);

			return elementAccessor;
		}

		/// <summary>
		/// Set managed value.
		/// </summary>
		/// <param name="value">value.</param>
		public override void SetValue(System.Object value)
		{
			// The write is made by the owning variable, which decides how the field is set.
			this.variable.SetFieldValue(this.field, value);
		}
		#endregion
	}
}
