/*
 * Abstract class whose only member is an internal static instance.
 */
namespace RaldaZa.Framework.Core
{
	public abstract class Identifier
	{
		internal static Identifier instance;
	}
}
