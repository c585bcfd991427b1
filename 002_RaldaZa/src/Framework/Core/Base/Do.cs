
/*
 * Declares an abstract class whose only member is an internal static field of its own type.
 */
namespace RaldaZa.Framework.Core.Base
{
	public abstract class Do
	{
		internal static Do instance;
	}
}
