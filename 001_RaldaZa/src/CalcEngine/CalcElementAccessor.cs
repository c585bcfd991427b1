/*
 * Writes one element of an array at a fixed index. The constructor captures the array and the
 * index. SetValue converts the incoming value to the array's element type and then stores it.
 */
#pragma warning disable 1591

namespace CalcEngine
{
	/// <summary>
	/// Element accessor.
	/// </summary>
	public sealed class CalcElementAccessor : CalcVariable
	{
		#region Field

		private System.Array array;
		private System.Int32 index;
		#endregion

		#region Constructor

		/// <summary>
		/// <see cref="CalcElementAccessor"/> class public constructor.
		/// </summary>
		/// <param name="value">value.</param>
		/// <param name="index">index.</param>
		public CalcElementAccessor(System.Array value, System.Int32 index)
		{
			System.Array array = value;

			this.array = array;
			this.index = index;
		}
		#endregion

		#region Method

		/// <summary>
		/// Set managed value.
		/// </summary>
		/// <param name="value">value.</param>
		public override void SetValue(System.Object value)
		{
			// Only integral and Char element types are converted; for any other type code the
			// value is stored as given.
			System.TypeCode typeCode = System.Type.GetTypeCode(this.array.GetType().GetElementType());

			switch(typeCode)
			{
				case System.TypeCode.SByte:
					value = System.Convert.ToSByte(value);
					break;

				// System.Convert throws OverflowException on out-of-range input. For example, 300
				// into a Byte array fails here.
				case System.TypeCode.Byte:
					value = System.Convert.ToByte(value);
					break;

				case System.TypeCode.Char:
					value = System.Convert.ToChar(value);
					break;

				case System.TypeCode.Int16:
					value = System.Convert.ToInt16(value);
					break;

				case System.TypeCode.UInt16:
					value = System.Convert.ToUInt16(value);
					break;

				case System.TypeCode.Int32:
					System.Int32 i32 = System.Convert.ToInt32(value);

					value = i32;
					break;

				case System.TypeCode.UInt32:
					value = System.Convert.ToUInt32(value);
					break;

				case System.TypeCode.Int64:
					value = System.Convert.ToInt64(value);
					break;

				case System.TypeCode.UInt64:
					System.UInt64 ui64 = System.Convert.ToUInt64(value);

					value = ui64;
					break;
			}

			// Array.SetValue with one index needs a one-dimensional array and an index within its
			// bounds.
			this.array.SetValue(value, this.index);
		}
		#endregion
	}
}
