#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Variable.
	/// </summary>
	public sealed class CalcVariables : CalcVariable
	{
		#region Field

		/// <summary>
		/// The wrapped object. Value and SetValue forward to it.
		/// </summary>
		private CalcObject variable;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcVariables"/> class public constructor.
		/// </summary>
		/// <param name="variable">variable.</param>
		public CalcVariables(CalcObject variable)
		{
			this.variable = variable;
		}
		#endregion

		#region Method

		/// <summary>
		/// Returns value.
		/// </summary>
		/// <returns>Value.</returns>
		public override System.Object Value()
		{
			// A null wrapped object makes this throw NullReferenceException.
			CalcObject variable = this.variable;

			return variable.Value();
		}

		/// <summary>
		/// Set managed value.
		/// </summary>
		/// <param name="value">value.</param>
		public override void SetValue(System.Object value)
		{
			this.variable.SetValue(value);
		}
		#endregion

		#region Bridge Method

		/// <summary>
		/// Computes boolean value.
		/// </summary>
		/// <returns>Computed boolean value.</returns>
		public override System.Boolean ToBoolean()
		{
			// False when no wrapped object exists; otherwise the boolean value of the wrapped object.
			return this.variable != null && this.variable.ToBoolean();
		}
		#endregion
	}
}
