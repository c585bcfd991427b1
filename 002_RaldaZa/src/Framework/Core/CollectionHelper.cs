/*
 * Abstract class whose only member is an internal static instance field.
 */
namespace RaldaZa.Framework.Core
{
	public abstract class CollectionHelper
	{
		internal static CollectionHelper instance;
	}
}
