#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Constant holding a value type object.
	/// </summary>
	public sealed class CalcConstant_Value : CalcConstant
	{
		#region Field

		/// <summary>
		/// Either null or a boxed value type; the constructor and SetValue both enforce this.
		/// </summary>
		private System.Object value;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcConstant_Value"/> class public constructor.
		/// </summary>
		/// <param name="value">value.</param>
		public CalcConstant_Value(System.Object value)
		{
			// Null is accepted. Any reference-type value throws ArgumentException.
			if(value != null && !(value is System.ValueType))
			{
				throw new System.ArgumentException();
			}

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
			System.Object value;

			if(this.value != null)
			{
				System.Type type = this.value.GetType();

				// Includes non-public instance fields, so private struct state is copied too.
				System.Reflection.FieldInfo[] fields = 
					type.GetFields(
						System.Reflection.BindingFlags.Instance
						| System.Reflection.BindingFlags.Public
						| System.Reflection.BindingFlags.NonPublic);

				// Creates a new zeroed box of the same struct type. Value types always allow this.
				value = System.Activator.CreateInstance(type);

				for(int index = 0; index < fields.Length; index++)
				{
					System.Reflection.FieldInfo field = fields[index];

					// SetValue on the boxed object writes into the new box. Reference-typed fields
					// are shared, not deep-copied.
					field.SetValue(value, field.GetValue(this.value));
				}
			}
			else
			{
				value = null;
			}

			return new CalcConstant_Value(value);
		}

		/// <summary>
		/// Set managed value.
		/// </summary>
		/// <param name="value">value.</param>
		public override void SetValue(System.Object value)
		{
			if(value != null && !(value is System.ValueType))
			{
				throw new System.ArgumentException();
			}

			// Stores the given box itself without copying it.
			this.value = value;
		}
		#endregion
	}
}
