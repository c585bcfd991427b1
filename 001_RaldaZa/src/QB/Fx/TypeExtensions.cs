namespace QB.Fx
{
	using System.Reflection;
	using System.Runtime.InteropServices;

	/// <summary>
	/// 反射类型的异常帮助类
	/// </summary>
	[ComVisible(false)]
	public static class TypeExtensions

	{
		private static readonly Assembly SystemAssembly = typeof(object).Assembly;

		/// <summary>
		/// 是否系统类型
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static bool IsSystemType(this System.Type type)
		{
			// True only for types from the assembly defining System.Object; null throws.
			return type.Assembly == SystemAssembly;
		}
	}
}
