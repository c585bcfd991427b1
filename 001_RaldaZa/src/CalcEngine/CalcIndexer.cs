#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Indexer.
	/// </summary>
	public sealed class CalcIndexer : CalcVariable
	{
		#region Field

		private CalcObject variable;
		private System.Int32 index;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcIndexer"/> class public constructor.
		/// </summary>
		/// <param name="variable">variable.</param>
		/// <param name="index">index.</param>
		public CalcIndexer(CalcObject variable, System.Int32 index)
		{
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
			// Comes from the wrapped variable, not from the element at index.
			System.Type type = this.variable.Type();

			return type;
		}

		/// <summary>
		/// Returns cloned object.
		/// </summary>
		/// <returns>cloned object.</returns>
		public override CalcObject Clone()
		{
			// Shares the same variable instance, so both indexers refer to one underlying object.
			CalcIndexer indexer = new CalcIndexer(this.variable, this.index);

			return indexer;
		}

		/// <summary>
		/// Returns value.
		/// </summary>
		/// <returns>Value.</returns>
		public override System.Object Value()
		{
			// Returns the element at index of the wrapped variable's value.
			System.Object value = this.variable.Value();
			System.Array array = value as System.Array;
			if (array != null)
			{
				value = array.GetValue(this.index);
			}

			return value;
		}
		#endregion
	}
}
