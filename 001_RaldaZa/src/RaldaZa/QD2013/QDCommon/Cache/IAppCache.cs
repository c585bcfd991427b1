/*
 * Declares a generic, string-keyed cache contract; its Add and GetOrAdd overloads differ only in
 * how expiry is given: none, an absolute DateTimeOffset, a sliding TimeSpan, or a full
 * CacheItemPolicy.
 */
using System;
using System.Runtime.Caching;

namespace RaldaZa.QD2013.QDCommon.Cache
{
	public interface IAppCache
	{
		void Add<T>(string key, T item);

		void Add<T>(string key, T item, DateTimeOffset absoluteExpiration);

		void Add<T>(string key, T item, TimeSpan slidingExpiration);

		void Add<T>(string key, T item, CacheItemPolicy policy);

		T Get<T>(string key);

		T GetOrAdd<T>(string key, Func<T> addItemFactory);

		T GetOrAdd<T>(string key, Func<T> addItemFactory, DateTimeOffset absoluteExpiration);

		T GetOrAdd<T>(string key, Func<T> addItemFactory, TimeSpan slidingExpiration);

		T GetOrAdd<T>(string key, Func<T> addItemFactory, CacheItemPolicy policy);

		void Remove(string key);
	}
}
