namespace App.Cache
{
	/// <summary>
	/// Static cache helper with no state of its own in the shown declaration.
	/// </summary>
	internal static class CacheHelper
	{ 
		private static readonly System.Collections.Generic.Dictionary<string, System.Tuple<object, System.DateTime>> _cache =
			new System.Collections.Generic.Dictionary<string, System.Tuple<object, System.DateTime>>();

		/// <summary>
		/// The value kept under key; null when none is kept or it has expired.
		/// </summary>
		public static object GetCache(string key)
		{
			lock (_cache)
			{
				System.Tuple<object, System.DateTime> entry;
				if (!_cache.TryGetValue(key, out entry))
					return null;
				if (entry.Item2 < System.DateTime.Now)
				{
					_cache.Remove(key);
					return null;
				}
				return entry.Item1;
			}
		}

		/// <summary>
		/// Keeps value under key for the given minutes; priority and the two last numbers (the sliding and
		/// removal settings) keep no meaning here.
		/// </summary>
		public static void SetCache(string key, object value, int priority, int minutes, int sliding, int removal)
		{
			lock (_cache)
			{
				_cache[key] = System.Tuple.Create(value, System.DateTime.Now.AddMinutes(minutes));
			}
		}
	}
}
