#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Invoker.
	/// </summary>
	public sealed partial class CalcInvoker : CalcConstant
	{
		#region Field

		/// <summary>
		/// Kept as a reflection handle only. Nothing in this class invokes it.
		/// </summary>
		private System.Reflection.MethodBase method;
		#endregion

		#region Constructor

		public CalcInvoker(System.Reflection.MethodBase method)
		{
			this.method = method;
		}
		#endregion

		#region Method

		/// <summary>
		/// Returns cloned object.
		/// </summary>
		/// <returns>cloned object.</returns>
		public override CalcObject Clone()
		{
			// The clone shares the same method handle.
			CalcInvoker invoker = new CalcInvoker(this.method);

			return invoker;
		}

		/// <summary>
		/// Returns value.
		/// </summary>
		/// <returns>Value.</returns>
		public override System.Object Value()
		{
			// Returns the method object itself, not the result of calling it.
			return this.method;
		}

		/// <summary>
		/// Set managed value.
		/// </summary>
		/// <param name="value">value.</param>
		public override void SetValue(System.Object value)
		{
			// A value that is not a MethodBase throws InvalidCastException. Null is accepted.
			this.method = (System.Reflection.MethodBase)value;
		}
		#endregion
	}
}
