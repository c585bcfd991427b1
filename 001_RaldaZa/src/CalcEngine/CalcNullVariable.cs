#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Null variable.
	/// </summary>
	public sealed class CalcNullVariable : CalcVariable
	{
		#region Field

		/// <summary>
		/// The only state kept; there is never a value.
		/// </summary>
		private System.Type type;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcNullVariable"/> class public constructor.
		/// </summary>
		/// <param name="type">type.</param>
		public CalcNullVariable(System.Type type)
		{
			this.type = type;
		}
		#endregion

		#region Method

		/// <summary>
		/// Returns cloned object.
		/// </summary>
		/// <returns>cloned object.</returns>
		public override CalcObject Clone()
		{
			// The clone keeps the same type and still holds no value.
			return new CalcNullVariable(this.type);
		}

		/// <summary>
		/// Returns value.
		/// </summary>
		/// <returns>Value.</returns>
		public override System.Object Value()
		{
			// Reading a null variable always fails with InvalidOperationException.
			throw new System.InvalidOperationException();
		}
		#endregion
	}
}
