/*
 * A ValueSerializer for any IDictionary<TKey, TValue> type. Its only state is a readonly
 * isReadOnly flag.
 */
using System.Collections.Generic;
using App.Serializers;

namespace App.Dictionaries
{
	internal class DictionarySerializer<TDictionary, TKey, TValue> : ValueSerializer<TDictionary> where TDictionary : System.Collections.Generic.IDictionary<TKey, TValue>
	{ 
		private readonly bool isReadOnly;
	}
}
