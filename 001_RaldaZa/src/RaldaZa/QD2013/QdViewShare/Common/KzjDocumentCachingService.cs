/*
 * A document caching service built on CachingService. It exposes a public static Instance and a
 * public static CancellationTokenSource shared by all callers. Static operations load, calculate
 * and remove configuration by path, and instance operations get or remove a document by XML path.
 */
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Cache;
using System.Threading;

namespace RaldaZa.QD2013.QdViewShare.Common
{
	public class KzjDocumentCachingService : CachingService
	{
		/// <summary>
		/// Public, static and writable, so any code can replace it or cancel it. Assigning a new
		/// source does not cancel the previous one.
		/// </summary>
		public static CancellationTokenSource _cancelTokenSource;

		public static KzjDocumentCachingService Instance;

		public static void LoadConfigAsync(string path, bool zbkzjCacheFileRead)
		{
		}

		public static void CalcProjectAsync(IDocumentWorkspace workspace)
		{
		}

		public static RaldaZa.QD2013.Model.Document TryLoadConfig(string path, bool allowSetDefault, bool zbkzjCacheFileRead)
		{
			return default(RaldaZa.QD2013.Model.Document);
		}

		public RaldaZa.QD2013.Model.Document GetDoc(string KzjXmlPath, bool allowSetDefault, bool IsFromExportDz)
		{
			return default(RaldaZa.QD2013.Model.Document);
		}

		public void RemoveDoc(string KzjXmlPath)
		{
		}

		public static void RemoveConfig(string path)
		{
		}

		public static void RemoveAllConfig()
		{
		}
	}
}
