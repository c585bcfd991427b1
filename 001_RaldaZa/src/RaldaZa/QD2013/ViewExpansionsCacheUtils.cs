/*
 * Loads view expansions from the DLLs in a folder and caches them per expansion type in a static
 * dictionary. GetExpansions picks concrete classes assignable to TViewExpansion whose
 * ViewExpansionAttribute name equals the folder name, ignoring case, and creates one instance of
 * each. It stores the resulting array, and later calls yield those same instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013
{
	/// <summary>
	/// 视图扩展的缓存实体类。
	/// </summary>
	public static class ViewExpansionsCacheUtils
	{
		static readonly Dictionary<Type, object> _expansions = new Dictionary<Type, object>();

		public static IEnumerable<TViewExpansion> GetExpansions<TViewExpansion>(string expansionsPath)
			where TViewExpansion : IViewExpansion
		{
			// The body runs only once the caller enumerates the result. A missing folder yields
			// nothing and caches nothing.
			if (!Directory.Exists(expansionsPath))
			{
				yield break;
			}

			var cacheKey = typeof(TViewExpansion);
			var expansions = default(IEnumerable<TViewExpansion>);

			// The key is only the type, so a later call for the same TViewExpansion with another
			// folder returns the set cached first. For example, the folder "Plugins\SbHz" matches
			// the attribute name "sbhz".
			if (!_expansions.ContainsKey(cacheKey))
			{
				var configName = Path.GetFileNameWithoutExtension(expansionsPath);

				// GetFiles returns paths that already include the folder, so they are used as they are.
				var query = from fileName in Directory.GetFiles(expansionsPath, "*.dll")
							let assembly = AssemblyLoader.CreateAssembly(fileName)
							from type in assembly.GetTypes()
							where typeof(TViewExpansion).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract
							let viewExpansionAttrs = type.CustomAttributeAs<ViewExpansionAttribute>()
							where viewExpansionAttrs != null && configName.Equals(viewExpansionAttrs.Name, StringComparison.OrdinalIgnoreCase)
							select (TViewExpansion)AssemblyLoader.CreateInstance(assembly, type.FullName);

				expansions = query.ToArray();
				_expansions[cacheKey] = expansions;
			}

			expansions = (IEnumerable<TViewExpansion>)_expansions[cacheKey];

			var configExpansions = expansions;
			foreach (var expansion in configExpansions)
			{
				yield return expansion;
			}
		}
	}
}
