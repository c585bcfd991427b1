/*
 * Builds WPF pack URIs for resources compiled into an assembly, and merges resource dictionaries
 * loaded from those URIs into the application's resources. The assembly is given either as an
 * Assembly object or as a name or file name, and both forms produce the same application-authority
 * component URI. Merging requires Application.Current to exist. Dictionaries are appended in the
 * order given.
 */
namespace QB.Fx.Presentation
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Windows;

	/// <summary>
	/// 资源帮助类
	/// </summary>
	[ComVisible(false)]
	public static class ResourceHelper
	{
		/// <summary>
		/// 取资源Uri
		/// </summary>
		/// <param name="resourceAssembly"></param>
		/// <param name="resourcePath"></param>
		/// <returns></returns>
		public static Uri GetPackUri(Assembly resourceAssembly, string resourcePath)
		{
			return new Uri(string.Format(@"pack://application:,,,/{0};component/{1}", resourceAssembly.GetName().Name, resourcePath), UriKind.Absolute);
		}

		/// <summary>
		/// 获取资源Uri
		/// </summary>
		/// <param name="resourceAssemblyName"></param>
		/// <param name="resourcePath"></param>
		/// <returns></returns>
		public static Uri GetPackUri(string resourceAssemblyName, string resourcePath)
		{
			// The directory and extension are stripped, so "lib\QB.Themes.dll" becomes
			// "QB.Themes".
			return new Uri(string.Format(@"pack://application:,,,/{0};component/{1}", Path.GetFileNameWithoutExtension(resourceAssemblyName), resourcePath), UriKind.Absolute);
		}

		/// <summary>
		/// 添加到应用资源中
		/// </summary>
		/// <param name="resourceAssembly"></param>
		/// <param name="resourceDictionaryPaths"></param>
		public static void AddToApplicationResources(Assembly resourceAssembly, params string[] resourceDictionaryPaths)
		{
			foreach (string resourceDictionaryPath in resourceDictionaryPaths)
			{
				// Setting Source loads the XAML here. If a path fails, this throws, and the
				// dictionaries already merged stay merged.
				var resourceDictionary = new ResourceDictionary { Source = GetPackUri(resourceAssembly, resourceDictionaryPath) };
				Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
			}
		}

		/// <summary>
		/// 添加到应用资源中
		/// </summary>
		/// <param name="resourceAssemblyName"></param>
		/// <param name="resourceDictionaryPaths"></param>
		public static void AddToApplicationResources(string resourceAssemblyName, params string[] resourceDictionaryPaths)
		{
			// An empty array merges nothing.
			foreach (string resourceDictionaryPath in resourceDictionaryPaths)
			{
				var resourceDictionary = new ResourceDictionary { Source = GetPackUri(resourceAssemblyName, resourceDictionaryPath) };
				Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
			}
		}
	}
}
