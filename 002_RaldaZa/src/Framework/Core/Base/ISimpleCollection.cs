/*
 * A minimal key-value contract; Settings implements it over a registry key.
 */
namespace RaldaZa.Framework.Core.Base
{
	public interface ISimpleCollection<K, V>
	{
		V Get(K key);

		void Set(K key, V value);
	}
}
