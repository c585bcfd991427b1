#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Pointer.
	/// </summary>
	public sealed class CalcPointer : CalcVariable
	{
		#region Field

		private CalcObject variable;
		private System.Int32 index;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcPointer"/> class public constructor.
		/// </summary>
		/// <param name="variable">variable.</param>
		/// <param name="index">index.</param>
		public CalcPointer(CalcObject variable, System.Int32 index)
		{
			// The variable is shared, not copied.
			this.variable = variable;
			this.index = index;
		}
		#endregion

		#region Method

		/// <summary>
		/// Returns variable type.
		/// </summary>
		/// <returns>variable type.</returns>
		public override System.Type Type()
		{
			// Taken from the wrapped variable rather than from the element at index.
			return this.variable.Type();
		}

		/// <summary>
		/// Returns an indexer over the same variable and index.
		/// </summary>
		/// <returns>indexer object.</returns>
		public override CalcObject Clone()
		{
			// Returns a CalcIndexer, not a CalcPointer, over the same variable and index.
			CalcIndexer pointer = new CalcIndexer(this.variable, this.index);

			return pointer;
		}
		#endregion
	}
}
