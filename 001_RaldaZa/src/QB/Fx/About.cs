using System;
using System.Reflection;

namespace QB.Fx
{
	/// <summary>
	/// 程序信息：入口程序集的特性
	/// </summary>
	public static class About
	{
		/// <summary>
		/// The attribute of type T on the entry assembly (the calling one when there is no entry
		/// assembly), or null when it carries none.
		/// </summary>
		public static T GetAssemblyAttributes<T>() where T : Attribute
		{
			Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
			return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
		}
	}
}
