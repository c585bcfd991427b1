namespace QB.Fx
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition.Hosting;
	using System.Runtime.InteropServices;

	/// <summary>
	/// 基础工厂
	/// </summary>
	[ComVisible(false)]
	public class ExportFactory
	{
		/// <summary>
		/// Shared by every lookup in the process. SetContainer must run first, because until then
		/// each method dereferences a null container and throws NullReferenceException.
		/// </summary>
		private static CompositionContainer _current;

		/// <summary>
		/// 创建实例
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key"></param>
		/// <returns></returns>
		public static T CreateExport<T>(string key = null)
		{
			// A null key resolves by type alone. GetExportedValue throws when the number of
			// matching exports is not exactly one, so zero or several candidates both fail here.
			return key == null ? _current.GetExportedValue<T>() : _current.GetExportedValue<T>(key);
		}

		/// <summary>
		/// 创建列表
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key"></param>
		/// <returns></returns>
		public static IEnumerable<T> CreateExports<T>(string key = null)
		{
			// Unlike the single-value lookup, no match gives an empty sequence rather than an
			// exception.
			return key == null ? _current.GetExportedValues<T>() : _current.GetExportedValues<T>(key);
		}

		/// <summary>
		/// 获取导出
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public static Lazy<T> GetExport<T>()
		{
			// The part is not created until Value is read, but the lookup itself still requires
			// exactly one matching export.
			return _current.GetExport<T>();
		}

		/// <summary>
		/// 获取导出
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="contractName"></param>
		/// <returns></returns>
		public static Lazy<T> GetExport<T>(string contractName)
		{
			return _current.GetExport<T>(contractName);
		}

		/// <summary>
		/// 获取导出
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TMetadataView"></typeparam>
		/// <returns></returns>
		public static Lazy<T, TMetadataView> GetExport<T, TMetadataView>()
		{
			// The metadata view can be read without creating the part, which lets callers choose
			// among exports before paying construction cost.
			return _current.GetExport<T, TMetadataView>();
		}

		/// <summary>
		/// 获取导出
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TMetadataView"></typeparam>
		/// <param name="contractName"></param>
		/// <returns></returns>
		public static Lazy<T, TMetadataView> GetExport<T, TMetadataView>(string contractName)
		{
			return _current.GetExport<T, TMetadataView>(contractName);
		}

		/// <summary>
		/// 获取导出列表
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public static IEnumerable<Lazy<T>> GetExports<T>()
		{
			return _current.GetExports<T>();
		}

		/// <summary>
		/// 获取导出列表
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TMetadataView"></typeparam>
		/// <returns></returns>
		public static IEnumerable<Lazy<T, TMetadataView>> GetExports<T, TMetadataView>()
		{
			return _current.GetExports<T, TMetadataView>();
		}

		/// <summary>
		/// 获取导出列表
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="contractName"></param>
		/// <returns></returns>
		public static IEnumerable<Lazy<T>> GetExports<T>(string contractName)
		{
			return _current.GetExports<T>(contractName);
		}

		/// <summary>
		/// 获取导出列表
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TMetadataView"></typeparam>
		/// <param name="contractName"></param>
		/// <returns></returns>
		public static IEnumerable<Lazy<T, TMetadataView>> GetExports<T, TMetadataView>(string contractName)
		{
			return _current.GetExports<T, TMetadataView>(contractName);
		}

		/// <summary>
		/// 设置容器
		/// </summary>
		/// <param name="container"></param>
		public static void SetContainer(CompositionContainer container)
		{
			// Replaces the container for all later calls. The previous container is not disposed
			// here.
			_current = container;
		}
	}
}
