/*
 * A ValueSerializer for any TCollection type, keeping a read-only flag.
 */
using App.Serializers;

namespace App.Pairing
{
	internal class EnumerableSerializer<TCollection, TItem> : ValueSerializer<TCollection>
	{ 
		private readonly bool isReadOnly;
	}
}
